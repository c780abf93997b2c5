namespace norvaLin.DataController
{
    using norvaLin.Utilities.Logging;
    using norvaLin.Utilities.Serialization;

    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// The class <see cref="ScanProperties"/> holds the volume properties.that were recorded during the scan. 
    /// </summary>
    /// <code source=".\scanProperties.cs" tags="ScanProperties" />
    public class ScanProperties
    {
        #region Enumerations

        /// <summary>
        /// The scan format.
        /// </summary>
        public enum ScanFormat
        {
            /// <summary>
            /// The encrypted.
            /// </summary>
            Encrypted = 2,

            /// <summary>
            /// The compressed.
            /// </summary>
            Compressed = 1, 

            /// <summary>
            /// The raw.
            /// </summary>
            Raw = 0, 
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ScanProperties"/> class.
        /// </summary>
        public ScanProperties()
        {
            // Same local-time, minute-resolution stamp as VolumeProperties. Two scans started
            // within the same minute share a TimeStamp.
            DateTime now = DateTime.Now;
            this.mTimeStamp = now.ToString("yyyyMMddHHmm");
            // These three assignments are repeated in SetDefaultValues. Both places must be
            // changed together or a reset object will differ from a new one.
            this.mVersion = "1.0";
            // Raw is the zero value of ScanFormat, so an unset or default-deserialized format is
            // also Raw.
            this.mFormat = ScanProperties.ScanFormat.Raw;
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// The set default values.
        /// </summary>
        public void SetDefaultValues()
        {
            // Only TimeStamp, Version and Format are reset. SoftwareVersion and ScanID keep
            // whatever they held before the reset.
            DateTime now = DateTime.Now;
            this.mTimeStamp = now.ToString("yyyyMMddHHmm");
            this.mVersion = "1.0";
            this.mFormat = ScanProperties.ScanFormat.Raw;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the time stamp (recorded scan start time). Default: current Date.
        /// </summary>
        /// <code source=".\scanProperties.cs" token="TimeStamp" />
        public string TimeStamp
        {
            get
            {
                return this.mTimeStamp;
            }

            set
            {
                this.mTimeStamp = value;
            }
        }

        /// <summary>
        /// Gets or sets the scan properties version. Default: "1.0".
        /// </summary>
        /// <code source=".\scanProperties.cs" token="Version" />
        public string Version
        {
            get
            {
                return this.mVersion;
            }

            set
            {
                this.mVersion = value;
            }
        }

        /// <summary>
        /// Gets or sets the software version.
        /// </summary>
        /// <code source=".\scanProperties.cs" token="SoftwareVersion" />
        public string SoftwareVersion
        {
            get
            {
                return this.mSoftwareVersion;
            }

            set
            {
                this.mSoftwareVersion = value;
            }
        }

        /// <summary>
        /// Gets or sets the scan id.
        /// </summary>
        /// <code source=".\scanProperties.cs" token="ScanID" />
        public string ScanID
        {
            get
            {
                return this.mScanId;
            }

            set
            {
                this.mScanId = value;
            }
        }

        /// <summary>
        /// Gets or sets the scan format. SIU 
        /// </summary>
        /// <code source=".\scanProperties.cs" token="Format" />
        public ScanProperties.ScanFormat Format
        {
            get
            {
                // ScanFormat has explicit values 0, 1 and 2, so stored numbers stay stable if
                // members are reordered. Any int cast to ScanFormat is accepted, including
                // undefined values.
                return this.mFormat;
            }

            set
            {
                this.mFormat = value;
            }
        }

        #endregion

        #region Fields

        private string mTimeStamp;

        private string mVersion;

        private string mSoftwareVersion;

        private string mScanId;

        private ScanFormat mFormat;

        #endregion
    }
}
