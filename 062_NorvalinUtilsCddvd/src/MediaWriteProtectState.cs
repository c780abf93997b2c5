/*
 * Each reason is a distinct bit, so several can be OR-ed together.
 */
namespace Norvalin.Utils.Cddvd
{
	public enum MediaWriteProtectState
	{
		UNTIL_POWERDOWN = 1,
		BY_CARTRIDGE = 2,
		BY_MEDIA_SPECIFIC_REASON = 4,
		BY_SOFTWARE_WRITE_PROTECT = 8,
		BY_DISC_CONTROL_BLOCK = 0x10,
		READ_ONLY_MEDIA = 0x4000
	}
}
