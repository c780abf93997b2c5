/*
 * Two plain data holders carry the descriptive and geometric settings of a panorama and of a
 * reconstructed volume. Each keeps private fields behind get/set properties that store and return
 * values unchanged, with no validation, events or cross-field checks, so callers own consistency.
 * Both constructors stamp the creation time as a 12-digit local-time string and zero the HashCode
 * property, and VolumeProperties also seeds image, volume, zoom and value-range defaults. The two
 * classes share no state and need no call order beyond construction.
 */
using System;

namespace norvaLin.DataController
{
    /// <summary>
    /// Panorama settings: apart from TimeStamp and HashCode, every field keeps its type default
    /// after construction, meaning null strings and zero numbers.
    /// </summary>
    public class PanoramaProperties
    {
        string m_timeStamp;
        string m_description;
        string m_scanID;
        string m_volumeID;
        string m_sourceInfo;

        /// <summary>
        /// Only X and Z voxel sizes are kept here, unlike VolumeProperties, which also holds a Y
        /// size.
        /// </summary>
        double m_voxelSizeX;
        double m_voxelSizeZ;

        int m_projSizeX;
        int m_projSizeY;

        double m_angle;
        double m_thicknessScale;

        int m_curveType;

        double m_positionX;
        double m_positionY;

        double m_inspectionP;
        double m_inspectionQ;
        double m_inspectionR;

        /// <summary>
        /// A stored number exposed by the HashCode property; it does not override GetHashCode and
        /// plays no part in equality.
        /// </summary>
        int m_hashCode;

        /// <summary>
        /// Format yyyyMMddHHmm gives a four-digit year, then month, day, 24-hour hour and minute
        /// with no separators, so the stamp is 12 characters from local DateTime.Now with minute
        /// resolution; two objects made in the same minute get equal stamps.
        /// </summary>
        public PanoramaProperties()
        {
            string now;

            now = DateTime.Now.ToString("yyyyMMddHHmm");
            m_timeStamp =  now;
            m_hashCode = 0;
        }

        /// <summary>
        /// The setter takes any string, so the 12-digit form holds only for the value the
        /// constructor set.
        /// </summary>
        public string TimeStamp
        {
            get { return m_timeStamp; }
            set { m_timeStamp = value; }
        }

        public string Description
        {
            get { return m_description; }
            set { m_description = value; }
        }

        public string ScanID
        {
            get { return m_scanID; }
            set { m_scanID = value; }
        }

        public string VolumeID
        {
            get { return m_volumeID; }
            set { m_volumeID = value; }
        }

        public string SourceInfo
        {
            get { return m_sourceInfo; }
            set { m_sourceInfo = value; }
        }

        public double VoxelSizeX
        {
            get { return m_voxelSizeX; }
            set { m_voxelSizeX = value; }
        }

        public double VoxelSizeZ
        {
            get { return m_voxelSizeZ; }
            set { m_voxelSizeZ = value; }
        }

        public int ProjSizeX
        {
            get { return m_projSizeX; }
            set { m_projSizeX = value; }
        }

        public int ProjSizeY
        {
            get { return m_projSizeY ; }
            set { m_projSizeY = value; }
        }

        public double Angle
        {
            get { return m_angle; }
            set { m_angle = value; }
        }

        public double ThicknessScale
        {
            get { return m_thicknessScale; }
            set { m_thicknessScale = value; }
        }

        /// <summary>
        /// A bare int; no range or allowed values are checked here.
        /// </summary>
        public int CurveType
        {
            get { return m_curveType; }
            set { m_curveType = value; }
        }

        public double PositionX
        {
            get { return m_positionX; }
            set { m_positionX = value; }
        }

        public double PositionY
        {
            get { return m_positionY; }
            set { m_positionY = value; }
        }

        public double InspectionP
        {
            get { return m_inspectionP; }
            set { m_inspectionP = value; }
        }

        public double InspectionQ
        {
            get { return m_inspectionQ; }
            set { m_inspectionQ = value; }
        }

        public double InspectionR
        {
            get { return m_inspectionR; }
            set { m_inspectionR = value; }
        }

        public int HashCode
        {
            get { return m_hashCode; }
            set { m_hashCode = value; }
        }


    }

    /// <summary>
    /// Volume settings grouped as input image geometry, volume grid size, voxel spacing and value
    /// range, view state (zoom, crosshair, center) and descriptive strings.
    /// </summary>
    public class VolumeProperties
    {
        // member fields
        private double[][] m_Pij4x3;

        /// <summary>
        /// Both are kept as strings; nothing here parses or compares them.
        /// </summary>
        private string m_sliceCheck;
        private string m_sliceCheckType;
        private int m_hashCode;
        private string m_filterDescription;

