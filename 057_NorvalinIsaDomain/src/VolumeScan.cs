using System;
using System.Globalization;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Norvalin.IO.Dicom;

namespace Norvalin.Isa.Domain
{
    /// <summary>
    /// Represents an original volumetric scan data set together with its
    /// view status, findings, import parameters and panorama settings.
    /// The scan library session ID is stored in GalileosInfo.NGSessionID.
    /// </summary>
#pragma warning disable 618

    public class VolumeScan
    {
        #region ViewStatus

        public virtual ViewStatus ViewStatus { get; set; }

        #endregion ViewStatus

        #region Findings
        private FindingProject _findingProject;

        /// <summary>
        /// Optional cardinality relationship
        /// </summary>
#pragma warning restore 618
        [XmlIgnore]
        public virtual FindingProject FindingProject
        {
            get { return _findingProject; }
            set
            {
                _findingProject = value;
                // Keeps both sides of the link consistent. The check against this stops endless
                // recursion if the Scan setter on FindingProject assigns back to this property.
                if (_findingProject != null && _findingProject.Scan != this)
                    _findingProject.Scan = this;
            }
        }

#pragma warning disable 618
        public virtual string GetFingingsAsGalileosXML()
        {
            if (this.FindingProject != null)
                return this.FindingProject.GetFingingsAsGalileosXML();
            else
                return "";
        }

        public virtual void UpdateFindingsFromGalileosXML(string szGalileosXML)
        {
            // The project is created lazily, so updating findings on a scan without one attaches a
            // new project first.
            if (this.FindingProject == null)
            {
                this.FindingProject = new FindingProject();
                this.FindingProject.Scan = this;
            }
            this.FindingProject.UpdateFindingsFromGalileosXML(szGalileosXML);
        }
        #endregion Findings

        #region Internals

        [XmlIgnore]
        public virtual long ID
        {
            get { return _ID; }
        }

        public virtual DateTime LastModified
        {
            get { return _LastModified; }
        }

        #endregion

        #region Tiny Volume

        public virtual string OriginalID
        {
            get { return _OriginalID; }
            set
            {
                // Text setters cut or check input against fixed lengths through GlobalDefs and
                // touch DependenciesLastModified, so the value always fits its storage width.
                _OriginalID = GlobalDefs.GetLengthCheckedValue(value, GlobalDefs.Length100);
                DependenciesLastModified = DateTime.Now;
            }
        }

        private DateTime _DateOfScan = DateTime.Today;
        private bool _DateOfScanEditable = true;

        /// <summary>
        /// The DateOfScan is parsed from the lib params in CreateScanFromLibParamsXml.
        /// It can only be changed while DateOfScanEditable is true.
        /// </summary>
        /// 

        public virtual DateTime DateOfScan
        {
            get { return _DateOfScan; }
            set
            {
                // Once CreateScanFromLibParamsXml has read a valid TimeStamp, editing is switched
                // off and later assignments are ignored without an error.
                if (_DateOfScanEditable)
                {
                    _DateOfScan = value;
                    DependenciesLastModified = DateTime.Now;
                }
            }
        }

        public virtual DateTime DateOfScanImportExport
        {
            get { return _DateOfScanImportExport; }
            set
            {
                _DateOfScanImportExport = value;
            }
        }
        public virtual bool DateOfScanEditable
        {
            get { return _DateOfScanEditable; }
            set { _DateOfScanEditable = value; }
        }

        #endregion Tiny Volume

        #region Ratings & Annotation

        public virtual string Title
        {
            get { return _Title; }
            set
            {
                _Title = GlobalDefs.GetLengthCheckedValue(value, GlobalDefs.Length100);
                DependenciesLastModified = DateTime.Now;
            }
        }

        private Guid _ISATag = Guid.NewGuid();

