/*
 * COM dual interface for one progress entry: a text description plus a block range made of first
 * block, last block and block count.
 */
using System;
using System.Runtime.InteropServices;

namespace Norvalin.Utils.Cddvd
{
	[Guid("2C941FD5-975B-59BE-A960-9A2A262853A5")]
	[TypeLibType(TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	public interface IProgressItem
	{
		[DispId(1)]
		string Description { get; }

		[DispId(2)]
		uint FirstBlock { get; }

		[DispId(3)]
		uint LastBlock { get; }
		
		[DispId(4)]
		uint BlockCount { get; }
	}
}
