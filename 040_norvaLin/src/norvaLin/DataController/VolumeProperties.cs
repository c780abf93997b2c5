/*
 * A mutable holder for the settings and results of one volume reconstruction. It covers input
 * projection image size, count and bit depth, output volume size, voxel size and value range,
 * normalisation limits, zoom, center and crosshair positions, filter options, paths, identifiers
 * and a scan parameter XML string. The constructor fills defaults through the public properties.
 * Every property is a plain field accessor without checks, so callers are responsible for keeping
 * the values consistent with each other.
 */
using System;

namespace norvaLin.DataController
{
    /// <summary>Structure for volume properties.</summary>
    public class VolumeProperties
    {
        /// <summary>Projection (X) matrices, distort matrix first. Count = scan count.</summary>
        private double[][] projectionMatrices;

        /// <summary>
        /// Never set in the constructor, so it starts at null like the other strings that have no
        /// default.
        /// </summary>
        private string sliceCheckValue;
        private string sliceCheckType;
        /// <summary>
        /// Starts at 0 and is only stored; nothing here derives it from the other fields.
        /// </summary>
        private int hashCode;
        private string filterDescription;
        private double crosshairZ;
        private double crosshairY;
        private double crosshairX;
        private double centerZ;
        private double centerY;
        private double centerX;
        /// <summary>
        /// The defaults 0 and 4095 span the full range of a 12-bit value (2^12 - 1 = 4095),
        /// matching the default ImageInBitDepth of 12.
        /// </summary>
        private double voxelValueMax;
        private double voxelValueMin;
        private double voxelSizeZ;
        private double voxelSizeY;
        private double voxelSizeX;
        private double zoomCenterZ;
        private double zoomCenterY;
        private double zoomCenterX;
        private double zoomFactor;
        /// <summary>
        /// These and the volu size fields are reached through properties named VolNormMax,
        /// VolNormMin and VolSizeX/Y/Z, not through names matching the fields.
        /// </summary>
        private double voluNormMax;
        private double voluNormMin;
        private int voluSizeZ;
        private int voluSizeY;
        private int voluSizeX;
        private bool imageInAxisVertical;
        private int imageInBitDepth;
        private int imageInCount;
        private int imageInSizeY;
        private int imageInSizeX;
        private string name;
        private string sourceInformation;
        private string calibrationPath;
        private string scanID;
        private string destinationPath;

        /// <summary>Time stamp (yyyymmddhhmm).</summary>
        private string timeStamp;

        // Filter is with zero padding (true) or without zero padding (false).
        private bool filterWithZeroPadding;

        /// <summary>Sequence ID (in timestamp format [yyyymmddhhmmss]).</summary>
        private string sequenceID;

        /// <summary>Uniquely identifies in combination with the tool version the implementation (software).</summary>
        private string progamBaseName;

        /// <summary>Tool version.</summary>
        private string recoVersion;

        private string scanParamsXml;

        public VolumeProperties()
        {
            DateTime now = DateTime.Now;
            timeStamp = now.ToString("yyyyMMddHHmm");
            // The default input is 200 projections of 1024 x 1024 pixels.
            ImageInSizeX = 1024;
            ImageInSizeY = 1024;
            ImageInCount = 200;
            ImageInAxisVertical = true;
            ImageInBitDepth = 12;
            // A 512 x 512 x 512 volume holds 134,217,728 voxels.
            VolSizeX = 512;
            VolSizeY = 512;
            VolSizeZ = 512;
            // Zoom starts centered at the origin with factor 1.0.
            ZoomCenterX = 0.0;
            ZoomCenterY = 0.0;
            ZoomCenterZ = 0.0;
            ZoomFactor = 1.0;
            // The minimum default (1E10) starts far above the maximum default (1E-10), so the pair
            // is inverted until a caller sets real limits.
            VolNormMax = 1E-10;
            VolNormMin = 1E10;
            VoxelValueMin = 0.0;
            VoxelValueMax = 4095.0;
            // Voxel sizes start at 0 rather than at a physical size, and center and crosshair also
            // start at the origin.
            VoxelSizeX = 0.0;
            VoxelSizeY = 0.0;
            VoxelSizeZ = 0.0;
            CenterX = 0.0;
            CenterY = 0.0;
            CenterZ = 0.0;
            HashCode = 0;
            // ProjectionMatrices, paths, identifiers and SequenceID are not set here and start as
            // null.
            FilterWithZeroPadding = true;
            CrosshairX = 0.0;
            CrosshairY = 0.0;
            CrosshairZ = 0.0;
        }

