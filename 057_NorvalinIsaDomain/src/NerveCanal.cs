/*
 * Models a nerve canal as a side, diameter, colour, selection state and an ordered list of control
 * points, identified by a string id that also drives equality and hashing. The control points live
 * in ControlPointList and reach XmlSerializer only through ControlPointsAsArray.
 * ToGalileosXmlString and FromGalileosXmlString convert between the serializer's output and a form
 * where Selected is written as TRUE or left out and the points sit under a ControlPointList
 * element. AssignValues updates an existing canal in place from another one, reusing its control
 * point objects where it can.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace Norvalin.Isa.Domain
{
	/// <summary>
	/// A nerve canal defined by control points.
	/// </summary>
	public class NerveCanal
	{
        public enum ENerveCanalSide
        {
            LEFT,
            RIGHT
        }

		private long _ID;

		/// <summary>
		/// Getter only, so XmlSerializer and IsaObjectCopier.CopyProperties both leave it at its
		/// default.
		/// </summary>
		[XmlIgnore]
		public virtual long ID
		{
			get 
			{
				return _ID;
			}			
		}

		private DateTime _LastModified;		
		[XmlIgnore]
		public virtual DateTime LastModified
		{
			get 
			{
				return _LastModified;
			}			
		}

        private ENerveCanalSide _Side;

        public virtual ENerveCanalSide Side
        {
            get { return _Side; }
            set { _Side = value; }
        }


        /// <summary>
        /// New canals start with a diameter of 2.5.
        /// </summary>
        private double _Diameter = 2.5;
        public virtual double Diameter
        {
            get { return _Diameter; }
            set { _Diameter = value; }
        }

        private bool _Selected;

        public virtual bool Selected
        {
            get { return _Selected; }
            set { _Selected = value; }
        }

        /// <summary>
        /// Default colour components (1, 0, 1, 1), in the order ColorConverter reads them as R, G,
        /// B, A.
        /// </summary>
        private Color _color = new Color(1.0, 0.0, 1.0, 1.0);

        public virtual Color Color
        {
            get { return _color; }
            set { _color = value; }
        }

        /// <summary>
        /// Each new instance gets a fresh GUID string; deserialization, copying or AssignValues
        /// overwrite it with the source's id.
        /// </summary>
        private string _NerveCanalID = Guid.NewGuid().ToString();
        
		/// <summary>
		/// Unique ID for this nerve canal.
		/// </summary>
        public virtual string NerveCanalID
        {
            get { return _NerveCanalID; }
            set { _NerveCanalID = value; }
        }

        private IList<ControlPoint> _ControlPointList = new List<ControlPoint>();

        /// <summary>
        /// Kept out of the XML directly; the points are serialized through ControlPointsAsArray.
        /// </summary>
        [XmlIgnore]        
        public virtual IList<ControlPoint> ControlPointList
        {
            get { return _ControlPointList; }
            set { _ControlPointList = value; }
        }

        private int _SelectedControlPointIndex;                

		/// <summary>
		/// For serialization
		/// </summary>
        [XmlArray("ControlPoints")]
        [XmlArrayItem("ControlPoint", typeof(ControlPoint))]
		public virtual ControlPoint[] ControlPointsAsArray
		{
			get
			{
				return CollectionUtils.ListToArray< ControlPoint >(ControlPointList);
			}
			set
			{
				// A null array leaves the list untouched; otherwise CollectionUtils copies the
				// elements into the existing list object.
				if (value == null)
					return;
				CollectionUtils.CopyArrayToList< ControlPoint >(value,ControlPointList);
			}
		}

        /// <summary>
        /// Index of the selected control point (!NOT User coordinate)
        /// </summary>
        public virtual int SelectedControlPoint
        {
            // Index into ControlPointList; it is not checked against the list's length.
            get { return _SelectedControlPointIndex; }
            set { _SelectedControlPointIndex = value; }
        }

        public override bool Equals(object obj)
		{
			// Two canals are equal when their NerveCanalID strings match, whatever their other
			// values; an instance of any subclass can compare equal.
			if (this == obj) return true;
			if (obj == null) return false;
            if (!(typeof(NerveCanal).IsAssignableFrom(obj.GetType()))) return false;
            NerveCanal am = (NerveCanal)obj;
			bool corresponds = (this.NerveCanalID == am.NerveCanalID);

			return corresponds;
		}

        public override int GetHashCode()
        {
            // Consistent with Equals; a null NerveCanalID throws here.
            return NerveCanalID.GetHashCode();
        }

		public override string ToString()
		{
			return "NerveCanal: " + this.Side;
		}

		#region XML serialize methods

		public virtual string ToGalileosXmlString()
		{
			XmlSerializer ser = new XmlSerializer(GetType());

			System.IO.StringWriter sw = new System.IO.StringWriter();			
			ser.Serialize(sw, this);

			System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
			doc.LoadXml(sw.ToString());
			
			System.Xml.XmlElement nerveCanal = doc.DocumentElement;

			// When Selected is set the element reads TRUE; when it is not, the element is dropped,
			// and FromGalileosXmlString then reads the missing element as false.
			System.Xml.XmlElement node = (System.Xml.XmlElement)nerveCanal.SelectSingleNode("Selected");
			if (node != null)
			{
				if (this.Selected == true)
				{
					node.InnerText     = "TRUE";
				}
				else
				{
					nerveCanal.RemoveChild(node);
				}
			}

			// marker ControlPoints
			node = (System.Xml.XmlElement)nerveCanal.SelectSingleNode("ControlPoints");
			// The serializer's ControlPoints array element is removed and, when there are points,
			// replaced by a ControlPointList element.
			if (node != null)
				nerveCanal.RemoveChild(node);

			if (this.ControlPointList.Count > 0)
			{
				// replace by ControlPointList
				System.Xml.XmlNode controlPointList = doc.CreateElement("ControlPointList");

                foreach (ControlPoint cp in this.ControlPointList)
                {
                    System.Xml.XmlDocument controlPointDoc = new System.Xml.XmlDocument();
                    // Each point renders its own XML into a separate document, so ImportNode is
                    // needed before its nodes can be appended to doc. Example: a canal with two
                    // points gets a ControlPointList element with two children.
                    controlPointDoc.LoadXml(cp.ToGalileosXmlString());

                    controlPointList.AppendChild(doc.ImportNode(controlPointDoc.DocumentElement,true));
                }
				
				nerveCanal.AppendChild(controlPointList);
			}

			return doc.InnerXml;
		}
		
		public static NerveCanal FromGalileosXmlString(string szGalileosXmlString)
		{
			// Every TRUE in the string becomes true, because XmlSerializer reads xs:boolean, which
			// needs lower case; this touches any TRUE text anywhere, not only Selected.
			if (szGalileosXmlString.Contains("TRUE"))
			{
				szGalileosXmlString = szGalileosXmlString.Replace("TRUE", "true");
			}
				
			XmlSerializer ser = new XmlSerializer(typeof(NerveCanal));
			System.IO.StringReader sr = new System.IO.StringReader(szGalileosXmlString);			

			// The serializer reads the scalar fields; the ControlPointList element is not a mapped
			// member, so the points are collected in a second pass.
			NerveCanal nc = (NerveCanal)ser.Deserialize(sr);



			// ControlPoints
			System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
			doc.LoadXml(szGalileosXmlString);
	
			// GetElementsByTagName searches the whole document, so every ControlPoint element at
			// any depth is added, in document order, to the list the constructor created.
			System.Xml.XmlNodeList xmlControlPoints = doc.GetElementsByTagName("ControlPoint");
			ser = new XmlSerializer(typeof(ControlPoint));

			foreach (System.Xml.XmlNode childNode in xmlControlPoints)
			{
				sr = new System.IO.StringReader(childNode.OuterXml);
				ControlPoint cp = (ControlPoint)ser.Deserialize(sr);

                nc.ControlPointList.Add(cp);				
			}
			
			return nc;
		}

		#endregion

        /// <summary>
        /// Updates this canal in place instead of replacing it; a null or empty id on the source
        /// keeps this canal's id.
        /// </summary>
        public virtual void AssignValues(NerveCanal newNerveCanal)
        {
            this.Color = newNerveCanal.Color;
            this.Diameter = newNerveCanal.Diameter;
            if ((newNerveCanal.NerveCanalID != null) && (newNerveCanal.NerveCanalID.Length > 0))
                this.NerveCanalID = newNerveCanal.NerveCanalID;
            this.Side = newNerveCanal.Side;

			int currCount = ControlPointList.Count;
			int newCount = newNerveCanal.ControlPointList.Count;

            // Shared indices keep this canal's ControlPoint objects and take only X, Y and Z from
            // the source.
            for (int i = 0; i < System.Math.Min(currCount, newCount); i++)
            {                
                this.ControlPointList[i].X = newNerveCanal.ControlPointList[i].X;
                this.ControlPointList[i].Y = newNerveCanal.ControlPointList[i].Y;
                this.ControlPointList[i].Z = newNerveCanal.ControlPointList[i].Z;
            }

            // Example: with 2 current points and 4 new ones, points 0 and 1 are updated and the
            // source's points 2 and 3 are added as the same objects, not copies; with 5 current
            // and 3 new, the last two are removed from the end.
            if (currCount < newCount)
            {
                for (int i = System.Math.Min(currCount, newCount); i < newCount; i++)
                {
                    this.ControlPointList.Add(newNerveCanal.ControlPointList[i]);
                }
            }
            else if (newCount < currCount)
            {
                for (int i = System.Math.Min(currCount, newCount); i < currCount; i++)
                {
                    this.ControlPointList.RemoveAt(ControlPointList.Count - 1);
                }
            }


            this.SelectedControlPoint = newNerveCanal.SelectedControlPoint;
            this.Selected = newNerveCanal.Selected;
        }
    }
}
