/*
 * Mirrors a set of native structures and their vector helpers by working on raw byte offsets,
 * where every pointer is four bytes wide. Four vector kinds share one header layout: first, last
 * and end pointers at offsets 4, 8 and 12. Their elements take 96, 32, 120 and 16 bytes, and each
 * Size, Capacity, Allocate and iterator helper divides or multiplies by that stride. Iterators
 * hold the owning container at offset 0 and an element pointer at offset 4, and each one is
 * checked against that container's range. A further group keeps a managed
 * Implants.ImplantsProvider reachable from native memory through a GCHandle stored as a raw
 * pointer.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
	/// <summary>
	/// Copies an abutment model one field at a time through byte offsets and returns target, so
	/// calls can be chained.
	/// </summary>
	internal static unsafe CAbutmentModel* AssignAbutmentModel(CAbutmentModel* target, CAbutmentModel* source)
	{
		byte* t = (byte*)target;
		byte* s = (byte*)source;
		*(int*)(t + 8) = *(int*)(s + 8);
		// The QString slot at offset 12 and the five slots handled below are passed as target and
		// source pairs to dlb.
		dlb((QString*)(t + 12), (QString*)(s + 12));
		// A step of 8 matches the width of a double, so offsets 16 to 64 inclusive cover seven
		// doubles, ending at byte 72 where the string slots begin.
		for (int offset = 16; offset <= 64; offset += 8)
		{
			*(double*)(t + offset) = *(double*)(s + offset);
		}
		// Offsets 72, 76, 80, 84 and 88 sit four bytes apart, one pointer-sized QString slot each.
		for (int offset = 72; offset <= 88; offset += 4)
		{
			dlb((QString*)(t + offset), (QString*)(s + offset));
		}
		// Offsets 92, 93 and 94 are single bytes, copied one at a time.
		for (int offset = 92; offset <= 94; offset++)
		{
			t[offset] = s[offset];
		}
		*(int*)(t + 96) = *(int*)(s + 96);
		*(int*)(t + 100) = *(int*)(s + 100);
		// The Vector4 covers bytes 104 to 119, so this layout ends at 120, the stride used by
		// AbutmentModelSize and AllocateAbutmentModels.
		AssignVector4((TordaDex.Geometry.Vector4*)(t + 104), (TordaDex.Geometry.Vector4*)(s + 104));
		return target;
	}

	/// <summary>
	/// Runs dnj on the model and frees its block with delete only when bit 0 of flags is set. A
	/// flags value of 0 only tears down the contents in place, while 1 also releases the memory.
	/// The same pointer is returned in both cases and must not be dereferenced after a delete.
	/// </summary>
	internal static unsafe void* DestroyAbutmentModel(CAbutmentModel* model, uint flags)
	{
		dnj(model);
		if ((flags & 1u) != 0u)
		{
			delete(model);
		}
		return model;
	}

	/// <summary>
	/// Offset 4 of the provider holds a GCHandle in IntPtr form. Each accessor here rebuilds the
	/// handle from that slot and reads or writes a property on its Target, so the handle must
	/// already be allocated and not yet freed.
	/// </summary>
	internal static unsafe void SetUseCurrentUser(CJHiPlanImplantsProvider* provider, [MarshalAs(UnmanagedType.U1)] bool bUseCurrentUser)
	{
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(void**)((byte*)provider + 4)));
		((Implants.ImplantsProvider)handle.Target).UseCurrentUser = bUseCurrentUser;
	}

	/// <summary>
	/// Returns UseCurrentUser from the managed provider; the U1 attribute marshals the result as a
	/// one-byte bool.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool GetUseCurrentUser(CJHiPlanImplantsProvider* provider)
	{
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(void**)((byte*)provider + 4)));
		return ((Implants.ImplantsProvider)handle.Target).UseCurrentUser;
	}

	/// <summary>
	/// Turns a QString into a managed string and stores it as the provider's Username.
	/// </summary>
	internal static unsafe void SetUsername(CJHiPlanImplantsProvider* provider, QString* szUsername)
	{
		string username;
		// When dkp reports true for the incoming QString, Username is set to null.
		if (dkp(szUsername))
		{
			username = null;
		}
		else
		{
			QChar* data = dmk(szUsername);
			// The length comes from dkq, so exactly that many UTF-16 units are read from the
			// buffer dmk returns, and no terminator is needed.
			username = Marshal.PtrToStringUni(new IntPtr(data), (int)dkq(szUsername));
		}
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(void**)((byte*)provider + 4)));
		((Implants.ImplantsProvider)handle.Target).Username = username;
	}

	/// <summary>
	/// Forwards the product line id unchanged to the managed provider found through the handle at
	/// offset 4.
	/// </summary>
	internal static unsafe void SetCurrentProductlineID(CJHiPlanImplantsProvider* provider, int iProductlineID)
	{
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(void**)((byte*)provider + 4)));
		((Implants.ImplantsProvider)handle.Target).CurrentProductlineID = iProductlineID;
	}

	/// <summary>
	/// Reads CurrentProductlineID back through the same handle slot.
	/// </summary>
	internal static unsafe int GetCurrentProductlineID(CJHiPlanImplantsProvider* provider)
	{
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(void**)((byte*)provider + 4)));
		return ((Implants.ImplantsProvider)handle.Target).CurrentProductlineID;
	}

	/// <summary>
	/// An AngulationText is 16 bytes: a double at offset 0 and a QString at offset 8. This overload
	/// only initialises the QString through dkn and does not write the double.
	/// </summary>
	internal static unsafe AngulationText* ConstructAngulationText(AngulationText* text)
	{
		dkn((QString*)((byte*)text + 8));
		return text;
	}

	/// <summary>
	/// Only the QString at offset 8 is passed to dko, because the double at offset 0 owns nothing.
	/// </summary>
	internal static unsafe void DestroyAngulationText(AngulationText* text)
	{
		dko((QString*)((byte*)text + 8));
	}

	/// <summary>
	/// Starts a sleeve model vector empty by nulling its first, last and end pointers. A null first
	/// pointer is what makes the Size and Capacity helpers return 0.
	/// </summary>
	internal static unsafe std.SleeveModelVector* ConstructSleeveModelVector(std.SleeveModelVector* vector)
	{
		*(void**)((byte*)vector + 4) = null;
		*(void**)((byte*)vector + 8) = null;
		*(void**)((byte*)vector + 12) = null;
		return vector;
	}

	/// <summary>
	/// Teardown is passed entirely to cwg.
	/// </summary>
	internal static unsafe void DestroySleeveModelVector(std.SleeveModelVector* vector)
	{
		cwg(vector);
	}

	/// <summary>
	/// Teardown is passed entirely to cwr.
	/// </summary>
	internal static unsafe void DestroySleevePositionVector(std.SleevePositionVector* vector)
	{
		cwr(vector);
	}

	/// <summary>
	/// Makes this vector of 32-byte sleeve positions hold the same elements as _Right. It picks one
	/// of three strategies by comparing the source count with this vector's size and capacity.
	/// </summary>
	internal static unsafe std.SleevePositionVector* AssignSleevePositionVector(std.SleevePositionVector* vector, std.SleevePositionVector* _Right)
	{
		// Assigning a vector to itself returns it unchanged.
		if (vector != _Right)
		{
			CSleevePosition* rightFirst = *(CSleevePosition**)((byte*)_Right + 4);
			CSleevePosition* rightLast = *(CSleevePosition**)((byte*)_Right + 8);
			uint rightCount = SleevePositionSize(_Right);
			// An empty source is handled by calling cwo on this vector, with no copying.
			if (rightCount == 0u)
			{
				cwo(vector);
			}
			else
			{
				CSleevePosition* first = *(CSleevePosition**)((byte*)vector + 4);
				CSleevePosition** last = (CSleevePosition**)((byte*)vector + 8);
				// When the source fits within the current size, czr writes over the leading
				// elements and returns where the surplus tail starts. cwq then runs over that tail
				// and last is pulled back. For example, with 3 source elements and 5 held, last
				// ends 96 bytes past first.
				if (rightCount <= SleevePositionSize(vector))
				{
					CSleevePosition* newLast = czr(rightFirst, rightLast, first);
					cwq(vector, newLast, *last);
					*last = (CSleevePosition*)((byte*)first + rightCount * 32u);
				}
				else if (rightCount <= SleevePositionCapacity(vector))
				{
					// When the source fits within capacity, it is split at this vector's current
					// size. With size 2 and 4 source elements, middle is 64 bytes into the source.
					// The first two go through czr over existing elements, and czs appends the
					// rest after last, returning the new last.
					CSleevePosition* middle = (CSleevePosition*)((byte*)rightFirst + SleevePositionSize(vector) * 32u);
					czr(rightFirst, middle, first);
					*last = czs(vector, middle, rightLast, *last);
				}
				else
				{
					// Otherwise the old storage is too small. Its elements go through cwq and its
					// block is freed before fresh storage is allocated.
					if (first != null)
					{
						cwq(vector, first, *last);
						delete(first);
					}
					// AllocateSleevePositions nulls all three pointers before allocating, so the
					// freed block is no longer referenced. Here rightCount is nonzero, so it only
					// returns false if it never gets to allocate.
					if (AllocateSleevePositions(vector, rightCount))
					{
						*last = czs(vector, rightFirst, rightLast, *(CSleevePosition**)((byte*)vector + 4));
					}
				}
			}
		}
		return vector;
	}

	/// <summary>
	/// Allocates a normal GCHandle with a null Target and stores its IntPtr as a raw pointer in the
	/// holder's first slot. A later AssignHandle can then set the target without allocating again.
	/// </summary>
	[DebuggerStepThrough]
	internal static unsafe GCHandleHolder* ConstructHandle(GCHandleHolder* holder)
	{
		IntPtr handle = GCHandle.ToIntPtr(GCHandle.Alloc(null));
		*(void**)holder = handle.ToPointer();
		return holder;
	}

	/// <summary>
	/// Copy construction allocates a second, independent handle to the same target. Each holder
	/// therefore owns its own handle and must be destroyed separately.
	/// </summary>
	internal static unsafe GCHandleHolder* ConstructHandle(GCHandleHolder* holder, GCHandleHolder* source)
	{
		GCHandle sourceHandle = GCHandle.FromIntPtr(new IntPtr(*(void**)source));
		IntPtr handle = GCHandle.ToIntPtr(GCHandle.Alloc(sourceHandle.Target));
		*(void**)holder = handle.ToPointer();
		return holder;
	}

	[DebuggerStepThrough]
	internal static unsafe void DestroyHandle(GCHandleHolder* holder)
	{
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(void**)holder));
		handle.Free();
		*(void**)holder = null;
	}

	[DebuggerStepThrough]
	internal static unsafe GCHandleHolder* AssignHandle(GCHandleHolder* holder, Implants.ImplantsProvider provider)
	{
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(void**)holder));
		handle.Target = provider;
		return holder;
	}

	/// <summary>
	/// Only the target object is copied across. Each holder keeps its own handle, which is why the
	/// source's Target is read first and written into this holder's handle.
	/// </summary>
	internal static unsafe GCHandleHolder* AssignHandle(GCHandleHolder* holder, GCHandleHolder* source)
	{
		GCHandle sourceHandle = GCHandle.FromIntPtr(new IntPtr(*(void**)source));
		Implants.ImplantsProvider provider = (Implants.ImplantsProvider)sourceHandle.Target;
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(void**)holder));
		handle.Target = provider;
		return holder;
	}

	/// <summary>
	/// Rebuilds the handle from the holder and returns its Target cast to ImplantsProvider.
	/// </summary>
	internal static unsafe Implants.ImplantsProvider GetHandleTarget(GCHandleHolder* holder)
	{
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(void**)holder));
		return (Implants.ImplantsProvider)handle.Target;
	}

	/// <summary>
	/// Same lookup as GetHandleTarget: rebuilds the handle and casts its Target.
	/// </summary>
	internal static unsafe Implants.ImplantsProvider ConvertHandleToTarget(GCHandleHolder* holder)
	{
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(void**)holder));
		return (Implants.ImplantsProvider)handle.Target;
	}

	/// <summary>
	/// Teardown of the 120-byte abutment vector is passed to cxa.
	/// </summary>
	internal static unsafe void DestroyAbutmentModelVector(std.AbutmentModelVector* vector)
	{
		cxa(vector);
	}

	/// <summary>
	/// Starts an angulation text vector empty by nulling its first, last and end pointers.
	/// </summary>
	internal static unsafe std.AngulationTextVector* ConstructAngulationTextVector(std.AngulationTextVector* vector)
	{
		*(void**)((byte*)vector + 4) = null;
		*(void**)((byte*)vector + 8) = null;
		*(void**)((byte*)vector + 12) = null;
		return vector;
	}

	/// <summary>
	/// Teardown goes through TidyAngulationTextVector, which destroys each element's string, frees
	/// the block and nulls the pointers.
	/// </summary>
	internal static unsafe void DestroyAngulationTextVector(std.AngulationTextVector* vector)
	{
		TidyAngulationTextVector(vector);
	}

	/// <summary>
	/// A Vector4 is four plain floats and owns nothing, so there is nothing to release.
	/// </summary>
	internal static unsafe void DestroyVector4(TordaDex.Geometry.Vector4* vector)
	{
	}

	/// <summary>
	/// Copies four floats (16 bytes). No self check is needed because target is being constructed.
	/// </summary>
	internal static unsafe TordaDex.Geometry.Vector4* ConstructVector4(TordaDex.Geometry.Vector4* target, TordaDex.Geometry.Vector4* V)
	{
		float* t = (float*)target;
		float* s = (float*)V;
		for (int index = 0; index < 4; index++)
		{
			t[index] = s[index];
		}
		return target;
	}

	internal static unsafe TordaDex.Geometry.Vector4* AssignVector4(TordaDex.Geometry.Vector4* target, TordaDex.Geometry.Vector4* V)
	{
		// The self check avoids copying a vector onto itself.
		if (target != V)
		{
			float* t = (float*)target;
			float* s = (float*)V;
			for (int index = 0; index < 4; index++)
			{
				t[index] = s[index];
			}
		}
		return target;
	}

	/// <summary>
	/// Capacity is the byte span from first to end divided by the 96-byte stride; for example, 480
	/// bytes gives 5. An unallocated vector, with a null first pointer, reports 0.
	/// </summary>
	internal static unsafe uint SleeveModelCapacity(std.SleeveModelVector* vector)
	{
		byte* first = *(byte**)((byte*)vector + 4);
		if (first == null)
		{
			return 0u;
		}
		return (uint)((int)(*(byte**)((byte*)vector + 12) - first) / 96);
	}

	/// <summary>
	/// Builds an iterator at the first element. The container slot is cleared before the range
	/// check, so nothing is recorded until first is known to be no later than last.
	/// </summary>
	internal static unsafe std.SleeveModelIterator* SleeveModelBegin(std.SleeveModelVector* vector, std.SleeveModelIterator* iterator)
	{
		CSleeveModel* first = *(CSleeveModel**)((byte*)vector + 4);
		*(void**)iterator = null;
		if (!(first <= *(CSleeveModel**)((byte*)vector + 8)))
		{
			// An inverted range is reported through the CRT invalid-parameter handler.
			_invalid_parameter_noinfo();
		}
		*(void**)iterator = vector;
		*(CSleeveModel**)((byte*)iterator + 4) = first;
		return iterator;
	}

	/// <summary>
	/// This overload fills the end-iterator type, which has the same two-slot layout, in the same
	/// way.
	/// </summary>
	internal static unsafe std.SleeveModelEndIterator* SleeveModelBegin(std.SleeveModelVector* vector, std.SleeveModelEndIterator* iterator)
	{
		CSleeveModel* first = *(CSleeveModel**)((byte*)vector + 4);
		*(void**)iterator = null;
		if (!(first <= *(CSleeveModel**)((byte*)vector + 8)))
		{
			_invalid_parameter_noinfo();
		}
		*(void**)iterator = vector;
		*(CSleeveModel**)((byte*)iterator + 4) = first;
		return iterator;
	}

	/// <summary>
	/// Builds an end-iterator type at the position just past the last element, after checking that
	/// first is no later than last.
	/// </summary>
	internal static unsafe std.SleeveModelEndIterator* SleeveModelEnd(std.SleeveModelVector* vector, std.SleeveModelEndIterator* iterator)
	{
		CSleeveModel* last = *(CSleeveModel**)((byte*)vector + 8);
		*(void**)iterator = null;
		if (!(*(CSleeveModel**)((byte*)vector + 4) <= last))
		{
			_invalid_parameter_noinfo();
		}
		*(void**)iterator = vector;
		*(CSleeveModel**)((byte*)iterator + 4) = last;
		return iterator;
	}

	/// <summary>
	/// This overload fills the ordinary iterator type with the same end position.
	/// </summary>
	internal static unsafe std.SleeveModelIterator* SleeveModelEnd(std.SleeveModelVector* vector, std.SleeveModelIterator* iterator)
	{
		CSleeveModel* last = *(CSleeveModel**)((byte*)vector + 8);
		*(void**)iterator = null;
		if (!(*(CSleeveModel**)((byte*)vector + 4) <= last))
		{
			_invalid_parameter_noinfo();
		}
		*(void**)iterator = vector;
		*(CSleeveModel**)((byte*)iterator + 4) = last;
		return iterator;
	}

	/// <summary>
	/// Size is the byte span from first to last divided by 96; for example, 288 bytes gives 3. It
	/// is 0 when first is null.
	/// </summary>
	internal static unsafe uint SleeveModelSize(std.SleeveModelVector* vector)
	{
		byte* first = *(byte**)((byte*)vector + 4);
		if (first == null)
		{
			return 0u;
		}
		return (uint)((int)(*(byte**)((byte*)vector + 8) - first) / 96);
	}

	/// <summary>
	/// Gives the vector fresh storage for _Capacity sleeve models. The result is empty, with first
	/// equal to last and end marking the capacity. Existing storage is not freed first.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool AllocateSleeveModels(std.SleeveModelVector* vector, uint _Capacity)
	{
		*(void**)((byte*)vector + 4) = null;
		*(void**)((byte*)vector + 8) = null;
		*(void**)((byte*)vector + 12) = null;
		if (_Capacity == 0u)
		{
			// A capacity of 0 leaves all three pointers null and reports false.
			return false;
		}
		// 4294967295 / 96 rounds down to 44739242, so any capacity above it would overflow the
		// 32-bit byte count. Such a request is passed to cxr.
		if (44739242u < _Capacity)
		{
			cxr();
		}
		// The vector's own address is handed to cxt as the allocator, which has no separate
		// storage.
		CSleeveModel* storage = cxt((std.SleeveModelAllocator*)vector, _Capacity);
		*(CSleeveModel**)((byte*)vector + 4) = storage;
		*(CSleeveModel**)((byte*)vector + 8) = storage;
		*(byte**)((byte*)vector + 12) = (byte*)storage + _Capacity * 96u;
		return true;
	}

	/// <summary>
	/// The allocator holder has no state to set up, so it returns its argument.
	/// </summary>
	internal static unsafe std.SleeveModelAllocatorHolder* ConstructSleeveModelAllocatorHolder(std.SleeveModelAllocatorHolder* holder, std.SleeveModelAllocator* _Al)
	{
		return holder;
	}

	/// <summary>
	/// The allocator is stateless, and both constructors return their argument unchanged.
	/// </summary>
	internal static unsafe std.SleeveModelAllocator* ConstructSleeveModelAllocator(std.SleeveModelAllocator* allocator)
	{
		return allocator;
	}

	internal static unsafe std.SleeveModelAllocator* ConstructSleeveModelAllocator(std.SleeveModelAllocator* allocator, std.SleeveModelAllocator* source)
	{
		return allocator;
	}

	/// <summary>
	/// A shift by 5 divides by the 32-byte stride; for example, 160 bytes of capacity holds 5
	/// positions.
	/// </summary>
	internal static unsafe uint SleevePositionCapacity(std.SleevePositionVector* vector)
	{
		byte* first = *(byte**)((byte*)vector + 4);
		if (first == null)
		{
			return 0u;
		}
		return (uint)((int)(*(byte**)((byte*)vector + 12) - first) >> 5);
	}

	/// <summary>
	/// Same bounds check and iterator filling as SleeveModelBegin, for 32-byte positions.
	/// </summary>
	internal static unsafe std.SleevePositionIterator* SleevePositionBegin(std.SleevePositionVector* vector, std.SleevePositionIterator* iterator)
	{
		CSleevePosition* first = *(CSleevePosition**)((byte*)vector + 4);
		*(void**)iterator = null;
		if (!(first <= *(CSleevePosition**)((byte*)vector + 8)))
		{
			_invalid_parameter_noinfo();
		}
		*(void**)iterator = vector;
		*(CSleevePosition**)((byte*)iterator + 4) = first;
		return iterator;
	}

	internal static unsafe std.SleevePositionEndIterator* SleevePositionBegin(std.SleevePositionVector* vector, std.SleevePositionEndIterator* iterator)
	{
		CSleevePosition* first = *(CSleevePosition**)((byte*)vector + 4);
		*(void**)iterator = null;
		if (!(first <= *(CSleevePosition**)((byte*)vector + 8)))
		{
			_invalid_parameter_noinfo();
		}
		*(void**)iterator = vector;
		*(CSleevePosition**)((byte*)iterator + 4) = first;
		return iterator;
	}

	/// <summary>
	/// End position for sleeve positions, built after the same first-not-after-last check.
	/// </summary>
	internal static unsafe std.SleevePositionIterator* SleevePositionEnd(std.SleevePositionVector* vector, std.SleevePositionIterator* iterator)
	{
		CSleevePosition* last = *(CSleevePosition**)((byte*)vector + 8);
		*(void**)iterator = null;
		if (!(*(CSleevePosition**)((byte*)vector + 4) <= last))
		{
			_invalid_parameter_noinfo();
		}
		*(void**)iterator = vector;
		*(CSleevePosition**)((byte*)iterator + 4) = last;
		return iterator;
	}

	internal static unsafe std.SleevePositionEndIterator* SleevePositionEnd(std.SleevePositionVector* vector, std.SleevePositionEndIterator* iterator)
	{
		CSleevePosition* last = *(CSleevePosition**)((byte*)vector + 8);
		*(void**)iterator = null;
		if (!(*(CSleevePosition**)((byte*)vector + 4) <= last))
		{
			_invalid_parameter_noinfo();
		}
		*(void**)iterator = vector;
		*(CSleevePosition**)((byte*)iterator + 4) = last;
		return iterator;
	}

	/// <summary>
	/// A shift by 5 divides the first-to-last span by 32; for example, 96 bytes gives 3.
	/// </summary>
	internal static unsafe uint SleevePositionSize(std.SleevePositionVector* vector)
	{
		byte* first = *(byte**)((byte*)vector + 4);
		if (first == null)
		{
			return 0u;
		}
		return (uint)((int)(*(byte**)((byte*)vector + 8) - first) >> 5);
	}

	/// <summary>
	/// Allocates empty storage for _Capacity 32-byte positions. A capacity of 0 returns false with
	/// null pointers.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool AllocateSleevePositions(std.SleevePositionVector* vector, uint _Capacity)
	{
		*(void**)((byte*)vector + 4) = null;
		*(void**)((byte*)vector + 8) = null;
		*(void**)((byte*)vector + 12) = null;
		if (_Capacity == 0u)
		{
			return false;
		}
		// 4294967295 / 32 rounds down to 134217727, the largest count whose byte size fits in 32
		// bits. Larger counts are passed to cxw.
		if (134217727u < _Capacity)
		{
			cxw();
		}
		CSleevePosition* storage = cxx((std.SleevePositionAllocator*)vector, _Capacity);
		*(CSleevePosition**)((byte*)vector + 4) = storage;
		*(CSleevePosition**)((byte*)vector + 8) = storage;
		*(byte**)((byte*)vector + 12) = (byte*)storage + _Capacity * 32u;
		return true;
	}

	/// <summary>
	/// Stateless holder and allocator constructors that return their argument.
	/// </summary>
	internal static unsafe std.SleevePositionAllocatorHolder* ConstructSleevePositionAllocatorHolder(std.SleevePositionAllocatorHolder* holder, std.SleevePositionAllocator* _Al)
	{
		return holder;
	}

	internal static unsafe std.SleevePositionAllocator* ConstructSleevePositionAllocator(std.SleevePositionAllocator* allocator, std.SleevePositionAllocator* source)
	{
		return allocator;
	}

	/// <summary>
	/// Releases the whole block with delete. Elements must already have been torn down.
	/// </summary>
	internal static unsafe void DeallocateSleevePositions(std.SleevePositionAllocator* allocator, CSleevePosition* _Ptr, uint count)
	{
		delete(_Ptr);
	}

	/// <summary>
	/// Begin iterator for 120-byte abutment models, using the same container and range check as the
	/// other vectors.
	/// </summary>
	internal static unsafe std.AbutmentModelEndIterator* AbutmentModelBegin(std.AbutmentModelVector* vector, std.AbutmentModelEndIterator* iterator)
	{
		CAbutmentModel* first = *(CAbutmentModel**)((byte*)vector + 4);
		*(void**)iterator = null;
		if (!(first <= *(CAbutmentModel**)((byte*)vector + 8)))
		{
			_invalid_parameter_noinfo();
		}
		*(void**)iterator = vector;
		*(CAbutmentModel**)((byte*)iterator + 4) = first;
		return iterator;
	}

	internal static unsafe std.AbutmentModelIterator* AbutmentModelBegin(std.AbutmentModelVector* vector, std.AbutmentModelIterator* iterator)
	{
		CAbutmentModel* first = *(CAbutmentModel**)((byte*)vector + 4);
		*(void**)iterator = null;
		if (!(first <= *(CAbutmentModel**)((byte*)vector + 8)))
		{
			_invalid_parameter_noinfo();
		}
		*(void**)iterator = vector;
		*(CAbutmentModel**)((byte*)iterator + 4) = first;
		return iterator;
	}

	/// <summary>
	/// End iterator for abutment models, positioned at the last pointer.
	/// </summary>
	internal static unsafe std.AbutmentModelEndIterator* AbutmentModelEnd(std.AbutmentModelVector* vector, std.AbutmentModelEndIterator* iterator)
	{
		CAbutmentModel* last = *(CAbutmentModel**)((byte*)vector + 8);
		*(void**)iterator = null;
		if (!(*(CAbutmentModel**)((byte*)vector + 4) <= last))
		{
			_invalid_parameter_noinfo();
		}
		*(void**)iterator = vector;
		*(CAbutmentModel**)((byte*)iterator + 4) = last;
		return iterator;
	}

	internal static unsafe std.AbutmentModelIterator* AbutmentModelEnd(std.AbutmentModelVector* vector, std.AbutmentModelIterator* iterator)
	{
		CAbutmentModel* last = *(CAbutmentModel**)((byte*)vector + 8);
		*(void**)iterator = null;
		if (!(*(CAbutmentModel**)((byte*)vector + 4) <= last))
		{
			_invalid_parameter_noinfo();
		}
		*(void**)iterator = vector;
		*(CAbutmentModel**)((byte*)iterator + 4) = last;
		return iterator;
	}

	/// <summary>
	/// Divides the first-to-last span by the 120-byte stride; for example, 360 bytes gives 3.
	/// </summary>
	internal static unsafe uint AbutmentModelSize(std.AbutmentModelVector* vector)
	{
		byte* first = *(byte**)((byte*)vector + 4);
		if (first == null)
		{
			return 0u;
		}
		return (uint)((int)(*(byte**)((byte*)vector + 8) - first) / 120);
	}

	/// <summary>
	/// Allocates empty storage for _Capacity abutment models at 120 bytes each.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool AllocateAbutmentModels(std.AbutmentModelVector* vector, uint _Capacity)
	{
		*(void**)((byte*)vector + 4) = null;
		*(void**)((byte*)vector + 8) = null;
		*(void**)((byte*)vector + 12) = null;
		if (_Capacity == 0u)
		{
			return false;
		}
		// 4294967295 / 120 rounds down to 35791394. Larger requests are passed to cya.
		if (35791394u < _Capacity)
		{
			cya();
		}
		CAbutmentModel* storage = cyc((std.AbutmentModelAllocator*)vector, _Capacity);
		*(CAbutmentModel**)((byte*)vector + 4) = storage;
		*(CAbutmentModel**)((byte*)vector + 8) = storage;
		*(byte**)((byte*)vector + 12) = (byte*)storage + _Capacity * 120u;
		return true;
	}

	/// <summary>
	/// No allocator state exists, so these constructors return their first argument.
	/// </summary>
	internal static unsafe std.AbutmentModelAllocatorHolder* ConstructAbutmentModelAllocatorHolder(std.AbutmentModelAllocatorHolder* holder, std.AbutmentModelAllocator* _Al)
	{
		return holder;
	}

	internal static unsafe std.AbutmentModelAllocator* ConstructAbutmentModelAllocator(std.AbutmentModelAllocator* allocator, std.AbutmentModelAllocator* source)
	{
		return allocator;
	}

	/// <summary>
	/// A shift by 4 divides by the 16-byte AngulationText stride.
	/// </summary>
	internal static unsafe uint AngulationTextCapacity(std.AngulationTextVector* vector)
	{
		byte* first = *(byte**)((byte*)vector + 4);
		if (first == null)
		{
			return 0u;
		}
		return (uint)((int)(*(byte**)((byte*)vector + 12) - first) >> 4);
	}

	/// <summary>
	/// Begin iterators for angulation texts, built and range-checked like the other vectors.
	/// </summary>
	internal static unsafe std.AngulationTextEndIterator* AngulationTextBegin(std.AngulationTextVector* vector, std.AngulationTextEndIterator* iterator)
	{
		AngulationText* first = *(AngulationText**)((byte*)vector + 4);
		*(void**)iterator = null;
		if (!(first <= *(AngulationText**)((byte*)vector + 8)))
		{
			_invalid_parameter_noinfo();
		}
		*(void**)iterator = vector;
		*(AngulationText**)((byte*)iterator + 4) = first;
		return iterator;
	}

	internal static unsafe std.AngulationTextIterator* AngulationTextBegin(std.AngulationTextVector* vector, std.AngulationTextIterator* iterator)
	{
		AngulationText* first = *(AngulationText**)((byte*)vector + 4);
		*(void**)iterator = null;
		if (!(first <= *(AngulationText**)((byte*)vector + 8)))
		{
			_invalid_parameter_noinfo();
		}
		*(void**)iterator = vector;
		*(AngulationText**)((byte*)iterator + 4) = first;
		return iterator;
	}

	/// <summary>
	/// End iterators for angulation texts, pointing at the last pointer.
	/// </summary>
	internal static unsafe std.AngulationTextEndIterator* AngulationTextEnd(std.AngulationTextVector* vector, std.AngulationTextEndIterator* iterator)
	{
		AngulationText* last = *(AngulationText**)((byte*)vector + 8);
		*(void**)iterator = null;
		if (!(*(AngulationText**)((byte*)vector + 4) <= last))
		{
			_invalid_parameter_noinfo();
		}
		*(void**)iterator = vector;
		*(AngulationText**)((byte*)iterator + 4) = last;
		return iterator;
	}

	internal static unsafe std.AngulationTextIterator* AngulationTextEnd(std.AngulationTextVector* vector, std.AngulationTextIterator* iterator)
	{
		AngulationText* last = *(AngulationText**)((byte*)vector + 8);
		*(void**)iterator = null;
		if (!(*(AngulationText**)((byte*)vector + 4) <= last))
		{
			_invalid_parameter_noinfo();
		}
		*(void**)iterator = vector;
		*(AngulationText**)((byte*)iterator + 4) = last;
		return iterator;
	}

	/// <summary>
	/// A first-to-last span of 48 bytes shifted right by 4 gives 3 elements.
	/// </summary>
	internal static unsafe uint AngulationTextSize(std.AngulationTextVector* vector)
	{
		byte* first = *(byte**)((byte*)vector + 4);
		if (first == null)
		{
			return 0u;
		}
		return (uint)((int)(*(byte**)((byte*)vector + 8) - first) >> 4);
	}

	/// <summary>
	/// Allocates empty storage for _Capacity 16-byte angulation texts.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool AllocateAngulationTexts(std.AngulationTextVector* vector, uint _Capacity)
	{
		*(void**)((byte*)vector + 4) = null;
		*(void**)((byte*)vector + 8) = null;
		*(void**)((byte*)vector + 12) = null;
		if (_Capacity == 0u)
		{
			return false;
		}
		// 4294967295 / 16 rounds down to 268435455. Larger requests are passed to cyg.
		if (268435455u < _Capacity)
		{
			cyg();
		}
		AngulationText* storage = cyi((std.AngulationTextAllocator*)vector, _Capacity);
		*(AngulationText**)((byte*)vector + 4) = storage;
		*(AngulationText**)((byte*)vector + 8) = storage;
		*(byte**)((byte*)vector + 12) = (byte*)storage + _Capacity * 16u;
		return true;
	}

	/// <summary>
	/// Destroys each element's QString with dko, frees the block and nulls all three pointers. An
	/// already-empty vector ends with null pointers and nothing freed.
	/// </summary>
	internal static unsafe void TidyAngulationTextVector(std.AngulationTextVector* vector)
	{
		AngulationText* first = *(AngulationText**)((byte*)vector + 4);
		if (first != null)
		{
			AngulationText* last = *(AngulationText**)((byte*)vector + 8);
			// Elements are walked in 16-byte steps from first up to, but not including, last, so
			// spare capacity beyond last is not touched.
			for (AngulationText* item = first; item != last; item = (AngulationText*)((byte*)item + 16))
			{
				dko((QString*)((byte*)item + 8));
			}
			delete(first);
		}
		*(void**)((byte*)vector + 4) = null;
		*(void**)((byte*)vector + 8) = null;
		*(void**)((byte*)vector + 12) = null;
	}

	internal static unsafe std.AngulationTextAllocatorHolder* ConstructAngulationTextAllocatorHolder(std.AngulationTextAllocatorHolder* holder, std.AngulationTextAllocator* _Al)
	{
		return holder;
	}

	internal static unsafe std.AngulationTextAllocator* ConstructAngulationTextAllocator(std.AngulationTextAllocator* allocator)
	{
		return allocator;
	}

	internal static unsafe std.AngulationTextAllocator* ConstructAngulationTextAllocator(std.AngulationTextAllocator* allocator, std.AngulationTextAllocator* source)
	{
		return allocator;
	}

	/// <summary>
	/// Matches the limit AllocateSleeveModels checks before allocating.
	/// </summary>
	internal static unsafe uint SleeveModelMaxSize(std.SleeveModelVector* vector)
	{
		return 44739242u;
	}

	/// <summary>
	/// Frees the sleeve model block with delete.
	/// </summary>
	internal static unsafe void DeallocateSleeveModels(std.SleeveModelAllocator* allocator, CSleeveModel* _Ptr, uint count)
	{
		delete(_Ptr);
	}

	/// <summary>
	/// Matches the limit AllocateSleevePositions checks.
	/// </summary>
	internal static unsafe uint SleevePositionMaxSize(std.SleevePositionVector* vector)
	{
		return 134217727u;
	}

	/// <summary>
	/// Matches the limit AllocateAbutmentModels checks.
	/// </summary>
	internal static unsafe uint AbutmentModelMaxSize(std.AbutmentModelVector* vector)
	{
		return 35791394u;
	}

	/// <summary>
	/// Frees the abutment model block with delete.
	/// </summary>
	internal static unsafe void DeallocateAbutmentModels(std.AbutmentModelAllocator* allocator, CAbutmentModel* _Ptr, uint count)
	{
		delete(_Ptr);
	}

	/// <summary>
	/// Matches the limit AllocateAngulationTexts checks.
	/// </summary>
	internal static unsafe uint AngulationTextMaxSize(std.AngulationTextVector* vector)
	{
		return 268435455u;
	}

	/// <summary>
	/// Runs dko on the QString of each element in the range but frees no memory. _Last must be
	/// reachable from _First in 16-byte steps for the loop to stop.
	/// </summary>
	internal static unsafe void DestroyAngulationTextRange(std.AngulationTextVector* vector, AngulationText* _First, AngulationText* _Last)
	{
		for (AngulationText* item = _First; item != _Last; item = (AngulationText*)((byte*)item + 16))
		{
			dko((QString*)((byte*)item + 8));
		}
	}

	/// <summary>
	/// Frees the angulation text block with delete.
	/// </summary>
	internal static unsafe void DeallocateAngulationTexts(std.AngulationTextAllocator* allocator, AngulationText* _Ptr, uint count)
	{
		delete(_Ptr);
	}

	/// <summary>
	/// Binds an iterator to a container at _Ptr. The pointer must lie between the container's first
	/// and last inclusive, so the end position is accepted, and a null container is rejected.
	/// </summary>
	internal static unsafe std.SleeveModelIterator* ConstructSleeveModelIterator(std.SleeveModelIterator* iterator, CSleeveModel* _Ptr, std._Container_base* _Pvector)
	{
		*(void**)iterator = null;
		if (_Pvector == null || *(CSleeveModel**)((byte*)_Pvector + 4) > _Ptr || !(_Ptr <= *(CSleeveModel**)((byte*)_Pvector + 8)))
		{
			_invalid_parameter_noinfo();
		}
		*(void**)iterator = _Pvector;
		*(CSleeveModel**)((byte*)iterator + 4) = _Ptr;
		return iterator;
	}

	/// <summary>
	/// End-iterator variant with the same inclusive bounds check.
	/// </summary>
	internal static unsafe std.SleeveModelEndIterator* ConstructSleeveModelEndIterator(std.SleeveModelEndIterator* iterator, CSleeveModel* _Ptr, std._Container_base* _Pvector)
	{
		*(void**)iterator = null;
		if (_Pvector == null || *(CSleeveModel**)((byte*)_Pvector + 4) > _Ptr || !(_Ptr <= *(CSleeveModel**)((byte*)_Pvector + 8)))
		{
			_invalid_parameter_noinfo();
		}
		*(void**)iterator = _Pvector;
		*(CSleeveModel**)((byte*)iterator + 4) = _Ptr;
		return iterator;
	}

	/// <summary>
	/// Both iterators must belong to the same non-null container. The byte gap divided by 96 gives
	/// the element distance; for example, 192 bytes gives 2.
	/// </summary>
	internal static unsafe int SleeveModelIteratorDifference(std.SleeveModelEndIterator* iterator, std.SleeveModelIterator* _Right)
	{
		void* container = *(void**)iterator;
		if (container == null || container != *(void**)_Right)
		{
			_invalid_parameter_noinfo();
		}
		return (int)(*(byte**)((byte*)iterator + 4) - *(byte**)((byte*)_Right + 4)) / 96;
	}

	/// <summary>
	/// Same inclusive bounds check for 32-byte sleeve positions.
	/// </summary>
	internal static unsafe std.SleevePositionIterator* ConstructSleevePositionIterator(std.SleevePositionIterator* iterator, CSleevePosition* _Ptr, std._Container_base* _Pvector)
	{
		*(void**)iterator = null;
		if (_Pvector == null || *(CSleevePosition**)((byte*)_Pvector + 4) > _Ptr || !(_Ptr <= *(CSleevePosition**)((byte*)_Pvector + 8)))
		{
			_invalid_parameter_noinfo();
		}
		*(void**)iterator = _Pvector;
		*(CSleevePosition**)((byte*)iterator + 4) = _Ptr;
		return iterator;
	}

	/// <summary>
	/// Same inclusive bounds check for abutment models.
	/// </summary>
	internal static unsafe std.AbutmentModelIterator* ConstructAbutmentModelIterator(std.AbutmentModelIterator* iterator, CAbutmentModel* _Ptr, std._Container_base* _Pvector)
	{
		*(void**)iterator = null;
		if (_Pvector == null || *(CAbutmentModel**)((byte*)_Pvector + 4) > _Ptr || !(_Ptr <= *(CAbutmentModel**)((byte*)_Pvector + 8)))
		{
			_invalid_parameter_noinfo();
		}
		*(void**)iterator = _Pvector;
		*(CAbutmentModel**)((byte*)iterator + 4) = _Ptr;
		return iterator;
	}

	/// <summary>
	/// Reports a container mismatch first, then compares only the element pointers.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool AbutmentModelIteratorNotEqual(std.AbutmentModelIterator* iterator, std.AbutmentModelIterator* _Right)
	{
		void* container = *(void**)iterator;
		if (container == null || container != *(void**)_Right)
		{
			_invalid_parameter_noinfo();
		}
		return *(void**)((byte*)iterator + 4) != *(void**)((byte*)_Right + 4);
	}

	/// <summary>
	/// End-iterator variant for abutment models.
	/// </summary>
	internal static unsafe std.AbutmentModelEndIterator* ConstructAbutmentModelEndIterator(std.AbutmentModelEndIterator* iterator, CAbutmentModel* _Ptr, std._Container_base* _Pvector)
	{
		*(void**)iterator = null;
		if (_Pvector == null || *(CAbutmentModel**)((byte*)_Pvector + 4) > _Ptr || !(_Ptr <= *(CAbutmentModel**)((byte*)_Pvector + 8)))
		{
			_invalid_parameter_noinfo();
		}
		*(void**)iterator = _Pvector;
		*(CAbutmentModel**)((byte*)iterator + 4) = _Ptr;
		return iterator;
	}

	/// <summary>
	/// Same inclusive bounds check for angulation texts.
	/// </summary>
	internal static unsafe std.AngulationTextIterator* ConstructAngulationTextIterator(std.AngulationTextIterator* iterator, AngulationText* _Ptr, std._Container_base* _Pvector)
	{
		*(void**)iterator = null;
		if (_Pvector == null || *(AngulationText**)((byte*)_Pvector + 4) > _Ptr || !(_Ptr <= *(AngulationText**)((byte*)_Pvector + 8)))
		{
			_invalid_parameter_noinfo();
		}
		*(void**)iterator = _Pvector;
		*(AngulationText**)((byte*)iterator + 4) = _Ptr;
		return iterator;
	}

	/// <summary>
	/// Requires both iterators to share a container before comparing element pointers.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool AngulationTextIteratorNotEqual(std.AngulationTextIterator* iterator, std.AngulationTextIterator* _Right)
	{
		void* container = *(void**)iterator;
		if (container == null || container != *(void**)_Right)
		{
			_invalid_parameter_noinfo();
		}
		return *(void**)((byte*)iterator + 4) != *(void**)((byte*)_Right + 4);
	}

	/// <summary>
	/// End-iterator variant for angulation texts.
	/// </summary>
	internal static unsafe std.AngulationTextEndIterator* ConstructAngulationTextEndIterator(std.AngulationTextEndIterator* iterator, AngulationText* _Ptr, std._Container_base* _Pvector)
	{
		*(void**)iterator = null;
		if (_Pvector == null || *(AngulationText**)((byte*)_Pvector + 4) > _Ptr || !(_Ptr <= *(AngulationText**)((byte*)_Pvector + 8)))
		{
			_invalid_parameter_noinfo();
		}
		*(void**)iterator = _Pvector;
		*(AngulationText**)((byte*)iterator + 4) = _Ptr;
		return iterator;
	}

	/// <summary>
	/// The byte gap is shifted right by 4; for example, 48 bytes gives 3 elements.
	/// </summary>
	internal static unsafe int AngulationTextIteratorDifference(std.AngulationTextEndIterator* iterator, std.AngulationTextIterator* _Right)
	{
		void* container = *(void**)iterator;
		if (container == null || container != *(void**)_Right)
		{
			_invalid_parameter_noinfo();
		}
		return (int)(*(byte**)((byte*)iterator + 4) - *(byte**)((byte*)_Right + 4)) >> 4;
	}

	/// <summary>
	/// Copy-constructs an AngulationText: the double at offset 0 is copied directly, and the
	/// QString pair at offset 8 is passed to dkn.
	/// </summary>
	internal static unsafe AngulationText* ConstructAngulationText(AngulationText* text, AngulationText* source)
	{
		*(double*)text = *(double*)source;
		dkn((QString*)((byte*)text + 8), (QString*)((byte*)source + 8));
		return text;
	}

	/// <summary>
	/// Each sentinel constructor only nulls the first pointer-sized slot.
	/// </summary>
	internal static unsafe std.SentinelA* ConstructSentinelA(std.SentinelA* sentinel)
	{
		*(void**)sentinel = null;
		return sentinel;
	}

	internal static unsafe std.SentinelB* ConstructSentinelB(std.SentinelB* sentinel)
	{
		*(void**)sentinel = null;
		return sentinel;
	}

	internal static unsafe std.SentinelC* ConstructSentinelC(std.SentinelC* sentinel)
	{
		*(void**)sentinel = null;
		return sentinel;
	}

	internal static unsafe std.SentinelD* ConstructSentinelD(std.SentinelD* sentinel)
	{
		*(void**)sentinel = null;
		return sentinel;
	}

	/// <summary>
	/// Reports the same limit as SleeveModelMaxSize.
	/// </summary>
	internal static unsafe uint SleeveModelAllocatorMaxSize(std.SleeveModelAllocator* allocator)
	{
		return 44739242u;
	}
}
