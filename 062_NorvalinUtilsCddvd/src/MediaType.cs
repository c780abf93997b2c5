/*
 * Numbers media kinds contiguously from Unknown (0) to BDRE (0x13); MAX aliases BDRE, so it works
 * as an inclusive upper bound.
 */
namespace Norvalin.Utils.Cddvd
{
	public enum MediaType
	{
		Unknown = 0,
		CDROM = 0x1,
		CDR = 0x2,
		CDRW = 0x3,
		DVDROM = 0x4,
		DVDRAM = 0x5,
		DVDPLUSR = 0x6,
		DVDPLUSRW = 0x7,
		DVDPLUSR_DUALLAYER = 0x8,
		DVDDASHR = 0x9,
		DVDDASHRW = 0xA,
		DVDDASHR_DUALLAYER = 0xB,
		DISK = 0xC,
		DVDPLUSRW_DUALLAYER = 0xD,
		HDDVDROM = 0xE,
		HDDVDR = 0xF,
		HDDVDRAM = 0x10,
		BDROM = 0x11,
		BDR = 0x12,
		BDRE = 0x13,
		MAX = BDRE,
	}
}
