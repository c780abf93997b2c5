namespace norvaLin.DataController
{
    using norvaLin.Utilities.Logging;
    using norvaLin.Utilities.Serialization;

    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// The class <see cref="VolumeProperties"/> stores several information concerning the reconstructed volume,
    /// the used filters, geometrical calibration and acquired projection data, since they all have impact on the
    /// reconstruction output. Through this, one can later on tell which volume corresponds to which raw acquisition
    /// data or reconstruction settings, i.e. reproducing the results is possible in any case.
    /// </summary>
    /// <code source=".\VolumeProperties.cs" tags="VolumeProperties" />
    public class VolumeProperties
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="VolumeProperties"/> class.
        /// </summary>
        public VolumeProperties()
        {
            // Local time, not UTC, is used, so stamps taken in different time zones or across a
            // clock change are not directly comparable.
            DateTime now = DateTime.Now;
            // Twelve digits (four-digit year, then month, day, hour and minute) with no seconds.
            // Two instances made within the same minute get the same stamp, so it cannot serve as
            // a unique key.
            this.mTimeStamp = now.ToString("yyyyMMddHHmm");
            // The defaults describe a 1024 x 1024 detector and 200 projections. Callers loading a
            // real scan are expected to overwrite them, because nothing here ties them to actual
            // data.
            this.mImageInSizeX = 1024;
            this.mImageInSizeY = 1024;
            this.mImageInCount = 200;
            this.mImageInAxisVertical = true;
            // The bit depth of 12 matches the default mVoxelValueMax of 4095 below. If one is
            // changed without the other, the default visualization range no longer covers the full
            // input range.
            this.mImageInBitDepth = 12;
            // The 512 x 512 x 512 default volume has 134,217,728 voxels. At 2 bytes per voxel that
            // is 256 MiB, which matters when these sizes are raised.
            this.mVolSizeX = 512;
            this.mVolSizeY = 512;
            this.mVolSizeZ = 512;
            // A zoom center of 0 and a zoom factor of 1 describe the unzoomed volume. ZoomFactor
            // must stay above 0, but this class does not enforce that.
            this.mZoomCenterX = 0;
            this.mZoomCenterY = 0;
            this.mZoomCenterZ = 0;
            this.mZoomFactor = 1;
            // The minimum starts far above the maximum (1e+10 against 1e-10), so the normalization
            // range is inverted until both values are assigned. VolNormMax - VolNormMin is
            // negative in that state and must not be used as a divisor or scale.
            this.mVolNormMin = 1e+10;
            this.mVolNormMax = 1e-10;
            this.mVoxelValueMin = 0;
            this.mVoxelValueMax = 4095; // 4095 + 1 == 2^12
            // Voxel sizes default to 0, so any spacing-based length or scaling computed before
            // they are set comes out as 0. Dividing by them gives infinity or NaN.
            this.mVoxelSizeX = 0;
            this.mVoxelSizeY = 0;
            this.mVoxelSizeZ = 0;
            this.mCenterX = 0;
            this.mCenterY = 0;
            this.mCenterZ = 0;
            // A HashCode of 0 means no hash has been computed yet. A volume whose real hash
            // happens to be 0 cannot be told apart from an unhashed one.
            this.mHashCode = 0;
            this.mFilterWithZeroPadding = true;
            this.mCrosshairX = 0;
            this.mCrosshairY = 0;
            this.mCrosshairZ = 0;
        }

        #endregion

        #region Instance Properties

        /// <summary>
        /// Gets or sets a matrix representing all mProjMatrix_12 projection matrices <br/>
        /// -Geometry fit, imgIn size <br/>
        /// -NOT affected by zoom
        /// </summary>
        /// <code source=".\VolumeProperties.cs" token="ProjectionMatrices" />
        public double[][] ProjectionMatrices
        {
            // The outer array is returned and stored by reference. Changes made through either
            // side show up in the other, and the value is null until assigned.
            get { return this.mProjMatrix12; }
            set { this.mProjMatrix12 = value; }
        }

        /// <summary>
        /// Gets or sets the value used for integrity check of Ram by slices file reading <see cref="norvaLin.DataController.SliceController"/>
        /// </summary>
        /// <code source=".\VolumeProperties.cs" token="SliceCheckValue" />
        public string SliceCheckValue
        {
            get { return this.mSliceCheckValue; }
            set { this.mSliceCheckValue = value; }
        }

        /// <summary>
        /// Gets or sets the type used for integrity check of Ram by slices file reading <see cref="norvaLin.DataController.SliceController"/>
        /// </summary>
        /// <code source=".\VolumeProperties.cs" token="SliceCheckType" />
        public string SliceCheckType
        {
            get { return this.mSliceCheckType; }
            set { this.mSliceCheckType = value; }
        }

        /// <summary>
        /// Gets or sets the volume hashcode. It is calculated in <see cref="norvaLin.DataController.SliceController"/> one time after 
        /// setting the volume properties and is using in some classes for check if its correct loaded.
        /// </summary>
        /// <code source=".\VolumeProperties.cs" token="HashCode" />
        public int HashCode
        {
            // This property hides nothing from object.GetHashCode. It is a plain stored value and
            // is neither recomputed nor kept in step when other properties change.
            get { return this.mHashCode; }
            set { this.mHashCode = value; }
        }

        /// <summary>
        /// Gets or sets the current filter format identifier string. <br/>
        /// -Geometry fit, imgIn size <br/>
        /// -NOT affected by zoom
        /// </summary>
        /// <code source=".\VolumeProperties.cs" token="FilterDescription" />
        public string FilterDescription
        {
            get { return this.mFilterDescription; }
            set { this.mFilterDescription = value; }
        }

        /// <summary>
        /// Gets or sets the cross hair z.
        /// </summary>
        /// <code source=".\VolumeProperties.cs" token="CrosshairZ" />
        public double CrosshairZ
        {
            get
            {
                return this.mCrosshairZ;
            }
            set
            {
                this.mCrosshairZ = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the cross hair y.
        /// </summary>
        /// <code source=".\VolumeProperties.cs" token="CrosshairY" />
        public double CrosshairY
        {
            get
            {
                return this.mCrosshairY;
            }
            set
            {
                this.mCrosshairY = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the cross hair x.
        /// </summary>
        /// <code source=".\VolumeProperties.cs" token="CrosshairX" />
        public double CrosshairX
        {
            get
            {
                return this.mCrosshairX;
            }
            set
            {
                this.mCrosshairX = value;
            }
        }

        /// <summary>
        /// Gets or sets the center z r_c in Eq.(4.2).<code source=".\VolumeProperties.cs" token="CenterZ" />
        /// </summary>
        public double CenterZ
        {
            get { return this.mCenterZ; }
            set { this.mCenterZ = value; }
        }

        /// <summary>
        /// Gets or sets the center y r_c in Eq.(4.2).<code source=".\VolumeProperties.cs" token="CenterY" />
        /// </summary>
        public double CenterY
        {
            get { return this.mCenterY; }
            set { this.mCenterY = value; }
        }

        /// <summary>
        /// Gets or sets the center x r_c in Eq.(4.2).<code source=".\VolumeProperties.cs" token="CenterX" />
        /// </summary>
        public double CenterX
        {
            // The reconstruction center (CenterX/Y/Z) is independent of the zoom center
            // (ZoomCenterX/Y/Z). Setting one never updates the other.
            get { return this.mCenterX; }
            set { this.mCenterX = value; }
        }

        /// <summary>
        /// Gets or sets the volume min and max value upper visualization level
        /// gets high values if maximum gray vlaue e.g. 2^8=256 gray level 
        /// gets high values if minimum gray vlaue e.g. 2^12=4096 gray level </br>
        /// -Geometry fit, imgIn size </br>
        /// -NOT affected by zoom
        /// </summary>
        public double VoxelValueMax
        {
            get { return this.mVoxelValueMax; }
            set { this.mVoxelValueMax = value; }
        }

        /// <summary>
        /// Gets or sets the volume min and max value lower visualization level
        /// </summary>
        /// <code source=".\VolumeProperties.cs" token="VoxelValueMin" />
        public double VoxelValueMin
        {
            get { return this.mVoxelValueMin; }
            set { this.mVoxelValueMin = value; }
        }

        /// <summary>
        /// Gets or sets the voxel size in z, voxel spacing in z. </br>
        /// -Geometry fit, imgIn size </br>
        /// -NOT affected by zoom
        /// </summary>
        /// <code source=".\VolumeProperties.cs" token="VoxelSizeZ" />
        public double VoxelSizeZ
        {
            get { return this.mVoxelSizeZ; }
            set { this.mVoxelSizeZ = value; }
        }

        /// <summary>
        /// Gets or sets the voxel size in Y, voxel spacing in Y.</br>
        /// -Geometry fit, imgIn size </br>
        /// -NOT affected by zoom
        /// </summary>
        /// <code source=".\VolumeProperties.cs" token="VoxelSizeY" />
        public double VoxelSizeY
        {
            get { return this.mVoxelSizeY; }
            set { this.mVoxelSizeY = value; }
        }

        /// <summary>
        /// Gets or sets the voxel size in X, voxel spacing in X.</br>
        /// -Geometry fit, imgIn size </br>
        /// -NOT affected by zoom
        /// </summary>
        /// <code source=".\VolumeProperties.cs" token="VoxelSizeX" />
        public double VoxelSizeX
        {
            get { return this.mVoxelSizeX; }
            set { this.mVoxelSizeX = value; }
        }

        /// <summary>
        /// Gets or sets the zoom center Z. Different from CenterZ!
        /// </summary>
        /// <code source=".\VolumeProperties.cs" token="ZoomCenterZ" />
        public double ZoomCenterZ
        {
            get { return this.mZoomCenterZ; }
            set { this.mZoomCenterZ = value; }
        }

        /// <summary>
        /// Gets or sets the zoom center Y. Different from CenterY!
        /// </summary>
        /// <code source=".\VolumeProperties.cs" token="ZoomCenterY" />
        public double ZoomCenterY
        {
            get { return this.mZoomCenterY; }
            set { this.mZoomCenterY = value; }
        }

        /// <summary>
        /// Gets or sets the zoom center X. Different from CenterX!
        /// </summary>
        /// <code source=".\VolumeProperties.cs" token="ZoomCenterX" />
        public double ZoomCenterX
        {
            get { return this.mZoomCenterX; }
            set { this.mZoomCenterX = value; }
        }

        /// <summary>
        /// Gets or sets the zoom factor. (must be > 0)
        /// </summary>
        /// <code source=".\VolumeProperties.cs" token="ZoomFactor" />
        public double ZoomFactor
        {
            // No range check is made, so 0 or a negative factor is accepted and stored as is.
            get { return this.mZoomFactor; }
            set { this.mZoomFactor = value; }
        }

        /// <summary>
        /// Gets or sets the volume min and max value normalization.</br>
        /// -Geometry fit, imgIn size </br>
        /// -NOT affected by zoom 
        /// </summary>
        /// <code source=".\VolumeProperties.cs" token="VolNormMax" />
        public double VolNormMax
        {
            get { return this.mVolNormMax; }
            set { this.mVolNormMax = value; }
        }

        /// <summary>
        /// Gets or sets the volume min and max value normalization.</br>
        /// -Geometry fit, imgIn size </br>
        /// -NOT affected by zoom
        /// </summary>
        /// <code source=".\VolumeProperties.cs" token="VolNormMin" />
        public double VolNormMin
        {
            get { return this.mVolNormMin; }
            set { this.mVolNormMin = value; }
        }

        /// <summary>
        /// Gets or sets the volume size valume z. <br/>
        /// -Geometry fit, imgIn size <br/>
        /// -NOT affected by zoom
        /// </summary>
        /// <code source=".\VolumeProperties.cs" token="VolSizeZ" />
        public int VolSizeZ
        {
            get { return this.mVolSizeZ; }
            set { this.mVolSizeZ = value; }
        }

        /// <summary>
        /// Gets or sets the volume size valume y. <br/>
        /// -Geometry fit, imgIn size <br/>
        /// -NOT affected by zoom
        /// </summary>
        /// <code source=".\VolumeProperties.cs" token="VolSizeY" />
        public int VolSizeY
        {
            get { return this.mVolSizeY; }
            set { this.mVolSizeY = value; }
        }

        /// <summary>
        /// Gets or sets the volume size valume x.<br/>
        /// -Geometry fit, imgIn size<br/>
        /// -NOT affected by zoom
        /// </summary>
        /// <code source=".\VolumeProperties.cs" token="VolSizeX" />
        public int VolSizeX
        {
            get { return this.mVolSizeX; }
            set { this.mVolSizeX = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether image in axis is vertical or not.
        /// </summary>
        /// <code source=".\VolumeProperties.cs" token="ImageInAxisVertical" />
        public bool ImageInAxisVertical
        {
            get { return this.mImageInAxisVertical; }
            set { this.mImageInAxisVertical = value; }
        }

        /// <summary>
        /// Gets or sets the image in bit depth.
        /// </summary>
        /// <code source=".\VolumeProperties.cs" token="ImageInBitDepth" />
        public int ImageInBitDepth
        {
            get { return this.mImageInBitDepth; }
            set { this.mImageInBitDepth = value; }
        }

        /// <summary>
        /// Gets or sets the number of projection images.
        /// </summary>
        /// <code source=".\VolumeProperties.cs" token="ImageInCount" />
        public int ImageInCount
        {
            get { return this.mImageInCount; }
            set { this.mImageInCount = value; }
        }

        /// <summary>
        /// Gets or sets the image in pixel number, height.
        /// </summary>
        /// <code source=".\VolumeProperties.cs" token="ImageInSizeY" />
        public int ImageInSizeY
        {
            get { return this.mImageInSizeY; }
            set { this.mImageInSizeY = value; }
        }

        /// <summary>
        /// Gets or sets the image in pixel number, width.
        /// </summary>
        /// <code source=".\VolumeProperties.cs" token="ImageInSizeX" />
        public int ImageInSizeX
        {
            get { return this.mImageInSizeX; }
            set { this.mImageInSizeX = value; }
        }

        /// <summary>
        /// Gets or sets a text identifying the subject and/or reconstruction volume. 
        /// </summary>
        /// <code source=".\VolumeProperties.cs" token="Name" />
        public string Name 
        {
            // The string properties (Name, paths, ids, versions, XML) stay null unless assigned.
            // The constructor only sets TimeStamp among them.
            get { return this.mName; }
            set { this.mName = value; }
        }

        /// <summary>
        /// Gets or sets information on where the projection image set has been acquired.
        /// </summary>
        /// <code source=".\VolumeProperties.cs" token="SourceInformation" />
        public string SourceInformation
        {
            get { return this.mSourceInformation; }
            set { this.mSourceInformation = value; }
        }

        /// <summary>
        /// Gets or sets the path to correction/calibration files. 
        /// </summary>
        /// <code source=".\VolumeProperties.cs" token="CalibrationPath" />
        public string CalibrationPath
        {
            get { return this.mCalibrationPath; }
            set { this.mCalibrationPath = value; }
        }

        /// <summary>
        /// Gets or sets the scan id that corresponds to the projection set.
        /// </summary>
        /// <code source=".\VolumeProperties.cs" token="ScanID" />
        public string ScanID
        {
            get { return this.mScanID; }
            set { this.mScanID = value; }
        }

        /// <summary>
        /// Gets or sets destination path where the reconstructed volume is saved to.
        /// </summary>
        /// <code source=".\VolumeProperties.cs" token="DestinationPath" />
        public string DestinationPath
        {
            get { return this.mDestinationPath; }
            set { this.mDestinationPath = value; }
        }

        /// <summary>
        /// Gets or sets the time stamp (reconstruction start time). Default: current Date.
        /// </summary>
        /// <code source=".\VolumeProperties.cs" token="TimeStamp" />
        public string TimeStamp
        {
            // TimeStamp can be overwritten with any string. Later parsing cannot rely on the
            // yyyyMMddHHmm shape once a caller has set it.
            get { return this.mTimeStamp; }
            set { this.mTimeStamp = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether zero padding and cutting is active or not.</br>
        /// -Geometry fit, imgIn size</br>
        /// -NOT affected by zoom
        /// </summary>
        /// <code source=".\VolumeProperties.cs" token="FilterWithZeroPadding" />
        public bool FilterWithZeroPadding
        {
            get { return this.mFilterWithZeroPadding; }
            set { this.mFilterWithZeroPadding = value; }
        }

        /// <summary>
        /// Gets or sets the sequence id.
        /// </summary>
        /// <code source=".\VolumeProperties.cs" token="SequenceID" />
        public string SequenceID
        {
            get { return this.mSequenceID; }
            set { this.mSequenceID = value; }
        }

        /// <summary>
        /// Gets or sets the program base name.
        /// </summary>
        /// <code source=".\VolumeProperties.cs" token="ProgramBaseName" />
        public string ProgramBaseName
        {
            get { return this.mProgramBaseName; }
            set { this.mProgramBaseName = value; }
        }

        /// <summary>
        /// Gets or sets the reconstruction version.
        /// </summary>
        /// <code source=".\VolumeProperties.cs" token="RecoVersion" />
        public string RecoVersion
        {
            get { return this.mRecoVersion; }
            set { this.mRecoVersion = value; }
        }

        /// <summary>
        /// Gets or sets the scan params XML.
        /// </summary>
        /// <code source=".\VolumeProperties.cs" token="ScanParamsXml" />
        public string ScanParamsXml
        {
            get { return this.mScanParamsXml; }
            set { this.mScanParamsXml = value; }
        }

        #endregion

        #region Instance Fields

        /// <summary>
        /// The m_proj matrix_12.
        /// </summary>
        private double[][] mProjMatrix12;

        /// <summary>
        /// The m_slice check value.
        /// </summary>
        private string mSliceCheckValue;

        /// <summary>
        /// The m_slice check type.
        /// </summary>
        private string mSliceCheckType;

        /// <summary>
        /// The m_hash code.
        /// </summary>
        private int mHashCode;

        /// <summary>
        /// The m_filter description.
        /// </summary>
        private string mFilterDescription;

        /// <summary>
        /// The m_crosshair z.
        /// </summary>
        private double mCrosshairZ;

        /// <summary>
        /// The m_crosshair y.
        /// </summary>
        private double mCrosshairY;

        /// <summary>
        /// The m_crosshair x.
        /// </summary>
        private double mCrosshairX;

        /// <summary>
        /// The m_center z.
        /// </summary>
        private double mCenterZ;

        /// <summary>
        /// The m_center y.
        /// </summary>
        private double mCenterY;

        /// <summary>
        /// The m_center x.
        /// </summary>
        private double mCenterX;

        /// <summary>
        /// The m_volume normalization maximum.
        /// </summary>
        private double mVolNormMax;

        /// <summary>
        /// The m_volume normalization minimum.
        /// </summary>
        private double mVolNormMin;

        /// <summary>
        /// The m_voxel value maximum.
        /// </summary>
        private double mVoxelValueMax;

        /// <summary>
        /// The m_voxel value minimum.
        /// </summary>
        private double mVoxelValueMin;

        /// <summary>
        /// The m_voxel size z.
        /// </summary>
        private double mVoxelSizeZ;

        /// <summary>
        /// The m_voxel size y.
        /// </summary>
        private double mVoxelSizeY;

        /// <summary>
        /// The m_voxel size x.
        /// </summary>
        private double mVoxelSizeX;

        /// <summary>
        /// The m_zoom center z.
        /// </summary>
        private double mZoomCenterZ;

        /// <summary>
        /// The m_zoom center y.
        /// </summary>
        private double mZoomCenterY;

        /// <summary>
        /// The m_zoom center x.
        /// </summary>
        private double mZoomCenterX;

        /// <summary>
        /// The m_zoom factor.
        /// </summary>
        private double mZoomFactor;

        /// <summary>
        /// The m_volume size z.
        /// </summary>
        private int mVolSizeZ;

        /// <summary>
        /// The m_volume size y.
        /// </summary>
        private int mVolSizeY;

        /// <summary>
        /// The m_volume size x.
        /// </summary>
        private int mVolSizeX;

        /// <summary>
        /// The m_image in axis vertical.
        /// </summary>
        private bool mImageInAxisVertical;

        /// <summary>
        /// The m_image in bit depth.
        /// </summary>
        private int mImageInBitDepth;

        /// <summary>
        /// The m_image in count.
        /// </summary>
        private int mImageInCount;

        /// <summary>
        /// The m_image in size y.
        /// </summary>
        private int mImageInSizeY;

        /// <summary>
        /// The m_image in size x.
        /// </summary>
        private int mImageInSizeX;

        /// <summary>
        /// The m_volume name.
        /// </summary>
        private string mName;

        /// <summary>
        /// The m_source information.
        /// </summary>
        private string mSourceInformation;

        /// <summary>
        /// The m_calibration path.
        /// </summary>
        private string mCalibrationPath;

        /// <summary>
        /// The m_scan id.
        /// </summary>
        private string mScanID;

        /// <summary>
        /// The m_destination path.
        /// </summary>
        private string mDestinationPath;

        /// <summary>
        /// The m_time stamp.
        /// </summary>
        private string mTimeStamp;

        /// <summary>
        /// The m_filter zero padding.
        /// </summary>
        private bool mFilterWithZeroPadding;

        /// <summary>
        /// The m_sequence id.
        /// </summary>
        private string mSequenceID;

        /// <summary>
        /// The program base name.
        /// </summary>
        private string mProgramBaseName;

        /// <summary>
        /// The m_reconstruction version.
        /// </summary>
        private string mRecoVersion;

        /// <summary>
        /// The scan params XML.
        /// </summary>
        private string mScanParamsXml;

        #endregion
    }
}
