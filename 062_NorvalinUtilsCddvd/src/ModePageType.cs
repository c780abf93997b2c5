/*
 * Codes that identify mode pages; the values are sparse, running from 1 to 0x2A.
 */
namespace Norvalin.Utils.Cddvd
{
	public enum ModePageType
	{
		ReadWriteErrorRecovery = 1,
		MRW = 3,
		WriteParameters = 5,
		Caching = 8,
		PowerCondition = 0x1A,
		InformationalExceptions = 0x1C,
		TimeoutAndProtect = 0x1D,
		LegacyCapabilities = 0x2A,
	}
}
