/*
 * Holds a volume's session ID, component ID, name and type as plain virtual properties. Copy
 * returns a shallow clone; because every field is a string or an enum value, changing the clone
 * never alters the original.
 */
namespace Norvalin.IO.Dicom
{
	/// <summary>
	/// Main has the value 0, so a new GalileosData reports Main until VolType is set.
	/// </summary>
	public enum GalileosVolumeType
	{
		Main,
		Detail,
		ThirdParty
	}
}

namespace Norvalin.IO.Dicom
{
	public class GalileosData
	{
		private string ngSessionID;

		private global::Norvalin.IO.Dicom.GalileosVolumeType volType;

		private string volName;

		private string nGComponentID;

		public virtual string NGComponentID
		{
			get
			{
				return this.nGComponentID;
			}
			set
			{
				this.nGComponentID = value;
			}
		}

		public virtual string NGSessionID
		{
			get
			{
				return this.ngSessionID;
			}
			set
			{
				this.ngSessionID = value;
			}
		}

		public virtual global::Norvalin.IO.Dicom.GalileosVolumeType VolType
		{
			get
			{
				return this.volType;
			}
			set
			{
				this.volType = value;
			}
		}

		public virtual string VolName
		{
			get
			{
				return this.volName;
			}
			set
			{
				this.volName = value;
			}
		}

		public GalileosData()
		{
		}

		public virtual global::Norvalin.IO.Dicom.GalileosData Copy()
		{
			return (global::Norvalin.IO.Dicom.GalileosData)base.MemberwiseClone();
		}
	}
}
