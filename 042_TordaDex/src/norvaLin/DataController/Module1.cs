/*
 * Defines two mutable settings containers, one for volumes and one for panoramas. Each is a set of
 * private fields exposed one-to-one through get/set properties with no validation, so null, zero,
 * negative or mismatched values are stored exactly as given. Only the constructors add behaviour:
 * each stamps the creation time, and VolumeProperties also fills in default image, grid, zoom and
 * value-range settings.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security;

[assembly: AssemblyVersion("0.0.0.0")]

namespace norvaLin.DataController
{
    /// <summary>
    /// Input image geometry (ImageIn*), output grid size (VolSize*), voxel spacing and value
    /// limits, view centers and zoom, and free-form text such as paths and ids all sit in one flat
    /// object. Nothing recomputes one group when another changes, so for example setting VolSizeX
    /// leaves VoxelSizeX untouched.
    /// </summary>
    public class VolumeProperties
    {
        /// <summary>
        /// Null until a caller assigns it; being jagged, each inner array may have any length, and
        /// no shape is enforced here.
        /// </summary>
        private double[][] m_projectionMatrices;
        private string m_sliceCheckValue;
        private string m_sliceCheckType;
        /// <summary>
        /// Plain number handed in by callers, not derived from the other fields, and separate from
        /// object.GetHashCode, which this class does not override.
        /// </summary>
        private int m_hashCode;
        private string m_filterDescription;
        private double m_crosshairZ;
        private double m_crosshairY;
        private double m_crosshairX;
        private double m_centerZ;
        private double m_centerY;
        private double m_centerX;
        private double m_voxelValueMax;
        private double m_voxelValueMin;
        /// <summary>
        /// The constructor never assigns the three voxel sizes, so they stay 0.0 until a caller
        /// sets them.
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
        private int m_volSizeZ;
        private int m_volSizeY;
        private int m_volSizeX;
        private bool m_imageInAxisVertical;
        private int m_imageInBitDepth;
        private int m_imageInCount;
        private int m_imageInSizeY;
        private int m_imageInSizeX;
        private string m_name;
        private string m_sourceInformation;
        private string m_calibrationPath;
        private string m_scanId;
        private string m_destinationPath;
        private string m_timeStamp;
        private bool m_filterWithZeroPadding;
        private string m_sequenceId;
        private string m_programBaseName;
        private string m_recoVersion;
        private string m_scanParamsXml;

        /// <summary>
        /// Sets defaults for most numeric fields; the voxel sizes, ProjectionMatrices and every
        /// string except the time stamp are left unassigned and keep 0.0 or null.
        /// </summary>
        public VolumeProperties()
        {
            // DateTime.Now gives local time, formatted as a 12-digit year-month-day-hour-minute
            // string on a 24-hour clock; two objects built within the same minute get the same
            // stamp.
            m_timeStamp = DateTime.Now.ToString("yyyyMMddHHmm");
            m_imageInSizeX = 1024;
            m_imageInSizeY = 1024;
            m_imageInCount = 200;
            m_imageInAxisVertical = true;
            m_imageInBitDepth = 12;
            m_volSizeX = 512;
            m_volSizeY = 512;
            m_volSizeZ = 512;
            m_zoomCenterX = 0d;
            m_zoomCenterY = 0d;
            m_zoomCenterZ = 0d;
            m_zoomFactor = 1d;
            // The normalisation range starts inverted, with min 1e+10 above max 1e-10; nothing in
            // this class reorders or checks the pair.
            m_volNormMin = 1e+10;
            m_volNormMax = 1e-10;
            m_voxelValueMin = 0d;
            // 4095 equals 2^12 - 1, the largest value at the 12-bit default depth set above;
            // changing ImageInBitDepth later does not update this limit.
            m_voxelValueMax = 4095d;
            m_crosshairX = 0d;
            m_crosshairY = 0d;
            m_crosshairZ = 0d;
            m_hashCode = 0;
            // Zero padding is on by default, while FilterDescription stays null, so this flag is
            // the only filter setting a fresh object carries.
            m_filterWithZeroPadding = true;
            m_centerX = 0d;
            m_centerY = 0d;
            m_centerZ = 0d;
        }

        /// <summary>
        /// The getter hands out the stored array itself, so changes a caller makes to its rows are
        /// seen by every other holder of this object.
        /// </summary>
        public double[][] ProjectionMatrices { get { return m_projectionMatrices; } set { m_projectionMatrices = value; } }
        public string SliceCheckValue { get { return m_sliceCheckValue; } set { m_sliceCheckValue = value; } }
        public string SliceCheckType { get { return m_sliceCheckType; } set { m_sliceCheckType = value; } }
        public int HashCode { get { return m_hashCode; } set { m_hashCode = value; } }
        public string FilterDescription { get { return m_filterDescription; } set { m_filterDescription = value; } }
        public double CrosshairZ { get { return m_crosshairZ; } set { m_crosshairZ = value; } }
        public double CrosshairY { get { return m_crosshairY; } set { m_crosshairY = value; } }
        public double CrosshairX { get { return m_crosshairX; } set { m_crosshairX = value; } }
        public double CenterZ { get { return m_centerZ; } set { m_centerZ = value; } }
        public double CenterY { get { return m_centerY; } set { m_centerY = value; } }
        public double CenterX { get { return m_centerX; } set { m_centerX = value; } }
        public double VoxelValueMax { get { return m_voxelValueMax; } set { m_voxelValueMax = value; } }
        public double VoxelValueMin { get { return m_voxelValueMin; } set { m_voxelValueMin = value; } }
        public double VoxelSizeZ { get { return m_voxelSizeZ; } set { m_voxelSizeZ = value; } }
        public double VoxelSizeY { get { return m_voxelSizeY; } set { m_voxelSizeY = value; } }
        public double VoxelSizeX { get { return m_voxelSizeX; } set { m_voxelSizeX = value; } }
        public double ZoomCenterZ { get { return m_zoomCenterZ; } set { m_zoomCenterZ = value; } }
        public double ZoomCenterY { get { return m_zoomCenterY; } set { m_zoomCenterY = value; } }
        public double ZoomCenterX { get { return m_zoomCenterX; } set { m_zoomCenterX = value; } }
        public double ZoomFactor { get { return m_zoomFactor; } set { m_zoomFactor = value; } }
        public double VolNormMax { get { return m_volNormMax; } set { m_volNormMax = value; } }
        public double VolNormMin { get { return m_volNormMin; } set { m_volNormMin = value; } }
        public int VolSizeZ { get { return m_volSizeZ; } set { m_volSizeZ = value; } }
        public int VolSizeY { get { return m_volSizeY; } set { m_volSizeY = value; } }
        public int VolSizeX { get { return m_volSizeX; } set { m_volSizeX = value; } }
        public bool ImageInAxisVertical { get { return m_imageInAxisVertical; } set { m_imageInAxisVertical = value; } }
        public int ImageInBitDepth { get { return m_imageInBitDepth; } set { m_imageInBitDepth = value; } }
        public int ImageInCount { get { return m_imageInCount; } set { m_imageInCount = value; } }
        public int ImageInSizeY { get { return m_imageInSizeY; } set { m_imageInSizeY = value; } }
        public int ImageInSizeX { get { return m_imageInSizeX; } set { m_imageInSizeX = value; } }
        public string Name { get { return m_name; } set { m_name = value; } }
        public string SourceInformation { get { return m_sourceInformation; } set { m_sourceInformation = value; } }
        public string CalibrationPath { get { return m_calibrationPath; } set { m_calibrationPath = value; } }
        public string ScanID { get { return m_scanId; } set { m_scanId = value; } }
        public string DestinationPath { get { return m_destinationPath; } set { m_destinationPath = value; } }
        public string TimeStamp { get { return m_timeStamp; } set { m_timeStamp = value; } }
        public bool FilterWithZeroPadding { get { return m_filterWithZeroPadding; } set { m_filterWithZeroPadding = value; } }
        public string SequenceID { get { return m_sequenceId; } set { m_sequenceId = value; } }
        public string ProgramBaseName { get { return m_programBaseName; } set { m_programBaseName = value; } }
        public string RecoVersion { get { return m_recoVersion; } set { m_recoVersion = value; } }
        public string ScanParamsXml { get { return m_scanParamsXml; } set { m_scanParamsXml = value; } }
    }

    /// <summary>
    /// Flat record for a panorama: ids and text, voxel sizes in X and Z, projection size, angle,
    /// thickness scale, curve kind, position and three inspection values. Unlike VolumeProperties
    /// it sets no geometry defaults, so every number starts at zero.
    /// </summary>
    public class PanoramaProperties
    {
        private string m_timeStamp;
        private string m_description;
        private string m_scanId;
        private string m_volumeId;
        private string m_sourceInfo;
        private double m_voxelSizeX;
        private double m_voxelSizeZ;
        private int m_projSizeX;
        private int m_projSizeY;
        private double m_angle;
        private double m_thicknessScale;
        private int m_curveType;
        private double m_positionX;
        private double m_positionY;
        private double m_inspectionP;
        private double m_inspectionQ;
        private double m_inspectionR;
        private int m_hashCode;

        public PanoramaProperties()
        {
            // Same local 12-digit minute-precision stamp as VolumeProperties; every other string
            // starts null.
            m_timeStamp = DateTime.Now.ToString("yyyyMMddHHmm");
            m_hashCode = 0;
        }

        public string TimeStamp { get { return m_timeStamp; } set { m_timeStamp = value; } }
        public string Description { get { return m_description; } set { m_description = value; } }
        public string ScanID { get { return m_scanId; } set { m_scanId = value; } }
        public string VolumeID { get { return m_volumeId; } set { m_volumeId = value; } }
        public string SourceInfo { get { return m_sourceInfo; } set { m_sourceInfo = value; } }
        public double VoxelSizeX { get { return m_voxelSizeX; } set { m_voxelSizeX = value; } }
        public double VoxelSizeZ { get { return m_voxelSizeZ; } set { m_voxelSizeZ = value; } }
        public int ProjSizeX { get { return m_projSizeX; } set { m_projSizeX = value; } }
        public int ProjSizeY { get { return m_projSizeY; } set { m_projSizeY = value; } }
        public double Angle { get { return m_angle; } set { m_angle = value; } }
        public double ThicknessScale { get { return m_thicknessScale; } set { m_thicknessScale = value; } }
        /// <summary>
        /// Stored as a bare int with no range check; the class gives no meaning to particular
        /// values.
        /// </summary>
        public int CurveType { get { return m_curveType; } set { m_curveType = value; } }
        public double PositionX { get { return m_positionX; } set { m_positionX = value; } }
        public double PositionY { get { return m_positionY; } set { m_positionY = value; } }
        public double InspectionP { get { return m_inspectionP; } set { m_inspectionP = value; } }
        public double InspectionQ { get { return m_inspectionQ; } set { m_inspectionQ = value; } }
        public double InspectionR { get { return m_inspectionR; } set { m_inspectionR = value; } }
        /// <summary>
        /// Caller-supplied value, zero until set and not computed from the other properties.
        /// </summary>
        public int HashCode { get { return m_hashCode; } set { m_hashCode = value; } }
    }
}
