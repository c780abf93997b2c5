using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.IO;


namespace Norvalin.Isa.Domain.CadCam
{
    /// <summary>
    /// Surface model with visibility, covered teeth and display-name hooks. The covered teeth are
    /// kept out of XmlSerializer and written as a separate child element.
    /// </summary>
    public class CCSurfaceModel : CCSurfaceData
    {
        #region Fields

        private bool _IsActive = false;

        public virtual bool IsVisible
        {
            get { return _IsVisible; }
            set { _IsVisible = value; }
        }
        private bool _IsVisible = true;

        /// <summary>
        /// The getter returns _Created, but the setter writes _CreatedByImport. FromXmlString then
        /// copies the imported value into _Created.
        /// </summary>
        public virtual DateTime CreatedByImport
        {
            get { return _Created; }
            set { _CreatedByImport = value; }
        }
        private DateTime _CreatedByImport = DateTime.Now;

        [XmlIgnore]
        public virtual bool IsActive
        {
            get { return _IsActive; }
            set { _IsActive = value; }
        }

        [XmlIgnore]
        public virtual IList<Tooth> CoveredTeeth
        {
            get { return _CoveredTeeth; }
            set { _CoveredTeeth = value; }
        }
        private IList<Tooth> _CoveredTeeth = new List<Tooth>();

       #endregion

        #region Xml-De/Serialization Functions


        /// <summary>
        /// Serializes the model, then appends the tooth list as an ArrayOfTooth element under the
        /// root, because CoveredTeeth is XmlIgnore.
        /// </summary>
        public override string ToXmlString()
        {
            // First Serialize the surface model
            XmlSerializer ser = new XmlSerializer(this.GetType());
            StringWriter sw = new StringWriter();
            ser.Serialize(sw, this);
            // Then serialize the covered teeth
            if (_CoveredTeeth.Count > 0)
            {
                XmlDocument docTeeth = Tooth.ToothListToXml(CoveredTeeth);
                if (docTeeth != null)
                {
                    XmlDocument docModel = new XmlDocument();
                    docModel.LoadXml(sw.ToString());
                    XmlElement elem = docModel.DocumentElement;
                    XmlNode impNode = docModel.ImportNode((XmlNode)docTeeth.DocumentElement, true);
                    elem.AppendChild(impNode);

                    // When teeth are present the result is the root's OuterXml, with no XML
                    // declaration. Without teeth it is the serializer's full output.
                    return elem.OuterXml;
                }
            }
            return sw.ToString();
        }

        /// <summary>
        /// Returns null for null or empty input, or for XML that fails to deserialize. Exceptions
        /// are not passed on.
        /// </summary>
        public static CCSurfaceModel FromXmlString(string szXml)
        {
            if (String.IsNullOrEmpty(szXml))
            {
                return null;
            }
            try
            {
                XmlSerializer ser = new XmlSerializer(typeof(CCSurfaceModel));
                StringReader sr = new StringReader(szXml);
                CCSurfaceModel sModel = (CCSurfaceModel)ser.Deserialize(sr);
                CoveredTeethFromXml(szXml, sModel);
                // Restores the creation time from the imported value. Without this, _Created would
                // hold the time of deserialization.
                sModel._Created = sModel._CreatedByImport;
                return sModel;
            }
            catch (Exception)
            {
                return null;
            }
        }

        protected static void CoveredTeethFromXml(string szXml, CCSurfaceModel model)
        {
            try
            {
                XmlDocument docXmlModel = new XmlDocument();
                docXmlModel.LoadXml(szXml);
                XmlElement elem = docXmlModel.DocumentElement;
                XmlNodeList lstCoveredTeeth = elem.SelectNodes("ArrayOfTooth");
                // Teeth are read only when exactly one ArrayOfTooth element lies directly under
                // the root, so the teeth of nested restorations are not taken for the model's own.
                // Otherwise the list stays as it was.
                if (lstCoveredTeeth.Count == 1)
                {
                    model.CoveredTeeth = Tooth.ToothListFromXml(lstCoveredTeeth[0].OuterXml);
                }
            }
            catch (Exception)
            {
                // On any parse failure the list is emptied rather than left partly filled.
                model.CoveredTeeth.Clear();
            }
        }

        #endregion

        #region Interface Functions

        /// <summary>
        /// Get the name of the item without the need for a specific cast from CCSurfaceModel.
        /// </summary>
        /// <returns>The current name of the item.</returns>
        public virtual string GetName()
        {
            return "<>";
        }

        /// <summary>
        /// Get a list of the teeth covered by the item.
        /// </summary>
        /// <returns>Teeth covered by the item.</returns>
        public virtual IList<Tooth> GetCoveredTeethForDisplay()
        {
            return CoveredTeeth;
        }

        /// <summary>
        /// Get the item-specific type name for display in the TreeView control.
        /// </summary>
        /// <returns>Readable type.</returns>
        public virtual string GetTypeForDisplay()
        {
            return "";
        }

        /// <summary>
        /// Get the prefix for display in the TreeView control. Used for additional display of the specific type.
        /// </summary>
        /// <returns>Readable type.</returns>
        public virtual string GetPrefixForDisplay()
        {
            return "";
        }
        #endregion
    }
}
