using System;

namespace norvaLin.DataController
{
    /// <summary>
    /// Properties of one panoramic scan, holding values set by the caller plus a creation time
    /// stamp.
    /// </summary>
    public class PanoramaProperties
    {
        /// <summary>Time stamp of scan of series of projections.</summary>
        private string tsscan;

        /// <summary>The user chosen file name.</summary>
        private string description;

        /// <summary>The scan ID.</summary>
        private string scanID;

        /// <summary>The volume ID.</summary>
        private string volumeID;

        /// <summary>The source information.</summary>
        private string sourceInfo;

        /// <summary>The size of the pixels in the detector plane (x) in millimeter.</summary>
        private double voxelSizeX;

        /// <summary>The size of the pixels in the detector plane (z) in millimeter.</summary>
        private double voxelSizeZ;

        /// <summary>The size (width) of a projection in pixels.</summary>
        private int projSizeX;

        /// <summary>The size (height) of a projection in pixels.</summary>
        private int projSizeY;

        /// <summary>The angle in degree.</summary>
        private double angle;

        /// <summary>The thickness scale in millimeter.</summary>
        private double thicknessScale;

        /// <summary>The type of panoramic curve (circular (0) or elliptical (1)).</summary>
        private int curveType;

        /// <summary>The position x in panorama space [mm], curve center.</summary>
        private double posX;

        /// <summary>The position y in panorama space [mm], curve center.</summary>
        private double posY;

        /// <summary>The ICRU inspection plane in reconstruction volume: p.</summary>
        private double inspectionP;

        /// <summary>The ICRU inspection plane in reconstruction volume: q.</summary>
        private double inspectionQ;

        /// <summary>The ICRU inspection plane in reconstruction volume: r.</summary>
        private double inspectionR;

        /// <summary>Hash code of data.</summary>
        private int hashCode;

        /// <summary>
        /// Time stamp is local time at construction with minute resolution, 12 digits in the form
        /// yyyyMMddHHmm; a second object built in the same minute gets the same stamp.
        /// </summary>
        public PanoramaProperties()
        {
            DateTime now = DateTime.Now;
            tsscan = now.ToString("yyyyMMddHHmm");
            // Zero marks a hash not yet set; the class never computes one itself.
            hashCode = 0;
        }

        /// <summary>
        /// Setter accepts any string; no format check against the yyyyMMddHHmm form.
        /// </summary>
        public string TimeStamp { get { return tsscan; } set { tsscan = value; } }
        public string Description { get { return description; } set { description = value; } }
        public string ScanID { get { return scanID; } set { scanID = value; } }
        public string VolumeID { get { return volumeID; } set { volumeID = value; } }
        public string SourceInfo { get { return sourceInfo; } set { sourceInfo = value; } }
        /// <summary>
        /// Pixel size in millimetres in the detector plane, despite the voxel name; there is no Y
        /// counterpart.
        /// </summary>
        public double VoxelSizeX { get { return voxelSizeX; } set { voxelSizeX = value; } }
        public double VoxelSizeZ { get { return voxelSizeZ; } set { voxelSizeZ = value; } }
        public int ProjSizeX { get { return projSizeX; } set { projSizeX = value; } }
        public int ProjSizeY { get { return projSizeY; } set { projSizeY = value; } }
        public double Angle { get { return angle; } set { angle = value; } }
        public double ThicknessScale { get { return thicknessScale; } set { thicknessScale = value; } }
        /// <summary>
        /// Plain int: 0 circular, 1 elliptical; other values are not rejected.
        /// </summary>
        public int CurveType { get { return curveType; } set { curveType = value; } }
        /// <summary>
        /// Curve centre in millimetres in panorama space.
        /// </summary>
        public double PositionX { get { return posX; } set { posX = value; } }
        public double PositionY { get { return posY; } set { posY = value; } }
        /// <summary>
        /// P, Q and R together give the ICRU inspection plane in the reconstruction volume.
        /// </summary>
        public double InspectionP { get { return inspectionP; } set { inspectionP = value; } }
        public double InspectionQ { get { return inspectionQ; } set { inspectionQ = value; } }
        public double InspectionR { get { return inspectionR; } set { inspectionR = value; } }
        public int HashCode { get { return hashCode; } set { hashCode = value; } }
    }
}