        /// <summary>
        /// Crosshair, center and zoom-center coordinates all start at 0.0; no unit or coordinate
        /// frame is fixed here.
        /// </summary>
        private double m_crosshairZ;
        private double m_crosshairY;
        private double m_crosshairX;

        private double m_centerZ;
        private double m_centerY;
        private double m_centerX;

        private double m_voxelValueMax;
        private double m_voxelValueMin;

        /// <summary>
        /// The constructor does not set the voxel sizes, so they start at 0.0; code that divides by
        /// them needs a value set first.
        /// </summary>
        private double m_voxelSizeZ;
        private double m_voxelSizeY;
        private double m_voxelSizeX;

        private double m_zoomCenterZ;
        private double m_zoomCenterY;
        private double m_zoomCenterX;
        private double m_zoomFactor;

        private double m_volNormMax;
        private double m_volNormMin;

        /// <summary>
        /// Grid dimensions default to 512 per axis, set independently of the 1024 by 1024 input
        /// image size.
        /// </summary>
        private int m_volSizeZ;
        private int m_volSizeY;
        private int m_volSizeX;

        /// <summary>
        /// Input image defaults: 1024 by 1024 pixels, 200 images, 12-bit depth, vertical axis true.
        /// </summary>
        private bool m_imageInAxisVertical;
        private int m_imageInBitDepth;
        private int m_imageInCount;
        private int m_imageInSizeY;
        private int m_imageInSizeX;

        private string m_name;
        private string m_sourceInfo;
        private string m_calibrationPath;
        private string m_scanID;
        private string m_destinationPath;
        private string m_timeStamp;

        /// <summary>
        /// Defaults to true in the constructor, so leaving it unset means zero padding is on.
        /// </summary>
        private bool m_filterWithZeroPadding;
        private string m_sequenceID;
        private string m_programBaseName;
        private string m_recoVersion;

        private string m_scanParamsXml;


        /// <summary>
        /// Defaults are assigned field by field; any field not listed here, including the voxel
        /// sizes, strings and projection matrices, keeps its type default.
        /// </summary>
        public VolumeProperties()
        {
            string now;

            now = DateTime.Now.ToString("yyyyMMddHHmm");
            m_timeStamp = now;
            m_imageInSizeX = 1024;
            m_imageInSizeY = 1024;
            m_imageInCount = 200;
            m_imageInAxisVertical = true;
            m_imageInBitDepth = 12;
            m_volSizeX = 512;
            m_volSizeY = 512;
            m_volSizeZ = 512;
            m_zoomCenterX = 0.0;
            m_zoomCenterY = 0.0;
            m_zoomCenterZ = 0.0;
            m_zoomFactor = 1.0;
            // Until set, VolNormMin (1e10) is larger than VolNormMax (1e-10), so callers must not
            // assume VolNormMin <= VolNormMax. A running minimum and maximum fed through these
            // properties would replace both on the first value: for 0.5, Math.Min(1e10, 0.5) and
            // Math.Max(1e-10, 0.5) both give 0.5.
            m_volNormMin = 10000000000.0;
            m_volNormMax = 1e-010;
            // The range 0.0 to 4095.0 spans the 12-bit range of the default bit depth (2^12 - 1 =
            // 4095), but changing ImageInBitDepth does not update these limits.
            m_voxelValueMin = 0.0;
            m_voxelValueMax = 4095.0;
            m_crosshairX = 0.0;
            m_crosshairY = 0.0;
            m_crosshairZ = 0.0;
            m_hashCode = 0;
            m_filterWithZeroPadding = true;
            m_centerX = 0.0;
            m_centerY = 0.0;
            m_centerZ = 0.0;
        }
        
        /// <summary>
        /// Returns and stores the array reference itself, so changes to the inner arrays by any
        /// holder are seen by all; it is null until set, and the 4x3 shape in the field name is not
        /// checked.
        /// </summary>
        public double[][] ProjectionMatrices
        {
            get { return m_Pij4x3; }
            set { m_Pij4x3 = value; }
        }

        public string SliceCheckValue
        {
            get { return m_sliceCheck; }
            set { m_sliceCheck = value; }
        }

        public string SliceCheckType
        {
            get { return m_sliceCheckType; }
            set { m_sliceCheckType = value; }
        }

        /// <summary>
        /// A plain stored int starting at 0, as in PanoramaProperties, and unrelated to
        /// GetHashCode.
        /// </summary>
        public int HashCode
        {
            get { return m_hashCode; }
            set { m_hashCode = value; }
        }

        public string FilterDescription
        {
            get { return m_filterDescription; }
            set { m_filterDescription = value; }
        }

        public double CrosshairZ
        {
            get { return m_crosshairZ; }
            set { m_crosshairZ = value; }
        }

