/*
 * 8-byte struct marked as a native C++ class whose copy and destroy operations both go to Module1:
 * CopyFrom to CopyResourceHandle and Destroy to DestroyResourceHandle.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;
[StructLayout(LayoutKind.Sequential, Size = 8)]
[DebugInfoInPDB]
[MiscellaneousBits(64)]
[NativeCppClass]
internal struct ResourceHandle
{
	[SpecialName]
	public unsafe static void CopyFrom(ResourceHandle* destination, ResourceHandle* source)
	{
		Module1.CopyResourceHandle(destination, source);
	}

	[SpecialName]
	public unsafe static void Destroy(ResourceHandle* value)
	{
		Module1.DestroyResourceHandle(value);
	}
}
