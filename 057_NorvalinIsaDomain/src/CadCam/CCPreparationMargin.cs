/*
 * Describes a preparation margin as surface data tied to one assigned tooth, and converts it to
 * and from XML with XmlSerializer. CreateClone gives a copy with its own new Key.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

namespace Norvalin.Isa.Domain.CadCam
{
    public class CCPreparationMargin : CCSurfaceData
    {
        #region Fields

        private Tooth _AssignedTooth;

        public virtual Tooth AssignedTooth
        {
            get { return _AssignedTooth; }
            set { _AssignedTooth = value; }
        }
        #endregion

        #region Xml-De/Serialization Functions

        /// <summary>
        /// Serializes the runtime type, so AssignedTooth, Key and SurfaceDataSourceInfo are
        /// written, while XmlIgnore members and the get-only LastModified are not.
        /// </summary>
        public override string ToXmlString()
        {
            XmlSerializer ser = new XmlSerializer(this.GetType());
            StringWriter sw = new StringWriter();
            ser.Serialize(sw, this);
            return sw.ToString();
        }

        /// <summary>
        /// Returns null for null or empty text, and whenever deserialization throws.
        /// </summary>
        public static CCPreparationMargin FromXmlString(string szXml)
        {
            if (String.IsNullOrEmpty(szXml))
            {
                return null;
            }
            try
            {
                XmlSerializer ser = new XmlSerializer(typeof(CCPreparationMargin));
                StringReader sr = new StringReader(szXml);
                CCPreparationMargin prepMargin = (CCPreparationMargin)ser.Deserialize(sr);
                return prepMargin;
            }
            catch (Exception)
            {
                return null;
            }
        }

       #endregion

        #region Creation
        /// <summary>
        /// The copy keeps only the tooth, rebuilt from its FdiName, plus SurfaceDataSourceInfo and,
        /// when bCloneModifiedFlag is true, LastModified. Its Key is new.
        /// </summary>
        public virtual CCPreparationMargin CreateClone(bool bCloneModifiedFlag)
        {
            CCPreparationMargin oCopy = new CCPreparationMargin();

            if (AssignedTooth != null)
            {
                oCopy.AssignedTooth = new Tooth(AssignedTooth.FdiName);
            }
            if (bCloneModifiedFlag)
            {
                oCopy._LastModified = _LastModified;
            }
            oCopy.SurfaceDataSourceInfo = SurfaceDataSourceInfo;
            
            
            return oCopy;
        }

        #endregion
    }
}
