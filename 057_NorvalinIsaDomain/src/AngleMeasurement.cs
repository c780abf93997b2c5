/*
 * Stores an angle measurement as three Vector3d points named Start, Mid and End plus a Guid, and
 * converts it to and from an AngleMeasurement XML element. The point setters replace null with a
 * fresh Vector3d, so the XML methods can call the points without null checks. Writing and reading
 * use the same child names, ID, Start, Mid and End, so FromGalileosXml can read what
 * ToGalileosXmlString writes.
 */
using System;
using System.Xml;

namespace Norvalin.Isa.Domain
{
    public class AngleMeasurement
    {
        #region propertiess

        [System.Xml.Serialization.XmlIgnore]
       public virtual long ID
       {
           get { return _ID; }
       }
       private long _ID;

       [System.Xml.Serialization.XmlIgnore]
       public virtual DateTime LastModified
       {
           get { return _LastModified; }
       }
       private DateTime _LastModified;

       public virtual Vector3d Start
       {
           get { return _Start; }
           set 
           { 
               // Null becomes a new default Vector3d. Mid and End follow the same rule.
               if (value == null)
                {
                    _Start = new Vector3d();
                }
               else
                    _Start = value; 
           }
       }
       private Vector3d _Start = new Vector3d();

       public virtual Vector3d Mid
       {
           get { return _Mid; }
           set
           {
               if (value == null)
               {
                   _Mid = new Vector3d();
               }
               else
                   _Mid = value;
           }
       }
       private Vector3d _Mid = new Vector3d();

       public virtual Vector3d End
       {
           get { return _End; }
           set
           {
               if (value == null)
               {
                   _End = new Vector3d();
               }
               else
                   _End = value;
           }
       }
       private Vector3d _End = new Vector3d();

       public virtual Guid AngleMeasurementID
       {
           get { return _AngleMeasurementID; }
           set { _AngleMeasurementID = value; }
       }
       /// <summary>
       /// Each instance starts with a fresh Guid until the setter or FromGalileosXml replaces it.
       /// </summary>
       private Guid _AngleMeasurementID = Guid.NewGuid(); 

        #endregion

        #region saving as xml data

       /// <summary>
       /// Despite its name, this returns the root element of a new XmlDocument, not a string. To
       /// put it into another document, the caller must import it, because an XmlNode belongs to
       /// the document that created it.
       /// </summary>
       public virtual XmlNode ToGalileosXmlString()
       {
           XmlDocument doc = new XmlDocument();
           XmlNode root = doc.CreateElement("AngleMeasurement");
           doc.AppendChild(root);

           XmlElement elem = doc.DocumentElement;

           XmlNode idNode = doc.CreateElement("ID");
           // Guid.ToString() gives the default hyphenated form, which the Guid(string) constructor
           // in FromGalileosXml parses back.
           idNode.InnerText = _AngleMeasurementID.ToString();
           elem.AppendChild(idNode);

           Start.AppendAsChildNodes(doc, elem, "Start");
           Mid.AppendAsChildNodes(doc, elem, "Mid");
           End.AppendAsChildNodes(doc, elem, "End");

           return elem;
       }

        #endregion

        #region loading from xml data

       public virtual void FromGalileosXml(XmlNode root)
       {
           if (root == null)
           {
               return;
           }
           XmlNode idNode = root.SelectSingleNode("ID");
           if (idNode != null)
           {
               // An ID that does not parse as a Guid is ignored and the current AngleMeasurementID
               // is kept. The points are still read afterwards.
               try
               {
                   Guid newID = new Guid(idNode.InnerText);
                   AngleMeasurementID = newID;
               }
               catch (Exception)
               {
               }
           }
            Start.FillFromNodes(root, "Start");
            Mid.FillFromNodes(root, "Mid");
            End.FillFromNodes(root, "End");


       }

        #endregion
    }
}
