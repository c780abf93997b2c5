/*
 * Provides the per-element callbacks for several pointer containers and the reference helpers for
 * a few single-object holders. The containers hold list factories, plugin elements, map nodes,
 * unsigned IDs, plugins, translators, control plugins and action handlers. Most container families
 * repeat one pattern. A Set...Owner writes the container pointer 32 bytes into the node. Size,
 * Begin and End read fields at offsets 44, 36 and 40 of the core. Insert, FindSlot, GetAt,
 * PushBack and Swap forward to a helper, Copy moves one 32-bit value, and a Create... factory
 * allocates and initialises a node. Each DecRef/DeleteIfSet pair acts on the same slot: one
 * releases a reference, the other deletes the object.
 */
using System.Runtime.InteropServices;

static internal unsafe partial class Module1
{
	/// <summary>
	/// Forwards to ListAppendImpl unchanged. rElemen points at the slot holding the factory pointer
	/// to add, not at the factory itself.
	/// </summary>
	internal static unsafe void ListAppend(ListBase* self, CJPluginFactory** rElemen)
	{
		ListAppendImpl(self, rElemen);
	}

	/// <summary>
	/// Both positions are passed by reference as void** and handed to ListSwapImpl untouched.
	/// </summary>
	internal static unsafe void ListSwap(ListBase* self, void** rPos1, void** rPos2)
	{
		ListSwapImpl(self, rPos1, rPos2);
	}

	/// <summary>
	/// Writes the 32-bit value at pSrcData over the one at pDestData, so an element is moved as a
	/// plain 4-byte pointer with no per-object copy step.
	/// </summary>
	internal static unsafe void ListCopyElements(ListBase* self, CJPluginFactory** pDestData, CJPluginFactory** pSrcData, uint uCount, [MarshalAs(UnmanagedType.U1)] bool bReverse)
	{
		*(int*)pDestData = *(int*)pSrcData;
	}

	internal static unsafe ListNodeRef* CreateListNode(LevelTwentyFiveObject* self)
	{
		LevelTwentyFiveObject* ptr = (LevelTwentyFiveObject*)@new(52u);
		// flag becomes true only after the initialiser returns. If InitListNodeObject throws, the
		// finally block still sees false and deletes the block, so a failed construction does not
		// leave it allocated. On success the caller owns the block.
		bool flag = false;
		LevelTwentyFiveObject* result;
		try
		{
			if (ptr != null)
			{
				result = InitListNodeObject(ptr);
				flag = true;
			}
			else
			{
				// A null allocation is returned as null rather than initialised. flag is still
				// set, so the finally block does not call delete on the null pointer.
				result = null;
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				delete(ptr);
			}
		}
		return (ListNodeRef*)result;
	}

	/// <summary>
	/// Compares the two elements as 32-bit values, so they are equal only when both slots hold the
	/// same pointer, not when the factories they point at have the same contents.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ListNodeEquals(LevelTwentyFiveObject* self, CJPluginFactory** rElement1, CJPluginFactory** rElement2)
	{
		return *(int*)rElement1 == *(int*)rElement2;
	}

	/// <summary>
	/// Orders elements by address, comparing the 32-bit pointer values as unsigned. For example,
	/// 0x00000010 sorts before 0xFFFFFFF0; a signed comparison would reverse this, because the
	/// latter reads as -16.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ListNodeLess(LevelTwentyFiveObject* self, CJPluginFactory** rElement1, CJPluginFactory** rElement2)
	{
		return (uint)*(int*)rElement1 < (uint)*(int*)rElement2;
	}

	/// <summary>
	/// Stores pContainer in the pointer field 32 bytes into self, linking the node to its
	/// container. Every other ...Owner setter in this class writes the same offset.
	/// </summary>
	internal static unsafe void SetSequenceNodeOwner(OwnerFa* self, OwnerFa* pContainer)
	{
		*(OwnerFa**)((nint)self + 32) = pContainer;
	}

	/// <summary>
	/// Returns false for any pair, so this owner reports no two elements as equal and none as less.
	/// Value comparison for these elements is done by SequenceNodeEquals and SequenceNodeLess.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool SequenceNodeEqualsStub(OwnerFa* self, PluginElement** rElement1, PluginElement** rElement2)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool SequenceNodeLessStub(OwnerFa* self, PluginElement** rElement1, PluginElement** rElement2)
	{
		return false;
	}

	/// <summary>
	/// The insert, erase, remove and copy hooks for this owner have empty bodies, so a call changes
	/// no state, whatever the arguments or the order of calls.
	/// </summary>
	internal static unsafe void SequenceNodeInsertHook(OwnerFa* self, PluginElement** pData, void* posStart, uint uCount)
	{
	}

	internal static unsafe void SequenceNodeEraseHook(OwnerFa* self, PluginElement** pData, void* posStartOld, uint uCount)
	{
	}

	internal static unsafe void SequenceNodeRemoveHook(OwnerFa* self, PluginElement** rData)
	{
	}

	internal static unsafe void SequenceNodeCopyHook(OwnerFa* self, PluginElement** pDestData, PluginElement** pSrcData, uint uCount, [MarshalAs(UnmanagedType.U1)] bool bReverse)
	{
	}

	/// <summary>
	/// Reads the element count from the 32-bit field 44 bytes into the core and returns it as
	/// unsigned, so a stored -1 would come back as 4294967295.
	/// </summary>
	internal static unsafe uint SequenceSize(SequenceCore* self)
	{
		return (uint) * (int*)((nint)self + 44);
	}

	/// <summary>
	/// Returns the pointer stored 36 bytes into the core as is, without checking whether the
	/// sequence is empty; End reads the field at 40.
	/// </summary>
	internal static unsafe void* SequenceBegin(SequenceCore* self)
	{
		return *(void**)((nint)self + 36);
	}

	internal static unsafe void* SequenceEnd(SequenceCore* self)
	{
		return *(void**)((nint)self + 40);
	}

	/// <summary>
	/// Forwards to SequenceInsertImpl and returns the position it yields. Position and element are
	/// both passed by reference.
	/// </summary>
	internal static unsafe void* SequenceInsert(SequenceCore* self, void** rPos, PluginElement** rElement)
	{
		return SequenceInsertImpl(self, rPos, rElement);
	}

