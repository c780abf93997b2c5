/*
 * Platform identifiers as three consecutive values, with X86 at zero.
 */
namespace Norvalin.Utils.Cddvd
{
	public enum PlatformId
	{
		X86 = 0,
		PC = 1,
		Mac = 2,
	}
}
