/*
 * Represents an optical impression as a surface model that carries scan information, registration
 * matrices, a display suffix and a list of restorations. Restorations are XmlIgnore, so the XML
 * holds only the impression's own properties plus the covered-teeth block handled by
 * CCSurfaceModel. Lookup by Key, cloning, visibility, preparation-margin assignment, passing
 * source paths down and the latest-modification search all walk the restoration list. Display
 * names join a prefix, the teeth of the restorations (or of the impression itself when it has
 * none) and the suffix.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.IO;

namespace Norvalin.Isa.Domain.CadCam
{
    public class CCOpticalImpression : CCSurfaceModel
    {
        #region Fields

        // InputScanInformation holds the original scan data even if just a surface with corresponding teeth was restored after ToothDetection
        private ScanInformation _InputScanInformation;

        public virtual ScanInformation InputScanInformation
        {
            get { return _InputScanInformation; }
            set { _InputScanInformation = value; }
        }

        // RegistrationData holds the transformation matrices after activation.
        private Registration _RegData;

        public virtual Registration RegistrationData
        {
            get { return _RegData; }
            set { _RegData = value; }
        }

        private string _NameSuffix;
        /// <summary>
        /// Suffix to helo differentiating several OIs for display purposes only.
        /// </summary>
        public virtual string NameSuffix
        {
            get { return _NameSuffix; }
            set { _NameSuffix = value; }
        }

        // Restorations are added to a collection
        private IList<CCRestoration> _Restorations = new List<CCRestoration>();

        /// <summary>
        /// Because of XmlIgnore, a round trip through ToXmlString and FromXmlString gives an
        /// impression with an empty restoration list.
        /// </summary>
        [XmlIgnore]
        public virtual IList<CCRestoration> Restorations
        {
            get { return _Restorations; }
            set { _Restorations = value; }
        }

        /// <summary>
        /// Searches the list in order by Key and stops at the first match. Returns null when the
        /// list is empty or no restoration has that Guid.
        /// </summary>
        public virtual CCRestoration GetRestoration(System.Guid uidRest)
        {
            CCRestoration oRest = null;
            for (int i = 0; (i < Restorations.Count) && (oRest == null); i++)
            {
                if (Restorations[i].Key.Equals(uidRest))
                {
                    oRest = Restorations[i];
                }
            }
            return oRest;
        }

        #endregion

        #region Constructors

        public CCOpticalImpression()
        {
            // Field initializers, including _Created in CCSurfaceData, run before this body, so
            // the default suffix comes from this object's creation time. Deserialization
            // overwrites the suffix when the XML has a NameSuffix element.
            NameSuffix = GetDefaultForNameSuffix();
        }

        public virtual string GetDefaultForNameSuffix()
        {
            // The sortable "s" format begins with yyyy-MM-dd, so the first 10 characters are the
            // creation date alone.
            return _Created.ToString("s").Substring(0, 10);
        }

        #endregion

        #region Xml-De/Serialization Functions

        public override string ToXmlString()
        {
            return base.ToXmlString();
        }

        /// <summary>
        /// Hides the base FromXmlString. Returns null for null or empty text and for any exception
        /// while deserializing. Covered teeth are then read only from a single ArrayOfTooth element
        /// directly under the root.
        /// </summary>
        public static new CCOpticalImpression FromXmlString(string szXml)
        {
            if (String.IsNullOrEmpty(szXml))
            {
                return null;
            }
            try
            {
                XmlSerializer ser = new XmlSerializer(typeof(CCOpticalImpression));
                StringReader sr = new StringReader(szXml);
                CCOpticalImpression opImp = (CCOpticalImpression)ser.Deserialize(sr);
                CoveredTeethFromXml(szXml, opImp);
                return opImp;
            }
            catch (Exception)
            {
                return null;
            }
        }
        #endregion

        #region Creating and Deletion

         /// <summary>
         /// The copy is a new instance, so it gets a new Key and creation time and does not compare
         /// Equal to this one. LastModified is copied only when bCloneModifiedFlag is true. Scan
         /// information, registration and each restoration are cloned, and covered teeth are
         /// rebuilt from their FdiName. IsActive, the data path and Reduced are not copied.
         /// </summary>
         public virtual CCOpticalImpression CreateClone(bool bCloneModifiedFlag)
        {
            CCOpticalImpression oCopy = new CCOpticalImpression();

            oCopy.IsVisible = IsVisible;
            oCopy.NameSuffix = NameSuffix;
            oCopy.SurfaceDataSourceInfo = SurfaceDataSourceInfo;
            if (bCloneModifiedFlag)
            {
                oCopy._LastModified = _LastModified;
            }

            if (InputScanInformation != null)
            {
                oCopy.InputScanInformation = InputScanInformation.CreateClone();
            }

            if (RegistrationData != null)
            {
                oCopy.RegistrationData = RegistrationData.CreateClone();
            }

            for (int i = 0; i < Restorations.Count; i++)
            {
                oCopy.Restorations.Add(Restorations[i].CreateClone(bCloneModifiedFlag));
            }

            for (int i = 0; i < CoveredTeeth.Count; i++)
            {
                oCopy.CoveredTeeth.Add(new Tooth(CoveredTeeth[i].FdiName));
            }

            return oCopy;
        }
        

        #endregion

        #region Name Display

        /// <summary>
        /// With short name S and suffix X: both present gives "S X", only X gives "X", only S gives
        /// "S", and neither gives the base "&lt;&gt;".
        /// </summary>
        public override string GetName()
        {
            string szRetVal = GetShortName();

            if (String.IsNullOrEmpty(NameSuffix))
            {
                if (String.IsNullOrEmpty(szRetVal))
                {
                    return base.GetName();
                }
                return szRetVal;
            }
            
            if (!String.IsNullOrEmpty(szRetVal))
            {
                szRetVal += " ";
            }
            szRetVal += NameSuffix;

            return szRetVal;
        }

        /// <summary>
        /// Sets visibility on this impression and on its direct restorations only.
        /// </summary>
        public virtual void SetVisibleDeep(bool isVisible)
        {
            IsVisible = isVisible;
            foreach (CCRestoration rest in Restorations)
            {
                rest.IsVisible = isVisible;
            }
        }

        /// <summary>
        /// Any exception while building the prefix and tooth text yields "", which GetName treats
        /// as having no short name.
        /// </summary>
        public virtual string GetShortName()
        {
            string szRetVal = "";

            try
            {
                szRetVal = GetPrefixForDisplay() + ToothNumberValidator.GetDisplayName(GetCoveredTeethForDisplay(), ToothValidationType.MultipleRanges);
            }
            catch (Exception)
            {
            }
            return szRetVal;
        }

        #endregion

        #region Interface Functions

        /// <summary>
        /// Get a list of the teeth covered by the item.
        /// For Optical Impression the base implementation will be overwritten with a collection of the restoration's CoveredTeeth.
        /// If no restoration exists the base implementation will be called.
        /// </summary>
        /// <returns>Teeth covered by the item.</returns>
        public override IList<Tooth> GetCoveredTeethForDisplay()
        {
            // Builds a new list in restoration order, so editing it leaves the restorations
            // unchanged. A tooth covered by two restorations appears twice. With no restorations,
            // the impression's own CoveredTeeth list is returned itself, not a copy.
            if (Restorations.Count > 0)
            {
                IList<Tooth> lstRetVal = new List<Tooth>();
                foreach (CCRestoration oRest in Restorations)
                {
                    foreach (Tooth T in oRest.CoveredTeeth)
                    {
                        lstRetVal.Add(T);
                    }
                }
                return lstRetVal;
            }
            return base.GetCoveredTeethForDisplay();
        }

        /// <summary>
        /// Get the item-specific type name for display in the TreeView control.
        /// </summary>
        /// <returns>Readable type.</returns>
        public override string GetTypeForDisplay()
        {
            return Properties.Tr.CCOpticalImpression_Type;
        }

        /// <summary>
        /// Get the prefix for display in the TreeView control. Used for additional display of the specific type.
        /// </summary>
        /// <returns>Readable type.</returns>
        public override string GetPrefixForDisplay()
        {
            return Properties.Tr.CCOpticalImpression_Prefix;
        }
#endregion

        /// <summary>
        /// Adds the margin to every restoration whose CoveredTeeth contains its AssignedTooth, so
        /// it may reach several restorations or none.
        /// </summary>
        public virtual void AddPreparationMargin(CCPreparationMargin prepMargin)
        {
            foreach (CCRestoration oRestoration in _Restorations )
            {
                if (oRestoration.CoveredTeeth.Contains(prepMargin.AssignedTooth))
                {
                    oRestoration.AddPreparationMargin(prepMargin);
                }
            }
        }

        /// <summary>
        /// Passes the stored base path field rather than the AbsolutePathToData getter, which would
        /// build a file path and create directories. Each restoration then forwards both values to
        /// its own children.
        /// </summary>
        public override void ConveySourceInfoToChildren()
        {
            foreach (CCRestoration rest in Restorations)
            {
                rest.AbsolutePathToData = _AbsolutePathToData;
                rest.SurfaceDataSourceInfo = SurfaceDataSourceInfo;
                rest.ConveySourceInfoToChildren();
            }
        }

        /// <summary>
        /// Returns the latest modification time of this item and its restorations, at least dtStart.
        /// </summary>
        public virtual DateTime GetMaxLastModified(DateTime dtStart)
        {
            // Example: with dtStart T0, LastModified T1 later than T0, and one restoration at T2
            // later than T1, the result is T2. If all times are earlier than T0, T0 is returned.
            DateTime dt = dtStart;
            if (LastModified > dt) 
            {
                dt = LastModified;
            }
            foreach (CCRestoration oRestoration in Restorations)
            {
                if (oRestoration.LastModified > dt)
                {
                    dt = oRestoration.LastModified;
                }
            }
            return dt;
        }
    }
}