        /// <summary>
        /// Returns the array reference itself, so changes made through the returned jagged array
        /// alter this object's matrices.
        /// </summary>
        public double[][] ProjectionMatrices { get { return projectionMatrices; } set { projectionMatrices = value; } }
        public string SliceCheckValue { get { return sliceCheckValue; } set { sliceCheckValue = value; } }
        public string SliceCheckType { get { return sliceCheckType; } set { sliceCheckType = value; } }
        public int HashCode { get { return hashCode; } set { hashCode = value; } }
        public string FilterDescription { get { return filterDescription; } set { filterDescription = value; } }
        public double CrosshairZ { get { return crosshairZ; } set { crosshairZ = value; } }
        public double CrosshairY { get { return crosshairY; } set { crosshairY = value; } }
        public double CrosshairX { get { return crosshairX; } set { crosshairX = value; } }
        public double CenterZ { get { return centerZ; } set { centerZ = value; } }
        public double CenterY { get { return centerY; } set { centerY = value; } }
        public double CenterX { get { return centerX; } set { centerX = value; } }
        public double VoxelValueMax { get { return voxelValueMax; } set { voxelValueMax = value; } }
        public double VoxelValueMin { get { return voxelValueMin; } set { voxelValueMin = value; } }
        public double VoxelSizeZ { get { return voxelSizeZ; } set { voxelSizeZ = value; } }
        public double VoxelSizeY { get { return voxelSizeY; } set { voxelSizeY = value; } }
        public double VoxelSizeX { get { return voxelSizeX; } set { voxelSizeX = value; } }
        public double ZoomCenterZ { get { return zoomCenterZ; } set { zoomCenterZ = value; } }
        public double ZoomCenterY { get { return zoomCenterY; } set { zoomCenterY = value; } }
        public double ZoomCenterX { get { return zoomCenterX; } set { zoomCenterX = value; } }
        public double ZoomFactor { get { return zoomFactor; } set { zoomFactor = value; } }
        public double VolNormMax { get { return voluNormMax; } set { voluNormMax = value; } }
        public double VolNormMin { get { return voluNormMin; } set { voluNormMin = value; } }
        public int VolSizeZ { get { return voluSizeZ; } set { voluSizeZ = value; } }
        public int VolSizeY { get { return voluSizeY; } set { voluSizeY = value; } }
        public int VolSizeX { get { return voluSizeX; } set { voluSizeX = value; } }
        public bool ImageInAxisVertical { get { return imageInAxisVertical; } set { imageInAxisVertical = value; } }
        public int ImageInBitDepth { get { return imageInBitDepth; } set { imageInBitDepth = value; } }
        public int ImageInCount { get { return imageInCount; } set { imageInCount = value; } }
        public int ImageInSizeY { get { return imageInSizeY; } set { imageInSizeY = value; } }
        public int ImageInSizeX { get { return imageInSizeX; } set { imageInSizeX = value; } }
        public string Name { get { return name; } set { name = value; } }
        public string SourceInformation { get { return sourceInformation; } set { sourceInformation = value; } }
        public string CalibrationPath { get { return calibrationPath; } set { calibrationPath = value; } }
        public string ScanID { get { return scanID; } set { scanID = value; } }
        public string DestinationPath { get { return destinationPath; } set { destinationPath = value; } }
        /// <summary>
        /// Holds the 12 digits written by the constructor, while SequenceID is documented with 14;
        /// the two are separate strings, and nothing here keeps them in step.
        /// </summary>
        public string TimeStamp { get { return timeStamp; } set { timeStamp = value; } }
        public bool FilterWithZeroPadding { get { return filterWithZeroPadding; } set { filterWithZeroPadding = value; } }
        public string SequenceID { get { return sequenceID; } set { sequenceID = value; } }
        /// <summary>
        /// Reads and writes the field spelled progamBaseName.
        /// </summary>
        public string ProgramBaseName { get { return progamBaseName; } set { progamBaseName = value; } }
        public string RecoVersion { get { return recoVersion; } set { recoVersion = value; } }
        public string ScanParamsXml { get { return scanParamsXml; } set { scanParamsXml = value; } }
    }
}
