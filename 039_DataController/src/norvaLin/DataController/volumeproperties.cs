/*
 * Describes a reconstructed volume and the input images it is built from. It holds input image
 * geometry and bit depth, output volume dimensions, voxel spacing and value range, normalization
 * bounds, zoom, crosshair and center positions, projection matrices, filter settings, paths,
 * identifiers and a caller-set hash code. The constructor seeds a complete default configuration
 * for most numeric fields. Reference-typed fields other than the timestamp stay null. Every
 * property is a plain get/set with no validation and no recomputation of related fields, so values
 * that belong together, such as bit depth and maximum voxel value, are only as consistent as
 * callers keep them.
 */
using System;

namespace norvaLin.DataController
{
    public class VolumeProperties
    {

        /// <summary>
        /// A jagged array that is null until set. The getter returns the stored reference itself,
        /// so a caller that writes into the returned rows changes this object's data. No row count
        /// or row length is enforced.
        /// </summary>
        private double[][] mProjectionMatrices;

        /// <summary>
        /// SliceCheckValue and SliceCheckType are stored independently as free text; nothing
        /// requires both to be set together, and both start as null.
        /// </summary>
        private string mSliceCheckValue;

        private string mSliceCheckType;

        /// <summary>
        /// Stored rather than computed, so it goes stale if other properties change after it was
        /// assigned.
        /// </summary>
        private int mHashCode;

        private string mFilterDescription;

        private double mCrosshairZ;

        private double mCrosshairY;

        private double mCrosshairX;

        private double mCenterZ;

        private double mCenterY;

        private double mCenterX;

        private double mVoxelValueMax;

        private double mVoxelValueMin;

        /// <summary>
        /// The three voxel sizes are not seeded by the constructor and stay 0.0 until assigned. For
        /// example, VolSizeX of 512 times a voxel size of 0.0 gives 0, while after assigning 0.2 it
        /// gives 102.4.
        /// </summary>
        private double mVoxelSizeZ;

        private double mVoxelSizeY;

        private double mVoxelSizeX;

        private double mZoomCenterZ;

        private double mZoomCenterY;

        private double mZoomCenterX;

        private double mZoomFactor;

        private double mVolNormMax;

        private double mVolNormMin;

        private int mVolSizeZ;

        private int mVolSizeY;

        private int mVolSizeX;

        /// <summary>
        /// The default is true; the class keeps only the flag and does not rotate or transpose any
        /// data itself.
        /// </summary>
        private bool mImageInAxisVertical;

        private int mImageInBitDepth;

        private int mImageInCount;

        private int mImageInSizeY;

        private int mImageInSizeX;

        private string mName;

        private string mSourceInformation;

        private string mCalibrationPath;

        private string mScanID;

        private string mDestinationPath;

        private string mTimeStamp;

        private bool mFilterWithZeroPadding;

        private string mSequenceID;

        private string mProgramBaseName;

        private string mRecoVersion;

        /// <summary>
        /// The scan parameters are kept as raw XML text and are never parsed here.
        /// </summary>
        private string mScanParamsXml;

        /// <summary>
        /// The defaults describe a consistent starting configuration; callers are expected to
        /// overwrite the relevant parts for real data.
        /// </summary>
        public VolumeProperties()
        {
            DateTime tTimeNow = DateTime.Now;
            // Local time at minute resolution, giving a 12-digit string.
            mTimeStamp = tTimeNow.ToString("yyyyMMddHHmm");
            // The input defaults are 1024 x 1024 pixels per image, 200 images and 12 bits per
            // pixel. At 12 bits a pixel can reach 2^12 - 1 = 4095, the same value used as
            // VoxelValueMax below; the two are not linked in code.
            mImageInSizeX = 1024;
            mImageInSizeY = 1024;
            mImageInCount = 200;
            mImageInAxisVertical = true;
            mImageInBitDepth = 12;
            // A 512 x 512 x 512 volume holds 134,217,728 voxels.
            mVolSizeX = 512;
            mVolSizeY = 512;
            mVolSizeZ = 512;
            mZoomCenterX = 0.0;
            mZoomCenterY = 0.0;
            mZoomCenterZ = 0.0;
            // A factor of 1.0 with the zoom center at the origin leaves the view unzoomed.
            mZoomFactor = 1.0;
            // The minimum starts at 1e10 and the maximum at 1e-10, so a fresh instance has
            // VolNormMin greater than VolNormMax. For example, VolNormMax - VolNormMin gives about
            // -1e10 until both are assigned.
            mVolNormMin = 1.0E10;
            mVolNormMax = 1.0E-10;
            mVoxelValueMin = 0.0;
            // The range 0 to 4095 matches the 12-bit default above. Changing ImageInBitDepth does
            // not update this value.
            mVoxelValueMax = 4095.0;
            // The crosshair and center positions all start at the origin, in the same units
            // callers use when they set them.
            mCrosshairX = 0.0;
            mCrosshairY = 0.0;
            mCrosshairZ = 0.0;
            mCenterX = 0.0;
            mCenterY = 0.0;
            mCenterZ = 0.0;
            // The hash starts at 0 until a caller supplies one.
            mHashCode = 0;
            // Zero padding is on by default; the flag is stored only and changes nothing in this
            // class.
            mFilterWithZeroPadding = true;
        }

