/*
 * Numbers device and media profiles by family range: disks and magneto-optical 1-5, CD 8-0x0A, DVD
 * 0x10-0x1B, DDCD 0x20-0x22, BD 0x40-0x43, HD DVD 0x50-0x52.
 */
namespace Norvalin.Utils.Cddvd
{
	/// <summary>
	/// The profile type. This pretty much defines your media.
	/// </summary>
	public enum ProfileType
	{
		INVALID = 0,
		NON_REMOVABLE_DISK = 1,
		REMOVABLE_DISK = 2,
		MO_ERASABLE = 3,
		MO_WRITE_ONCE = 4,
		AS_MO = 5,

		CDROM = 0x08,
		CD_RECORDABLE = 0x09,
		CD_REWRITABLE = 0x0A,

		DVDROM = 0x10,
		DVD_DASH_RECORDABLE = 0x11,
		DVD_RAM = 0x12,
		DVD_DASH_REWRITABLE = 0x13,
		DVD_DASH_RW_SEQUENTIAL = 0x14,
		DVD_DASH_R_DUAL_SEQUENTIAL = 0x15,
		DVD_DASH_R_DUAL_LAYER_JUMP = 0x16,
		DVD_PLUS_RW = 0x1A,
		DVD_PLUS_R = 0x1B,

		DDCDROM = 0x20,
		DDCD_RECORDABLE = 0x21,
		DDCD_REWRITABLE = 0x22,

		/// <summary>
		/// The DVD+ dual-layer profiles sit at 0x2A-0x2B, apart from single-layer DVD+ at
		/// 0x1A-0x1B.
		/// </summary>
		DVD_PLUS_RW_DUAL = 0x2A,
		DVD_PLUS_R_DUAL = 0x2B,

		BD_ROM = 0x40,
		BD_R_SEQUENTIAL = 0x41,
		BD_R_RANDOM_RECORDING = 0x42,
		BD_REWRITABLE = 0x43,

		HD_DVD_ROM = 0x50,
		HD_DVD_RECORDABLE = 0x51,
		HD_DVD_RAM = 0x52,

		NON_STANDARD = 0xFFFF,
	}
}
