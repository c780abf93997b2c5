using System.Xml.Serialization;
using System.Xml;
using System.IO;
using System;

namespace Norvalin.Isa.Domain
{
    /// <summary>
    /// class representing objects that are visible within the viewing sphere
    /// </summary>
    public class Implant
    {
        #region member
        /// <summary>
        /// Equality and hashing use only the database ID, so unsaved implants (ID 0) all compare
        /// equal.
        /// </summary>
        private Sleeve _sleeve;
        private Abutment _abutment;
        private bool _isRotatable;
        private bool _hasAbutment;

        private long _ID;
        private DateTime _LastModified;

        private string  _Name;

        // value member
        private double _Length;
        private double _DiameterOcclusal;
        private double _DiameterApical;

        #region 3D-Position

        // point where the occlusal point of the implant is "stick" in the 3d-viewing sphere
        private Vector3d    _PointOcclusal    = new Vector3d ( 0, 0, 0 );
        // Vector of the direction that points from the occlusal point to the apex
        private Vector3d    _DirectionAxis    = new Vector3d ( 0, 0, 0 );
        // Vector that ensures that the turning direction is correct aand redundunt to _DirectionAxis
        private Vector3d    _DirectionTurn    = new Vector3d ( 0, 0, 0 );
        #endregion

        // Assoziations
        private  int    _ModelID    = -1; // Model reference id
        private  string _Manufacturer;
        private  string _Productline;
        private  string _ProductlineShortname;
        private  string _SerialNumber;
        private  Color  _Color;

        // Path to implant polymesh file on disk.
        private string _PolyMeshPath;
        // Indicate implant in viewing sphere is shown
        private bool _Active;

        #endregion

        /// <summary>
        /// NHibernate related: Sleeve prop
        /// </summary>
        public virtual Sleeve Sleeve
        {
            get { return _sleeve; }
            set { _sleeve = value; }
        }

        /// <summary>
        /// NHibernate related: Abutment prop
        /// </summary>
        public virtual Abutment Abutment
        {
            get { return _abutment; }
            set { _abutment = value; }
        }

        /// <summary>
        /// NHibernate related: IsRotatable prop
        /// </summary>
        public virtual bool IsRotatable
        {
            get { return _isRotatable; }
            set { _isRotatable = value; }
        }

        /// <summary>
        /// NHibernate related: HasImplicitAbutment prop
        /// </summary>
        public virtual bool HasImplicitAbutment
        {
            get { return _hasAbutment; }
            set { _hasAbutment = value; }
        }

        #region  getter / setter

        public virtual long     ID          { get { return _ID; } }
        public virtual DateTime LastModified{ get { return _LastModified; } }
        public virtual string   Name        { get { return _Name; } set { _Name = GlobalDefs.GetLengthCheckedValue ( value, GlobalDefs.Lenght50 ); } }
        public virtual Vector3d PointOcclusal { get { return _PointOcclusal; } set { _PointOcclusal = value; } }
        public virtual Vector3d DirectionAxis { get { return _DirectionAxis; } set { _DirectionAxis = value; } }
        public virtual Vector3d DirectionTurn { get { return _DirectionTurn; } set { _DirectionTurn = value; } }
        public virtual double   Length  { get { return _Length; } set { _Length = value; } }
        public virtual double   DiameterOcclusal { get { return _DiameterOcclusal; } set { _DiameterOcclusal = value; } }
        public virtual double   DiameterApical { get { return _DiameterApical; } set { _DiameterApical = value; } }
        public virtual int      ModelID { get { return _ModelID; } set { _ModelID = value; } }
        public virtual string   Manufacturer { get { return _Manufacturer; } set { _Manufacturer = GlobalDefs.GetLengthCheckedValue ( value, GlobalDefs.Lenght50 ); } }
        public virtual string   ProductLine { get { return _Productline; } set { _Productline = GlobalDefs.GetLengthCheckedValue ( value, GlobalDefs.Lenght50 ); } }
        public virtual string   ProductLineShortname { get { return _ProductlineShortname; } set { _ProductlineShortname = GlobalDefs.GetLengthCheckedValue ( value, GlobalDefs.Length15 ); } }
        public virtual string   SerialNumber { get { return _SerialNumber; } set { _SerialNumber = GlobalDefs.GetLengthCheckedValue ( value, GlobalDefs.Lenght50 ); } }
        public virtual Color    Color { get { return _Color; } set { _Color = value; } }
        public virtual string   PolyMeshPath { get { return _PolyMeshPath; } set { _PolyMeshPath = GlobalDefs.GetLengthCheckedValue ( value, GlobalDefs.Length100 ); } }
        public virtual bool     Active { get { return _Active; } set { _Active = value; } }
        #endregion

