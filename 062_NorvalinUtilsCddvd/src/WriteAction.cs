/*
 * Write stages numbered 0 to 6, from ValidatingMedia to Completed.
 */
namespace Norvalin.Utils.Cddvd
{
	public enum WriteAction
	{
		ValidatingMedia = 0,
		FormattingMedia = 1,
		InitializingHardware = 2,
		CalibratingPower = 3,
		WritingData = 4,
		Finalizing = 5,
		Completed = 6
	}
}