        public double CrosshairY
        {
            get { return m_crosshairY; }
            set { m_crosshairY = value; }
        }

        public double CrosshairX
        {
            get { return m_crosshairX; }
            set { m_crosshairX = value; }
        }

        public double CenterZ
        {
            get { return m_centerZ; }
            set { m_centerZ = value; }
        }

        public double CenterY
        {
            get { return m_centerY; }
            set { m_centerY = value; }
        }

        public double CenterX
        {
            get { return m_centerX; }
            set { m_centerX = value; }
        }

        public double VoxelValueMax
        {
            get { return m_voxelValueMax; }
            set { m_voxelValueMax = value; }
        }

        public double VoxelValueMin
        {
            get { return m_voxelValueMin; }
            set { m_voxelValueMin = value; }
        }

        public double VoxelSizeZ
        {
            get { return m_voxelSizeZ; }
            set { m_voxelSizeZ = value; }
        }

        public double VoxelSizeY
        {
            get { return m_voxelSizeY; }
            set { m_voxelSizeY = value; }
        }

        public double VoxelSizeX
        {
            get { return m_voxelSizeX; }
            set { m_voxelSizeX = value; }
        }

        public double ZoomCenterZ
        {
            get { return m_zoomCenterZ; }
            set { m_zoomCenterZ = value; }
        }

        public double ZoomCenterY
        {
            get { return m_zoomCenterY; }
            set { m_zoomCenterY = value; }
        }

        public double ZoomCenterX
        {
           get { return m_zoomCenterX; }
            set { m_zoomCenterX = value; }
        }

        /// <summary>
        /// Starts at 1.0 rather than 0.0, unlike the other view fields.
        /// </summary>
        public double ZoomFactor
        {
            get { return m_zoomFactor; }
            set { m_zoomFactor = value; }
        }

        public double VolNormMax
        {
            get { return m_volNormMax; }
            set { m_volNormMax = value; }
        }

        public double VolNormMin
        {
            get { return m_volNormMin; }
            set { m_volNormMin = value; }
        }

        public int VolSizeZ
        {
            get { return m_volSizeZ; }
            set { m_volSizeZ = value; }
        }

        public int VolSizeY
        {
            get { return m_volSizeY; }
            set { m_volSizeY = value; }
        }

        public int VolSizeX
        {
            get { return m_volSizeX; }
            set { m_volSizeX = value; }
        }

        public bool ImageInAxisVertical
        {
            get { return m_imageInAxisVertical; }
            set { m_imageInAxisVertical = value; }
        }

        public int ImageInBitDepth
        {
            get { return m_imageInBitDepth; }
            set { m_imageInBitDepth = value; }
        }

        public int ImageInCount
        {
            get { return m_imageInCount; }
            set { m_imageInCount = value; }
        }

        public int ImageInSizeY
        {
            get { return m_imageInSizeY; }
            set { m_imageInSizeY = value; }
        }

        public int ImageInSizeX
        {
            get { return m_imageInSizeX; }
            set { m_imageInSizeX = value; }
        }

        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        /// <summary>
        /// Named SourceInformation here but SourceInfo in PanoramaProperties, though both back a
        /// field called m_sourceInfo.
        /// </summary>
        public string SourceInformation
        {
            get { return m_sourceInfo; }
            set { m_sourceInfo = value; }
        }

        public string CalibrationPath
        {
            get { return m_calibrationPath; }
            set { m_calibrationPath = value; }
        }

        public string ScanID
        {
            get { return m_scanID; }
            set { m_scanID = value; }
        }

        public string DestinationPath
        {
            get { return m_destinationPath; }
            set { m_destinationPath = value; }
        }

        /// <summary>
        /// Holds the same 12-digit local-time stamp as PanoramaProperties until a caller overwrites
        /// it with any string.
        /// </summary>
        public string TimeStamp
        {
            get { return m_timeStamp; }
            set { m_timeStamp = value; }
        }

        public bool FilterWithZeroPadding
        {
            get { return m_filterWithZeroPadding; }
            set { m_filterWithZeroPadding = value; }
        }

        public string SequenceID
        {
            get { return m_sequenceID; }
            set { m_sequenceID = value; }
        }

        public string ProgramBaseName
        {
            get { return m_programBaseName; }
            set { m_programBaseName = value; }
        }

        public string RecoVersion
        {
            get { return m_recoVersion; }
            set { m_recoVersion = value; }
        }
        /// <summary>
        /// Kept as an unparsed string; nothing in this class checks that it is well-formed XML.
        /// </summary>
        public string ScanParamsXml
        {
            get { return m_scanParamsXml; }
            set { m_scanParamsXml = value; }
        }
        
    }


}
