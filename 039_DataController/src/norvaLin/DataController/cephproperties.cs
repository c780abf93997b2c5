/*
 * Describes one projection image: identifiers, voxel and projection sizes, an inspection point,
 * normal and up vectors, a CephType value, a flip flag and a caller-supplied hash code. The
 * constructor sets only the timestamp and the hash. All other fields keep their CLR defaults: null
 * strings, zero numbers, LR and false. No property validates or derives anything from another
 * property.
 */
using System;

namespace norvaLin.DataController
{
	public enum CephType
	{
		LR = 0,
		/// <summary>
		/// With no explicit value, AP follows LR and gets the value 1.
		/// </summary>
		AP
	}

	public class CephProperties
	{
	
		private string mTimeStamp;
		
		private string mDescription;
		
		private string mScanID;
		
		private string mVolumeID;
		
		private string mSourceInfo;
		
		/// <summary>
		/// Only an X and a Z voxel size are kept; there is no Y component here.
		/// </summary>
		private double mVoxelSizeX;
		
		private double mVoxelSizeZ;
		
		private int mProjSizeX;
		
		private int mProjSizeY;
		
		private double mInspectionX;
		
		private double mInspectionY;
		
		private double mInspectionZ;
		
		/// <summary>
		/// The normal and up vectors are stored as raw components. Nothing normalizes them or
		/// checks that they are orthogonal, and both start as zero vectors, which have no direction
		/// until assigned.
		/// </summary>
		private double mNormalX;
		
		private double mNormalY;
		
		private double mNormalZ;
		
		private double mUpVecX;
		
		private double mUpVecY;
		
		private double mUpVecZ;
		
		/// <summary>
		/// Left unset, this field holds 0, which is CephType.LR.
		/// </summary>
		private CephType mType;
		
		private bool mFlipped;
		
		private int mHashCode;
		 
		public CephProperties()
		{
			DateTime tTimeNow = DateTime.Now;
			// Same local-time yyyyMMddHHmm format as the other property classes, so timestamps
			// from them sort and compare the same way.
			mTimeStamp = tTimeNow.ToString("yyyyMMddHHmm");
        
			// The hash is stored, never computed from the fields, so it stays 0 until a caller
			// assigns one and goes stale if other properties change afterwards.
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

		public double InspectionX
		{
			get
			{
				return mInspectionX;
			}
			set
			{
				mInspectionX = value;
			}
		}

		public double InspectionY
		{
			get
			{
				return mInspectionY;
			}
			set
			{
				mInspectionY = value;
			}
		}

		public double InspectionZ
		{
			get
			{
				return mInspectionZ;
			}
			set
			{
				mInspectionZ = value;
			}
		}

		public double NormalX
		{
			get
			{
				return mNormalX;
			}
			set
			{
				mNormalX = value;
			}
		}

		public double NormalY
		{
			get
			{
				return mNormalY;
			}
			set
			{
				mNormalY = value;
			}
		}

		public double NormalZ
		{
			get
			{
				return mNormalZ;
			}
			set
			{
				mNormalZ = value;
			}
		}

		public double UpVecX
		{
			get
			{
				return mUpVecX;
			}
			set
			{
				mUpVecX = value;
			}
		}

		public double UpVecY
		{
			get
			{
				return mUpVecY;
			}
			set
			{
				mUpVecY = value;
			}
		}

		public double UpVecZ
		{
			get
			{
				return mUpVecZ;
			}
			set
			{
				mUpVecZ = value;
			}
		}
		
		public CephType Type
		{
			get
			{
				return mType;
			}
			set
			{
				mType = value;
			}
		}
		
		public bool Flipped
		{
			get
			{
				return mFlipped;
			}
			set
			{
				mFlipped = value;
			}
		}

      /// <summary>
      /// This is an ordinary int property. It does not override object.GetHashCode, so dictionaries
      /// and hash sets ignore it.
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
