/*
 * Selects which set of mode-page values to request, numbered 0 through 3.
 */
namespace Norvalin.Utils.Cddvd
{
	public enum ModePageRequestType
	{
		CurrentValues = 0,
		ChangableValues = 1,
		DefaultValues = 2,
		SavedValues = 3
	}
}