	/// <summary>
	/// GetSlotEz returns the address of the slot at rPos, so writing through the result replaces
	/// the stored element; SequenceGetAt instead returns the PluginElement* itself.
	/// </summary>
	internal static unsafe PluginElement** SequenceFindSlot(SequenceCore* self, void** rPos)
	{
		return GetSlotEz(self, rPos);
	}

	internal static unsafe PluginElement* SequenceGetAt(SequenceCore* self, void** rPos)
	{
		return SequenceGetAtImpl(self, rPos);
	}

	internal static unsafe void SequencePushBack(SequenceCore* self, PluginElement** rElemen)
	{
		SequencePushBackImpl(self, rElemen);
	}

	internal static unsafe void SequenceSwap(SequenceCore* self, void** rPos1, void** rPos2)
	{
		SequenceSwapImpl(self, rPos1, rPos2);
	}

	/// <summary>
	/// Moves one element as a single 32-bit value, the same way as ListCopyElements.
	/// </summary>
	internal static unsafe void SequenceCopy(SequenceCore* self, PluginElement** pDestData, PluginElement** pSrcData, uint uCount, [MarshalAs(UnmanagedType.U1)] bool bReverse)
	{
		*(int*)pDestData = *(int*)pSrcData;
	}

	/// <summary>
	/// Uses the same allocate-then-initialise pattern as CreateListNode: a 52-byte block goes to
	/// InitSequenceNode, and the try/finally deletes the block only when InitSequenceNode throws.
	/// </summary>
	internal static unsafe OwnerFa* CreateSequenceNode(SequenceNode* self)
	{
		SequenceNode* ptr = (SequenceNode*)@new(52u);
		bool flag = false;
		SequenceNode* result;
		try
		{
			if (ptr != null)
			{
				result = InitSequenceNode(ptr);
				flag = true;
			}
			else
			{
				result = null;
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				delete(ptr);
			}
		}
		return (OwnerFa*)result;
	}