        /// <summary>
        /// Identifies the scan. It forms the directory and the file name
        /// of the relative path to the volume data.
        /// </summary>
        public virtual Guid ISATag
        {
            get { return _ISATag; }
            set
            {
                // Guid.Empty is rejected because the tag names both the folder and the file of the
                // volume data.
                if (value.Equals(Guid.Empty))
                    throw new ArgumentNullException("ISATag must not be null or empty");
                // The relative path is not rebuilt here. After a change of ISATag, a stored
                // relative path still names the old tag, and CheckRelativePath will reject new
                // paths unless they match the new tag.
                _ISATag = value;
                DependenciesLastModified = DateTime.Now;
            }
        }

        /// <summary>
        /// This pathname format is forced to the structure 
        /// [ISATag]\\[ISATag].svol
        /// The property setter does not accept a wrongly formatted relative path and throws
        /// </summary>
        [XmlIgnore]
        public virtual string RelativePathToVolumeData
        {
            get { return _RelativePathToVolumeData; }
            set
            {
                string szCheck = GlobalDefs.GetLengthCheckedValue(value, GlobalDefs.Length512);
                // The path is accepted only if it ends with "<ISATag>\<ISATag>.svol" for the
                // current tag. A longer prefix is allowed, for example "x\<tag>\<tag>.svol".
                if (CheckRelativePath(szCheck))
                    _RelativePathToVolumeData = szCheck;
                else
                {
                    throw new ArgumentOutOfRangeException("Relative path must end with guid information!");
                }
            }
        }

