internal partial class Module1 {
	/// <summary>
	/// Reads the element count of the action handler list as the 32-bit value stored 44 bytes into
	/// the object and returns it as unsigned, so a stored -1 comes back as 4294967295. The header
	/// keeps data at offset 36, capacity at 40 and count at 44. The interaction, interactor,
	/// context menu and vis list accessors below read the same layout.
	/// </summary>
	internal static unsafe uint ActionHandlerListCount(ObjectLevel29* self)
	{
		return (uint)(*(int*)((nint)self + 44));
	}
	/// <summary>
	/// Returns the 32-bit value at offset 36 widened into a pointer. Data, Capacity and Count all
	/// read the same header, so a change to that layout has to be made in all three and in their
	/// counterparts for the other list types.
	/// </summary>
	internal static unsafe void* ActionHandlerListData(ObjectLevel29* self)
	{
		return (void*)*(int*)((nint)self + 36);
	}
	/// <summary>
	/// Reads the 32-bit value at offset 40 in the same way as the data accessor and returns it
	/// unchanged as a pointer; nothing is computed from it here.
	/// </summary>
	internal static unsafe void* ActionHandlerListCapacity(ObjectLevel29* self)
	{
		return (void*)*(int*)((nint)self + 40);
	}
	/// <summary>
	/// Insertion is delegated to gjt with the position and element slots passed through unchanged,
	/// and gjt's return value is handed back as is.
	/// </summary>
	internal static unsafe void* ActionHandlerListInsertAt(ObjectLevel29* self, void** rPos, CJHiActionHandler** rElement)
	{
		return gjt(self, rPos, rElement);
	}
	/// <summary>
	/// Slot lookup returns the address of an element through gjo, while ItemAt returns the element
	/// itself through gjp. Code that needs to write into the list has to use this one.
	/// </summary>
	internal static unsafe CJHiActionHandler** ActionHandlerListSlotAt(ObjectLevel29* self, void** rPos)
	{
		return gjo(self, rPos);
	}
	internal static unsafe CJHiActionHandler* ActionHandlerListItemAt(ObjectLevel29* self, void** rPos)
	{
		return gjp(self, rPos);
	}
	/// <summary>
	/// Removal is keyed by an element slot rather than by a position, and the slot goes straight to
	/// gjn.
	/// </summary>
	internal static unsafe void ActionHandlerListRemoveAt(ObjectLevel29* self, CJHiActionHandler** rElemen)
	{
		gjn(self, rElemen);
	}
	/// <summary>
	/// Swapping two positions is forwarded to gjs with both position slots unchanged.
	/// </summary>
	internal static unsafe void ActionHandlerListSwapAt(ObjectLevel29* self, void** rPos1, void** rPos2)
	{
		gjs(self, rPos1, rPos2);
	}
	/// <summary>
	/// Copies the single 32-bit value at pSrcData into pDestData. Neither uCount nor bReverse
	/// changes what happens, so exactly one element moves per call.
	/// </summary>
	internal static unsafe void ActionHandlerListCopyItem(ObjectLevel29* self, CJHiActionHandler** pDestData, CJHiActionHandler** pSrcData, uint uCount, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bReverse)
	{
		*(int*)pDestData = *(int*)pSrcData;
	}
	/// <summary>
	/// Allocates a 52-byte block, runs the constructor fmy on it and returns the result cast to a
	/// list handle. The self argument is not read.
	/// </summary>
	internal static unsafe ActionHandlerListHandle* ActionHandlerListCreate(ActionHandlerListImpl* self)
	{
		ActionHandlerListImpl* memory = (ActionHandlerListImpl*)@new(52u);
		// Stays false until fmy returns, so the finally block can tell whether construction threw.
		bool constructed = false;
		ActionHandlerListImpl* created;
		try
		{
			// When the allocation returns null, construction is skipped and created becomes null,
			// but constructed is still set. Nothing is freed and the caller receives a null
			// handle.
			created = memory != null ? fmy(memory) : null;
			constructed = true;
		}
		finally
		{
			// Frees the raw block only if fmy threw before constructed was set. On success the
			// block belongs to the returned handle and is not freed here.
			if (!constructed) delete((void*)memory);
		}
		return (ActionHandlerListHandle*)created;
	}
	/// <summary>
	/// Two elements are equal when their stored 32-bit values match, so two different slots holding
	/// the same object pointer compare equal.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool ActionHandlerListItemsEqual(ActionHandlerListImpl* self, CJHiActionHandler** rElement1, CJHiActionHandler** rElement2)
	{
		return (byte)((*(int*)rElement1 == *(int*)rElement2) ? 1u : 0u) != 0;
	}
	/// <summary>
	/// Orders elements by their 32-bit values compared as unsigned numbers. For 0xFFFF0000 and
	/// 0x00010000 the second is less, whereas a signed compare would put the first, negative, value
	/// first.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool ActionHandlerListItemLess(ActionHandlerListImpl* self, CJHiActionHandler** rElement1, CJHiActionHandler** rElement2)
	{
		return (byte)(((uint)(*(int*)rElement1) < (uint)(*(int*)rElement2)) ? 1u : 0u) != 0;
	}
	/// <summary>
	/// The three assignment overloads share one shape: resolve the source object, hand it to gdh
	/// for this reference, and return self so assignments can be chained. This overload reads the
	/// object out of another smart pointer with gdg.
	/// </summary>
	internal static unsafe ActionHandlerPtr* ActionHandlerPtrAssign(ActionHandlerPtr* self, ActionHandlerPtr* rSmartPtr)
	{
		gdh((ObjectRef*)self, (CJObjectBase*)gdg((ObjectRef*)rSmartPtr));
		return self;
	}
	/// <summary>
	/// Works like the smart-pointer overload but takes a plain object reference. Both go through
	/// gdg, so the stored object reaches gdh rather than the wrapper around it.
	/// </summary>
	internal static unsafe ActionHandlerPtr* ActionHandlerPtrAssign(ActionHandlerPtr* self, ObjectRef* rObjectPtr)
	{
		gdh((ObjectRef*)self, (CJObjectBase*)gdg(rObjectPtr));
		return self;
	}
	/// <summary>
	/// Passes the raw object straight to gdh with no lookup, so a null pObject is forwarded as it
	/// is.
	/// </summary>
	internal static unsafe ActionHandlerPtr* ActionHandlerPtrAssign(ActionHandlerPtr* self, CJObject* pObject)
	{
		gdh((ObjectRef*)self, (CJObjectBase*)pObject);
		return self;
	}
	/// <summary>
	/// Fetches the slot holding the target through gdi and calls jaw only when that slot is
	/// nonzero, so releasing an empty pointer does nothing.
	/// </summary>
	internal static unsafe void ActionHandlerPtrRelease(ActionHandlerPtr* self)
	{
		CJObject** target;
		target = gdi((ObjectRef*)self);
		if (*(int*)target != 0) 
		{
			jaw(*(int*)target);
		}
	}
	/// <summary>
	/// Uses the same gdi slot lookup and null check as Release, but calls jav instead of jaw.
	/// </summary>
	internal static unsafe void ActionHandlerPtrAddRef(ActionHandlerPtr* self)
	{
		CJObject** target;
		target = gdi((ObjectRef*)self);
		if (*(int*)target != 0) 
		{
			jav(*(int*)target);
		}
	}
	/// <summary>
	/// Stores the container pointer, truncated to 32 bits, at offset 32 of the handle. This sits
	/// just below the data, capacity and count fields that the list accessors read at 36, 40 and
	/// 44.
	/// </summary>
	internal static unsafe void InteractionListSetContainer(InteractionListHandle* self, InteractionListHandle* pContainer)
	{
		*(int*)((nint)self + 32) = (int)pContainer;
	}
	/// <summary>
	/// Always returns false, so under this predicate no two interactions compare equal, not even an
	/// element compared with itself.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool InteractionListItemsEqual(InteractionListHandle* self, CJHiActionHandlerInteraction** rElement1, CJHiActionHandlerInteraction** rElement2)
	{
		return (byte)(0u) != 0;
	}
	/// <summary>
	/// Always returns false, so no interaction orders before another and every pair is treated as
	/// unordered.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool InteractionListItemLess(InteractionListHandle* self, CJHiActionHandlerInteraction** rElement1, CJHiActionHandlerInteraction** rElement2)
	{
		return (byte)(0u) != 0;
	}
	/// <summary>
	/// EraseRange, MoveRange, Dispose and CopyRange on the interaction handle all have empty
	/// bodies, so calls through them leave the element memory untouched.
	/// </summary>
	internal static unsafe void InteractionListEraseRange(InteractionListHandle* self, CJHiActionHandlerInteraction** pData, void* posStart, uint uCount)
	{
	}
	internal static unsafe void InteractionListMoveRange(InteractionListHandle* self, CJHiActionHandlerInteraction** pData, void* posStartOld, uint uCount)
	{
	}
	internal static unsafe void InteractionListDispose(InteractionListHandle* self, CJHiActionHandlerInteraction** rData)
	{
	}
	internal static unsafe void InteractionListCopyRange(InteractionListHandle* self, CJHiActionHandlerInteraction** pDestData, CJHiActionHandlerInteraction** pSrcData, uint uCount, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bReverse)
	{
	}
	/// <summary>
	/// Uses the same header layout as the action handler list: the count is read from offset 44 as
	/// unsigned.
	/// </summary>
	internal static unsafe uint InteractionListCount(InteractionList* self)
	{
		return (uint)(*(int*)((nint)self + 44));
	}
	/// <summary>
	/// Data comes from offset 36 and capacity from offset 40, both returned as raw 32-bit values
	/// widened to pointers.
	/// </summary>
	internal static unsafe void* InteractionListData(InteractionList* self)
	{
		return (void*)*(int*)((nint)self + 36);
	}
	internal static unsafe void* InteractionListCapacity(InteractionList* self)
	{
		return (void*)*(int*)((nint)self + 40);
	}
	/// <summary>
	/// Insert, slot lookup, item lookup, removal and swap forward to gkn, gki, gkj, gkh and gkm
	/// respectively, each passing its arguments unchanged.
	/// </summary>
	internal static unsafe void* InteractionListInsertAt(InteractionList* self, void** rPos, CJHiActionHandlerInteraction** rElement)
	{
		return gkn(self, rPos, rElement);
	}
	internal static unsafe CJHiActionHandlerInteraction** InteractionListSlotAt(InteractionList* self, void** rPos)
	{
		return gki(self, rPos);
	}
	internal static unsafe CJHiActionHandlerInteraction* InteractionListItemAt(InteractionList* self, void** rPos)
	{
		return gkj(self, rPos);
	}
	internal static unsafe void InteractionListRemoveAt(InteractionList* self, CJHiActionHandlerInteraction** rElemen)
	{
		gkh(self, rElemen);
	}
	internal static unsafe void InteractionListSwapAt(InteractionList* self, void** rPos1, void** rPos2)
	{
		gkm(self, rPos1, rPos2);
	}
	/// <summary>
	/// As with the action handler list, exactly one 32-bit element is copied, whatever uCount and
	/// bReverse hold.
	/// </summary>
	internal static unsafe void InteractionListCopyItem(InteractionList* self, CJHiActionHandlerInteraction** pDestData, CJHiActionHandlerInteraction** pSrcData, uint uCount, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bReverse)
	{
		*(int*)pDestData = *(int*)pSrcData;
	}
	/// <summary>
	/// Follows the same allocate, construct or free sequence as ActionHandlerListCreate, with the
	/// same 52-byte size and fov as the constructor.
	/// </summary>
	internal static unsafe InteractionListHandle* InteractionListCreate(InteractionListImpl* self)
	{
		InteractionListImpl* memory = (InteractionListImpl*)@new(52u);
		bool constructed = false;
		InteractionListImpl* created;
		try
		{
			created = memory != null ? fov(memory) : null;
			constructed = true;
		}
		finally
		{
			// Frees the block only if fov threw; a null allocation or a successful construction
			// leaves it alone.
			if (!constructed) delete((void*)memory);
		}
		return (InteractionListHandle*)created;
	}
	/// <summary>
	/// Compares by raw 32-bit value. InteractionListItemsEqual on the handle type always reports
	/// false, so which type the comparison goes through decides whether duplicates are ever seen as
	/// equal.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool InteractionListHandleItemsEqual(InteractionListImpl* self, CJHiActionHandlerInteraction** rElement1, CJHiActionHandlerInteraction** rElement2)
	{
		return (byte)((*(int*)rElement1 == *(int*)rElement2) ? 1u : 0u) != 0;
	}
	/// <summary>
	/// Uses an unsigned comparison of the stored values, so ordering follows the numeric pointer
	/// value.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool InteractionListHandleItemLess(InteractionListImpl* self, CJHiActionHandlerInteraction** rElement1, CJHiActionHandlerInteraction** rElement2)
	{
		return (byte)(((uint)(*(int*)rElement1) < (uint)(*(int*)rElement2)) ? 1u : 0u) != 0;
	}
	/// <summary>
	/// Writes the 32-bit container value at offset 32, the same slot the interaction and action
	/// handler handles use.
	/// </summary>
	internal static unsafe void InteractorListSetContainer(InteractorListHandle* self, InteractorListHandle* pContainer)
	{
		*(int*)((nint)self + 32) = (int)pContainer;
	}
	/// <summary>
	/// Always returns false, so no two interactors compare equal under the handle's predicate.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool InteractorListItemsEqual(InteractorListHandle* self, CJHiInteractor** rElement1, CJHiInteractor** rElement2)
	{
		return (byte)(0u) != 0;
	}
	/// <summary>
	/// Always returns false, so no interactor orders before another.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool InteractorListItemLess(InteractorListHandle* self, CJHiInteractor** rElement1, CJHiInteractor** rElement2)
	{
		return (byte)(0u) != 0;
	}
	/// <summary>
	/// The four interactor range callbacks have empty bodies and do not touch the element memory.
	/// </summary>
	internal static unsafe void InteractorListEraseRange(InteractorListHandle* self, CJHiInteractor** pData, void* posStart, uint uCount)
	{
	}
	internal static unsafe void InteractorListMoveRange(InteractorListHandle* self, CJHiInteractor** pData, void* posStartOld, uint uCount)
	{
	}
	internal static unsafe void InteractorListDispose(InteractorListHandle* self, CJHiInteractor** rData)
	{
	}
	internal static unsafe void InteractorListCopyRange(InteractorListHandle* self, CJHiInteractor** pDestData, CJHiInteractor** pSrcData, uint uCount, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bReverse)
	{
	}
	/// <summary>
	/// Reads the count as the unsigned 32-bit value at offset 44; data and capacity follow at
	/// offsets 36 and 40.
	/// </summary>
	internal static unsafe uint InteractorListCount(InteractorList* self)
	{
		return (uint)(*(int*)((nint)self + 44));
	}
	internal static unsafe void* InteractorListData(InteractorList* self)
	{
		return (void*)*(int*)((nint)self + 36);
	}
	internal static unsafe void* InteractorListCapacity(InteractorList* self)
	{
		return (void*)*(int*)((nint)self + 40);
	}
	/// <summary>
	/// Insert, slot lookup, item lookup, removal and swap forward to glh, glc, gld, glb and glg
	/// respectively, without changing any argument.
	/// </summary>
	internal static unsafe void* InteractorListInsertAt(InteractorList* self, void** rPos, CJHiInteractor** rElement)
	{
		return glh(self, rPos, rElement);
	}
	internal static unsafe CJHiInteractor** InteractorListSlotAt(InteractorList* self, void** rPos)
	{
		return glc(self, rPos);
	}
	internal static unsafe CJHiInteractor* InteractorListItemAt(InteractorList* self, void** rPos)
	{
		return gld(self, rPos);
	}
	internal static unsafe void InteractorListRemoveAt(InteractorList* self, CJHiInteractor** rElemen)
	{
		glb(self, rElemen);
	}
	internal static unsafe void InteractorListSwapAt(InteractorList* self, void** rPos1, void** rPos2)
	{
		glg(self, rPos1, rPos2);
	}
	/// <summary>
	/// Copies one 32-bit element from source to destination; the count and direction arguments are
	/// not read.
	/// </summary>
	internal static unsafe void InteractorListCopyItem(InteractorList* self, CJHiInteractor** pDestData, CJHiInteractor** pSrcData, uint uCount, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bReverse)
	{
		*(int*)pDestData = *(int*)pSrcData;
	}
	/// <summary>
	/// Allocates 52 bytes and constructs them with fqm. The block is freed only when fqm throws,
	/// and a null allocation yields a null handle.
	/// </summary>
	internal static unsafe InteractorListHandle* InteractorListImplCreate(InteractorListImpl* self)
	{
		InteractorListImpl* memory = (InteractorListImpl*)@new(52u);
		bool constructed = false;
		InteractorListImpl* created;
		try
		{
			created = memory != null ? fqm(memory) : null;
			constructed = true;
		}
		finally
		{
			if (!constructed) delete((void*)memory);
		}
		return (InteractorListHandle*)created;
	}
	/// <summary>
	/// Two interactor slots are equal when they hold the same 32-bit value.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool InteractorListImplItemsEqual(InteractorListImpl* self, CJHiInteractor** rElement1, CJHiInteractor** rElement2)
	{
		return (byte)((*(int*)rElement1 == *(int*)rElement2) ? 1u : 0u) != 0;
	}
	/// <summary>
	/// Orders interactors by unsigned comparison of their stored values, so 0x80000000 sorts after
	/// 0x7FFFFFFF.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool InteractorListImplItemLess(InteractorListImpl* self, CJHiInteractor** rElement1, CJHiInteractor** rElement2)
	{
		return (byte)(((uint)(*(int*)rElement1) < (uint)(*(int*)rElement2)) ? 1u : 0u) != 0;
	}
	/// <summary>
	/// Retain and Release on InteractorRef have empty bodies, so calling them has no effect.
	/// </summary>
	internal static unsafe void InteractorRefRetain(InteractorRef* self)
	{
	}
	internal static unsafe void InteractorRefRelease(InteractorRef* self)
	{
	}
	/// <summary>
	/// Forwards the 32-bit value stored at offset 8 of the handle, together with the object and the
	/// bMultiplyTest flag, to jas. Replace and GetOwner read the same offset, so every operation on
	/// the handle acts on whatever is stored there.
	/// </summary>
	internal static unsafe void InteractorHandleAttach(InteractorHandle* self, CJObject* pObject, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bMultiplyTest)
	{
		jas(*(int*)((nint)self + 8), pObject, bMultiplyTest);
	}
	/// <summary>
	/// Passes the offset-8 field first and the object second to jat.
	/// </summary>
	internal static unsafe void InteractorHandleReplace(InteractorHandle* self, CJObject* pObject)
	{
		jat(*(int*)((nint)self + 8), pObject);
	}
	/// <summary>
	/// Returns jau's result for the offset-8 field, typed as an object-list handle.
	/// </summary>
	internal static unsafe ObjectListHandle* InteractorHandleGetOwner(InteractorHandle* self)
	{
		return jau(*(int*)((nint)self + 8));
	}
	/// <summary>
	/// The assignment overloads follow the ActionHandlerPtr pattern: glw fetches the source object,
	/// glx stores it, and self is returned for chaining.
	/// </summary>
	internal static unsafe InteractorHandle* InteractorHandleAssign(InteractorHandle* self, InteractorHandle* rGuardedPtr)
	{
		glx((InteractorRef*)self, (CJObjectBase*)glw((InteractorRef*)rGuardedPtr));
		return self;
	}
	internal static unsafe InteractorHandle* InteractorHandleAssign(InteractorHandle* self, InteractorRef* rObjectPtr)
	{
		glx((InteractorRef*)self, (CJObjectBase*)glw(rObjectPtr));
		return self;
	}
	/// <summary>
	/// Hands the raw object to glx directly, with no glw lookup.
	/// </summary>
	internal static unsafe InteractorHandle* InteractorHandleAssign(InteractorHandle* self, CJObject* pObject)
	{
		glx((InteractorRef*)self, (CJObjectBase*)pObject);
		return self;
	}
	/// <summary>
	/// Looks up the guarded interactor slot with gly and, only if it is nonzero, calls jat with
	/// that value and then the offset-8 field. This is the reverse of InteractorHandleReplace,
	/// which passes the field first.
	/// </summary>
	internal static unsafe void InteractorHandleReleaseOwned(InteractorHandle* self)
	{
		CJHiInteractor** target;
		target = gly((InteractorRef*)self);
		if (*(int*)target != 0) 
		{
			jat(*(int*)target, *(int*)((nint)self + 8));
		}
	}
	/// <summary>
	/// Uses the same lookup and null check, then calls jas with the target first, the offset-8
	/// field second and the flag fixed to true. InteractorHandleAttach puts the field first and
	/// takes the flag from its caller.
	/// </summary>
	internal static unsafe void InteractorHandleReleaseAndDetach(InteractorHandle* self)
	{
		CJHiInteractor** target;
		target = gly((InteractorRef*)self);
		if (*(int*)target != 0) 
		{
			jas(*(int*)target, *(int*)((nint)self + 8), (byte)(1u) != 0);
		}
	}
	/// <summary>
	/// Stores the container as a 32-bit value at offset 32, in line with the other list handles.
	/// </summary>
	internal static unsafe void ContextMenuListSetContainer(ContextMenuListHandle* self, ContextMenuListHandle* pContainer)
	{
		*(int*)((nint)self + 32) = (int)pContainer;
	}
	/// <summary>
	/// Always returns false, so context menu handlers never compare equal under the handle's
	/// predicate.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool ContextMenuListItemsEqual(ContextMenuListHandle* self, CJHiContextMenuHandler** rElement1, CJHiContextMenuHandler** rElement2)
	{
		return (byte)(0u) != 0;
	}
	/// <summary>
	/// Always returns false, so no context menu handler orders before another.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool ContextMenuListItemLess(ContextMenuListHandle* self, CJHiContextMenuHandler** rElement1, CJHiContextMenuHandler** rElement2)
	{
		return (byte)(0u) != 0;
	}
	/// <summary>
	/// The four context menu range callbacks have empty bodies and do nothing with their arguments.
	/// </summary>
	internal static unsafe void ContextMenuListEraseRange(ContextMenuListHandle* self, CJHiContextMenuHandler** pData, void* posStart, uint uCount)
	{
	}
	internal static unsafe void ContextMenuListMoveRange(ContextMenuListHandle* self, CJHiContextMenuHandler** pData, void* posStartOld, uint uCount)
	{
	}
	internal static unsafe void ContextMenuListDispose(ContextMenuListHandle* self, CJHiContextMenuHandler** rData)
	{
	}
	internal static unsafe void ContextMenuListCopyRange(ContextMenuListHandle* self, CJHiContextMenuHandler** pDestData, CJHiContextMenuHandler** pSrcData, uint uCount, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bReverse)
	{
	}
	/// <summary>
	/// Reads the count as the unsigned 32-bit value at offset 44, with data at 36 and capacity at
	/// 40.
	/// </summary>
	internal static unsafe uint ContextMenuCount(ContextMenuList* self)
	{
		return (uint)(*(int*)((nint)self + 44));
	}
	internal static unsafe void* ContextMenuData(ContextMenuList* self)
	{
		return (void*)*(int*)((nint)self + 36);
	}
	internal static unsafe void* ContextMenuCapacity(ContextMenuList* self)
	{
		return (void*)*(int*)((nint)self + 40);
	}
	/// <summary>
	/// Insert, slot lookup, item lookup, removal and swap go to gmf, gma, gmb, glz and gme
	/// respectively, with arguments unchanged.
	/// </summary>
	internal static unsafe void* ContextMenuInsertAt(ContextMenuList* self, void** rPos, CJHiContextMenuHandler** rElement)
	{
		return gmf(self, rPos, rElement);
	}
	internal static unsafe CJHiContextMenuHandler** ContextMenuSlotAt(ContextMenuList* self, void** rPos)
	{
		return gma(self, rPos);
	}
	internal static unsafe CJHiContextMenuHandler* ContextMenuItemAt(ContextMenuList* self, void** rPos)
	{
		return gmb(self, rPos);
	}
	internal static unsafe void ContextMenuRemoveAt(ContextMenuList* self, CJHiContextMenuHandler** rElemen)
	{
		glz(self, rElemen);
	}
	internal static unsafe void ContextMenuSwapAt(ContextMenuList* self, void** rPos1, void** rPos2)
	{
		gme(self, rPos1, rPos2);
	}
	/// <summary>
	/// Copies a single 32-bit handler pointer from source to destination and ignores uCount and
	/// bReverse.
	/// </summary>
	internal static unsafe void ContextMenuCopyItem(ContextMenuList* self, CJHiContextMenuHandler** pDestData, CJHiContextMenuHandler** pSrcData, uint uCount, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bReverse)
	{
		*(int*)pDestData = *(int*)pSrcData;
	}
	/// <summary>
	/// Allocates 52 bytes and constructs them with fsr, freeing the block only if fsr throws.
	/// </summary>
	internal static unsafe ContextMenuListHandle* ContextMenuListImplCreate(ContextMenuListImpl* self)
	{
		ContextMenuListImpl* memory = (ContextMenuListImpl*)@new(52u);
		bool constructed = false;
		ContextMenuListImpl* created;
		try
		{
			created = memory != null ? fsr(memory) : null;
			constructed = true;
		}
		finally
		{
			if (!constructed) delete((void*)memory);
		}
		return (ContextMenuListHandle*)created;
	}
	/// <summary>
	/// Equality holds when both slots store the same 32-bit value.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool ContextMenuListImplItemsEqual(ContextMenuListImpl* self, CJHiContextMenuHandler** rElement1, CJHiContextMenuHandler** rElement2)
	{
		return (byte)((*(int*)rElement1 == *(int*)rElement2) ? 1u : 0u) != 0;
	}
	/// <summary>
	/// Uses unsigned ordering of the stored values, so larger addresses sort later.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool ContextMenuListImplItemLess(ContextMenuListImpl* self, CJHiContextMenuHandler** rElement1, CJHiContextMenuHandler** rElement2)
	{
		return (byte)(((uint)(*(int*)rElement1) < (uint)(*(int*)rElement2)) ? 1u : 0u) != 0;
	}
	/// <summary>
	/// Writes the container pointer as a 32-bit value at offset 32.
	/// </summary>
	internal static unsafe void VisListSetContainer(VisListHandle* self, VisListHandle* pContainer)
	{
		*(int*)((nint)self + 32) = (int)pContainer;
	}
	/// <summary>
	/// Always returns false, so vis entries never compare equal under the handle's predicate.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool VisListItemsEqual(VisListHandle* self, CJHiVis** rElement1, CJHiVis** rElement2)
	{
		return (byte)(0u) != 0;
	}
	/// <summary>
	/// Always returns false, so no vis entry orders before another.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool VisListItemLess(VisListHandle* self, CJHiVis** rElement1, CJHiVis** rElement2)
	{
		return (byte)(0u) != 0;
	}
	/// <summary>
	/// The four vis range callbacks have empty bodies and leave the element memory as it is.
	/// </summary>
	internal static unsafe void VisListEraseRange(VisListHandle* self, CJHiVis** pData, void* posStart, uint uCount)
	{
	}
	internal static unsafe void VisListMoveRange(VisListHandle* self, CJHiVis** pData, void* posStartOld, uint uCount)
	{
	}
	internal static unsafe void VisListDispose(VisListHandle* self, CJHiVis** rData)
	{
	}
	internal static unsafe void VisListCopyRange(VisListHandle* self, CJHiVis** pDestData, CJHiVis** pSrcData, uint uCount, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bReverse)
	{
	}
	/// <summary>
	/// Reads the count at offset 44 as unsigned; data and capacity sit at 36 and 40.
	/// </summary>
	internal static unsafe uint VisCount(VisList* self)
	{
		return (uint)(*(int*)((nint)self + 44));
	}
	internal static unsafe void* VisData(VisList* self)
	{
		return (void*)*(int*)((nint)self + 36);
	}
	internal static unsafe void* VisCapacity(VisList* self)
	{
		return (void*)*(int*)((nint)self + 40);
	}
	/// <summary>
	/// Insert, slot lookup, item lookup, removal and swap forward to gmz, gmu, gmv, gmt and gmy
	/// respectively.
	/// </summary>
	internal static unsafe void* VisInsertAt(VisList* self, void** rPos, CJHiVis** rElement)
	{
		return gmz(self, rPos, rElement);
	}
	internal static unsafe CJHiVis** VisSlotAt(VisList* self, void** rPos)
	{
		return gmu(self, rPos);
	}
	internal static unsafe CJHiVis* VisItemAt(VisList* self, void** rPos)
	{
		return gmv(self, rPos);
	}
	internal static unsafe void VisRemoveAt(VisList* self, CJHiVis** rElemen)
	{
		gmt(self, rElemen);
	}
	internal static unsafe void VisSwapAt(VisList* self, void** rPos1, void** rPos2)
	{
		gmy(self, rPos1, rPos2);
	}
	/// <summary>
	/// Copies exactly one 32-bit element; the count and direction arguments are not read.
	/// </summary>
	internal static unsafe void VisCopyItem(VisList* self, CJHiVis** pDestData, CJHiVis** pSrcData, uint uCount, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bReverse)
	{
		*(int*)pDestData = *(int*)pSrcData;
	}
	/// <summary>
	/// Allocates 52 bytes and constructs them with fui. The block is freed only on a throw from
	/// fui, and a null allocation returns a null handle.
	/// </summary>
	internal static unsafe VisListHandle* VisListImplCreate(VisListImpl* self)
	{
		VisListImpl* memory = (VisListImpl*)@new(52u);
		bool constructed = false;
		VisListImpl* created;
		try
		{
			created = memory != null ? fui(memory) : null;
			constructed = true;
		}
		finally
		{
			if (!constructed) delete((void*)memory);
		}
		return (VisListHandle*)created;
	}
	/// <summary>
	/// Vis slots are equal when they hold the same 32-bit value.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool VisListImplItemsEqual(VisListImpl* self, CJHiVis** rElement1, CJHiVis** rElement2)
	{
		return (byte)((*(int*)rElement1 == *(int*)rElement2) ? 1u : 0u) != 0;
	}
	/// <summary>
	/// Orders vis slots by unsigned comparison of their stored values.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool VisListImplItemLess(VisListImpl* self, CJHiVis** rElement1, CJHiVis** rElement2)
	{
		return (byte)(((uint)(*(int*)rElement1) < (uint)(*(int*)rElement2)) ? 1u : 0u) != 0;
	}
	/// <summary>
	/// Retain and Release on PluginRef have empty bodies and have no effect.
	/// </summary>
	internal static unsafe void PluginRefRetain(PluginRef* self)
	{
	}
	internal static unsafe void PluginRefRelease(PluginRef* self)
	{
	}
	/// <summary>
	/// Reads the object held by the other smart pointer with gno, stores it with gnp and returns
	/// self.
	/// </summary>
	internal static unsafe PluginPtr* PluginPtrAssign(PluginPtr* self, PluginPtr* rSmartPtr)
	{
		gnp((PluginRef*)self, (CJObjectBase*)gno((PluginRef*)rSmartPtr));
		return self;
	}
	internal static unsafe PluginPtr* PluginPtrAssign(PluginPtr* self, PluginRef* rObjectPtr)
	{
		gnp((PluginRef*)self, (CJObjectBase*)gno(rObjectPtr));
		return self;
	}
	/// <summary>
	/// Stores the raw object with gnp, with no lookup.
	/// </summary>
	internal static unsafe PluginPtr* PluginPtrAssign(PluginPtr* self, CJObject* pObject)
	{
		gnp((PluginRef*)self, (CJObjectBase*)pObject);
		return self;
	}
	/// <summary>
	/// Fetches the plugin slot with gnq and calls jaw only when it is nonzero, so an empty pointer
	/// is left alone.
	/// </summary>
	internal static unsafe void PluginPtrRelease(PluginPtr* self)
	{
		CJPlugin** target;
		target = gnq((PluginRef*)self);
		if (*(int*)target != 0) 
		{
			jaw(*(int*)target);
		}
	}
	/// <summary>
	/// Uses the same gnq lookup and null check as Release, but calls jav.
	/// </summary>
	internal static unsafe void PluginPtrAddRef(PluginPtr* self)
	{
		CJPlugin** target;
		target = gnq((PluginRef*)self);
		if (*(int*)target != 0) 
		{
			jav(*(int*)target);
		}
	}
	/// <summary>
	/// VisPluginPtr is handled through ObjectLevel18 casts: ghw reads the source object and ghx
	/// stores it, following the same three-overload shape as the other pointers.
	/// </summary>
	internal static unsafe VisPluginPtr* VisPluginPtrAssign(VisPluginPtr* self, VisPluginPtr* rSmartPtr)
	{
		ghx((ObjectLevel18*)self, (CJObjectBase*)ghw((ObjectLevel18*)rSmartPtr));
		return self;
	}
	internal static unsafe VisPluginPtr* VisPluginPtrAssign(VisPluginPtr* self, ObjectLevel18* rObjectPtr)
	{
		ghx((ObjectLevel18*)self, (CJObjectBase*)ghw(rObjectPtr));
		return self;
	}
	internal static unsafe VisPluginPtr* VisPluginPtrAssign(VisPluginPtr* self, CJObject* pObject)
	{
		ghx((ObjectLevel18*)self, (CJObjectBase*)pObject);
		return self;
	}
	/// <summary>
	/// Looks up the vis plugin slot with ghy and calls jaw only for a nonzero value.
	/// </summary>
	internal static unsafe void VisPluginPtrRelease(VisPluginPtr* self)
	{
		CJVisPlugin** target;
		target = ghy((ObjectLevel18*)self);
		if (*(int*)target != 0) 
		{
			jaw(*(int*)target);
		}
	}
	/// <summary>
	/// Uses the same ghy lookup and null guard, then calls jav.
	/// </summary>
	internal static unsafe void VisPluginPtrAddRef(VisPluginPtr* self)
	{
		CJVisPlugin** target;
		target = ghy((ObjectLevel18*)self);
		if (*(int*)target != 0) 
		{
			jav(*(int*)target);
		}
	}
	/// <summary>
	/// Retain and Release on VisPluginRef have empty bodies.
	/// </summary>
	internal static unsafe void VisPluginRefRetain(VisPluginRef* self)
	{
	}
	internal static unsafe void VisPluginRefRelease(VisPluginRef* self)
	{
	}
	/// <summary>
	/// Attach, Replace and GetOwner on the vis handle all act on the 32-bit value at offset 8,
	/// exactly as the interactor handle does.
	/// </summary>
	internal static unsafe void VisRefAttach(VisRefHandle* self, CJObject* pObject, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bMultiplyTest)
	{
		jas(*(int*)((nint)self + 8), pObject, bMultiplyTest);
	}
	internal static unsafe void VisRefReplace(VisRefHandle* self, CJObject* pObject)
	{
		jat(*(int*)((nint)self + 8), pObject);
	}
	internal static unsafe ObjectListHandle* VisRefGetOwner(VisRefHandle* self)
	{
		return jau(*(int*)((nint)self + 8));
	}
	/// <summary>
	/// Reads the source object with gns and stores it with gnt; the CJObject overload skips the gns
	/// lookup.
	/// </summary>
	internal static unsafe VisRefHandle* VisRefAssign(VisRefHandle* self, VisRefHandle* rGuardedPtr)
	{
		gnt((VisPluginRef*)self, (CJObjectBase*)gns((VisPluginRef*)rGuardedPtr));
		return self;
	}
	internal static unsafe VisRefHandle* VisRefAssign(VisRefHandle* self, VisPluginRef* rObjectPtr)
	{
		gnt((VisPluginRef*)self, (CJObjectBase*)gns(rObjectPtr));
		return self;
	}
	internal static unsafe VisRefHandle* VisRefAssign(VisRefHandle* self, CJObject* pObject)
	{
		gnt((VisPluginRef*)self, (CJObjectBase*)pObject);
		return self;
	}
	/// <summary>
	/// When the gnu slot is nonzero, calls jat with the target first and the offset-8 field second.
	/// </summary>
	internal static unsafe void VisRefReleaseOwned(VisRefHandle* self)
	{
		CJHiVis** target;
		target = gnu((VisPluginRef*)self);
		if (*(int*)target != 0) 
		{
			jat(*(int*)target, *(int*)((nint)self + 8));
		}
	}
	/// <summary>
	/// When the gnu slot is nonzero, calls jas with the target, the offset-8 field and a fixed true
	/// flag.
	/// </summary>
	internal static unsafe void VisRefReleaseAndDetach(VisRefHandle* self)
	{
		CJHiVis** target;
		target = gnu((VisPluginRef*)self);
		if (*(int*)target != 0) 
		{
			jas(*(int*)target, *(int*)((nint)self + 8), (byte)(1u) != 0);
		}
	}
	/// <summary>
	/// Retain and Release on DataViewSyncRef have empty bodies.
	/// </summary>
	internal static unsafe void DataViewSyncRefRetain(DataViewSyncRef* self)
	{
	}
	internal static unsafe void DataViewSyncRefRelease(DataViewSyncRef* self)
	{
	}
	/// <summary>
	/// Attach, Replace and GetOwner forward the offset-8 field to jas, jat and jau, like the other
	/// guarded handles.
	/// </summary>
	internal static unsafe void DataViewSyncHandleAttach(DataViewSyncRefHandle* self, CJObject* pObject, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bMultiplyTest)
	{
		jas(*(int*)((nint)self + 8), pObject, bMultiplyTest);
	}
	internal static unsafe void DataViewSyncHandleReplace(DataViewSyncRefHandle* self, CJObject* pObject)
	{
		jat(*(int*)((nint)self + 8), pObject);
	}
	internal static unsafe ObjectListHandle* DataViewSyncHandleGetOwner(DataViewSyncRefHandle* self)
	{
		return jau(*(int*)((nint)self + 8));
	}
	/// <summary>
	/// Assignment goes through gnw to read the source object and gnx to store it, and returns self.
	/// </summary>
	internal static unsafe DataViewSyncRefHandle* DataViewSyncHandleAssign(DataViewSyncRefHandle* self, DataViewSyncRefHandle* rGuardedPtr)
	{
		gnx((DataViewSyncRef*)self, (CJObjectBase*)gnw((DataViewSyncRef*)rGuardedPtr));
		return self;
	}
	internal static unsafe DataViewSyncRefHandle* DataViewSyncHandleAssign(DataViewSyncRefHandle* self, DataViewSyncRef* rObjectPtr)
	{
		gnx((DataViewSyncRef*)self, (CJObjectBase*)gnw(rObjectPtr));
		return self;
	}
	internal static unsafe DataViewSyncRefHandle* DataViewSyncHandleAssign(DataViewSyncRefHandle* self, CJObject* pObject)
	{
		gnx((DataViewSyncRef*)self, (CJObjectBase*)pObject);
		return self;
	}
	/// <summary>
	/// Looks up the slot with gny; a nonzero target is passed to jat ahead of the offset-8 field.
	/// </summary>
	internal static unsafe void DataViewSyncHandleReleaseOwned(DataViewSyncRefHandle* self)
	{
		CJHiDataViewSync** target;
		target = gny((DataViewSyncRef*)self);
		if (*(int*)target != 0) 
		{
			jat(*(int*)target, *(int*)((nint)self + 8));
		}
	}
	/// <summary>
	/// Uses the same gny lookup, then calls jas with the target, the offset-8 field and true.
	/// </summary>
	internal static unsafe void DataViewSyncHandleReleaseAndDetach(DataViewSyncRefHandle* self)
	{
		CJHiDataViewSync** target;
		target = gny((DataViewSyncRef*)self);
		if (*(int*)target != 0) 
		{
			jas(*(int*)target, *(int*)((nint)self + 8), (byte)(1u) != 0);
		}
	}
	/// <summary>
	/// Retain and Release on ViewRef have empty bodies.
	/// </summary>
	internal static unsafe void ViewRefRetain(ViewRef* self)
	{
	}
	internal static unsafe void ViewRefRelease(ViewRef* self)
	{
	}
	/// <summary>
	/// The view handle forwards its offset-8 field to jas, jat and jau, just as the other guarded
	/// handles do.
	/// </summary>
	internal static unsafe void ViewHandleAttach(ViewRefHandle* self, CJObject* pObject, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bMultiplyTest)
	{
		jas(*(int*)((nint)self + 8), pObject, bMultiplyTest);
	}
	internal static unsafe void ViewHandleReplace(ViewRefHandle* self, CJObject* pObject)
	{
		jat(*(int*)((nint)self + 8), pObject);
	}
	internal static unsafe ObjectListHandle* ViewHandleGetOwner(ViewRefHandle* self)
	{
		return jau(*(int*)((nint)self + 8));
	}
	/// <summary>
	/// Assignment reads the source object with goa and stores it with gob, returning self for
	/// chaining.
	/// </summary>
	internal static unsafe ViewRefHandle* ViewHandleAssign(ViewRefHandle* self, ViewRefHandle* rGuardedPtr)
	{
		gob((ViewRef*)self, (CJObjectBase*)goa((ViewRef*)rGuardedPtr));
		return self;
	}
	internal static unsafe ViewRefHandle* ViewHandleAssign(ViewRefHandle* self, ViewRef* rObjectPtr)
	{
		gob((ViewRef*)self, (CJObjectBase*)goa(rObjectPtr));
		return self;
	}
	internal static unsafe ViewRefHandle* ViewHandleAssign(ViewRefHandle* self, CJObject* pObject)
	{
		gob((ViewRef*)self, (CJObjectBase*)pObject);
		return self;
	}
	/// <summary>
	/// Looks up the view slot with goc and, when it is nonzero, calls jat with it and the offset-8
	/// field.
	/// </summary>
	internal static unsafe void ViewHandleReleaseOwned(ViewRefHandle* self)
	{
		VJView** target;
		target = goc((ViewRef*)self);
		if (*(int*)target != 0) 
		{
			jat(*(int*)target, *(int*)((nint)self + 8));
		}
	}
	/// <summary>
	/// Uses the same goc lookup, then calls jas with the target, the offset-8 field and true.
	/// </summary>
	internal static unsafe void ViewHandleReleaseAndDetach(ViewRefHandle* self)
	{
		VJView** target;
		target = goc((ViewRef*)self);
		if (*(int*)target != 0) 
		{
			jas(*(int*)target, *(int*)((nint)self + 8), (byte)(1u) != 0);
		}
	}
	/// <summary>
	/// Destroys the block with esw, then frees its memory only when bit 0 of flags is set. With
	/// flags 1, esw and delete both run; with flags 0 or 2, only esw runs and the storage stays
	/// with the caller. self is returned either way, even after it has been freed.
	/// </summary>
	internal static unsafe void* DeleteOwnedBlockEt(BlockEt* self, uint flags)
	{
		esw(self);
		if ((flags & 1u) != 0) 
		{
			delete((void*)self);
		}
		return (void*)self;
	}
	/// <summary>
	/// Follows the same destroy-then-maybe-free pattern, with eui as the destroy step.
	/// </summary>
	internal static unsafe void* DeleteOwnedBlockFe(BlockFe* self, uint flags)
	{
		eui(self);
		if ((flags & 1u) != 0) 
		{
			delete((void*)self);
		}
		return (void*)self;
	}
	/// <summary>
	/// Runs evr, then frees the block only if bit 0 of flags is set.
	/// </summary>
	internal static unsafe void* DeleteOwnedBlockFg(BlockFg* self, uint flags)
	{
		evr(self);
		if ((flags & 1u) != 0) 
		{
			delete((void*)self);
		}
		return (void*)self;
	}
	/// <summary>
	/// The message item's BlockFe part starts 4 bytes in, so cleanup runs eui on self + 4 rather
	/// than on self. The first 4 bytes get no cleanup of their own before the optional free.
	/// </summary>
	internal static unsafe void* DeleteOwnedMsgItem(SJOCSMsgItem* self, uint flags)
	{
		eui((BlockFe*)((nint)self + 4));
		if ((flags & 1u) != 0) 
		{
			delete((void*)self);
		}
		return (void*)self;
	}
	/// <summary>
	/// Runs ewx, then frees only if bit 0 of flags is set.
	/// </summary>
	internal static unsafe void* DeleteOwnedBlockFk(BlockFk* self, uint flags)
	{
		ewx(self);
		if ((flags & 1u) != 0) 
		{
			delete((void*)self);
		}
		return (void*)self;
	}
	/// <summary>
	/// Runs ezh, then frees only if bit 0 of flags is set.
	/// </summary>
	internal static unsafe void* DeleteOwnedBlockFo(BlockFo* self, uint flags)
	{
		ezh(self);
		if ((flags & 1u) != 0) 
		{
			delete((void*)self);
		}
		return (void*)self;
	}
	/// <summary>
	/// Runs fak, then frees only if bit 0 of flags is set.
	/// </summary>
	internal static unsafe void* DeleteOwnedBlockFu(BlockFu* self, uint flags)
	{
		fak(self);
		if ((flags & 1u) != 0) 
		{
			delete((void*)self);
		}
		return (void*)self;
	}
	/// <summary>
	/// Runs fbo, then frees only if bit 0 of flags is set.
	/// </summary>
	internal static unsafe void* DeleteOwnedBlockFy(BlockFy* self, uint flags)
	{
		fbo(self);
		if ((flags & 1u) != 0) 
		{
			delete((void*)self);
		}
		return (void*)self;
	}
	/// <summary>
	/// Runs fct, then frees only if bit 0 of flags is set.
	/// </summary>
	internal static unsafe void* DeleteOwnedBlockGa(BlockGa* self, uint flags)
	{
		fct(self);
		if ((flags & 1u) != 0) 
		{
			delete((void*)self);
		}
		return (void*)self;
	}
	/// <summary>
	/// Runs fei, then frees only if bit 0 of flags is set.
	/// </summary>
	internal static unsafe void* DeleteOwnedBlockGe(BlockGe* self, uint flags)
	{
		fei(self);
		if ((flags & 1u) != 0) 
		{
			delete((void*)self);
		}
		return (void*)self;
	}
	/// <summary>
	/// Runs fgg, then frees only if bit 0 of flags is set.
	/// </summary>
	internal static unsafe void* DeleteOwnedBlockGh(BlockGh* self, uint flags)
	{
		fgg(self);
		if ((flags & 1u) != 0) 
		{
			delete((void*)self);
		}
		return (void*)self;
	}
	/// <summary>
	/// Runs fgo, then frees only if bit 0 of flags is set.
	/// </summary>
	internal static unsafe void* DeleteOwnedBlockGr(BlockGr* self, uint flags)
	{
		fgo(self);
		if ((flags & 1u) != 0) 
		{
			delete((void*)self);
		}
		return (void*)self;
	}
	/// <summary>
	/// Runs fhx, then frees only if bit 0 of flags is set.
	/// </summary>
	internal static unsafe void* DeleteOwnedBlockHh(BlockHh* self, uint flags)
	{
		fhx(self);
		if ((flags & 1u) != 0) 
		{
			delete((void*)self);
		}
		return (void*)self;
	}
	/// <summary>
	/// Runs fih, then frees only if bit 0 of flags is set.
	/// </summary>
	internal static unsafe void* DeleteOwnedBlockHl(BlockHl* self, uint flags)
	{
		fih(self);
		if ((flags & 1u) != 0) 
		{
			delete((void*)self);
		}
		return (void*)self;
	}
	/// <summary>
	/// Runs fjr, then frees only if bit 0 of flags is set.
	/// </summary>
	internal static unsafe void* DeleteOwnedBlockHn(BlockHn* self, uint flags)
	{
		fjr(self);
		if ((flags & 1u) != 0) 
		{
			delete((void*)self);
		}
		return (void*)self;
	}
	/// <summary>
	/// Runs fli, then frees only if bit 0 of flags is set.
	/// </summary>
	internal static unsafe void* DeleteOwnedBlockHs(BlockHs* self, uint flags)
	{
		fli(self);
		if ((flags & 1u) != 0) 
		{
			delete((void*)self);
		}
		return (void*)self;
	}
	/// <summary>
	/// Tears down the action handler list with fmz and frees it when bit 0 is set. The allocation
	/// made by ActionHandlerListCreate was sized at 52 bytes and built with fmy.
	/// </summary>
	internal static unsafe void* DeleteOwnedActionHandlerList(ActionHandlerListImpl* self, uint flags)
	{
		fmz(self);
		if ((flags & 1u) != 0) 
		{
			delete((void*)self);
		}
		return (void*)self;
	}
	/// <summary>
	/// Runs fnq on the pointer, then frees it only if bit 0 of flags is set.
	/// </summary>
	internal static unsafe void* DeleteOwnedActionHandlerPtr(ActionHandlerPtr* self, uint flags)
	{
		fnq(self);
		if ((flags & 1u) != 0) 
		{
			delete((void*)self);
		}
		return (void*)self;
	}
	/// <summary>
	/// Tears down the interaction list with fow, the type ActionHandler-style creation builds with
	/// fov, and frees it on bit 0.
	/// </summary>
	internal static unsafe void* DeleteOwnedInteractionListImpl(InteractionListImpl* self, uint flags)
	{
		fow(self);
		if ((flags & 1u) != 0) 
		{
			delete((void*)self);
		}
		return (void*)self;
	}
	/// <summary>
	/// Tears down the interactor list with fqn and frees it on bit 0.
	/// </summary>
	internal static unsafe void* DeleteOwnedInteractorListImpl(InteractorListImpl* self, uint flags)
	{
		fqn(self);
		if ((flags & 1u) != 0) 
		{
			delete((void*)self);
		}
		return (void*)self;
	}
	/// <summary>
	/// Runs fri on the interactor handle, then frees it on bit 0.
	/// </summary>
	internal static unsafe void* DeleteOwnedInteractorHandle(InteractorHandle* self, uint flags)
	{
		fri(self);
		if ((flags & 1u) != 0) 
		{
			delete((void*)self);
		}
		return (void*)self;
	}
	/// <summary>
	/// Tears down the context menu list with fss and frees it on bit 0.
	/// </summary>
	internal static unsafe void* DeleteOwnedContextMenuListImpl(ContextMenuListImpl* self, uint flags)
	{
		fss(self);
		if ((flags & 1u) != 0) 
		{
			delete((void*)self);
		}
		return (void*)self;
	}
	/// <summary>
	/// Tears down the vis list with fuj and frees it on bit 0.
	/// </summary>
	internal static unsafe void* DeleteOwnedVisListImpl(VisListImpl* self, uint flags)
	{
		fuj(self);
		if ((flags & 1u) != 0) 
		{
			delete((void*)self);
		}
		return (void*)self;
	}
	/// <summary>
	/// Runs fvd on the plugin pointer, then frees it on bit 0.
	/// </summary>
	internal static unsafe void* DeleteOwnedPluginPtr(PluginPtr* self, uint flags)
	{
		fvd(self);
		if ((flags & 1u) != 0) 
		{
			delete((void*)self);
		}
		return (void*)self;
	}
	/// <summary>
	/// Runs fvi on the vis plugin pointer, then frees it on bit 0.
	/// </summary>
	internal static unsafe void* DeleteOwnedVisPluginPtr(VisPluginPtr* self, uint flags)
	{
		fvi(self);
		if ((flags & 1u) != 0) 
		{
			delete((void*)self);
		}
		return (void*)self;
	}
	/// <summary>
	/// Runs fvr on the vis handle, then frees it on bit 0.
	/// </summary>
	internal static unsafe void* DeleteOwnedVisRefHandle(VisRefHandle* self, uint flags)
	{
		fvr(self);
		if ((flags & 1u) != 0) 
		{
			delete((void*)self);
		}
		return (void*)self;
	}
	/// <summary>
	/// Runs fwf on the data view sync handle, then frees it on bit 0.
	/// </summary>
	internal static unsafe void* DeleteOwnedDataViewSyncHandle(DataViewSyncRefHandle* self, uint flags)
	{
		fwf(self);
		if ((flags & 1u) != 0) 
		{
			delete((void*)self);
		}
		return (void*)self;
	}
	/// <summary>
	/// Runs fwt on the view handle, then frees it on bit 0.
	/// </summary>
	internal static unsafe void* DeleteOwnedViewHandle(ViewRefHandle* self, uint flags)
	{
		fwt(self);
		if ((flags & 1u) != 0) 
		{
			delete((void*)self);
		}
		return (void*)self;
	}
	/// <summary>
	/// Runs the same eui cleanup on the block at offset 4 as DeleteOwnedMsgItem, but never frees
	/// the item itself.
	/// </summary>
	internal static unsafe void SjocMsgItemClear(SJOCSMsgItem* self)
	{
		eui((BlockFe*)((nint)self + 4));
	}
	/// <summary>
	/// Returns gcg() whatever self is. IsClassIdSupported and SaveClassIds start from the same id,
	/// so all three must stay in step if the ids change.
	/// </summary>
	internal static unsafe uint GetClassId(ClassIdentified* self)
	{
		return gcg();
	}
	/// <summary>
	/// Checks classId against gcg, gch and ddu in that order and answers true on any match; any
	/// other id goes to jbr on the object's base. For example, an id equal to ddu() returns true
	/// without jbr being called.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IsClassIdSupported(ClassIdentified* self, uint classId)
	{
		// result and inherited are byte flags that funnel the gch, ddu and jbr branches into a
		// single return.
		byte result;
		byte inherited;
		if (classId == gcg()) 
		{
			return (byte)(1u) != 0;
		}
		if (classId == gch()) 
		{
			result = 1;
		}
		else
		{
			if (classId == ddu()) 
			{
				inherited = 1;
			}
			else
			{
				// Only ids matching none of the three local ones reach jbr, so that call decides
				// everything inherited from the base type.
				inherited = jbr((CJObjectBase*)self, classId) ? (byte)1u : (byte)0u;
			}
			result = inherited;
		}
		return (byte)(result) != 0;
	}
	/// <summary>
	/// Adds gcg, gch and ddu to the container in that order, the same three ids IsClassIdSupported
	/// accepts directly, and then lets jbs add the base type's ids after them.
	/// </summary>
	internal static unsafe void SaveClassIds(ClassIdentified* self, ClassIdCollection* rContainer)
	{
		jbz(rContainer, gcg());
		jbz(rContainer, gch());
		jbz(rContainer, ddu());
		jbs((CJObjectBase*)self, rContainer);
	}
}
