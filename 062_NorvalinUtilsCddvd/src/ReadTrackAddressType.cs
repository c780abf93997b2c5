/*
 * Selects whether an address names an LLBA, a track or a session.
 */
namespace Norvalin.Utils.Cddvd
{
	public enum ReadTrackAddressType
	{
		LLBA = 0,
		Track = 1,
		Session = 2,
	}
}
