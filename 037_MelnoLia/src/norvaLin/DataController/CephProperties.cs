/*
 * Holds one ceph's settings as a plain record: its type and flip, a timestamp, the scan, volume
 * and source identifiers, voxel and projection sizes, an inspection point, a normal and an up
 * vector, and a hash code. Every property only reads or writes its field with no checking.
 * CephDialog receives a copy through CInterface.GetProperties and uses only Type, to choose which
 * controls to show, and Flipped, to preset the radio buttons. The string fields other than the
 * timestamp stay null until a caller sets them.
 */
using System.Runtime.InteropServices;

namespace norvaLin.DataController
{
    /// <summary>
    /// CephDialog shows the AP group for AP and the LR group for any other value.
    /// </summary>
    public enum CephType
    {
        LR,
        AP,
    };

    public class CephProperties
    {
        /// <summary>
        /// The timestamp is the local clock at construction to the minute, as twelve digits in
        /// yyyyMMddHHmm form.
        /// </summary>
        public CephProperties()
        {
            System.DateTime currentTime = System.DateTime.Now;
            m_strTimeStamp = currentTime.ToString("yyyyMMddHHmm");
            m_nHashCode = 0;
        }

        public string TimeStamp
        {
            get { return m_strTimeStamp; }
            set { m_strTimeStamp = value; }
        }

        public string Description
        {
            get { return m_strDescription; }
            set { m_strDescription = value; }
        }

        public string ScanID
        {
            get { return m_strScanID; }
            set { m_strScanID = value; }
        }

        public string VolumeID
        {
            get { return m_strVolID; }
            set { m_strVolID = value; }
        }

        public string SourceInfo
        {
            get { return m_strSourceInfo; }
            set { m_strSourceInfo = value; }
        }

        public double VoxelSizeX
        {
            get { return m_dVoxSizeX; }
            set { m_dVoxSizeX = value; }
        }

        public double VoxelSizeZ
        {
            get { return m_dVoxSizeZ; }
            set { m_dVoxSizeZ = value; }
        }

        public int ProjSizeX
        {
            get { return m_nProjSizeX; }
            set { m_nProjSizeX = value; }
        }
        public int ProjSizeY
        {
            get { return m_nProjSizeY; }
            set { m_nProjSizeY = value; }
        }

        public double InspectionX
        {
            get { return m_dInspX; }
            set { m_dInspX = value; }
        }

        public double InspectionY
        {
            get { return m_dInspY; }
            set { m_dInspY = value; }
        }
        public double InspectionZ
        {
            get { return m_dInspZ; }
            set { m_dInspZ = value; }
        }

        public double NormalX
        {
            get { return m_dNormX; }
            set { m_dNormX = value; }
        }

        public double NormalY
        {
            get { return m_dNormY; }
            set { m_dNormY = value; }
        }

        public double NormalZ
        {
            get { return m_dNormZ; }
            set { m_dNormZ = value; }
        }

        public double UpVecX
        {
            get { return m_dUpVecX; }
            set { m_dUpVecX = value; }
        }

        public double UpVecY
        {
            get { return m_dUpVecY; }
            set { m_dUpVecY = value; }
        }

        public double UpVecZ
        {
            get { return m_dUpVecZ; }
            set { m_dUpVecZ = value; }
        }

        public CephType Type
        {
            get { return m_ceph_type; }
            set { m_ceph_type = value; }
        }

        /// <summary>
        /// U1 marshals the flag as a single byte, not the four-byte Win32 BOOL the marshaller uses
        /// by default, when it crosses into native code.
        /// </summary>
        public bool Flipped
        {
            [return:MarshalAs(UnmanagedType.U1)]
            get { return m_bFlipped; }
            [param:MarshalAs(UnmanagedType.U1)]
            set { m_bFlipped = value; }
        }

        /// <summary>
        /// A plain stored number, separate from object.GetHashCode; it starts at 0 and changes only
        /// when a caller sets it.
        /// </summary>
        public int HashCode
        {
            get { return m_nHashCode; }
            set { m_nHashCode = value; }
        }

        string m_strTimeStamp;  //!< ct acquired time stamp YYYYMMDDHHmm
        string m_strDescription;
        string m_strScanID;
        string m_strVolID;

        string m_strSourceInfo;

        double m_dVoxSizeX;
        double m_dVoxSizeZ;
        int m_nProjSizeX;
        int m_nProjSizeY;
        double m_dInspX;
        double m_dInspY;
        double m_dInspZ;
        double m_dNormX;
        double m_dNormY;
        double m_dNormZ;
        double m_dUpVecX;
        double m_dUpVecY;
        double m_dUpVecZ;
        CephType m_ceph_type;
        bool m_bFlipped;
        int m_nHashCode;
    };
}
