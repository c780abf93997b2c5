/*
 * SleeveModel is a property bag describing one sleeve type: names, identifiers, diameters, length,
 * flags and a mesh path. The manufacturer, system and mesh-path setters pass values through
 * GlobalDefs.GetLengthCheckedValue, and AssignValues copies every property from another model.
 */
using System.Xml.Serialization;

namespace Norvalin.Isa.Domain
{
    public class SleeveModel
    {

       /// <summary>
       /// Name, ShortName, SGLID and DisplayName have no length check, unlike the manufacturer,
       /// system and mesh-path fields.
       /// </summary>
       private string _name;
       private string _shortName;
       private string _sglid;
       private string _displayName;
       private double _outerDiameter;
       private double _innerDiameter;
       private double _length;

       private bool _allImplantSleeve;
       private string _Manufacturer;
       private string _manufacturerShortname;
       private string _sleeveSystemName;
       private string _sleeveSystemShortName;
       private string _PolyMeshPath;
       private bool _isDefaultSleeve;

       private int _deviatePositionFromProtocol;
       private int _deviateModelFromProtocol;

        private int _sleeveModelID;
        
        /// <summary>
        /// Serialized under the element name ID instead of the property name.
        /// </summary>
        [XmlElement("ID")]
       public virtual int ModelID
       {
           get { return _sleeveModelID; }
           set { _sleeveModelID = value; }
       }
       /// <summary>
       /// Both Deviate values are plain ints, and this class does not interpret them.
       /// </summary>
       public virtual int DeviatePositionFromProtocol
       {
           get { return _deviatePositionFromProtocol; }
           set { _deviatePositionFromProtocol = value; }
       }
       public virtual int DeviateModelFromProtocol
       {
           get { return _deviateModelFromProtocol; }
           set { _deviateModelFromProtocol = value; }
       }
       public virtual bool IsDefaultSleeve
       {
           get { return _isDefaultSleeve; }
           set { _isDefaultSleeve = value; }
       }


       public virtual string Name
       {
           get { return _name; }
           set { _name = value; }
       }
       public virtual string ShortName
       {
           get { return _shortName; }
           set { _shortName = value; }
       }
       public virtual string SGLID
       {
           get { return _sglid; }
           set { _sglid = value; }
       }
       public virtual string DisplayName
       {
           get { return _displayName; }
           set { _displayName = value; }
       }
       public virtual double OuterDiameter
       {
           get { return _outerDiameter; }
           set { _outerDiameter = value; }
       }
       public virtual double InnerDiameter
       {
           get { return _innerDiameter; }
           set { _innerDiameter = value; }
       }
       public virtual double Length
       {
           get { return _length; }
           set { _length = value; }
       }

       public virtual bool AllImplantSleeve
       {
           get { return _allImplantSleeve; }
           set { _allImplantSleeve = value; }
       }

       /// <summary>
       /// Limited by GlobalDefs.Lenght50, as are the manufacturer name and the system name; the
       /// system short name uses Length15 and the mesh path Length256.
       /// </summary>
       public virtual string ManufacturerShortName
       {
           get { return _manufacturerShortname; }
           set { _manufacturerShortname = GlobalDefs.GetLengthCheckedValue(value, GlobalDefs.Lenght50); }
       }
       public virtual string ManufacturerName
       {
           get { return _Manufacturer; }
           set { _Manufacturer = GlobalDefs.GetLengthCheckedValue(value, GlobalDefs.Lenght50); }
       }
       public virtual string SleeveSystemName
       {
           get { return _sleeveSystemName; }
           set { _sleeveSystemName = GlobalDefs.GetLengthCheckedValue(value, GlobalDefs.Lenght50); }
       }
       public virtual string SleeveSystemShortName
       {
           get { return _sleeveSystemShortName; }
           set { _sleeveSystemShortName = GlobalDefs.GetLengthCheckedValue(value, GlobalDefs.Length15); }
       }
       public virtual string PolyMeshPath
       {
           get { return _PolyMeshPath; }
           set { _PolyMeshPath = GlobalDefs.GetLengthCheckedValue(value, GlobalDefs.Length256); }
       }
       /// <summary>
       /// Copies all seventeen properties through their setters, so the length limits apply again.
       /// The class holds no mutable nested objects, so the two instances stay independent
       /// afterwards.
       /// </summary>
       public virtual void AssignValues(SleeveModel s)
       {
           this.AllImplantSleeve = s.AllImplantSleeve;
           this.DeviateModelFromProtocol = s.DeviateModelFromProtocol;
           this.DeviatePositionFromProtocol = s.DeviatePositionFromProtocol;
           this.DisplayName = s.DisplayName;
           this.InnerDiameter = s.InnerDiameter;
           this.IsDefaultSleeve = s.IsDefaultSleeve;
           this.Length = s.Length;
           this.ManufacturerName = s.ManufacturerName;
           this.ManufacturerShortName = s.ManufacturerShortName;
           this.ModelID = s.ModelID;
           this.Name = s.Name;
           this.OuterDiameter = s.OuterDiameter;
           this.PolyMeshPath = s.PolyMeshPath;
           this.SGLID = s.SGLID;
           this.ShortName = s.ShortName;
           this.SleeveSystemName = s.SleeveSystemName;
           this.SleeveSystemShortName = s.SleeveSystemShortName;
       }
    }
}
