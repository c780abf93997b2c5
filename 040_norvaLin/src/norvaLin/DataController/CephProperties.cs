/*
 * A mutable data holder for one Ceph scan: identifiers, description, detector pixel size,
 * projection size in pixels, an inspection point with normal and up vectors, the scan mode and a
 * flipped flag. Every property reads or writes its field directly, with no checks.
 */
using System;

namespace norvaLin.DataController
{
    /// <summary>Structure for Ceph properties.</summary>
    public class CephProperties
    {
        private string tsscan;
        private string description;
        private string scanID;
        private string volumeID;
        private string sourceInfo;
        private double voxelSizeX;
        private double voxelSizeZ;
        private int projSizeX;
        private int projSizeY;
        private double inspectionX;
        private double inspectionY;
        private double inspectionZ;
        private double normalX;
        private double normalY;
        private double normalZ;
        private double upVecX;
        private double upVecY;
        private double upVecZ;
        /// <summary>
        /// Not set in the constructor, so it starts as the enum value 0, which is CephType.LR; AP
        /// must be set explicitly.
        /// </summary>
        private CephType type;
        private bool flipped;
        /// <summary>
        /// A stored value only: it starts at 0 and is neither computed from the other fields nor
        /// tied to object.GetHashCode.
        /// </summary>
        private int hashCode;

        /// <summary>
        /// Stamps the local creation time as 12 digits to minute resolution (year, month, day,
        /// hour, minute), so two instances made in the same minute get equal stamps. All other
        /// numbers start at 0, flipped at false and strings at null.
        /// </summary>
        public CephProperties()
        {
            DateTime now = DateTime.Now;
            tsscan = now.ToString("yyyyMMddHHmm");
            hashCode = 0;
        }

        public string TimeStamp { get { return tsscan; } set { tsscan = value; } }
        public string Description { get { return description; } set { description = value; } }
        public string ScanID { get { return scanID; } set { scanID = value; } }
        public string VolumeID { get { return volumeID; } set { volumeID = value; } }
        public string SourceInfo { get { return sourceInfo; } set { sourceInfo = value; } }
        public double VoxelSizeX { get { return voxelSizeX; } set { voxelSizeX = value; } }
        public double VoxelSizeZ { get { return voxelSizeZ; } set { voxelSizeZ = value; } }
        public int ProjSizeX { get { return projSizeX; } set { projSizeX = value; } }
        public int ProjSizeY { get { return projSizeY; } set { projSizeY = value; } }
        public double InspectionX { get { return inspectionX; } set { inspectionX = value; } }
        public double InspectionY { get { return inspectionY; } set { inspectionY = value; } }
        public double InspectionZ { get { return inspectionZ; } set { inspectionZ = value; } }
        public double NormalX { get { return normalX; } set { normalX = value; } }
        public double NormalY { get { return normalY; } set { normalY = value; } }
        public double NormalZ { get { return normalZ; } set { normalZ = value; } }
        public double UpVecX { get { return upVecX; } set { upVecX = value; } }
        public double UpVecY { get { return upVecY; } set { upVecY = value; } }
        public double UpVecZ { get { return upVecZ; } set { upVecZ = value; } }
        public CephType Type { get { return type; } set { type = value; } }
        public bool Flipped { get { return flipped; } set { flipped = value; } }
        public int HashCode { get { return hashCode; } set { hashCode = value; } }
    }
}