        #region ctor

        public Implant()
        {
        }

        public Implant(string Name)
        {            
            this.Name = Name;
        }

        #endregion

        #region serialization

        public virtual string ToGalileosXmlString()
        {
            // Converts the serializer output to the older schema: booleans become 1/0, and
            // Abutment/ModelID is renamed to ID.
            XmlSerializer xSerializer = new XmlSerializer(GetType());
            StringWriter xStringWriter = new StringWriter();

            xSerializer.Serialize(xStringWriter, this);

            string xOrgXMLString = xStringWriter.ToString();

            // Loading xml data to internal document object
            // because we need to substitute the Abutment/ModelID node name e.g. into Abutment/ID
            // Thus, we keep consistancy to the old scheme
            XmlDocument xXmlDoc = new XmlDocument();
            xXmlDoc.LoadXml(xOrgXMLString);

            XmlNode xParentNode;

            // The old scheme stores booleans as numbers: "true" becomes 1, anything else 0
            // Implant.HasImplicitAbutment boolean
            XmlNodeList xBoolNodes = xXmlDoc.SelectNodes("Implant/HasImplicitAbutment");
            for (int i = 0; i < xBoolNodes.Count; ++i)
            {
                xParentNode = xBoolNodes[i];
                // Only a case-insensitive "true" maps to "1"; anything else, including empty text,
                // becomes "0".
                xParentNode.InnerText = !string.IsNullOrEmpty(xParentNode.InnerText) && xParentNode.InnerText.Equals("true", StringComparison.InvariantCultureIgnoreCase) ? "1" : "0";
            }

            // Implant.IsRotatable boolean
            xBoolNodes = xXmlDoc.SelectNodes("Implant/IsRotatable");
            for (int i = 0; i < xBoolNodes.Count; ++i)
            {
                xParentNode = xBoolNodes[i];
                xParentNode.InnerText = !string.IsNullOrEmpty(xParentNode.InnerText) && xParentNode.InnerText.Equals("true", StringComparison.InvariantCultureIgnoreCase) ? "1" : "0";
            }

            // The Abutment/ModelID node does not exist in previous xml format so we need to substitute it here
            // Abutment ID is an optional node (can be null)
            // If it has a value we substitute the Abutment/ModelID node
            if (this.Abutment != null)
            {
                // get Abutment node
                XmlNode xImplantNode = xXmlDoc.SelectSingleNode("Implant/Abutment");
                if (xImplantNode != null)
                {
                    // Get ModelID node
                    XmlNode xModelIDNode = xImplantNode.SelectSingleNode("ModelID");
                    if (xModelIDNode != null)
                    {
                        string xModelID = xModelIDNode.InnerText;

                        XmlNode xNewIDNode = xXmlDoc.CreateElement("ID"); // Create new node
                        xNewIDNode.InnerText = xModelID;
                        xImplantNode.ReplaceChild(xNewIDNode, xModelIDNode); // Replace the old node

                        // Returns the root element's XML without the XML declaration, while the
                        // path below returns the whole document including any declaration, so the
                        // two outputs differ in form.
                        return xXmlDoc.DocumentElement.OuterXml;
                    }
                }
            }

            // The Abutment/ModelID node does not exist, return the converted xml string
            return xXmlDoc.OuterXml;
        }

