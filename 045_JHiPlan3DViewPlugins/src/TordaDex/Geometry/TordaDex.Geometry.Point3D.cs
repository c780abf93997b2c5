/*
 * 24-byte point made of three doubles at offsets 0, 8 and 16. CopyFrom copies all three from
 * source to destination one field at a time, and Dispose has an empty body, as the doubles need no
 * teardown.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;
namespace TordaDex.Geometry
{
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	[DebugInfoInPDB]
	[MiscellaneousBits(64)]
	[NativeCppClass]
	internal struct Point3D
	{
		[SpecialName]
		public unsafe static void CopyFrom(Point3D* destination, Point3D* source)
		{
			*(double*)destination = *(double*)source;
			*(double*)((ulong)destination + (ulong)8L) = *(double*)((ulong)source + (ulong)8L);
			*(double*)((ulong)destination + (ulong)16L) = *(double*)((ulong)source + (ulong)16L);
		}

		[SpecialName]
		public unsafe static void Dispose(Point3D* point)
		{
		}
	}
}
