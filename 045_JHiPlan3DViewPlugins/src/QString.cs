/*
 * 4-byte struct marked as a native C++ class; CopyFrom passes copying to Module1.CopyString, and
 * Destroy passes teardown of a value to Module1.DestroyString.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;
[StructLayout(LayoutKind.Sequential, Size = 4)]
[DebugInfoInPDB]
[MiscellaneousBits(64)]
[NativeCppClass]
internal struct QString
{
	[SpecialName]
	public unsafe static void CopyFrom(QString* destination, QString* source)
	{
		Module1.CopyString(destination, source);
	}

	[SpecialName]
	public unsafe static void Destroy(QString* value)
	{
		Module1.DestroyString(value);
	}
}