        /// <summary>
        /// Reverses ToGalileosXmlString: 1/0 flags and Abutment/ID are mapped back after
        /// deserializing.
        /// </summary>
        public static Implant FromGalileosXmlString( string szGalileosXmlString )
        {
            XmlDocument xXmlDoc = new XmlDocument ( );
            xXmlDoc.LoadXml ( szGalileosXmlString );

            XmlNode xParentNode;

            // Get files with invalid entries
            // Replace wrong 1 by "true", 0 with "false"
            // Implant.HasImplicitAbutment boolean
            XmlNodeList xInvalidNodes = xXmlDoc.SelectNodes("Implant/HasImplicitAbutment");
            for (int i = 0; i < xInvalidNodes.Count; ++i)
            {
                xParentNode = xInvalidNodes[i];
                // Only "1" maps to "true"; any other value becomes "false".
                xParentNode.InnerText = !string.IsNullOrEmpty(xParentNode.InnerText) != false && xParentNode.InnerText.Equals("1", StringComparison.InvariantCultureIgnoreCase) ? "true" : "false";
            }

            // Implant.IsRotatable boolean
            xInvalidNodes = xXmlDoc.SelectNodes("Implant/IsRotatable");
            for (int i = 0; i < xInvalidNodes.Count; ++i)
            {
                xParentNode = xInvalidNodes[i];
                xParentNode.InnerText = !string.IsNullOrEmpty(xParentNode.InnerText) != false && xParentNode.InnerText.Equals("1", StringComparison.InvariantCultureIgnoreCase) ? "true" : "false";
            }
          
            XmlSerializer xSerializer = new XmlSerializer(typeof(Implant));
            // Deserializes the original string, not the edited document, so the boolean rewrites
            // above do not reach the serializer.
            StringReader xStringReader = new StringReader(szGalileosXmlString);

            Implant xResultImplant = (Implant)xSerializer.Deserialize(xStringReader);

            // ModelID of abutment needs special treatment since it has changed from ModelID to ID
            // get the new abutment ID node
            if (xResultImplant.Abutment != null)
            {
                xParentNode = xXmlDoc.SelectSingleNode("Implant/Abutment/ID");
                if (xParentNode != null)
                {
                    string xModelID = xParentNode.InnerText;
                    long xModelIDValue;
                    // An unparsable ID leaves the deserialized ModelID as it is.
                    if (long.TryParse(xModelID, out xModelIDValue))
                    {
                        xResultImplant.Abutment.ModelID = xModelIDValue;
                    }
                }
            }
            return xResultImplant;
        }

        #endregion

        #region interface overridings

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
            if (!typeof(Implant).IsAssignableFrom(obj.GetType()))
            {
                return false;
            }
            Implant other = (Implant)obj;
            bool condition = (ID == other.ID);
            return condition;
        }

        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }

        #endregion

        /// <summary>
        /// Assign all member fields (except private fields and ID's)
        /// of sourceImplant to this implant instance
        /// </summary>
        /// <param name="sourceImplant"></param>
        public virtual void AssignValues(Implant sourceImplant)
        {
            // Reference-typed members (Color and the vectors) are shared with the source rather
            // than copied.
            this.Color = sourceImplant.Color;
            this.DiameterApical = sourceImplant.DiameterApical;
            this.DiameterOcclusal = sourceImplant.DiameterOcclusal;
            this.DirectionAxis = sourceImplant.DirectionAxis;
            this.DirectionTurn = sourceImplant.DirectionTurn;
            this.Length = sourceImplant.Length;
            this.Manufacturer = sourceImplant.Manufacturer;
            this.ModelID = sourceImplant.ModelID;
            this.Name = sourceImplant.Name;
            this.PointOcclusal = sourceImplant.PointOcclusal;
            this.ProductLine = sourceImplant.ProductLine;
            this.ProductLineShortname = sourceImplant.ProductLineShortname;
            this.SerialNumber = sourceImplant.SerialNumber;
            this.PolyMeshPath = sourceImplant.PolyMeshPath;
            this.Active = sourceImplant.Active;
            this.IsRotatable = sourceImplant.IsRotatable;
            this.HasImplicitAbutment = sourceImplant.HasImplicitAbutment;
                       
            // Copy the according Abutment
            if (this.Abutment != null)
            {
                if (sourceImplant.Abutment != null)
                {
                    this.Abutment.AssignValues(sourceImplant.Abutment);
                }
                else
                {
                    this.Abutment = null; // Remove Abutment
                }
            }
            else
            {
                this.Abutment = sourceImplant.Abutment; // Use new Abutment Object
            }

            // Copy the according Sleeve
            if (this.Sleeve != null)
            {
                if (sourceImplant.Sleeve != null)
                {
                    this.Sleeve.AssignValues(sourceImplant.Sleeve);
                }
                else
                {
                    this.Sleeve = null; // Remove Sleeve
                }
            }
            else
            {
                this.Sleeve = sourceImplant.Sleeve; // Use new Sleeve Object
            }
        }

    }
}