        private bool CheckRelativePath(string pathToCheck)
        {
            if (pathToCheck == null)
                return false;
            // A path made from another scan's tag, or with a different extension, fails this
            // comparison.
            if (pathToCheck.EndsWith(ISATag.ToString() + @"\" + ISATag.ToString() + _VolumeScanFileExtension))
                return true;
            else
                return false;
        }

        public virtual long CheckSum
        {
            get { return _CheckSum; }
            set { _CheckSum = value; }
        }

        public virtual string Description
        {
            get { return _Description; }
            set
            {
                _Description = GlobalDefs.GetLengthCheckedValue(value, GlobalDefs.Length512);
                DependenciesLastModified = DateTime.Now;
            }
        }

        #endregion Ratings & Annotation

        #region Volume Data Header

        /// <summary>
        /// specifies the volume scan files radiometric bit depth and thus
        /// is supposed to be read only. Due to backwards compatibility this
        /// is not presently solved
        /// </summary>

        public virtual int BitDepth
        {
            get { return _BitDepth; }
            set { _BitDepth = value; }
        }

        public virtual int SizeX
        {
            get { return _SizeX; }
            set { _SizeX = value; }
        }

        public virtual int SizeY
        {
            get { return _SizeY; }
            set { _SizeY = value; }
        }

        public virtual int SizeZ
        {
            get { return _SizeZ; }
            set { _SizeZ = value; }
        }

        public virtual double VoxelSizeX
        {
            get { return _VoxelSizeX; }
            set { _VoxelSizeX = value; }
        }

        public virtual double VoxelSizeY
        {
            get { return _VoxelSizeY; }
            set { _VoxelSizeY = value; }
        }

        public virtual double VoxelSizeZ
        {
            get { return _VoxelSizeZ; }
            set { _VoxelSizeZ = value; }
        }

        public virtual string Modality
        {
            get { return _Modality; }
            set { _Modality = GlobalDefs.GetLengthCheckedValue(value, GlobalDefs.Length20); }
        }

        private DateTime _Created = DateTime.Now;

        public virtual DateTime Created
        {
            get { return _Created; }
        }

        public virtual string Manufacturer
        {
            get { return _Manufacturer; }
            set { _Manufacturer = GlobalDefs.GetLengthCheckedValue(value, GlobalDefs.Length100); }
        }


        #endregion Volume Data Header

        #region Arity 1..1 side

        private Patient _patient;

        /// <summary>
        /// Mandatory cardinality relationship
        /// The scan must be contained in the patient's VolumeScans before it is assigned
        /// </summary>
#pragma warning restore 618
        [XmlIgnore]
        public virtual Patient Owner
        {
            get
            {
                return _patient;
            }
            set
            {
                if (value != null)
                {
                    // The patient must already list this scan, so the patient side of the relation
                    // is always filled first. Null clears the owner with no check.
                    if (!(value.VolumeScans.Contains(this)))
                        throw new ArgumentOutOfRangeException("Add volume scan to patient first.");
                    _patient = value;
                }
                else
                    _patient = value;
            }
        }

        #endregion Arity 1..1 side

        #region Arity 1..1 Dicom import

        private DicomImportParameter _DicomParams;

        public virtual DicomImportParameter DicomParams
        {
            get { return _DicomParams; }
            set
            {
                _DicomParams = value;
                DependenciesLastModified = DateTime.Now;
            }
        }

        private GalileosData _GalileosInfo;

        public virtual GalileosData GalileosInfo
        {
            get { return _GalileosInfo; }
            set
            {
                _GalileosInfo = value;
                DependenciesLastModified = DateTime.Now;

                // A null value clears the data. Otherwise the three identifier strings are
                // length-checked in place on the assigned object, so the caller's instance is
                // changed too.
                if (_GalileosInfo == null)
                    return;
                _GalileosInfo.NGComponentID = GlobalDefs.GetLengthCheckedValue(_GalileosInfo.NGComponentID, GlobalDefs.Length100);
                _GalileosInfo.NGSessionID = GlobalDefs.GetLengthCheckedValue(_GalileosInfo.NGSessionID, GlobalDefs.Length100);
                _GalileosInfo.VolName = GlobalDefs.GetLengthCheckedValue(_GalileosInfo.VolName, GlobalDefs.Length100);
            }
        }

        #endregion Arity 1..1 Dicom import

        #region Panorama Curve Parameters

        private Panorama _PanProperties;

        public virtual Panorama PanoramaProperties
        {
            get { return _PanProperties; }
            set
            {
                _PanProperties = value;
                DependenciesLastModified = DateTime.Now;
            }
        }

        #endregion Panorama Curve Parameters

        #region Volume path derived from the settings property

        private string _AbsolutePathToVolumeScan;

        /// <summary>
        /// If the stored path does not contain the relative path yet, it is taken
        /// as root directory and the full path is built from it
        /// </summary>

        [XmlIgnore]
        public virtual string AbsolutePathToVolumeScan
        {
            get
            {
                if (_AbsolutePathToVolumeScan == null)
                {
                    return null;
                }
                else if (!_AbsolutePathToVolumeScan.Contains(RelativePathToVolumeData))
                {
                    BuildAbsolutePathToVolumeScan(_AbsolutePathToVolumeScan);
                }

                return _AbsolutePathToVolumeScan;
            }
            set
            {
                _AbsolutePathToVolumeScan = value;
            }
        }

        /// <summary>
        /// Combines the root directory with the relative path and creates the
        /// directory of the volume scan file if it does not exist
        /// </summary>
        public virtual void BuildAbsolutePathToVolumeScan(string pathToRootDir)
        {
            // A backslash is added so that root "C:\data" and root "C:\data\" both give
            // "C:\data\<tag>\<tag>.svol".
            if (!pathToRootDir.EndsWith(@"\"))
                pathToRootDir += @"\";
            _AbsolutePathToVolumeScan = pathToRootDir + _RelativePathToVolumeData;
            FileInfo volumeFile = new FileInfo(_AbsolutePathToVolumeScan);
            // Only the folder is created, never the file. Directory.CreateDirectory also creates
            // any missing parent folders.
            if (!Directory.Exists(volumeFile.DirectoryName))
                Directory.CreateDirectory(volumeFile.DirectoryName);
        }

        #endregion Volume path derived from the settings property

        #region Constructor

        public static readonly string _VolumeScanFileExtension = ".svol";

        public VolumeScan()
        {
            InitRelativePathToVolumeData();
        }

        // the relative path to the volume scan is set to ISATag\ISATag.svol
        private void InitRelativePathToVolumeData()
        {
            // The field is written directly rather than through the property setter, which skips
            // the length and format checks. This is done during construction, using the tag
            // generated in the field initializer.
            _RelativePathToVolumeData = _ISATag.ToString() + @"\" + _ISATag.ToString() + VolumeScan._VolumeScanFileExtension;
        }
        #endregion Constructor



        public override string ToString()
        {
            if ((Title != null) && (Title.Length > 0))
            {
                return Title;
            }
            else
            {
                // Display text falls back from the title to the scan date and then to
                // LastModified, both written as yyyy-MM-dd.
                if (DateOfScan != GlobalDefs.DateTimeInitValue)
                {
                    return DateOfScan.ToString("yyyy-MM-dd");
                }
                else
                {
                    return LastModified.ToString("yyyy-MM-dd");
                }
            }
        }

        /// <summary>
        /// This method will be called frequently by the domain and surrounding applications
        /// It is expected to quickly perform. Therefore it is only compared to ISA-tag
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            if (this == obj)
            {
                return true;
            }

            if (obj == null)
                return false;

            // Subclass instances compare equal when their ISATag matches.
            if (!typeof(VolumeScan).IsAssignableFrom(obj.GetType()))
                return false;

            VolumeScan other = (VolumeScan)obj;

            // Two scans with the same ISATag are equal even if every other field differs. Because
            // ISATag has a setter, changing it on a scan already held in a hash set breaks
            // lookups.
            return this.ISATag == other.ISATag;
        }
        /// <summary>
        /// GetHashCode() MUST return the some hash code for objects which return true from
        /// their Equals() methods. Therefore it is performed from ISATag just as Equals()
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            return _ISATag.GetHashCode();
        }

        #region Change counters, LastModified

        private DateTime _DependenciesLastModified = DateTime.Now;

        /// <summary>
        /// Only accepts values later than the current one
        /// </summary>
        [XmlIgnore]
        public virtual DateTime DependenciesLastModified
        {
            get { return _DependenciesLastModified; }
            set
            {
                // The value can only move forward, so restoring an older timestamp has no effect.
                // This lets every setter simply assign DateTime.Now.
                if (value > _DependenciesLastModified)
                    _DependenciesLastModified = value;
            }
        }

        #endregion Change counters, LastModified

        #region View status updates
        public virtual string GetViewStatusAsGalileosXml()
        {
            return GalileosDataAdapter.ToGalileosXML(this.ViewStatus);
        }

        public virtual void UpdateViewStatus(string szGalileosXML)
        {
            // Null or empty XML removes the view status entirely rather than resetting it.
            if (string.IsNullOrEmpty(szGalileosXML))
            {
                // will remove viewStatus information
                this.ViewStatus = null;
                return;
            }
            if (this.ViewStatus == null)
                this.ViewStatus = new ViewStatus();
            GalileosDataAdapter.UpdateFromGalileosXML(this.ViewStatus, szGalileosXML);
        }

        #endregion

        #region Static Xml Lib to Volscan
        /// <summary>
        /// The xmlEl must not be null. Returns 0 if the tag is missing or cannot be parsed
        /// </summary>
        /// <param name="xmlEl"></param>
        /// <param name="tag"></param>
        /// <returns></returns>
        /// 
        public static int GetNodeIntValue(XmlElement xmlEl, string tag)
        {
            int nRetVal = 0; // default return
            XmlNode el;
            el = xmlEl.SelectSingleNode(tag);
            if (el != null)
            {
                // When TryParse fails it sets its output to 0, so both branches return 0 for
                // unparsable text.
                if (Int32.TryParse(el.InnerText,
                    NumberStyles.Integer, CultureInfo.InvariantCulture, out nRetVal))
                    return nRetVal;
                else
                    return nRetVal;
            }
            else
                return nRetVal;
        }
        /// <summary>
        /// The xmlEl must not be null. Returns 0 if the tag is missing or cannot be parsed
        /// </summary>
        /// <param name="xmlEl"></param>
        /// <param name="tag"></param>
        /// <returns></returns>
        /// 
        public static double GetNodeDoubleValue(XmlElement xmlEl, string tag)
        {
            double dblRetVal = 0.0; // default return

            XmlNode el;
            el = xmlEl.SelectSingleNode(tag);
            if (el != null)
            {
                // NumberStyles.Number with the invariant culture accepts "0.25" and thousands
                // separators, but rejects exponent notation such as "2.5E-1", which yields 0.
                if (double.TryParse(el.InnerText,
                    NumberStyles.Number, CultureInfo.InvariantCulture, out dblRetVal))
                    return dblRetVal;
                else
                    return dblRetVal;
            }
            else
                return dblRetVal;
        }

        /// <summary>
        /// Takes a Galileos xml scan library info string
        /// and extracts basic information to build a "dataset only" VolumeScan.
        /// This method does not set any path related properties
        /// and it doesn't perform anything else like file/scan in- or output.
        /// </summary>
        /// <param name="xmlLibParams">String with Galileos specific scan library information</param>
        /// <returns></returns>
        public static VolumeScan CreateScanFromLibParamsXml(string xmlLibParams)
        {
            VolumeScan vCutted = new VolumeScan();
            vCutted.GalileosInfo = new GalileosData();
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, external entities and DTD references in the incoming text are
                // not fetched.
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(xmlLibParams);
                XmlElement xmlRootEl = xmlDoc.DocumentElement;

                XmlNode el = xmlRootEl.SelectSingleNode(@"ScanID");
                if (el != null)
                {
                    vCutted.GalileosInfo.NGSessionID = el.InnerText;
                }
                vCutted.DateOfScanEditable = true;
                el = xmlRootEl.SelectSingleNode(@"TimeStamp");
                // TimeStamp is expected as 12 digits; only the first 8 (yyyyMMdd) are used. For
                // example "201403151230" gives 15 March 2014. Other lengths leave the date as
                // today and still editable.
                if (el != null && el.InnerText.Length == 12)
                {
                    short nYear, nMonth, nDay;
                    bool parseResult = true;
                    parseResult &= short.TryParse(el.InnerText.Substring(0, 4), out nYear);
                    parseResult &= short.TryParse(el.InnerText.Substring(4, 2), out nMonth);
                    parseResult &= short.TryParse(el.InnerText.Substring(6, 2), out nDay);
                    if (parseResult)
                    {
                        // Out-of-range parts such as month 13 make the constructor throw. The
                        // catch below then returns the scan as filled so far.
                        DateTime scanDate = new DateTime(nYear, nMonth, nDay);
                        vCutted.DateOfScan = scanDate;
                        vCutted.DateOfScanEditable = false;
                    }
                }

                #region Common scan properties

                vCutted.SizeX = GetNodeIntValue(xmlRootEl, "VolSizeX");
                vCutted.SizeY = GetNodeIntValue(xmlRootEl, "VolSizeY");
                vCutted.SizeZ = GetNodeIntValue(xmlRootEl, "VolSizeZ");
                el = xmlRootEl.SelectSingleNode(@"Name");
                if (el != null)
                {
                    vCutted.Title = el.InnerText;
                    vCutted.GalileosInfo.VolName = el.InnerText;
                }
                vCutted.VoxelSizeX = GetNodeDoubleValue(xmlRootEl, "VoxelSizeX");
                vCutted.VoxelSizeY = GetNodeDoubleValue(xmlRootEl, "VoxelSizeY");
                vCutted.VoxelSizeZ = GetNodeDoubleValue(xmlRootEl, "VoxelSizeZ");
                #endregion
            }
            catch (Exception)
            {
            }
            return vCutted;
        }
        #endregion

        #region Fields

        private long _ID;
        private DateTime _LastModified;
        private string _OriginalID;
        private DateTime _DateOfScanImportExport;
        private string _Title;
        private string _RelativePathToVolumeData;
        private long _CheckSum;
        private string _Description;
        private int _BitDepth;
        private int _SizeX;
        private int _SizeY;
        private int _SizeZ;
        private double _VoxelSizeX;
        private double _VoxelSizeY;
        private double _VoxelSizeZ;
        private string _Modality;
        private string _Manufacturer;

        #endregion
    }
#pragma warning restore 618
}
