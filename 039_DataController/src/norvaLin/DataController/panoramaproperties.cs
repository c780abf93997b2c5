/*
 * Describes one panorama image: identifiers, voxel and projection sizes, an angle, a thickness
 * scale, a curve type, a 2D position, a P/Q/R inspection point and a caller-supplied hash code. As
 * in the other property classes, the constructor sets only the timestamp and the hash. All other
 * fields keep their defaults, and every property stores exactly what it is given.
 */
using System;

namespace norvaLin.DataController
{
	public class PanoramaProperties
	{
	 
		private string mTimeStamp;
		
		private string mDescription;
		
		private string mScanID;
		
		private string mVolumeID;
		
		private string mSourceInfo;
		
		private double mVoxelSizeX;
		
		private double mVoxelSizeZ;
		
		private int mProjSizeX;
		
		private int mProjSizeY;
		
		private double mAngle;
		
		private double mThicknessScale;
		
		/// <summary>
		/// The explicit 0 equals the default value. CurveType is a bare int with no enum or range
		/// check, so any integer is accepted.
		/// </summary>
		private int mCurveType = 0;
		
		private double mPositionX;
		
		private double mPositionY;
		
		/// <summary>
		/// The inspection point uses P, Q and R components rather than X, Y and Z; no conversion
		/// between the two is done here.
		/// </summary>
		private double mInspectionP;
		
		private double mInspectionQ;
		
		private double mInspectionR;
		
		private int mHashCode;
		
		/// <summary>
		/// Fields are not seeded from a volume or ceph object, so identifiers such as ScanID and
		/// VolumeID stay null until assigned.
		/// </summary>
		public PanoramaProperties()
		{
		 
			DateTime tTimeNow = DateTime.Now;
			mTimeStamp = tTimeNow.ToString("yyyyMMddHHmm");
		 
			// The hash is caller-maintained; it does not follow changes to the other properties.
			mHashCode = 0;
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
		
		public string Description
		{
			get
			{
				return mDescription;
			}
			set
			{
				mDescription = value;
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
		
		public string VolumeID
		{
			get
			{
				return mVolumeID;
			}
			set
			{
				mVolumeID = value;
			}
		}
		
		public string SourceInfo
		{
			get
			{
				return mSourceInfo;
			}
			set
			{
				mSourceInfo = value;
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
		
		public int ProjSizeX
		{
			get
			{
				return mProjSizeX;
			}
			set
			{
				mProjSizeX = value;
			}
		}
		
		public int ProjSizeY
		{
			get
			{
				return mProjSizeY;
			}
			set
			{
				mProjSizeY = value;
			}
		}
		
		public double Angle
		{
			get
			{
				return mAngle;
			}
			set
			{
				mAngle = value;
			}
		}
		
		public double ThicknessScale
		{
			get
			{
				return mThicknessScale;
			}
			set
			{
				mThicknessScale = value;
			}
		}
		
		public int CurveType
		{
			get
			{
				return mCurveType;
			}
			set
			{
				mCurveType = value;
			}
		}
		
		public double PositionX
		{
			get
			{
				return mPositionX;
			}
			set
			{
				mPositionX = value;
			}
		}
		
		public double PositionY
		{
			get
			{
				return mPositionY;
			}
			set
			{
				mPositionY = value;
			}
		}
		
		public double InspectionP
		{
			get
			{
				return mInspectionP;
			}
			set
			{
				mInspectionP = value;
			}
		}
		
		public double InspectionQ
		{
			get
			{
				return mInspectionQ;
			}
			set
			{
				mInspectionQ = value;
			}
		}
		
		public double InspectionR
		{
			get
			{
				return mInspectionR;
			}
			set
			{
				mInspectionR = value;
			}
		}
		
		/// <summary>
		/// This does not override object.GetHashCode, so hashing collections will not use it.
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
	}
}
