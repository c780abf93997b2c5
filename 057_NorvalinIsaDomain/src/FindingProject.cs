/*
 * FindingProject groups findings under the volume scan they belong to. The scan identifier follows
 * the attached VolumeScan when one is set and falls back to a stored string otherwise. XML
 * serialization sees the findings only through an array property, and clones copy every finding.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Norvalin.Isa.Domain
{
    /// <summary>
    /// Collection of findings with their parent volume scan identifier.
    /// </summary>
    public class FindingProject : ICloneable
    {
        private long _ID;
        private DateTime _LastModified;
        /// <summary>
        /// Each new instance gets a fresh GUID; Clone copies it, so a clone keeps the source's
        /// project id.
        /// </summary>
        private Guid _ProjectID = Guid.NewGuid();
        private string _VolumeScanIdentifier;
        private IList<Finding> _findings = new List<Finding>();

        private VolumeScan _Scan;

        [XmlIgnore]
        public virtual long ID
        {
            get { return _ID; }
        }

        public virtual DateTime LastModified
        {
            get { return _LastModified; }
        }

        public virtual string VolumeScanIdentifier
        {
            get
            {
                // While a Scan is attached its ISATag takes precedence, and a value set through
                // the setter is stored but not returned.
                if (Scan != null)
                {
                    return Scan.ISATag.ToString();
                }
                return _VolumeScanIdentifier;
            }
            set
            {
                _VolumeScanIdentifier = value;
            }
        }

        /// <summary>
        /// not serialized for web services etc.
        /// </summary>
        [XmlIgnore]
        public virtual VolumeScan Scan
        {
            get { return _Scan; }
            set
            {
                // Null is rejected, so once a scan is attached this property cannot be cleared
                // again.
                if (value == null)
                {
                    throw new ArgumentNullException("Scan must not be null");
                }
                _Scan = value;
                _VolumeScanIdentifier = _Scan.ISATag.ToString(); // need to update here to ensure dependant _projects reference the same volume scan
            }
        }

        [XmlIgnore]
        public virtual bool TextTruncated
        {
            get
            {
                if (Findings == null)
                {
                    return false;
                }
                // Returns true as soon as any finding reports truncated text; a null list counts
                // as not truncated.
                foreach (Finding f in Findings)
                {
                    if (f.TextTruncated)
                    {
                        return f.TextTruncated;
                    }
                }
                return false;
            }
        }
        /// <summary>
        /// not serialized for web services etc.
        /// </summary>
        [XmlIgnore]
        public virtual IList<Finding> Findings
        {
            get { return _findings; }
            set { _findings = value; }
        }
        /// <summary>
        /// The list itself is XmlIgnore, so this array form is what XmlSerializer reads and writes:
        /// a Findings element with one Finding item per entry.
        /// </summary>
        [XmlArray("Findings")]
        [XmlArrayItem("Finding", typeof(Finding))]
        public virtual Finding[] FindingsAsArray
        {
            get { return CollectionUtils.ListToArray<Finding>(Findings); }
            set { CollectionUtils.CopyArrayToList<Finding>(value, Findings); }
        }
        /// <summary>
        ///  converts annotations to Galileos XML findings representation
        /// </summary>
        public virtual string GetFingingsAsGalileosXML()
        {
            return GalileosDataAdapter.ToGalileosXML(Findings);
        }
        /// <summary>
        /// converts findings in galileos xml to annotations
        /// </summary>
        public virtual void UpdateFindingsFromGalileosXML(string szGalileosXML)
        {
            // Parsing happens before Clear, so an exception from the adapter leaves the current
            // findings untouched.
            IList<Finding> findings = GalileosDataAdapter.GetFindingsFromGalileosXML(szGalileosXML);
            Findings.Clear();
            foreach (Finding f in findings)
            {
                Findings.Add(f);
            }
        }

        #region ICloneable Members

        public virtual object Clone()
        {
            FindingProject copy = new FindingProject();
            copy._ProjectID = _ProjectID;
            // Read through the getter, so cloning a project that has a Scan stores the scan's tag
            // as a plain identifier; the Scan itself is not copied.
            copy._VolumeScanIdentifier = VolumeScanIdentifier;
            copy._ID = ID;
            // Findings are cloned one by one, so edits on the copy do not reach the source.
            foreach (Finding f in Findings)
            {
                copy.Findings.Add(f.Clone() as Finding);
            }
            return copy;
        }
        #endregion
    }
}
