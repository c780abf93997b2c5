using System;
using System.Xml.Serialization;
using Vector3d = Norvalin.Isa.Domain.Vector3d;
using System.Xml;

using norvaLin.CB.Panorama;

namespace Norvalin.Isa.Domain
{	
	/// <summary>
	/// Panorama properties of a scan.
	/// </summary>
	
	public class Panorama	
	{
		private long _ID;
		
		[XmlIgnore]
		public virtual long ID
		{
			get 
			{
				return _ID;
			}			
		}		

		private DateTime _LastModified;	

		/// <summary>
		/// Last modification date in UTC.
		/// </summary>
		public virtual DateTime LastModified
		{
			get 
			{
				return _LastModified;
			}			
		}

		private double _VoxelSizeX;

		/// <summary>
		/// Voxel size X
		/// </summary>
		public virtual double VoxelSizeX
		{
			get { return _VoxelSizeX; }
			set { _VoxelSizeX = value; }
		}

		private double _VoxelSizeZ;

		/// <summary>
		/// Voxel size Z
		/// </summary>
		public virtual double VoxelSizeZ
		{
			get { return _VoxelSizeZ; }
			set { _VoxelSizeZ = value; }
		}

		private int _ProjSizeX;

		/// <summary>
		/// Projection width in px
		/// </summary>
		public virtual int ProjSizeX
		{
			get { return _ProjSizeX; }
			set { _ProjSizeX = value; }
		}

		private int _ProjSizeY;

		/// <summary>
		/// Projection height in px
		/// </summary>
		public virtual int ProjSizeY
		{
			get { return _ProjSizeY; }
			set { _ProjSizeY = value; }
		}

		private double _Angle;

		/// <summary>
		/// Angle
		/// </summary>
		public virtual double Angle
		{
			get { return _Angle; }
			set { _Angle = value; }
		}

		private double _ThicknessScale;

        /// <summary>
		/// ThicknesScale
		/// </summary>
        public virtual double ThicknessScale
		{
			get { return _ThicknessScale; }
			set { _ThicknessScale = value; }
		}

		private PanoramaCurve.PanCurveType _CurveType;

		/// <summary>
		/// Curve type.
		/// </summary>
		public virtual PanoramaCurve.PanCurveType CurveType
		{
			get { return _CurveType; }
			set { _CurveType = value; }
		}

		/// <summary>
		/// Get curve type as integer.
		/// </summary>
		/// <returns></returns>
		public virtual int GetCurveTypeAsInt()
		{
			return (int)CurveType;
		}

		private double _PositionX;

		/// <summary>
		/// Panorama center position x (BCCT recenter, center of teeth)
		/// </summary>
		public virtual double PositionX
		{
			get { return _PositionX; }
			set { _PositionX = value; }
		}

		private double _PositionY;

		/// <summary>
		/// Panorama center position y (BCCT recenter, center of teeth)
		/// </summary>
		public virtual double PositionY
		{
			get { return _PositionY; }
			set { _PositionY = value; }
		}


        public override bool Equals(object obj)
        {
            if (this == obj) return true;
            if (obj == null) return false;
            if (!(typeof(Panorama).IsAssignableFrom(obj.GetType()))) return false;
            Panorama pan = (Panorama)obj;
            // Two panoramas count as equal when both ID and CurveType match. GetHashCode combines
            // the same two values, so hashing stays consistent with Equals.
            bool corresponds = (this.ID == pan.ID && this.CurveType == pan.CurveType);

            return corresponds;
        }

        public override int GetHashCode()
        {
            string idString = ID.ToString() + CurveType.ToString();
            return idString.GetHashCode();
        }

        public static Panorama CreatePanFromGalileosXml(string galileosXml)
        {
            Panorama newPanorama = new Panorama();

            try
            {
                // The device XML uses a PanoramaProperties root. CurveType is renamed, so
                // XmlSerializer does not bind it to the enum property.
                string newXml = galileosXml.Replace("PanoramaProperties", "Panorama");
                newXml = newXml.Replace("CurveType", "CurveTypeRep");
                
                XmlSerializer ser = new XmlSerializer(typeof(Panorama));
                System.IO.StringReader sr = new System.IO.StringReader(newXml);
                newPanorama = (Panorama)ser.Deserialize(sr);

                
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                doc.LoadXml(galileosXml);

                System.Xml.XmlElement rootElement = doc.DocumentElement;            
                
                // CurveType is read here, as a number, since the serializer skipped it.
                newPanorama.CurveType = (PanoramaCurve.PanCurveType)VolumeScan.GetNodeIntValue(rootElement, "CurveType");
            }
            catch (Exception)
            {
            }

            return newPanorama;
        }	
	}
}