        /// <summary>
        /// Assigning replaces the stored reference without copying, so later changes to the
        /// caller's array also show through this property.
        /// </summary>
        public double[][] ProjectionMatrices
        {
            get
            {
                return mProjectionMatrices;
            }
            set
            {
                mProjectionMatrices = value;
            }
        }

        public string SliceCheckValue
        {
            get
            {
                return mSliceCheckValue;
            }
            set
            {
                mSliceCheckValue = value;
            }
        }

        public string SliceCheckType
        {
            get
            {
                return mSliceCheckType;
            }
            set
            {
                mSliceCheckType = value;
            }
        }

        /// <summary>
        /// This does not override object.GetHashCode, so hashing collections ignore it.
        /// </summary>
        public int HashCode
        {
            get
            {
                return mHashCode;
            }
            set
            {
                mHashCode = value;
            }
        }

        public string FilterDescription
        {
            get
            {
                return mFilterDescription;
            }
            set
            {
                mFilterDescription = value;
            }
        }

        public double CrosshairZ
        {
            get
            {
                return mCrosshairZ;
            }
            set
            {
                mCrosshairZ = value;
            }
        }

        public double CrosshairY
        {
            get
            {
                return mCrosshairY;
            }
            set
            {
                mCrosshairY = value;
            }
        }

        public double CrosshairX
        {
            get
            {
                return mCrosshairX;
            }
            set
            {
                mCrosshairX = value;
            }
        }

        public double CenterZ
        {
            get
            {
                return mCenterZ;
            }
            set
            {
                mCenterZ = value;
            }
        }

        public double CenterY
        {
            get
            {
                return mCenterY;
            }
            set
            {
                mCenterY = value;
            }
        }

        public double CenterX
        {
            get
            {
                return mCenterX;
            }
            set
            {
                mCenterX = value;
            }
        }

        /// <summary>
        /// Kept independent of ImageInBitDepth. After switching to 16-bit input, a caller must
        /// raise this to 65535 itself.
        /// </summary>
        public double VoxelValueMax
        {
            get
            {
                return mVoxelValueMax;
            }
            set
            {
                mVoxelValueMax = value;
            }
        }

        public double VoxelValueMin
        {
            get
            {
                return mVoxelValueMin;
            }
            set
            {
                mVoxelValueMin = value;
            }
        }

        public double VoxelSizeZ
        {
            get
            {
                return mVoxelSizeZ;
            }
            set
            {
                mVoxelSizeZ = value;
            }
        }

        public double VoxelSizeY
        {
            get
            {
                return mVoxelSizeY;
            }
            set
            {
                mVoxelSizeY = value;
            }
        }

        public double VoxelSizeX
        {
            get
            {
                return mVoxelSizeX;
            }
            set
            {
                mVoxelSizeX = value;
            }
        }

        public double ZoomCenterZ
        {
            get
            {
                return mZoomCenterZ;
            }
            set
            {
                mZoomCenterZ = value;
            }
        }

        public double ZoomCenterY
        {
            get
            {
                return mZoomCenterY;
            }
            set
            {
                mZoomCenterY = value;
            }
        }

