/*
 * Holds one abutment's geometry (angle, heights, diameters, relative position), its manufacturer
 * and product-line names, and a mesh path, and turns the whole object into an XML string. Each
 * string setter passes its value through GlobalDefs.GetLengthCheckedValue with a limit for that
 * property. AssignValues copies the backing fields directly from another instance, so it skips
 * those setter calls. Equals and GetHashCode compare ID alone, and this class never assigns ID.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

namespace Norvalin.Isa.Domain
{
    public class Abutment
    {
        #region general

       private long _modelID;
       /// <summary>
       /// Unlike ID, ModelID has a public setter and no XmlIgnore, so ToGalileosXmlString writes it
       /// and AssignValues copies it.
       /// </summary>
       public long ModelID
       {
           get { return _modelID; }
           set { _modelID = value; }
       }

        public Abutment()
        {
        }

       public Abutment(String Name)
       {
           this.Name = Name;
       }

        #endregion

        #region properties

        /// <summary>
        /// XmlIgnore keeps ID out of the XML, and with no setter and no assignment in this class it
        /// stays at its default of 0.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public virtual long ID
        {
            get { return _ID; }
        }
        private long _ID;

        /// <summary>
        /// LastModified is get-only, so XmlSerializer leaves it out of the ToGalileosXmlString
        /// output.
        /// </summary>
        public virtual DateTime LastModified
        {
            get { return _LastModified; }
        }
        private DateTime _LastModified;


        public virtual String Name
        {
            get { return _Name; }
            // Name and PolyMeshPath use GlobalDefs.Length256 as their limit.
            set { _Name = GlobalDefs.GetLengthCheckedValue(value, GlobalDefs.Length256); }
        }
        private String _Name;

        public virtual double Angle
        {
            get { return _angle; }
            set { _angle = value; }
        }
        private double _angle;

        public virtual double CollarHeight
        {
            get { return _collarHeight; }
            set { _collarHeight = value; }
        }
        private double _collarHeight;


        public virtual double PostHeight
        {
            get { return _postHeight; }
            set { _postHeight = value; }
        }
        private double _postHeight;

        public virtual double PlatformDiameter
        {
            get { return _platformDiameter; }
            set { _platformDiameter = value; }
        }
        private double _platformDiameter;


        public virtual double EmergenceDiameter
        {
            get { return _emergenceDiameter; }
            set { _emergenceDiameter = value; }
        }
        private double _emergenceDiameter;


        public virtual double OcclusalDiameter
        {
            get { return _occlusalDiameter; }
            set { _occlusalDiameter = value; }
        }
        private double _occlusalDiameter;


        public virtual double RelativePosition
        {
            get { return _relativePosition; }
            set { _relativePosition = value; }
        }
        private double _relativePosition;

        public virtual String ManufacturerShortName
        {
            get { return _manufacturerShortname; }
            // The manufacturer and product-line names use GlobalDefs.Lenght50, except
            // ProductLineShortName, which uses GlobalDefs.Length15.
            set { _manufacturerShortname = GlobalDefs.GetLengthCheckedValue(value,GlobalDefs.Lenght50 ); }
        }
        private String _manufacturerShortname;	

        public virtual String ManufacturerName
        {
            get { return _Manufacturer; }
            set { _Manufacturer = GlobalDefs.GetLengthCheckedValue(value, GlobalDefs.Lenght50); }
        }
        private String _Manufacturer;


        public virtual String ProductLineName
        {
            get { return _Productline; }
            set { _Productline = GlobalDefs.GetLengthCheckedValue(value, GlobalDefs.Lenght50); }
        }
        private String _Productline;


        public virtual String ProductLineShortName
        {
            get { return _ProductlineShortname; }
            set { _ProductlineShortname = GlobalDefs.GetLengthCheckedValue(value, GlobalDefs.Length15); }
        }
        private String _ProductlineShortname;
        #endregion

        #region getting & setting xml data

        /// <summary>
        /// The serializer is built for the runtime type, so a subclass writes its own public
        /// read/write properties. ID and LastModified are left out, while ModelID and PolyMeshPath
        /// are written.
        /// </summary>
        public virtual string ToGalileosXmlString()
        {
            XmlSerializer ser = new XmlSerializer(this.GetType());
            StringWriter sw = new StringWriter();
            ser.Serialize(sw, this);
            return sw.ToString();
        }

        #endregion


        public virtual String PolyMeshPath
        {
            get { return _PolyMeshPath; }
            set { _PolyMeshPath = GlobalDefs.GetLengthCheckedValue(value, GlobalDefs.Length256); }
        }
        private String _PolyMeshPath;


        /// <summary>
        /// Copies every settable value including ModelID, but not ID or LastModified, so the target
        /// keeps its own identity. The fields are written directly, so the setters' length checks
        /// do not run again. A null srcAbutment throws NullReferenceException at the first field
        /// read.
        /// </summary>
        public virtual void AssignValues(Abutment srcAbutment)
        {
            Abutment model = (Abutment)srcAbutment;

            this._Name = model._Name;
            this._angle = model._angle;
            this._collarHeight = model._collarHeight;
            this._postHeight = model._postHeight;
            this._platformDiameter = model._platformDiameter;
            this._emergenceDiameter = model._emergenceDiameter;
            this._occlusalDiameter = model._occlusalDiameter;
            this._relativePosition = model._relativePosition;
            this._Manufacturer = model._Manufacturer;
            this._manufacturerShortname = model._manufacturerShortname;
            this._Productline = model._Productline;
            this._ProductlineShortname = model._ProductlineShortname;
            this._PolyMeshPath = model._PolyMeshPath;
            this._modelID = model._modelID;
        }

        #region Member functions

        /// <summary>
        /// Returns true when obj is this instance, or an Abutment or subclass with the same ID.
        /// Null and other types give false. Two instances whose ID was never set both hold 0, so
        /// they compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (object.ReferenceEquals(this, obj))
            {
                return true;
            }
            if (obj == null)
            {
                return false;
            }
            if (!typeof(Abutment).IsAssignableFrom(obj.GetType()))
            {
                return false;
            }
            Abutment obj2 = (Abutment)obj;
            bool result =
                (ID == obj2.ID);

            return result;
        }

        /// <summary>
        /// Hashes ID only, which matches Equals, so equal instances land in the same bucket.
        /// </summary>
        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }
        #endregion
    }
}