	/// <summary>
	/// Compares the two pointer values for identity. SequenceNodeLess below orders them as unsigned
	/// addresses.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool SequenceNodeEquals(SequenceNode* self, PluginElement** rElement1, PluginElement** rElement2)
	{
		return *(int*)rElement1 == *(int*)rElement2;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool SequenceNodeLess(SequenceNode* self, PluginElement** rElement1, PluginElement** rElement2)
	{
		// Same unsigned address order as ListNodeLess, so the two element kinds sort alike.
		return (uint)*(int*)rElement1 < (uint)*(int*)rElement2;
	}

	/// <summary>
	/// A SequenceHolder carries its SequenceCore 36 bytes in, so each holder helper shifts self by
	/// 36 and reuses the core routine. The core's own begin field therefore sits 36 + 36 = 72 bytes
	/// into the holder.
	/// </summary>
	internal static unsafe void** SequenceHolderSlot(SequenceHolder* self, void** rPos)
	{
		return (void**)GetSlotEz((SequenceCore*)((nint)self + 36), rPos);
	}

	internal static unsafe void* SequenceHolderGetAt(SequenceHolder* self, void** rPos)
	{
		return (void*)SequenceGetAtImpl((SequenceCore*)((nint)self + 36), rPos);
	}

	internal static unsafe void SequenceHolderSwap(SequenceHolder* self, void** rPos1, void** rPos2)
	{
		SequenceSwapImpl((SequenceCore*)((nint)self + 36), rPos1, rPos2);
	}

	/// <summary>
	/// Each stored element is a pointer to a record of two QString values 4 bytes apart. The method
	/// follows the pointers at pSrcData and pDestData and assigns each source string onto the
	/// matching destination string.
	/// </summary>
	internal static unsafe void SequenceHolderCopyNames(SequenceHolder* self, void** pDestData, void** pSrcData, uint uCount, [MarshalAs(UnmanagedType.U1)] bool bReverse)
	{
		QString* ptr = (QString*)*pSrcData;
		QString* ptr2 = (QString*)*pDestData;
		AssignString(ptr2, ptr);
		AssignString((QString*)((nint)ptr2 + 4), (QString*)((nint)ptr + 4));
	}

	/// <summary>
	/// Allocates 88 bytes for a map node, more than the 52 used by the list and sequence nodes, and
	/// initialises them with InitMapNode. A null allocation or a throwing initialiser is handled as
	/// in CreateListNode.
	/// </summary>
	internal static unsafe LevelSevenObject* CreateMapNode(MapNode* self)
	{
		MapNode* ptr = (MapNode*)@new(88u);
		bool flag = false;
		MapNode* result;
		try
		{
			if (ptr != null)
			{
				result = InitMapNode(ptr);
				flag = true;
			}
			else
			{
				result = null;
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				delete(ptr);
			}
		}
		return (LevelSevenObject*)result;
	}

	/// <summary>
	/// Unlike the other Equals callbacks, this one does not compare the values itself; it passes
	/// the two 32-bit values to CompareElementsEqual and returns its verdict.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool MapNodeEquals(MapNode* self, void** rElement1, void** rElement2)
	{
		return CompareElementsEqual(*(int*)rElement1, *(int*)rElement2);
	}

	/// <summary>
	/// Links the map owner to its container through the same field at offset 32 that the other
	/// owners use.
	/// </summary>
	internal static unsafe void SetMapOwner(MapOwner* self, MapOwner* pContainer)
	{
		*(MapOwner**)((nint)self + 32) = pContainer;
	}

	/// <summary>
	/// Returns false for any pair; value comparison for map elements is done by MapNodeAllocEquals
	/// and MapNodeAllocLess.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool MapOwnerEqualsStub(MapOwner* self, MapNode** rElement1, MapNode** rElement2)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool MapOwnerLessStub(MapOwner* self, MapNode** rElement1, MapNode** rElement2)
	{
		return false;
	}

	/// <summary>
	/// The map owner's insert, erase, remove and copy hooks have empty bodies and leave all state
	/// unchanged.
	/// </summary>
	internal static unsafe void MapOwnerInsertHook(MapOwner* self, MapNode** pData, void* posStart, uint uCount)
	{
	}

	internal static unsafe void MapOwnerEraseHook(MapOwner* self, MapNode** pData, void* posStartOld, uint uCount)
	{
	}

	internal static unsafe void MapOwnerRemoveHook(MapOwner* self, MapNode** rData)
	{
	}

	internal static unsafe void MapOwnerCopyHook(MapOwner* self, MapNode** pDestData, MapNode** pSrcData, uint uCount, [MarshalAs(UnmanagedType.U1)] bool bReverse)
	{
	}

	/// <summary>
	/// The map core has the same layout as the sequence core: count at 44, begin at 36, end at 40.
	/// </summary>
	internal static unsafe uint MapSize(MapCore* self)
	{
		return (uint) * (int*)((nint)self + 44);
	}

	internal static unsafe void* MapBegin(MapCore* self)
	{
		return *(void**)((nint)self + 36);
	}

	internal static unsafe void* MapEnd(MapCore* self)
	{
		return *(void**)((nint)self + 40);
	}

	internal static unsafe void* MapInsert(MapCore* self, void** rPos, MapNode** rElement)
	{
		return MapInsertImpl(self, rPos, rElement);
	}

	/// <summary>
	/// GetSlotFd returns the address of the slot for rPos, through which the stored MapNode* can be
	/// read or replaced.
	/// </summary>
	internal static unsafe MapNode** MapFindSlot(MapCore* self, void** rPos)
	{
		return GetSlotFd(self, rPos);
	}

	internal static unsafe MapNode* MapGetAt(MapCore* self, void** rPos)
	{
		return MapGetAtImpl(self, rPos);
	}

	internal static unsafe void MapPushBack(MapCore* self, MapNode** rElemen)
	{
		MapPushBackImpl(self, rElemen);
	}

	internal static unsafe void MapSwap(MapCore* self, void** rPos1, void** rPos2)
	{
		MapSwapImpl(self, rPos1, rPos2);
	}

	/// <summary>
	/// Moves a single MapNode pointer as one 32-bit value.
	/// </summary>
	internal static unsafe void MapCopy(MapCore* self, MapNode** pDestData, MapNode** pSrcData, uint uCount, [MarshalAs(UnmanagedType.U1)] bool bReverse)
	{
		*(int*)pDestData = *(int*)pSrcData;
	}

	/// <summary>
	/// Builds a MapNodeAlloc in a 52-byte block through InitMapNodeAlloc and returns it typed as a
	/// MapOwner*. A null allocation gives null, and a throwing initialiser causes the block to be
	/// deleted.
	/// </summary>
	internal static unsafe MapOwner* CreateMapOwner(MapNodeAlloc* self)
	{
		MapNodeAlloc* ptr = (MapNodeAlloc*)@new(52u);
		bool flag = false;
		MapNodeAlloc* result;
		try
		{
			if (ptr != null)
			{
				result = InitMapNodeAlloc(ptr);
				flag = true;
			}
			else
			{
				result = null;
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				delete(ptr);
			}
		}
		return (MapOwner*)result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool MapNodeAllocEquals(MapNodeAlloc* self, MapNode** rElement1, MapNode** rElement2)
	{
		// Equality and order for map nodes compare the pointer values: identity for Equals,
		// unsigned address order for Less.
		return *(int*)rElement1 == *(int*)rElement2;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool MapNodeAllocLess(MapNodeAlloc* self, MapNode** rElement1, MapNode** rElement2)
	{
		return (uint)*(int*)rElement1 < (uint)*(int*)rElement2;
	}

	/// <summary>
	/// Sets the container field at offset 32 of the class-ID owner, the same offset the other
	/// owners use.
	/// </summary>
	internal static unsafe void SetOwnerAssign(ClassIdContainer* self, ClassIdContainer* pContainer)
	{
		*(ClassIdContainer**)((nint)self + 32) = pContainer;
	}

	/// <summary>
	/// Returns false for any pair of IDs; SetNodeEquals and SetNodeLess compare the numbers
	/// themselves.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool SetOwnerEqualsStub(ClassIdContainer* self, uint* rElement1, uint* rElement2)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool SetOwnerLessStub(ClassIdContainer* self, uint* rElement1, uint* rElement2)
	{
		return false;
	}

	/// <summary>
	/// The class-ID owner's hooks have empty bodies and change nothing.
	/// </summary>
	internal static unsafe void SetOwnerInsertHook(ClassIdContainer* self, uint* pData, void* posStart, uint uCount)
	{
	}

	internal static unsafe void SetOwnerEraseHook(ClassIdContainer* self, uint* pData, void* posStartOld, uint uCount)
	{
	}

	internal static unsafe void SetOwnerRemoveHook(ClassIdContainer* self, uint* rData)
	{
	}

	internal static unsafe void SetOwnerCopyHook(ClassIdContainer* self, uint* pDestData, uint* pSrcData, uint uCount, [MarshalAs(UnmanagedType.U1)] bool bReverse)
	{
	}

	/// <summary>
	/// The set core uses the same layout as the other cores: count at 44, begin at 36, end at 40.
	/// </summary>
	internal static unsafe uint SetSize(SetCore* self)
	{
		return (uint) * (int*)((nint)self + 44);
	}

	internal static unsafe void* SetBegin(SetCore* self)
	{
		return *(void**)((nint)self + 36);
	}

	internal static unsafe void* SetEnd(SetCore* self)
	{
		return *(void**)((nint)self + 40);
	}

	/// <summary>
	/// Elements here are unsigned integers, so rElement points at the number itself rather than at
	/// a pointer to an object.
	/// </summary>
	internal static unsafe void* SetInsert(SetCore* self, void** rPos, uint* rElement)
	{
		return SetInsertImpl(self, rPos, rElement);
	}

	internal static unsafe uint* SetFindSlot(SetCore* self, void** rPos)
	{
		return GetUintSlot(self, rPos);
	}

	/// <summary>
	/// Returns the number at rPos by value, whereas SetFindSlot returns the address of the slot
	/// that holds it.
	/// </summary>
	internal static unsafe uint SetGetAt(SetCore* self, void** rPos)
	{
		return SetGetAtImpl(self, rPos);
	}

	internal static unsafe void SetPushBack(SetCore* self, uint* rElemen)
	{
		SetPushBackImpl(self, rElemen);
	}

	internal static unsafe void SetSwap(SetCore* self, void** rPos1, void** rPos2)
	{
		SetSwapImpl(self, rPos1, rPos2);
	}

	/// <summary>
	/// A 32-bit copy moves a whole uint element.
	/// </summary>
	internal static unsafe void SetCopy(SetCore* self, uint* pDestData, uint* pSrcData, uint uCount, [MarshalAs(UnmanagedType.U1)] bool bReverse)
	{
		*(int*)pDestData = *(int*)pSrcData;
	}

	/// <summary>
	/// Uses a 48-byte block, 4 bytes smaller than the list and sequence nodes, initialised by
	/// InitSetNode. Failure handling is the same as in the other factories.
	/// </summary>
	internal static unsafe ClassIdContainer* CreateSetNode(RecordFf* self)
	{
		RecordFf* ptr = (RecordFf*)@new(48u);
		bool flag = false;
		RecordFf* result;
		try
		{
			if (ptr != null)
			{
				result = InitSetNode(ptr);
				flag = true;
			}
			else
			{
				result = null;
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				delete(ptr);
			}
		}
		return (ClassIdContainer*)result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool SetNodeEquals(RecordFf* self, uint* rElement1, uint* rElement2)
	{
		// Compares the stored numbers directly, so two equal IDs match.
		return *(int*)rElement1 == *(int*)rElement2;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool SetNodeLess(RecordFf* self, uint* rElement1, uint* rElement2)
	{
		// The value is read as signed and cast to unsigned, which gives plain unsigned order: 5
		// sorts before 4000000000, although the latter read as signed would be negative.
		return (uint)*(int*)rElement1 < (uint)*(int*)rElement2;
	}

	/// <summary>
	/// Links a plugin-list node to its container through the field at offset 32.
	/// </summary>
	internal static unsafe void SetPluginListOwner(OwnerFk* self, OwnerFk* pContainer)
	{
		*(OwnerFk**)((nint)self + 32) = pContainer;
	}

	/// <summary>
	/// Returns false for any pair of plugins; PluginListAllocEquals and PluginListAllocLess compare
	/// by pointer value.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool PluginListEqualsStub(OwnerFk* self, CJPlugin** rElement1, CJPlugin** rElement2)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool PluginListLessStub(OwnerFk* self, CJPlugin** rElement1, CJPlugin** rElement2)
	{
		return false;
	}

	/// <summary>
	/// The plugin-list hooks have empty bodies and leave all state unchanged.
	/// </summary>
	internal static unsafe void PluginListInsertHook(OwnerFk* self, CJPlugin** pData, void* posStart, uint uCount)
	{
	}

	internal static unsafe void PluginListEraseHook(OwnerFk* self, CJPlugin** pData, void* posStartOld, uint uCount)
	{
	}

	internal static unsafe void PluginListRemoveHook(OwnerFk* self, CJPlugin** rData)
	{
	}

	internal static unsafe void PluginListCopyHook(OwnerFk* self, CJPlugin** pDestData, CJPlugin** pSrcData, uint uCount, [MarshalAs(UnmanagedType.U1)] bool bReverse)
	{
	}

	/// <summary>
	/// Count, begin and end come from offsets 44, 36 and 40, as in the other cores.
	/// </summary>
	internal static unsafe uint PluginListSize(PluginListCore* self)
	{
		return (uint) * (int*)((nint)self + 44);
	}

	internal static unsafe void* PluginListBegin(PluginListCore* self)
	{
		return *(void**)((nint)self + 36);
	}

	internal static unsafe void* PluginListEnd(PluginListCore* self)
	{
		return *(void**)((nint)self + 40);
	}

	internal static unsafe void* PluginListInsert(PluginListCore* self, void** rPos, CJPlugin** rElement)
	{
		return PluginListInsertImpl(self, rPos, rElement);
	}

	/// <summary>
	/// GetPluginSlot returns the slot address for rPos, whereas PluginListGetAt returns the
	/// CJPlugin* stored there.
	/// </summary>
	internal static unsafe CJPlugin** PluginListFindSlot(PluginListCore* self, void** rPos)
	{
		return GetPluginSlot(self, rPos);
	}

	internal static unsafe CJPlugin* PluginListGetAt(PluginListCore* self, void** rPos)
	{
		return PluginListGetAtImpl(self, rPos);
	}

	internal static unsafe void PluginListPushBack(PluginListCore* self, CJPlugin** rElemen)
	{
		PluginListPushBackImpl(self, rElemen);
	}

	internal static unsafe void PluginListSwap(PluginListCore* self, void** rPos1, void** rPos2)
	{
		PluginListSwapImpl(self, rPos1, rPos2);
	}

	/// <summary>
	/// Moves one CJPlugin pointer as a single 32-bit value.
	/// </summary>
	internal static unsafe void PluginListCopy(PluginListCore* self, CJPlugin** pDestData, CJPlugin** pSrcData, uint uCount, [MarshalAs(UnmanagedType.U1)] bool bReverse)
	{
		*(int*)pDestData = *(int*)pSrcData;
	}

	/// <summary>
	/// Allocates 52 bytes, initialises them with InitPluginListAlloc and returns them typed as an
	/// OwnerFk*. A null allocation yields null, and a throwing initialiser causes the block to be
	/// deleted.
	/// </summary>
	internal static unsafe OwnerFk* CreatePluginListAlloc(PluginListAlloc* self)
	{
		PluginListAlloc* ptr = (PluginListAlloc*)@new(52u);
		bool flag = false;
		PluginListAlloc* result;
		try
		{
			if (ptr != null)
			{
				result = InitPluginListAlloc(ptr);
				flag = true;
			}
			else
			{
				result = null;
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				delete(ptr);
			}
		}
		return (OwnerFk*)result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool PluginListAllocEquals(PluginListAlloc* self, CJPlugin** rElement1, CJPlugin** rElement2)
	{
		// Plugins compare by identity here, and the Less below orders them by unsigned address.
		return *(int*)rElement1 == *(int*)rElement2;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool PluginListAllocLess(PluginListAlloc* self, CJPlugin** rElement1, CJPlugin** rElement2)
	{
		return (uint)*(int*)rElement1 < (uint)*(int*)rElement2;
	}

	/// <summary>
	/// Reset and Clear for the plugin table have empty bodies. The settings object is released or
	/// deleted only by PluginTableReleaseAll and PluginTableFreeAll.
	/// </summary>
	internal static unsafe void PluginTableReset(PluginTable* self)
	{
	}

	internal static unsafe void PluginTableClear(PluginTable* self)
	{
	}

	internal static unsafe void PluginTableReleaseAll(PluginTableHandle* self)
	{
		// Reads the settings slot twice, once to test and once to pass on. A nonzero 32-bit value
		// goes to ReleaseReference; an empty slot is left alone. The slot itself is not cleared.
		if (*(int*)GetSettingsPrivSlot((PluginTable*)self) != 0)
		{
			ReleaseReference(*(int*)GetSettingsPrivSlot((PluginTable*)self));
		}
	}

	/// <summary>
	/// Deletes the settings object through DeleteObject when the slot is non-null. The slot keeps
	/// its pointer after the call.
	/// </summary>
	internal static unsafe void PluginTableFreeAll(PluginTableHandle* self)
	{
		CJSettings.CJSettingsPriv** ptr = GetSettingsPrivSlot((PluginTable*)self);
		CJSettings.CJSettingsPriv* ptr2 = *ptr;
		if (ptr2 != null)
		{
			DeleteObject(ptr2);
		}
	}

	/// <summary>
	/// Links a translator node to its container through the field at offset 32.
	/// </summary>
	internal static unsafe void SetTranslatorOwner(OwnerGc* self, OwnerGc* pContainer)
	{
		*(OwnerGc**)((nint)self + 32) = pContainer;
	}

	/// <summary>
	/// Returns false for any pair; TranslatorAllocEquals and TranslatorAllocLess compare
	/// translators by pointer value.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TranslatorOwnerEqualsStub(OwnerGc* self, QTranslator** rElement1, QTranslator** rElement2)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TranslatorOwnerLessStub(OwnerGc* self, QTranslator** rElement1, QTranslator** rElement2)
	{
		return false;
	}

	/// <summary>
	/// The translator owner's hooks have empty bodies and change nothing.
	/// </summary>
	internal static unsafe void TranslatorOwnerInsertHook(OwnerGc* self, QTranslator** pData, void* posStart, uint uCount)
	{
	}

	internal static unsafe void TranslatorOwnerEraseHook(OwnerGc* self, QTranslator** pData, void* posStartOld, uint uCount)
	{
	}

	internal static unsafe void TranslatorOwnerRemoveHook(OwnerGc* self, QTranslator** rData)
	{
	}

	internal static unsafe void TranslatorOwnerCopyHook(OwnerGc* self, QTranslator** pDestData, QTranslator** pSrcData, uint uCount, [MarshalAs(UnmanagedType.U1)] bool bReverse)
	{
	}

	/// <summary>
	/// The translator core has the same layout as the other cores: count at 44, begin at 36, end at
	/// 40.
	/// </summary>
	internal static unsafe uint TranslatorSize(TranslatorCore* self)
	{
		return (uint) * (int*)((nint)self + 44);
	}

	internal static unsafe void* TranslatorBegin(TranslatorCore* self)
	{
		return *(void**)((nint)self + 36);
	}

	internal static unsafe void* TranslatorEnd(TranslatorCore* self)
	{
		return *(void**)((nint)self + 40);
	}

	internal static unsafe void* TranslatorInsert(TranslatorCore* self, void** rPos, QTranslator** rElement)
	{
		return TranslatorInsertImpl(self, rPos, rElement);
	}

	/// <summary>
	/// GetTranslatorSlot returns the slot address for rPos, so the stored QTranslator* can be
	/// replaced through it.
	/// </summary>
	internal static unsafe QTranslator** TranslatorFindSlot(TranslatorCore* self, void** rPos)
	{
		return GetTranslatorSlot(self, rPos);
	}

	internal static unsafe QTranslator* TranslatorGetAt(TranslatorCore* self, void** rPos)
	{
		return TranslatorGetAtImpl(self, rPos);
	}

	internal static unsafe void TranslatorPushBack(TranslatorCore* self, QTranslator** rElemen)
	{
		TranslatorPushBackImpl(self, rElemen);
	}

	internal static unsafe void TranslatorSwap(TranslatorCore* self, void** rPos1, void** rPos2)
	{
		TranslatorSwapImpl(self, rPos1, rPos2);
	}

	/// <summary>
	/// Moves one translator pointer as a single 32-bit value.
	/// </summary>
	internal static unsafe void TranslatorCopy(TranslatorCore* self, QTranslator** pDestData, QTranslator** pSrcData, uint uCount, [MarshalAs(UnmanagedType.U1)] bool bReverse)
	{
		*(int*)pDestData = *(int*)pSrcData;
	}

	/// <summary>
	/// Allocates a 52-byte RecordFz, initialises it through InitTranslatorAlloc and returns it as
	/// an OwnerGc*. Null and exception handling match the other factories.
	/// </summary>
	internal static unsafe OwnerGc* CreateTranslatorAlloc(RecordFz* self)
	{
		RecordFz* ptr = (RecordFz*)@new(52u);
		bool flag = false;
		RecordFz* result;
		try
		{
			if (ptr != null)
			{
				result = InitTranslatorAlloc(ptr);
				flag = true;
			}
			else
			{
				result = null;
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				delete(ptr);
			}
		}
		return (OwnerGc*)result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TranslatorAllocEquals(RecordFz* self, QTranslator** rElement1, QTranslator** rElement2)
	{
		// Translators are equal only when both slots hold the same pointer; Less below orders them
		// by unsigned address.
		return *(int*)rElement1 == *(int*)rElement2;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TranslatorAllocLess(RecordFz* self, QTranslator** rElement1, QTranslator** rElement2)
	{
		return (uint)*(int*)rElement1 < (uint)*(int*)rElement2;
	}

	/// <summary>
	/// Reset and Clear for the control object pointer have empty bodies.
	/// </summary>
	internal static unsafe void CtrlObjectReset(CtrlObjectPtr* self)
	{
	}

	internal static unsafe void CtrlObjectClear(CtrlObjectPtr* self)
	{
	}

	/// <summary>
	/// Gets the plugin pointer held by another smart pointer through GetCtrlPluginPointer and
	/// attaches it to self with CtrlObjectAttach. Returns self, so calls can be chained like an
	/// assignment.
	/// </summary>
	internal static unsafe CtrlSmartPtr* CtrlAssign(CtrlSmartPtr* self, CtrlSmartPtr* rSmartPtr)
	{
		CtrlObjectAttach((CtrlObjectPtr*)self, (CJObjectBase*)GetCtrlPluginPointer((CtrlObjectPtr*)rSmartPtr));
		return self;
	}

	/// <summary>
	/// Same as the overload above, but the source is a raw CtrlObjectPtr rather than another smart
	/// pointer.
	/// </summary>
	internal static unsafe CtrlSmartPtr* CtrlAssign(CtrlSmartPtr* self, CtrlObjectPtr* rObjectPtr)
	{
		CtrlObjectAttach((CtrlObjectPtr*)self, (CJObjectBase*)GetCtrlPluginPointer(rObjectPtr));
		return self;
	}

	/// <summary>
	/// Attaches the given CJObject directly, with no pointer lookup, and returns self.
	/// </summary>
	internal static unsafe CtrlSmartPtr* CtrlAssign(CtrlSmartPtr* self, CJObject* pObject)
	{
		CtrlObjectAttach((CtrlObjectPtr*)self, (CJObjectBase*)pObject);
		return self;
	}

	/// <summary>
	/// Reads the control-plugin slot as a 32-bit value and releases one reference only when it is
	/// nonzero. The slot keeps its value afterwards.
	/// </summary>
	internal static unsafe void CtrlDecRef(CtrlSmartPtr* self)
	{
		CJCtrlPlugin** ptr = GetCtrlPluginSlot((CtrlObjectPtr*)self);
		if (*(int*)ptr != 0)
		{
			ReleaseReference(*(int*)ptr);
		}
	}

	/// <summary>
	/// Deleting counterpart of CtrlDecRef: passes the same slot's pointer to DeleteObject when it
	/// is non-null, and leaves the slot unchanged.
	/// </summary>
	internal static unsafe void CtrlDeleteIfSet(CtrlSmartPtr* self)
	{
		CJCtrlPlugin** ptr = GetCtrlPluginSlot((CtrlObjectPtr*)self);
		CJCtrlPlugin* ptr2 = *ptr;
		if (ptr2 != null)
		{
			DeleteObject(ptr2);
		}
	}

	/// <summary>
	/// Links a control-plugin node to its container through the field at offset 32.
	/// </summary>
	internal static unsafe void SetCtrlOwner(CtrlOwner* self, CtrlOwner* pContainer)
	{
		*(CtrlOwner**)((nint)self + 32) = pContainer;
	}

	/// <summary>
	/// Returns false for any pair; CtrlAllocEquals and CtrlAllocLess compare control plugins by
	/// pointer value.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool CtrlOwnerEqualsStub(CtrlOwner* self, CJCtrlPlugin** rElement1, CJCtrlPlugin** rElement2)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool CtrlOwnerLessStub(CtrlOwner* self, CJCtrlPlugin** rElement1, CJCtrlPlugin** rElement2)
	{
		return false;
	}

	/// <summary>
	/// The control owner's hooks have empty bodies and change nothing.
	/// </summary>
	internal static unsafe void CtrlOwnerInsertHook(CtrlOwner* self, CJCtrlPlugin** pData, void* posStart, uint uCount)
	{
	}

	internal static unsafe void CtrlOwnerEraseHook(CtrlOwner* self, CJCtrlPlugin** pData, void* posStartOld, uint uCount)
	{
	}

	internal static unsafe void CtrlOwnerRemoveHook(CtrlOwner* self, CJCtrlPlugin** rData)
	{
	}

	internal static unsafe void CtrlOwnerCopyHook(CtrlOwner* self, CJCtrlPlugin** pDestData, CJCtrlPlugin** pSrcData, uint uCount, [MarshalAs(UnmanagedType.U1)] bool bReverse)
	{
	}

	/// <summary>
	/// Count, begin and end come from offsets 44, 36 and 40, as in every core here.
	/// </summary>
	internal static unsafe uint CtrlSize(CtrlCore* self)
	{
		return (uint) * (int*)((nint)self + 44);
	}

	internal static unsafe void* CtrlBegin(CtrlCore* self)
	{
		return *(void**)((nint)self + 36);
	}

	internal static unsafe void* CtrlEnd(CtrlCore* self)
	{
		return *(void**)((nint)self + 40);
	}

	internal static unsafe void* CtrlInsert(CtrlCore* self, void** rPos, CJCtrlPlugin** rElement)
	{
		return CtrlInsertImpl(self, rPos, rElement);
	}

	/// <summary>
	/// GetCtrlPluginSlotB returns the slot address for rPos, whereas CtrlGetAt returns the
	/// CJCtrlPlugin* stored there.
	/// </summary>
	internal static unsafe CJCtrlPlugin** CtrlFindSlot(CtrlCore* self, void** rPos)
	{
		return GetCtrlPluginSlotB(self, rPos);
	}

	internal static unsafe CJCtrlPlugin* CtrlGetAt(CtrlCore* self, void** rPos)
	{
		return CtrlGetAtImpl(self, rPos);
	}

	internal static unsafe void CtrlPushBack(CtrlCore* self, CJCtrlPlugin** rElemen)
	{
		CtrlPushBackImpl(self, rElemen);
	}

	internal static unsafe void CtrlSwap(CtrlCore* self, void** rPos1, void** rPos2)
	{
		CtrlSwapImpl(self, rPos1, rPos2);
	}

	/// <summary>
	/// Moves one control-plugin pointer as a single 32-bit value.
	/// </summary>
	internal static unsafe void CtrlCopy(CtrlCore* self, CJCtrlPlugin** pDestData, CJCtrlPlugin** pSrcData, uint uCount, [MarshalAs(UnmanagedType.U1)] bool bReverse)
	{
		*(int*)pDestData = *(int*)pSrcData;
	}

	/// <summary>
	/// Allocates 52 bytes, initialises them with InitCtrlAlloc and returns them as a CtrlOwner*. A
	/// null allocation yields null, and a throwing initialiser causes the block to be deleted.
	/// </summary>
	internal static unsafe CtrlOwner* CreateCtrlAlloc(CtrlAlloc* self)
	{
		CtrlAlloc* ptr = (CtrlAlloc*)@new(52u);
		bool flag = false;
		CtrlAlloc* result;
		try
		{
			if (ptr != null)
			{
				result = InitCtrlAlloc(ptr);
				flag = true;
			}
			else
			{
				result = null;
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				delete(ptr);
			}
		}
		return (CtrlOwner*)result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool CtrlAllocEquals(CtrlAlloc* self, CJCtrlPlugin** rElement1, CJCtrlPlugin** rElement2)
	{
		// Control plugins compare by identity, and Less below orders them by unsigned address.
		return *(int*)rElement1 == *(int*)rElement2;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool CtrlAllocLess(CtrlAlloc* self, CJCtrlPlugin** rElement1, CJCtrlPlugin** rElement2)
	{
		return (uint)*(int*)rElement1 < (uint)*(int*)rElement2;
	}

	/// <summary>
	/// Links an action-handler node to its container through the field at offset 32.
	/// </summary>
	internal static unsafe void SetActionOwner(ActionOwner* self, ActionOwner* pContainer)
	{
		*(ActionOwner**)((nint)self + 32) = pContainer;
	}

	/// <summary>
	/// Returns false for any pair; ActionAllocEquals and ActionAllocLess compare handlers by
	/// pointer value.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ActionOwnerEqualsStub(ActionOwner* self, CJHiActionHandler** rElement1, CJHiActionHandler** rElement2)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ActionOwnerLessStub(ActionOwner* self, CJHiActionHandler** rElement1, CJHiActionHandler** rElement2)
	{
		return false;
	}

	/// <summary>
	/// The action owner's hooks have empty bodies and leave all state unchanged.
	/// </summary>
	internal static unsafe void ActionOwnerInsertHook(ActionOwner* self, CJHiActionHandler** pData, void* posStart, uint uCount)
	{
	}

	internal static unsafe void ActionOwnerEraseHook(ActionOwner* self, CJHiActionHandler** pData, void* posStartOld, uint uCount)
	{
	}

	internal static unsafe void ActionOwnerRemoveHook(ActionOwner* self, CJHiActionHandler** rData)
	{
	}

	internal static unsafe void ActionOwnerCopyHook(ActionOwner* self, CJHiActionHandler** pDestData, CJHiActionHandler** pSrcData, uint uCount, [MarshalAs(UnmanagedType.U1)] bool bReverse)
	{
	}

	/// <summary>
	/// The action core has the same layout: count at 44, begin at 36, end at 40.
	/// </summary>
	internal static unsafe uint ActionSize(ActionCore* self)
	{
		return (uint) * (int*)((nint)self + 44);
	}

	internal static unsafe void* ActionBegin(ActionCore* self)
	{
		return *(void**)((nint)self + 36);
	}

	internal static unsafe void* ActionEnd(ActionCore* self)
	{
		return *(void**)((nint)self + 40);
	}

	internal static unsafe void* ActionInsert(ActionCore* self, void** rPos, CJHiActionHandler** rElement)
	{
		return ActionInsertImpl(self, rPos, rElement);
	}

	/// <summary>
	/// GetActionHandlerSlot returns the slot address for rPos, through which the stored handler
	/// pointer can be replaced.
	/// </summary>
	internal static unsafe CJHiActionHandler** ActionFindSlot(ActionCore* self, void** rPos)
	{
		return GetActionHandlerSlot(self, rPos);
	}

	internal static unsafe CJHiActionHandler* ActionGetAt(ActionCore* self, void** rPos)
	{
		return ActionGetAtImpl(self, rPos);
	}

	internal static unsafe void ActionPushBack(ActionCore* self, CJHiActionHandler** rElemen)
	{
		ActionPushBackImpl(self, rElemen);
	}

	internal static unsafe void ActionSwap(ActionCore* self, void** rPos1, void** rPos2)
	{
		ActionSwapImpl(self, rPos1, rPos2);
	}

	/// <summary>
	/// Moves one action-handler pointer as a single 32-bit value.
	/// </summary>
	internal static unsafe void ActionCopy(ActionCore* self, CJHiActionHandler** pDestData, CJHiActionHandler** pSrcData, uint uCount, [MarshalAs(UnmanagedType.U1)] bool bReverse)
	{
		*(int*)pDestData = *(int*)pSrcData;
	}

	/// <summary>
	/// Allocates a 52-byte ActionAlloc, initialises it with InitActionAlloc and returns it as an
	/// ActionOwner*. Null and exception handling match the other factories.
	/// </summary>
	internal static unsafe ActionOwner* CreateActionAlloc(ActionAlloc* self)
	{
		ActionAlloc* ptr = (ActionAlloc*)@new(52u);
		bool flag = false;
		ActionAlloc* result;
		try
		{
			if (ptr != null)
			{
				result = InitActionAlloc(ptr);
				flag = true;
			}
			else
			{
				result = null;
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				delete(ptr);
			}
		}
		return (ActionOwner*)result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ActionAllocEquals(ActionAlloc* self, CJHiActionHandler** rElement1, CJHiActionHandler** rElement2)
	{
		// Handlers compare by identity, and Less below orders them by unsigned address.
		return *(int*)rElement1 == *(int*)rElement2;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ActionAllocLess(ActionAlloc* self, CJHiActionHandler** rElement1, CJHiActionHandler** rElement2)
	{
		return (uint)*(int*)rElement1 < (uint)*(int*)rElement2;
	}

	/// <summary>
	/// The three ObjectAssign overloads mirror the CtrlAssign trio: they get the pointer through
	/// GetObjectPointer where needed, attach it with ObjectAttach on the LevelNineObject view of
	/// self, and return self.
	/// </summary>
	internal static unsafe ObjectSmartPtr* ObjectAssign(ObjectSmartPtr* self, ObjectSmartPtr* rSmartPtr)
	{
		ObjectAttach((LevelNineObject*)self, (CJObjectBase*)GetObjectPointer((LevelNineObject*)rSmartPtr));
		return self;
	}

	internal static unsafe ObjectSmartPtr* ObjectAssign(ObjectSmartPtr* self, LevelNineObject* rObjectPtr)
	{
		ObjectAttach((LevelNineObject*)self, (CJObjectBase*)GetObjectPointer(rObjectPtr));
		return self;
	}

	/// <summary>
	/// The raw CJObject overload attaches the object directly, with no pointer lookup.
	/// </summary>
	internal static unsafe ObjectSmartPtr* ObjectAssign(ObjectSmartPtr* self, CJObject* pObject)
	{
		ObjectAttach((LevelNineObject*)self, (CJObjectBase*)pObject);
		return self;
	}

	/// <summary>
	/// Releases one reference to the object when its slot holds a nonzero 32-bit value, and leaves
	/// the slot as it was.
	/// </summary>
	internal static unsafe void ObjectDecRef(ObjectSmartPtr* self)
	{
		CJObject** ptr = GetObjectPointerSlot((LevelNineObject*)self);
		if (*(int*)ptr != 0)
		{
			ReleaseReference(*(int*)ptr);
		}
	}

	/// <summary>
	/// Deletes the object in the same slot when it is non-null; the slot is not reset.
	/// </summary>
	internal static unsafe void ObjectDeleteIfSet(ObjectSmartPtr* self)
	{
		CJObject** ptr = GetObjectPointerSlot((LevelNineObject*)self);
		CJObject* ptr2 = *ptr;
		if (ptr2 != null)
		{
			DeleteObject(ptr2);
		}
	}

	/// <summary>
	/// Reads the pointer stored 4 bytes into self. DataProviderGetOwner reads the same field, so
	/// the two always return the same object.
	/// </summary>
	internal static unsafe VJHiDataProviderCBReco* DataProviderGetCurrent(DataProviderCbRef* self)
	{
		return *(VJHiDataProviderCBReco**)((nint)self + 4);
	}

	internal static unsafe VJHiDataProviderCBReco* DataProviderGetOwner(DataProviderCbRef* self)
	{
		return *(VJHiDataProviderCBReco**)((nint)self + 4);
	}

	/// <summary>
	/// Reset and Clear hooks for the data-provider holder have empty bodies.
	/// </summary>
	internal static unsafe void DataProviderResetHook(DataProviderCbRef* self)
	{
	}

	internal static unsafe void DataProviderClearHook(DataProviderCbRef* self)
	{
	}

	/// <summary>
	/// This holder has only the raw CJObject overload: it attaches through DataProviderAttach and
	/// returns self.
	/// </summary>
	internal static unsafe DataProviderRef* DataProviderAssign(DataProviderRef* self, CJObject* pObject)
	{
		DataProviderAttach((DataProviderCbRef*)self, (CJObjectBase*)pObject);
		return self;
	}

	/// <summary>
	/// Looks up the callback slot twice, testing it and then releasing its nonzero 32-bit value
	/// through ReleaseReference. A zero slot makes this a no-op.
	/// </summary>
	internal static unsafe void DataProviderDecRef(DataProviderRef* self)
	{
		if (*(int*)GetDataProviderCbSlot((DataProviderCbRef*)self) != 0)
		{
			ReleaseReference(*(int*)GetDataProviderCbSlot((DataProviderCbRef*)self));
		}
	}

	/// <summary>
	/// Deletes the callback object held in the slot when it is non-null; the slot keeps its
	/// pointer.
	/// </summary>
	internal static unsafe void DataProviderDeleteIfSet(DataProviderRef* self)
	{
		VJHiDataProviderCBReco** ptr = GetDataProviderCbSlot((DataProviderCbRef*)self);
		VJHiDataProviderCBReco* ptr2 = *ptr;
		if (ptr2 != null)
		{
			DeleteObject(ptr2);
		}
	}

	/// <summary>
	/// As with the data provider, Current and Owner both return the pointer stored 4 bytes into the
	/// holder.
	/// </summary>
	internal static unsafe VJHiCaptionManager* CaptionManagerCurrent(CaptionHolder* self)
	{
		return *(VJHiCaptionManager**)((nint)self + 4);
	}

	internal static unsafe VJHiCaptionManager* CaptionManagerOwner(CaptionHolder* self)
	{
		return *(VJHiCaptionManager**)((nint)self + 4);
	}

	/// <summary>
	/// The caption holder's Reset and Clear hooks have empty bodies.
	/// </summary>
	internal static unsafe void CaptionResetHook(CaptionHolder* self)
	{
	}

	internal static unsafe void CaptionClearHook(CaptionHolder* self)
	{
	}

	/// <summary>
	/// Releases one reference to the caption manager when its slot is nonzero; an empty slot is
	/// skipped.
	/// </summary>
	internal static unsafe void CaptionDecRef(CaptionRef* self)
	{
		if (*(int*)GetCaptionManagerSlot((CaptionHolder*)self) != 0)
		{
			ReleaseReference(*(int*)GetCaptionManagerSlot((CaptionHolder*)self));
		}
	}

	/// <summary>
	/// Deletes the caption manager when its slot holds a non-null pointer, and leaves the slot
	/// unchanged.
	/// </summary>
	internal static unsafe void CaptionDeleteIfSet(CaptionRef* self)
	{
		VJHiCaptionManager** ptr = GetCaptionManagerSlot((CaptionHolder*)self);
		VJHiCaptionManager* ptr2 = *ptr;
		if (ptr2 != null)
		{
			DeleteObject(ptr2);
		}
	}

	/// <summary>
	/// Current and Owner for the finding holder read the same field, 4 bytes into self.
	/// </summary>
	internal static unsafe VJHiManagerFinding* FindingManagerCurrent(FindingHolder* self)
	{
		return *(VJHiManagerFinding**)((nint)self + 4);
	}

	internal static unsafe VJHiManagerFinding* FindingManagerOwner(FindingHolder* self)
	{
		return *(VJHiManagerFinding**)((nint)self + 4);
	}

	/// <summary>
	/// The finding holder's Reset and Clear hooks have empty bodies.
	/// </summary>
	internal static unsafe void FindingResetHook(FindingHolder* self)
	{
	}

	internal static unsafe void FindingClearHook(FindingHolder* self)
	{
	}

	/// <summary>
	/// Releases one reference to the finding manager only when its slot holds a nonzero value.
	/// </summary>
	internal static unsafe void FindingDecRef(FindingRef* self)
	{
		if (*(int*)GetManagerFindingSlot((FindingHolder*)self) != 0)
		{
			ReleaseReference(*(int*)GetManagerFindingSlot((FindingHolder*)self));
		}
	}

	/// <summary>
	/// Deletes the finding manager when its slot is non-null; the slot keeps its pointer.
	/// </summary>
	internal static unsafe void FindingDeleteIfSet(FindingRef* self)
	{
		VJHiManagerFinding** ptr = GetManagerFindingSlot((FindingHolder*)self);
		VJHiManagerFinding* ptr2 = *ptr;
		if (ptr2 != null)
		{
			DeleteObject(ptr2);
		}
	}

	/// <summary>
	/// ProviderGetCurrent and ProviderGetOwner both return the VJHiDataProvider pointer stored 4
	/// bytes into the handle.
	/// </summary>
	internal static unsafe VJHiDataProvider* ProviderGetCurrent(FamilyTwoHandle* self)
	{
		return *(VJHiDataProvider**)((nint)self + 4);
	}

	internal static unsafe VJHiDataProvider* ProviderGetOwner(FamilyTwoHandle* self)
	{
		return *(VJHiDataProvider**)((nint)self + 4);
	}
}