        public double ZoomCenterX
        {
            get
            {
                return mZoomCenterX;
            }
            set
            {
                mZoomCenterX = value;
            }
        }

        public double ZoomFactor
        {
            get
            {
                return mZoomFactor;
            }
            set
            {
                mZoomFactor = value;
            }
        }

        /// <summary>
        /// This property and VolNormMin are written separately, so nothing keeps min at or below
        /// max after an assignment.
        /// </summary>
        public double VolNormMax
        {
            get
            {
                return mVolNormMax;
            }
            set
            {
                mVolNormMax = value;
            }
        }

        public double VolNormMin
        {
            get
            {
                return mVolNormMin;
            }
            set
            {
                mVolNormMin = value;
            }
        }

        public int VolSizeZ
        {
            get
            {
                return mVolSizeZ;
            }
            set
            {
                mVolSizeZ = value;
            }
        }

        public int VolSizeY
        {
            get
            {
                return mVolSizeY;
            }
            set
            {
                mVolSizeY = value;
            }
        }

        public int VolSizeX
        {
            get
            {
                return mVolSizeX;
            }
            set
            {
                mVolSizeX = value;
            }
        }

        public bool ImageInAxisVertical
        {
            get
            {
                return mImageInAxisVertical;
            }
            set
            {
                mImageInAxisVertical = value;
            }
        }

        /// <summary>
        /// Any int is accepted. Setting 16 does not change VoxelValueMax, which stays at 4095
        /// unless assigned.
        /// </summary>
        public int ImageInBitDepth
        {
            get
            {
                return mImageInBitDepth;
            }
            set
            {
                mImageInBitDepth = value;
            }
        }

        public int ImageInCount
        {
            get
            {
                return mImageInCount;
            }
            set
            {
                mImageInCount = value;
            }
        }

        public int ImageInSizeY
        {
            get
            {
                return mImageInSizeY;
            }
            set
            {
                mImageInSizeY = value;
            }
        }

        public int ImageInSizeX
        {
            get
            {
                return mImageInSizeX;
            }
            set
            {
                mImageInSizeX = value;
            }
        }

        public string Name
        {
            get
            {
                return mName;
            }
            set
            {
                mName = value;
            }
        }

        public string SourceInformation
        {
            get
            {
                return mSourceInformation;
            }
            set
            {
                mSourceInformation = value;
            }
        }

        /// <summary>
        /// CalibrationPath and DestinationPath are plain strings; the class never checks that they
        /// exist or are well-formed.
        /// </summary>
        public string CalibrationPath
        {
            get
            {
                return mCalibrationPath;
            }
            set
            {
                mCalibrationPath = value;
            }
        }

        public string ScanID
        {
            get
            {
                return mScanID;
            }
            set
            {
                mScanID = value;
            }
        }

        public string DestinationPath
        {
            get
            {
                return mDestinationPath;
            }
            set
            {
                mDestinationPath = value;
            }
        }

        public string TimeStamp
        {
            get
            {
                return mTimeStamp;
            }
            set
            {
                mTimeStamp = value;
            }
        }

        public bool FilterWithZeroPadding
        {
            get
            {
                return mFilterWithZeroPadding;
            }
            set
            {
                mFilterWithZeroPadding = value;
            }
        }

        /// <summary>
        /// SequenceID, ProgramBaseName and RecoVersion are not seeded and stay null until assigned.
        /// </summary>
        public string SequenceID
        {
            get
            {
                return mSequenceID;
            }
            set
            {
                mSequenceID = value;
            }
        }

        public string ProgramBaseName
        {
            get
            {
                return mProgramBaseName;
            }
            set
            {
                mProgramBaseName = value;
            }
        }

        public string RecoVersion
        {
            get
            {
                return mRecoVersion;
            }
            set
            {
                mRecoVersion = value;
            }
        }

        /// <summary>
        /// Returns the stored XML text unchanged; callers must parse it themselves, unlike
        /// DataContainerProperties, which keeps its XML as XmlDocument objects.
        /// </summary>
        public string ScanParamsXml
        {
            get
            {
                return mScanParamsXml;
            }
            set
            {
                mScanParamsXml = value;
            }
        }
    }
}
