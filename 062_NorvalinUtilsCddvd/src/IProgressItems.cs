/*
 * COM dual interface for a collection of progress entries, readable by index or enumerator and
 * searchable by block number or description.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Collections;

namespace Norvalin.Utils.Cddvd
{
	[Guid("2C941FD7-975B-59BE-A960-9A2A262853A5")]
	[TypeLibType(TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	public interface IProgressItems
	{
		/// <summary>
		/// DispId -4 is the COM new-enum slot, which lets for-each in script clients walk the
		/// collection.
		/// </summary>
		[DispId(-4)]
		[TypeLibFunc((short)65)]
		IEnumerator GetEnumerator();
		[DispId(0)]
		IProgressItem this[int Index] { get; }
		[DispId(1)]
		int Count { get; }
		[DispId(2)]
		IProgressItem ProgressItemFromBlock(uint block);
		[DispId(3)]
		IProgressItem ProgressItemFromDescription(string Description);
		[DispId(4)]
		IEnumProgressItems EnumProgressItems { get; }
	}
}
