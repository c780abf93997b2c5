/*
 * 8-byte struct marked as a native C++ class; CopyFrom copies one colour into another through
 * Module1.CopyColor.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;
[StructLayout(LayoutKind.Sequential, Size = 8)]
[DebugInfoInPDB]
[MiscellaneousBits(64)]
[NativeCppClass]
internal struct QColor
{
	[SpecialName]
	public unsafe static void CopyFrom(QColor* destination, QColor* source)
	{
		Module1.CopyColor(destination, source);
	}
}
