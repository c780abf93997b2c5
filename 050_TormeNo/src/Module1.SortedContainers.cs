internal partial class Module1
{
	private const uint MaxElementCount = 1073741823u;
	private const int QStringSize = 4;

	/// <summary>
	/// Treats the target as a block of 32-bit fields and returns a pointer to the field `offset`
	/// bytes in. Every container layout in this file is read and written through it. Pointers are
	/// stored as `int` in these fields, so the layout assumes 32-bit addresses.
	/// </summary>
	private static unsafe int* FieldAt(void* target, int offset)
	{
		return (int*)((byte*)target + offset);
	}

	/// <summary>
	/// Reads the container's first-element field (offset 4) and last-element field (offset 8). It
	/// accepts a position only if it lies in [first, last] inclusive, so the one-past-the-end
	/// position passes. Example: with first=0x1000 and last=0x1010, position 0x1010 passes and
	/// 0x1014 fails. A null container or an out-of-range position goes to
	/// `_invalid_parameter_noinfo`. The comparisons are unsigned, so addresses above 0x80000000
	/// still order correctly.
	/// </summary>
	private static unsafe void VerifyInRange(void* container, QString* position)
	{
		if (container == null || (uint)(*FieldAt(container, 4)) > (uint)position || (uint)position > (uint)(*FieldAt(container, 8)))
		{
			_invalid_parameter_noinfo();
		}
	}

	#region Vector

	/// <summary>
	/// Vector layout: offset 4 holds the first element, 8 the last used element and 12 the end of
	/// capacity. The size is the byte span between first and last divided by the 4-byte element.
	/// Example: first=0x2000 and last=0x200C give 12 &gt;&gt; 2 = 3 elements.
	/// </summary>
	internal static unsafe uint VectorSize(std.NativeVector* vector)
	{
		int first = *FieldAt(vector, 4);
		// A vector that never allocated has first set to 0, so it reports 0 without reading the
		// last-element field.
		if (first == 0)
		{
			return 0u;
		}
		return (uint)((*FieldAt(vector, 8) - first) >> 2);
	}

	/// <summary>
	/// Writes all three pointer fields without reading them first. Call it only on a vector that
	/// owns no buffer, or any existing buffer is lost without being released. The last-element
	/// pointer starts equal to first, so the vector is empty but has room for `capacity` elements.
	/// </summary>
	internal static unsafe bool VectorReserve(std.NativeVector* vector, uint capacity)
	{
		*FieldAt(vector, 4) = 0;
		*FieldAt(vector, 8) = 0;
		*FieldAt(vector, 12) = 0;
		// A zero capacity leaves all three fields at 0, and false tells the caller that nothing
		// was allocated.
		if (capacity == 0u)
		{
			return false;
		}
		// Above 1073741823 elements the byte size would not fit in 32 bits, so the length error is
		// raised instead of allocating.
		if (MaxElementCount < capacity)
		{
			ThrowLengthError();
		}
		else
		{
			*FieldAt(vector, 4) = (int)AllocateElements(capacity, 0);
			*FieldAt(vector, 8) = *FieldAt(vector, 4);
			*FieldAt(vector, 12) = *FieldAt(vector, 4) + (int)capacity * 4;
		}
		return true;
	}

	/// <summary>
	/// Releases every string from first up to last, but not up to the capacity end, because the
	/// slots past last hold no strings. It then frees the buffer and zeroes all three fields. Since
	/// first becomes 0, a second call does nothing.
	/// </summary>
	internal static unsafe void VectorRelease(std.NativeVector* vector)
	{
		int first = *FieldAt(vector, 4);
		if (first != 0)
		{
			QString* last = (QString*)(*FieldAt(vector, 8));
			for (QString* item = (QString*)first; item != last; item = (QString*)((byte*)item + QStringSize))
			{
				ReleaseQString(item);
			}
			@delete((void*)(*FieldAt(vector, 4)));
		}
		*FieldAt(vector, 4) = 0;
		*FieldAt(vector, 8) = 0;
		*FieldAt(vector, 12) = 0;
	}

	/// <summary>
	/// Returns `pair` unchanged and does not read `allocator`; the allocator carries no state in
	/// this code.
	/// </summary>
	internal static unsafe std.AllocatorPair* GetAllocatorPair(std.AllocatorPair* pair, std.NativeValueB* allocator)
	{
		return pair;
	}

	/// <summary>
	/// The allocator has no state of its own, so its base is the same pointer.
	/// </summary>
	internal static unsafe std.NativeValueB* GetAllocatorBase(std.NativeValueB* allocator)
	{
		return allocator;
	}

	/// <summary>
	/// Assignment has nothing to copy, so it returns the left-hand allocator untouched.
	/// </summary>
	internal static unsafe std.NativeValueB* AssignAllocatorBase(std.NativeValueB* allocator, std.NativeValueB* other)
	{
		return allocator;
	}

	/// <summary>
	/// Iterator layout: offset 0 holds the owning container and offset 4 the element pointer. The
	/// owner is cleared before the range check and set only after it passes. For an empty,
	/// unallocated vector, first and last are both 0, so position 0 passes the check.
	/// </summary>
	internal static unsafe std.VectorIterator* VectorBegin(std.NativeVector* vector, std.VectorIterator* result)
	{
		QString* first = (QString*)(*FieldAt(vector, 4));
		*FieldAt(result, 0) = 0;
		VerifyInRange(vector, first);
		*FieldAt(result, 0) = (int)vector;
		*FieldAt(result, 4) = (int)first;
		return result;
	}

	/// <summary>
	/// Returns the fixed limit and never reads the vector, matching the bound `VectorReserve`
	/// enforces.
	/// </summary>
	internal static unsafe uint VectorMaxSize(std.NativeVector* vector)
	{
		return MaxElementCount;
	}

	/// <summary>
	/// Releases the strings in [first, last) but keeps the memory; when first equals last nothing
	/// happens. The caller still owns the buffer.
	/// </summary>
	internal static unsafe void DestroyRange(std.NativeVector* vector, QString* first, QString* last)
	{
		for (QString* item = first; item != last; item = (QString*)((byte*)item + QStringSize))
		{
			ReleaseQString(item);
		}
	}

	/// <summary>
	/// `count` and `allocator` are ignored, since the whole block is freed by its start pointer.
	/// `pointer` must therefore be the start of a block from `AllocateStrings` or
	/// `AllocateElements`.
	/// </summary>
	internal static unsafe void DeallocateStrings(std.NativeValueB* allocator, QString* pointer, uint count)
	{
		@delete((void*)pointer);
	}

	/// <summary>
	/// Forwards `count` to `AllocateElements` without the `MaxElementCount` check that
	/// `VectorReserve` makes, so callers must keep `count` in range themselves.
	/// </summary>
	internal static unsafe QString* AllocateStrings(std.NativeValueB* allocator, uint count)
	{
		return AllocateElements(count, 0);
	}

	/// <summary>
	/// Same layout and check as `VectorBegin`, but the container is given directly. The pointer
	/// must lie inside that container's first-to-last range.
	/// </summary>
	internal static unsafe std.ConstVectorIterator* InitConstIterator(std.ConstVectorIterator* iterator, QString* pointer, std._Container_base* container)
	{
		*FieldAt(iterator, 0) = 0;
		VerifyInRange(container, pointer);
		*FieldAt(iterator, 0) = (int)container;
		*FieldAt(iterator, 4) = (int)pointer;
		return iterator;
	}

	/// <summary>
	/// Identical to `InitConstIterator` except for the result type. Both iterator types share the
	/// owner-at-0, pointer-at-4 layout.
	/// </summary>
	internal static unsafe std.VectorIterator* InitIterator(std.VectorIterator* iterator, QString* pointer, std._Container_base* container)
	{
		*FieldAt(iterator, 0) = 0;
		VerifyInRange(container, pointer);
		*FieldAt(iterator, 0) = (int)container;
		*FieldAt(iterator, 4) = (int)pointer;
		return iterator;
	}

	/// <summary>
	/// Both iterators must share the same non-null owner, or `_invalid_parameter_noinfo` is called.
	/// The result is signed. Example: 0x2010 minus 0x2004 gives 12 &gt;&gt; 2 = 3, and the reverse
	/// order gives -3, because the shift on `int` keeps the sign.
	/// </summary>
	internal static unsafe int IteratorDistance(std.VectorIterator* iterator, std.ConstVectorIterator* other)
	{
		if (*FieldAt(iterator, 0) == 0 || *FieldAt(iterator, 0) != *FieldAt(other, 0))
		{
			_invalid_parameter_noinfo();
		}
		return (*FieldAt(iterator, 4) - *FieldAt(other, 4)) >> 2;
	}

	/// <summary>
	/// Clears only the owner field at offset 0, so the state no longer counts as tied to any
	/// container.
	/// </summary>
	internal static unsafe std.IteratorState* ResetIteratorState(std.IteratorState* state)
	{
		*FieldAt(state, 0) = 0;
		return state;
	}

	internal static unsafe uint AllocatorMaxSize(std.NativeValueB* allocator)
	{
		return MaxElementCount;
	}

	/// <summary>
	/// Same owner rule and signed element count as `IteratorDistance`, for two const iterators.
	/// </summary>
	internal static unsafe int ConstIteratorDistance(std.ConstVectorIterator* iterator, std.ConstVectorIterator* other)
	{
		if (*FieldAt(iterator, 0) == 0 || *FieldAt(iterator, 0) != *FieldAt(other, 0))
		{
			_invalid_parameter_noinfo();
		}
		return (*FieldAt(iterator, 4) - *FieldAt(other, 4)) >> 2;
	}

	/// <summary>
	/// Relies on the mutable and const iterators having the same layout. It advances in place and
	/// returns the same pointer so calls can be chained.
	/// </summary>
	internal static unsafe std.VectorIterator* AdvanceIterator(std.VectorIterator* iterator, int offset)
	{
		AdvanceConstIterator((std.ConstVectorIterator*)iterator, offset);
		return iterator;
	}

	#endregion Vector

	#region Class kinds

	/// <summary>
	/// Accepts the kind's own id, the base id, or any id for which `IsValidHandle` holds. Kinds A,
	/// C, H and K through Q accept only these three.
	/// </summary>
	internal static bool IsKindAClassId(uint classId)
	{
		return classId == GetKindAClassId() || classId == GetBaseClassId() || IsValidHandle(classId);
	}

	/// <summary>
	/// Leaf pattern: buffer the kind's id, then the base id, then release. The same three steps
	/// appear in `RegisterKindC`, `RegisterKindH` and `RegisterKindK` through `RegisterKindQ`.
	/// </summary>
	internal static unsafe void RegisterKindA(ArchiveContainer* container)
	{
		ResizeByteBuffer(container, GetKindAClassId());
		ResizeByteBuffer(container, GetBaseClassId());
		ReleaseByteBuffer(container);
	}

	/// <summary>
	/// Kind B also accepts kind K's id, matching `RegisterKindB`, which chains into
	/// `RegisterKindK`.
	/// </summary>
	internal static bool IsKindBClassId(uint classId)
	{
		return classId == GetKindBClassId() || classId == GetKindKClassId() || classId == GetBaseClassId() || IsValidHandle(classId);
	}

	/// <summary>
	/// Buffers B's id and then lets `RegisterKindK` add K's id and the base id and release. The
	/// full order is therefore B, K, base, release.
	/// </summary>
	internal static unsafe void RegisterKindB(ArchiveContainer* container)
	{
		ResizeByteBuffer(container, GetKindBClassId());
		RegisterKindK(container);
	}

	internal static bool IsKindCClassId(uint classId)
	{
		return classId == GetKindCClassId() || classId == GetBaseClassId() || IsValidHandle(classId);
	}

	internal static unsafe void RegisterKindC(ArchiveContainer* container)
	{
		ResizeByteBuffer(container, GetKindCClassId());
		ResizeByteBuffer(container, GetBaseClassId());
		ReleaseByteBuffer(container);
	}

	internal static bool IsKindDClassId(uint classId)
	{
		return classId == GetKindDClassId() || classId == GetKindLClassId() || classId == GetBaseClassId() || IsValidHandle(classId);
	}

	/// <summary>
	/// Chains into `RegisterKindL`, giving the order D, L, base, release. `RegisterKindE`, `F`,
	/// `G`, `I` and `J` chain the same way.
	/// </summary>
	internal static unsafe void RegisterKindD(ArchiveContainer* container)
	{
		ResizeByteBuffer(container, GetKindDClassId());
		RegisterKindL(container);
	}

	internal static bool IsKindEClassId(uint classId)
	{
		return classId == GetKindEClassId() || classId == GetKindMClassId() || classId == GetBaseClassId() || IsValidHandle(classId);
	}

	internal static unsafe void RegisterKindE(ArchiveContainer* container)
	{
		ResizeByteBuffer(container, GetKindEClassId());
		RegisterKindM(container);
	}

	internal static bool IsKindFClassId(uint classId)
	{
		return classId == GetKindFClassId() || classId == GetKindNClassId() || classId == GetBaseClassId() || IsValidHandle(classId);
	}

	internal static unsafe void RegisterKindF(ArchiveContainer* container)
	{
		ResizeByteBuffer(container, GetKindFClassId());
		RegisterKindN(container);
	}

	internal static bool IsKindGClassId(uint classId)
	{
		return classId == GetKindGClassId() || classId == GetKindOClassId() || classId == GetBaseClassId() || IsValidHandle(classId);
	}

	internal static unsafe void RegisterKindG(ArchiveContainer* container)
	{
		ResizeByteBuffer(container, GetKindGClassId());
		RegisterKindO(container);
	}

	internal static bool IsKindHClassId(uint classId)
	{
		return classId == GetKindHClassId() || classId == GetBaseClassId() || IsValidHandle(classId);
	}

	internal static unsafe void RegisterKindH(ArchiveContainer* container)
	{
		ResizeByteBuffer(container, GetKindHClassId());
		ResizeByteBuffer(container, GetBaseClassId());
		ReleaseByteBuffer(container);
	}

	internal static bool IsKindIClassId(uint classId)
	{
		return classId == GetKindIClassId() || classId == GetKindPClassId() || classId == GetBaseClassId() || IsValidHandle(classId);
	}

	internal static unsafe void RegisterKindI(ArchiveContainer* container)
	{
		ResizeByteBuffer(container, GetKindIClassId());
		RegisterKindP(container);
	}

	internal static bool IsKindJClassId(uint classId)
	{
		return classId == GetKindJClassId() || classId == GetKindQClassId() || classId == GetBaseClassId() || IsValidHandle(classId);
	}

	internal static unsafe void RegisterKindJ(ArchiveContainer* container)
	{
		ResizeByteBuffer(container, GetKindJClassId());
		RegisterKindQ(container);
	}

	internal static bool IsKindKClassId(uint classId)
	{
		return classId == GetKindKClassId() || classId == GetBaseClassId() || IsValidHandle(classId);
	}

	internal static unsafe void RegisterKindK(ArchiveContainer* container)
	{
		ResizeByteBuffer(container, GetKindKClassId());
		ResizeByteBuffer(container, GetBaseClassId());
		ReleaseByteBuffer(container);
	}

	internal static bool IsKindLClassId(uint classId)
	{
		return classId == GetKindLClassId() || classId == GetBaseClassId() || IsValidHandle(classId);
	}

	internal static unsafe void RegisterKindL(ArchiveContainer* container)
	{
		ResizeByteBuffer(container, GetKindLClassId());
		ResizeByteBuffer(container, GetBaseClassId());
		ReleaseByteBuffer(container);
	}

	internal static bool IsKindMClassId(uint classId)
	{
		return classId == GetKindMClassId() || classId == GetBaseClassId() || IsValidHandle(classId);
	}

	internal static unsafe void RegisterKindM(ArchiveContainer* container)
	{
		ResizeByteBuffer(container, GetKindMClassId());
		ResizeByteBuffer(container, GetBaseClassId());
		ReleaseByteBuffer(container);
	}

	internal static bool IsKindNClassId(uint classId)
	{
		return classId == GetKindNClassId() || classId == GetBaseClassId() || IsValidHandle(classId);
	}

	internal static unsafe void RegisterKindN(ArchiveContainer* container)
	{
		ResizeByteBuffer(container, GetKindNClassId());
		ResizeByteBuffer(container, GetBaseClassId());
		ReleaseByteBuffer(container);
	}

	internal static bool IsKindOClassId(uint classId)
	{
		return classId == GetKindOClassId() || classId == GetBaseClassId() || IsValidHandle(classId);
	}

	internal static unsafe void RegisterKindO(ArchiveContainer* container)
	{
		ResizeByteBuffer(container, GetKindOClassId());
		ResizeByteBuffer(container, GetBaseClassId());
		ReleaseByteBuffer(container);
	}

	internal static bool IsKindPClassId(uint classId)
	{
		return classId == GetKindPClassId() || classId == GetBaseClassId() || IsValidHandle(classId);
	}

	internal static unsafe void RegisterKindP(ArchiveContainer* container)
	{
		ResizeByteBuffer(container, GetKindPClassId());
		ResizeByteBuffer(container, GetBaseClassId());
		ReleaseByteBuffer(container);
	}

	internal static bool IsKindQClassId(uint classId)
	{
		return classId == GetKindQClassId() || classId == GetBaseClassId() || IsValidHandle(classId);
	}

	internal static unsafe void RegisterKindQ(ArchiveContainer* container)
	{
		ResizeByteBuffer(container, GetKindQClassId());
		ResizeByteBuffer(container, GetBaseClassId());
		ReleaseByteBuffer(container);
	}

	#endregion Class kinds

	#region Element containers

	/// <summary>
	/// Stores the owner pointer in the record's field at offset 32. The index, set, value and
	/// object owners below use the same offset.
	/// </summary>
	internal static unsafe void SetBlockOwner(ElementChainRecord* record, ElementChainRecord* owner)
	{
		*FieldAt(record, 32) = (int)owner;
	}

	/// <summary>
	/// Returns false for every pair, so no two blocks compare as ordered; `BlockEquals` likewise
	/// reports no pair as equal.
	/// </summary>
	internal static unsafe bool BlockLessThan(ElementChainRecord* record, void** first, void** second)
	{
		return false;
	}

	internal static unsafe bool BlockEquals(ElementChainRecord* record, void** first, void** second)
	{
		return false;
	}

	internal static unsafe void BlockInsertRange(ElementChainRecord* record, void** data, void* start, uint count)
	{
	}

	internal static unsafe void BlockEraseRange(ElementChainRecord* record, void** data, void* oldStart, uint count)
	{
	}

	internal static unsafe void BlockEraseAt(ElementChainRecord* record, void** data)
	{
	}

	internal static unsafe void BlockCopyRange(ElementChainRecord* record, void** destination, void** source, uint count, bool reverse)
	{
	}

	/// <summary>
	/// Map layout: offset 36 holds the first node, 40 the last node and 44 the element count. The
	/// index, set, uint and pair readers below use the same offsets.
	/// </summary>
	internal static unsafe uint MapCount(ElementSlotRecord* map)
	{
		return (uint)(*FieldAt(map, 44));
	}

	internal static unsafe void* MapFirstNode(ElementSlotRecord* map)
	{
		return (void*)(*FieldAt(map, 36));
	}

	internal static unsafe void* MapLastNode(ElementSlotRecord* map)
	{
		return (void*)(*FieldAt(map, 40));
	}

	/// <summary>
	/// The map operations from here on forward their arguments unchanged to the matching Core
	/// routines.
	/// </summary>
	internal static unsafe void* MapInsert(ElementSlotRecord* map, void** position, void** element)
	{
		return MapInsertCore(map, position, element);
	}

	internal static unsafe void** MapFind(ElementSlotRecord* map, void** position)
	{
		return MapFindCore(map, position);
	}

	internal static unsafe void* MapLowerBound(ElementSlotRecord* map, void** position)
	{
		return MapLowerBoundCore(map, position);
	}

	internal static unsafe void MapErase(ElementSlotRecord* map, void** element)
	{
		MapEraseCore(map, element);
	}

	internal static unsafe void MapEraseRange(ElementSlotRecord* map, void** first, void** last)
	{
		MapEraseRangeCore(map, first, last);
	}

	/// <summary>
	/// Copies one 32-bit slot from source to destination; `count` and `reverse` are not read.
	/// </summary>
	internal static unsafe void MapCopyRange(ElementSlotRecord* map, void** destination, void** source, uint count, bool reverse)
	{
		*(int*)destination = *(int*)source;
	}

	/// <summary>
	/// Compares the stored 32-bit slot values themselves, not what they point to.
	/// </summary>
	internal static unsafe bool ElementEquals(ElementRecord* record, void** first, void** second)
	{
		return *(int*)first == *(int*)second;
	}

	/// <summary>
	/// Orders slots as unsigned values. Example: 0x10 sorts before 0x80000000, whereas a signed
	/// comparison would put 0x80000000 first as a negative number.
	/// </summary>
	internal static unsafe bool ElementLessThan(ElementRecord* record, void** first, void** second)
	{
		return (uint)(*(int*)first) < (uint)(*(int*)second);
	}

	#endregion Element containers

	#region Index containers

	internal static unsafe void SetIndexOwner(NestedTailRecord* record, NestedTailRecord* owner)
	{
		*FieldAt(record, 32) = (int)owner;
	}

	internal static unsafe bool IndexLessThan(NestedTailRecord* record, StringPair** first, StringPair** second)
	{
		return false;
	}

	internal static unsafe bool IndexEquals(NestedTailRecord* record, StringPair** first, StringPair** second)
	{
		return false;
	}

	internal static unsafe void IndexInsertRange(NestedTailRecord* record, StringPair** data, void* start, uint count)
	{
	}

	internal static unsafe void IndexEraseRange(NestedTailRecord* record, StringPair** data, void* oldStart, uint count)
	{
	}

	internal static unsafe void IndexEraseAt(NestedTailRecord* record, StringPair** data)
	{
	}

	internal static unsafe void IndexCopyRange(NestedTailRecord* record, StringPair** destination, StringPair** source, uint count, bool reverse)
	{
	}

	/// <summary>
	/// Index layout mirrors the map: first at 36, last at 40, count at 44.
	/// </summary>
	internal static unsafe uint IndexCount(NestedLeafRecord* index)
	{
		return (uint)(*FieldAt(index, 44));
	}

	internal static unsafe void* IndexFirst(NestedLeafRecord* index)
	{
		return (void*)(*FieldAt(index, 36));
	}

	internal static unsafe void* IndexLast(NestedLeafRecord* index)
	{
		return (void*)(*FieldAt(index, 40));
	}

	internal static unsafe void* IndexInsert(NestedLeafRecord* index, void** position, StringPair** element)
	{
		return IndexInsertCore(index, position, element);
	}

	internal static unsafe StringPair** IndexFind(NestedLeafRecord* index, void** position)
	{
		return IndexFindCore(index, position);
	}

	internal static unsafe StringPair* IndexLowerBound(NestedLeafRecord* index, void** position)
	{
		return IndexLowerBoundCore(index, position);
	}

	internal static unsafe void IndexErase(NestedLeafRecord* index, StringPair** element)
	{
		IndexEraseCore(index, element);
	}

	internal static unsafe void IndexEraseRange(NestedLeafRecord* index, void** first, void** last)
	{
		IndexEraseRangeCore(index, first, last);
	}

	/// <summary>
	/// Copies a single `StringPair` pointer slot; `count` and `reverse` are ignored.
	/// </summary>
	internal static unsafe void IndexCopyRange(NestedLeafRecord* index, StringPair** destination, StringPair** source, uint count, bool reverse)
	{
		*(int*)destination = *(int*)source;
	}

	/// <summary>
	/// Equality by stored pointer value, so two pairs with the same text but different addresses
	/// are unequal. `NodeHandleEquals` instead compares content.
	/// </summary>
	internal static unsafe bool IndexCompareEquals(NestedRecord* record, StringPair** first, StringPair** second)
	{
		return *(int*)first == *(int*)second;
	}

	internal static unsafe bool IndexCompareLess(NestedRecord* record, StringPair** first, StringPair** second)
	{
		return (uint)(*(int*)first) < (uint)(*(int*)second);
	}

	/// <summary>
	/// The adapter embeds an index starting 36 bytes in, so the index's own count, first and last
	/// fields sit at adapter offsets 80, 72 and 76.
	/// </summary>
	internal static unsafe void** AdapterFind(CounterSlotRecord* adapter, void** position)
	{
		return (void**)IndexFindCore((NestedLeafRecord*)((byte*)adapter + 36), position);
	}

	internal static unsafe void* AdapterLowerBound(CounterSlotRecord* adapter, void** position)
	{
		return (void*)IndexLowerBoundCore((NestedLeafRecord*)((byte*)adapter + 36), position);
	}

	internal static unsafe void AdapterEraseRange(CounterSlotRecord* adapter, void** first, void** last)
	{
		IndexEraseRangeCore((NestedLeafRecord*)((byte*)adapter + 36), first, last);
	}

	/// <summary>
	/// Each slot holds a `StringPair` pointer, and a pair is two 4-byte `QString`s at offsets 0 and
	/// 4. `JoinQStrings` is applied half by half: the destination's first string with the source's
	/// first, then both second strings. `count` and `reverse` are unused.
	/// </summary>
	internal static unsafe void AdapterCopyRange(CounterSlotRecord* adapter, void** destination, void** source, uint count, bool reverse)
	{
		StringPair* sourcePair = (StringPair*)(*(int*)source);
		StringPair* destinationPair = (StringPair*)(*(int*)destination);
		JoinQStrings((QString*)destinationPair, (QString*)sourcePair);
		JoinQStrings((QString*)((byte*)destinationPair + 4), (QString*)((byte*)sourcePair + 4));
	}

	/// <summary>
	/// Dereferences both slots and passes the `QString`s they point to into `MatchesQString`. The
	/// result depends on string content, not on addresses.
	/// </summary>
	internal static unsafe bool NodeHandleEquals(CounterRecord* record, void** first, void** second)
	{
		return MatchesQString((QString*)(*(int*)first), (QString*)(*(int*)second));
	}

	#endregion Index containers

	#region Set containers

	internal static unsafe void SetNodeOwner(ListTailRecord* record, ListTailRecord* owner)
	{
		*FieldAt(record, 32) = (int)owner;
	}

	internal static unsafe bool NodeLessThan(ListTailRecord* record, CounterRecord** first, CounterRecord** second)
	{
		return false;
	}

	internal static unsafe bool NodeEquals(ListTailRecord* record, CounterRecord** first, CounterRecord** second)
	{
		return false;
	}

	internal static unsafe void NodeInsertRange(ListTailRecord* record, CounterRecord** data, void* start, uint count)
	{
	}

	internal static unsafe void NodeEraseRange(ListTailRecord* record, CounterRecord** data, void* oldStart, uint count)
	{
	}

	internal static unsafe void NodeEraseAt(ListTailRecord* record, CounterRecord** data)
	{
	}

	internal static unsafe void NodeCopyRange(ListTailRecord* record, CounterRecord** destination, CounterRecord** source, uint count, bool reverse)
	{
	}

	/// <summary>
	/// Set layout: count at 44, first at 36, last at 40, matching the map and index.
	/// </summary>
	internal static unsafe uint SetCount(ListChainRecord* set)
	{
		return (uint)(*FieldAt(set, 44));
	}

	internal static unsafe void* SetFirst(ListChainRecord* set)
	{
		return (void*)(*FieldAt(set, 36));
	}

	internal static unsafe void* SetLast(ListChainRecord* set)
	{
		return (void*)(*FieldAt(set, 40));
	}

	internal static unsafe void* SetInsert(ListChainRecord* set, void** position, CounterRecord** element)
	{
		return SetInsertCore(set, position, element);
	}

	internal static unsafe CounterRecord** SetFind(ListChainRecord* set, void** position)
	{
		return SetFindCore(set, position);
	}

	internal static unsafe CounterRecord* SetLowerBound(ListChainRecord* set, void** position)
	{
		return SetLowerBoundCore(set, position);
	}

	internal static unsafe void SetErase(ListChainRecord* set, CounterRecord** element)
	{
		SetEraseCore(set, element);
	}

	internal static unsafe void SetEraseRange(ListChainRecord* set, void** first, void** last)
	{
		SetEraseRangeCore(set, first, last);
	}

	/// <summary>
	/// Copies one `CounterRecord` pointer; only the first slot of any range is touched.
	/// </summary>
	internal static unsafe void SetCopyRange(ListChainRecord* set, CounterRecord** destination, CounterRecord** source, uint count, bool reverse)
	{
		*(int*)destination = *(int*)source;
	}

	internal static unsafe bool SetNodeEquals(ListRecord* record, CounterRecord** first, CounterRecord** second)
	{
		return *(int*)first == *(int*)second;
	}

	/// <summary>
	/// Unsigned address order, as in `ElementLessThan`.
	/// </summary>
	internal static unsafe bool SetNodeLessThan(ListRecord* record, CounterRecord** first, CounterRecord** second)
	{
		return (uint)(*(int*)first) < (uint)(*(int*)second);
	}

	#endregion Set containers

	#region Value containers

	internal static unsafe void SetValueOwner(ArchiveContainer* record, ArchiveContainer* owner)
	{
		*FieldAt(record, 32) = (int)owner;
	}

	internal static unsafe bool ValueLessThan(ArchiveContainer* record, uint* first, uint* second)
	{
		return false;
	}

	internal static unsafe bool ValueEquals(ArchiveContainer* record, uint* first, uint* second)
	{
		return false;
	}

	internal static unsafe void ValueInsertRange(ArchiveContainer* record, uint* data, void* start, uint count)
	{
	}

	internal static unsafe void ValueEraseRange(ArchiveContainer* record, uint* data, void* oldStart, uint count)
	{
	}

	internal static unsafe void ValueEraseAt(ArchiveContainer* record, uint* data)
	{
	}

	internal static unsafe void ValueCopyRange(ArchiveContainer* record, uint* destination, uint* source, uint count, bool reverse)
	{
	}

	/// <summary>
	/// Uint table: count at 44, first at 36, last at 40.
	/// </summary>
	internal static unsafe uint UintCount(TableSlotRecord* table)
	{
		return (uint)(*FieldAt(table, 44));
	}

	internal static unsafe void* UintFirst(TableSlotRecord* table)
	{
		return (void*)(*FieldAt(table, 36));
	}

	internal static unsafe void* UintLast(TableSlotRecord* table)
	{
		return (void*)(*FieldAt(table, 40));
	}

	internal static unsafe void* UintInsert(TableSlotRecord* table, void** position, uint* element)
	{
		return UintInsertCore(table, position, element);
	}

	internal static unsafe uint* UintFind(TableSlotRecord* table, void** position)
	{
		return UintFindCore(table, position);
	}

	/// <summary>
	/// Returns the Core routine's `uint` result directly, whereas the other lower-bound wrappers
	/// return pointers.
	/// </summary>
	internal static unsafe uint UintLowerBound(TableSlotRecord* table, void** position)
	{
		return UintLowerBoundCore(table, position);
	}

	internal static unsafe void UintErase(TableSlotRecord* table, uint* element)
	{
		UintEraseCore(table, element);
	}

	internal static unsafe void UintEraseRange(TableSlotRecord* table, void** first, void** last)
	{
		UintEraseRangeCore(table, first, last);
	}

	/// <summary>
	/// Copies one `uint` value; `count` and `reverse` are ignored.
	/// </summary>
	internal static unsafe void UintCopyRange(TableSlotRecord* table, uint* destination, uint* source, uint count, bool reverse)
	{
		*destination = *source;
	}

	/// <summary>
	/// The elements are already `uint`, so equality and ordering compare values directly, with no
	/// pointer cast.
	/// </summary>
	internal static unsafe bool UintNodeEquals(TableRecord* record, uint* first, uint* second)
	{
		return *first == *second;
	}

	internal static unsafe bool UintNodeLessThan(TableRecord* record, uint* first, uint* second)
	{
		return *first < *second;
	}

	#endregion Value containers

	#region Object containers

	/// <summary>
	/// Same owner field at offset 32 as the other record kinds.
	/// </summary>
	internal static unsafe void SetObjectOwner(ScriptTailRecord* record, ScriptTailRecord* owner)
	{
		*FieldAt(record, 32) = (int)owner;
	}

	internal static unsafe bool ObjectLessThan(ScriptTailRecord* record, CJObjectBase** first, CJObjectBase** second)
	{
		return false;
	}

	internal static unsafe bool ObjectEquals(ScriptTailRecord* record, CJObjectBase** first, CJObjectBase** second)
	{
		return false;
	}

	internal static unsafe void ObjectInsertRange(ScriptTailRecord* record, CJObjectBase** data, void* start, uint count)
	{
	}

	internal static unsafe void ObjectEraseRange(ScriptTailRecord* record, CJObjectBase** data, void* oldStart, uint count)
	{
	}

	internal static unsafe void ObjectEraseAt(ScriptTailRecord* record, CJObjectBase** data)
	{
	}

	internal static unsafe void ObjectCopyRange(ScriptTailRecord* record, CJObjectBase** destination, CJObjectBase** source, uint count, bool reverse)
	{
	}

	/// <summary>
	/// Pair chain: count at 44, first at 36, last at 40, the same layout as every other sorted
	/// container here.
	/// </summary>
	internal static unsafe uint PairCount(ScriptChainRecord* chain)
	{
		return (uint)(*FieldAt(chain, 44));
	}

	internal static unsafe void* PairFirst(ScriptChainRecord* chain)
	{
		return (void*)(*FieldAt(chain, 36));
	}

	internal static unsafe void* PairLast(ScriptChainRecord* chain)
	{
		return (void*)(*FieldAt(chain, 40));
	}

	#endregion Object containers
}
