/*
 * 2-byte struct marked as a native C++ class; CopyFrom copies one value into another by calling
 * Module1.CopyChar.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;
[StructLayout(LayoutKind.Sequential, Size = 2)]
[DebugInfoInPDB]
[MiscellaneousBits(64)]
[NativeCppClass]
internal struct QChar
{
	[SpecialName]
	public unsafe static void CopyFrom(QChar* destination, QChar* source)
	{
		Module1.CopyChar(destination, source);
	}
}
