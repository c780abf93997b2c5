using System.Runtime.InteropServices;

namespace Norvalin.Utils.Cddvd
{
	public enum MediaState
	{
		/// <summary>
		/// Any flag in this mask means the medium cannot be written here; test with a bitwise AND,
		/// not equality.
		/// </summary>
		UnsupportedMask = 0xFC00,
		// Informational values
		[TypeLibVar(TypeLibVarFlags.FHidden)]
		Unknown = 0,
		/// <summary>
		/// Writable medium, no blanking required
		/// </summary>
		OverwriteOnly = 0x01,

		/// <summary>
		/// Writable medium, no blanking required
		/// </summary>
		RandomWritable = 0x01,
		/// <summary>
		/// Unused but appendable
		/// </summary>
		Blank = 0x2,
		/// <summary>
		/// Written but appendable
		/// </summary>
		Appendable = 0x4,
		/// <summary>
		/// Final writing session (significant for multi-session media)
		/// </summary>
		FinalSession = 0x8,

		/// <summary>
		/// Covers the low four informational flags; the state is a flag set, so several can be
		/// combined.
		/// </summary>
		InformationalMask = 0xF,

		Damaged = 0x0400,
		EraseRequired = 0x0800,
		NonEmptySession = 0x1000,

		/// <summary>
		/// Media is write-protected (insufficient or unusable for recording)
		/// </summary>
		WriteProtected = 0x2000,

		Finalized = 0x4000,

		// Unsupported Valid Media Types
		/// <summary>
		/// Unsupported or unknown media 
		/// </summary>
		UnsupportedMedia = 0x8000,
	}
}
