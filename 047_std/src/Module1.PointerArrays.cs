using System.Runtime.InteropServices;

internal partial class Module1 {
    /// <summary>
    /// The bool is marshalled as a single byte, so native callers read one byte for the result
    /// rather than a four-byte value.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsOfClassTierOne(ClassTierOneHandle* b, uint classId)
    {
        // The cheap id comparisons run before the walk of the base chain. A match on the type's
        // own id returns at once.
        if (classId == GetClassTierOneId()) 
            return true; 
        // Tier one accepts its own id, tier two's id and the base class id, then defers to the
        // base object's check. Keep this list in step with AddClassTierOneIds so that "is of" and
        // "list ids" always agree.
        return classId == GetClassTierTwoId() || classId == GetBaseClassId() || IsOfBaseClass((CJObjectBase*)b, classId);
    }

    /// <summary>
    /// Appends every class id this type answers true for in IsOfClassTierOne, most specific first.
    /// The base object's own ids come last.
    /// </summary>
    internal static unsafe void AddClassTierOneIds(ClassTierOneHandle* b, MessageContainer* rContainer)
    {
        // The order matters to anything reading the container front to back: the type's own id is
        // always the first entry.
        AppendClassId(rContainer, GetClassTierOneId());
        AppendClassId(rContainer, GetClassTierTwoId());
        AppendClassId(rContainer, GetBaseClassId());
        // This runs after the fixed ids, so the base ids follow them. If the base chain repeats an
        // id, it appears twice, because appending does no duplicate check here.
        AddBaseClassIds((CJObjectBase*)b, rContainer);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsOfClassTierTwo(ClassTierTwoHandle* b, uint classId)
    {
        if (classId == GetClassTierTwoId()) 
            return true; 
        return classId == GetBaseClassId() || IsOfBaseClass((CJObjectBase*)b, classId);
    }

    internal static unsafe void AddClassTierTwoIds(ClassTierTwoHandle* b, MessageContainer* rContainer)
    {
        AppendClassId(rContainer, GetClassTierTwoId());
        AppendClassId(rContainer, GetBaseClassId());
        AddBaseClassIds((CJObjectBase*)b, rContainer);
    }

    /// <summary>
    /// Tier three sits directly above tier four in the chain. It adds only its own id and lets tier
    /// four cover the rest.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsOfClassTierThree(ClassTierThreeHandle* b, uint classId)
    {
        if (classId == GetClassTierThreeId()) 
            return true; 
        // This cast relies on a tier three object being usable as a tier four object. Tier four
        // then matches four, five, six, base and the base chain.
        return IsOfClassTierFour((ClassTierFourHandle*)b, classId);
    }

    /// <summary>
    /// This list must equal tier three's id followed by everything AddClassTierFourIds appends. It
    /// is spelled out here rather than delegated, so a change to tier four's list needs the same
    /// change here.
    /// </summary>
    internal static unsafe void AddClassTierThreeIds(ClassTierThreeHandle* b, MessageContainer* rContainer)
    {
        AppendClassId(rContainer, GetClassTierThreeId());
        AppendClassId(rContainer, GetClassTierFourId());
        AppendClassId(rContainer, GetClassTierFiveId());
        AppendClassId(rContainer, GetClassTierSixId());
        AppendClassId(rContainer, GetBaseClassId());
        AddBaseClassIds((CJObjectBase*)b, rContainer);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsOfClassTierFour(ClassTierFourHandle* b, uint classId)
    {
        if (classId == GetClassTierFourId()) 
            return true; 
        // Tier four accepts five, six and the base id in that order before walking the base chain.
        // A new tier inserted below four must be added here, in AddClassTierFourIds and in
        // AddClassTierThreeIds.
        return classId == GetClassTierFiveId() || classId == GetClassTierSixId() || classId == GetBaseClassId() || IsOfBaseClass((CJObjectBase*)b, classId);
    }

    internal static unsafe void AddClassTierFourIds(ClassTierFourHandle* b, MessageContainer* rContainer)
    {
        AppendClassId(rContainer, GetClassTierFourId());
        AppendClassId(rContainer, GetClassTierFiveId());
        AppendClassId(rContainer, GetClassTierSixId());
        AppendClassId(rContainer, GetBaseClassId());
        AddBaseClassIds((CJObjectBase*)b, rContainer);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsOfClassTierFive(ClassTierFiveHandle* b, uint classId)
    {
        if (classId == GetClassTierFiveId()) 
            return true; 
        // Tier five accepts itself, tier six, the base id and the base chain, matching
        // AddClassTierFiveIds.
        return classId == GetClassTierSixId() || classId == GetBaseClassId() || IsOfBaseClass((CJObjectBase*)b, classId);
    }

    internal static unsafe void AddClassTierFiveIds(ClassTierFiveHandle* b, MessageContainer* rContainer)
    {
        AppendClassId(rContainer, GetClassTierFiveId());
        AppendClassId(rContainer, GetClassTierSixId());
        AppendClassId(rContainer, GetBaseClassId());
        AddBaseClassIds((CJObjectBase*)b, rContainer);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsOfClassTierSix(ClassTierSixHandle* b, uint classId)
    {
        if (classId == GetClassTierSixId()) 
            return true; 
        // Tier six is the last named tier. Below it only the base id and the base object's chain
        // are checked.
        return classId == GetBaseClassId() || IsOfBaseClass((CJObjectBase*)b, classId);
    }

    internal static unsafe void AddClassTierSixIds(ClassTierSixHandle* b, MessageContainer* rContainer)
    {
        AppendClassId(rContainer, GetClassTierSixId());
        AppendClassId(rContainer, GetBaseClassId());
        AddBaseClassIds((CJObjectBase*)b, rContainer);
    }

    /// <summary>
    /// The owning container pointer lives at byte offset 32 of the array object. The same offset is
    /// used by every Set*ArrayOwner in this file, so these array types share one layout. The
    /// address goes through a 32-bit int, so the offsets hold only while pointers are four bytes.
    /// </summary>
    internal static unsafe void SetVoidPtrArrayOwner(ImplantEntry* b, ImplantEntry* pContainer)
    {
        *(void**)((int)b + 32) = pContainer;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool VoidPtrElementsEqual(ImplantEntry* b, void** rElement1, void** rElement2)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool VoidPtrElementsLess(ImplantEntry* b, void** rElement1, void** rElement2)
    {
        return false;
    }

    internal static unsafe void InsertVoidPtrRange(ImplantEntry* b, void** pData, void* posStart, uint uCount)
    {
    }

    internal static unsafe void EraseVoidPtrRange(ImplantEntry* b, void** pData, void* posStartOld, uint uCount)
    {
    }

    internal static unsafe void DestroyVoidPtrElement(ImplantEntry* b, void** rData)
    {
    }

    internal static unsafe void CopyVoidPtrRange(ImplantEntry* b, void** pDestData, void** pSrcData, uint uCount, [MarshalAs(UnmanagedType.U1)] bool bReverse)
    {
    }

    internal static unsafe void InitSettingsHolder(FolderEntryChild* b)
    {
    }

    internal static unsafe void DisposeSettingsHolder(FolderEntryChild* b)
    {
    }

    internal static unsafe void ReleaseSettingsWithSink(FolderEntry* b)
    {
        // A null settings slot is skipped, so releasing a holder that never received settings does
        // nothing. The slot is read a second time for the call, so it must not change in between.
        if (*GetSettingsPrivSlot((FolderEntryChild*)b) != null) 
            DestroySettingsPrivWithSink(*GetSettingsPrivSlot((FolderEntryChild*)b));
    }

    internal static unsafe void ReleaseSettingsPrivate(FolderEntry* b)
    {
        // The slot is fetched once and reused. A null entry is left alone and not cleared after
        // destruction.
        CJSettings.CJSettingsPriv** trdObj = GetSettingsPrivSlot((FolderEntryChild*)b);
        if (*trdObj != null) 
            DestroySettingsPriv(*trdObj);
    }

    internal static unsafe void SetCJObjectBaseArrayOwner(CJObjectBaseArray* b, CJObjectBaseArray* pContainer)
    {
        *(void**)((int)b + 32) = pContainer;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CJObjectBaseElementsEqual(CJObjectBaseArray* b, CJObjectBase** rElement1, CJObjectBase** rElement2)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CJObjectBaseElementsLess(CJObjectBaseArray* b, CJObjectBase** rElement1, CJObjectBase** rElement2)
    {
        return false;
    }

    internal static unsafe void InsertCJObjectBaseRange(CJObjectBaseArray* b, CJObjectBase** pData, void* posStart, uint uCount)
    {
    }

    internal static unsafe void EraseCJObjectBaseRange(CJObjectBaseArray* b, CJObjectBase** pData, void* posStartOld, uint uCount)
    {
    }

    internal static unsafe void DestroyCJObjectBaseElement(CJObjectBaseArray* b, CJObjectBase** rData)
    {
    }

    internal static unsafe void CopyCJObjectBaseRange(CJObjectBaseArray* b, CJObjectBase** pDestData, CJObjectBase** pSrcData, uint uCount, [MarshalAs(UnmanagedType.U1)] bool bReverse)
    {
    }

    internal static unsafe uint GetCJObjectBaseCount(CJObjectBaseRange* b)
    {
        // Range layout: begin pointer at offset 36, end pointer at 40, element count at 44. The
        // count is stored as a signed int and reinterpreted, so a negative stored value would come
        // back as a very large count.
        return (uint)*(int*)((int)b + 44);
    }

    internal static unsafe void* GetCJObjectBaseBegin(CJObjectBaseRange* b)
    {
        // This returns the stored position value itself, not the element at that position.
        return *(void**)((int)b + 36);
    }

    internal static unsafe void* GetCJObjectBaseEnd(CJObjectBaseRange* b)
    {
        return *(void**)((int)b + 40);
    }

    /// <summary>
    /// The Find, Locate, Append and Exchange helpers below only forward to their Core counterparts
    /// with the same arguments. Any checking on positions or elements happens there.
    /// </summary>
    internal static unsafe void* FindCJObjectBasePosition(CJObjectBaseRange* b, void** rPos, CJObjectBase** rElement)
    {
        return FindCJObjectBasePositionCore(b, rPos, rElement);
    }

    internal static unsafe CJObjectBase** LocateCJObjectBaseSlot(CJObjectBaseRange* b, void** rPos)
    {
        return LocateCJObjectBaseSlotCore(b, rPos);
    }

    internal static unsafe CJObjectBase* LocateCJObjectBaseAt(CJObjectBaseRange* b, void** rPos)
    {
        return LocateCJObjectBaseAtCore(b, rPos);
    }

    internal static unsafe void AppendCJObjectBase(CJObjectBaseRange* b, CJObjectBase** rElemen)
    {
        AppendCJObjectBaseCore(b, rElemen);
    }

    internal static unsafe void ExchangeCJObjectBasePositions(CJObjectBaseRange* b, void** rPos1, void** rPos2)
    {
        ExchangeCJObjectBasePositionsCore(b, rPos1, rPos2);
    }

    /// <summary>
    /// Only one pointer is copied: uCount and bReverse are ignored. The copy is shallow, so source
    /// and destination then refer to the same object, and ownership is not transferred.
    /// </summary>
    internal static unsafe void CopyCJObjectBaseElement(CJObjectBaseRange* b, CJObjectBase** pDestData, CJObjectBase** pSrcData, uint uCount, [MarshalAs(UnmanagedType.U1)] bool bReverse)
    {
        *(CJObjectBase**)pDestData = *pSrcData;
    }

    internal static unsafe CJObjectBaseArray* CreateCJObjectBaseArray(CJObjectBaseFactory* b)
    {
        // 0x34 is 52 bytes of raw storage. @new may return null, in which case no constructor runs
        // and null is returned.
        CJObjectBaseFactory* voidPtr2 = (CJObjectBaseFactory*)@new(0x34u);
        bool constructed = false;
        CJObjectBaseFactory* trdObj;
        try
        {
            // constructed is set only after the constructor returns. If it throws, the finally
            // block frees the raw block and the exception still propagates.
            trdObj = voidPtr2 != null ? ConstructCJObjectBaseFactory(voidPtr2) : null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
                delete((void*)voidPtr2);
        }
        // The factory object is handed back as the array type, so the constructed object must
        // begin with the array layout.
        return (CJObjectBaseArray*)trdObj;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CJObjectBaseEntriesEqual(CJObjectBaseFactory* b, CJObjectBase** rElement1, CJObjectBase** rElement2)
    {
        // Equality is pointer identity. Two distinct objects with equal contents compare unequal,
        // and two null entries compare equal.
        return (*(CJObjectBase**)rElement1 == *rElement2);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CJObjectBaseEntriesLess(CJObjectBaseFactory* b, CJObjectBase** rElement1, CJObjectBase** rElement2)
    {
        // Ordering is by address as an unsigned 32-bit value, e.g. 0x1000 sorts before 0x2000. A
        // sort with this comparer therefore depends on where objects were allocated, not on their
        // contents.
        return ((uint)*(CJObjectBase**)rElement1 < (uint)*rElement2);
    }

    internal static unsafe uint GetVoidPtrRangeCount(ProfileLeaf* b)
    {
        // Same begin/end/count layout at offsets 36, 40 and 44 as the object-pointer range.
        return (uint)*(int*)((int)b + 44);
    }

    internal static unsafe void* GetVoidPtrRangeBegin(ProfileLeaf* b)
    {
        return *(void**)((int)b + 36);
    }

    internal static unsafe void* GetVoidPtrRangeEnd(ProfileLeaf* b)
    {
        return *(void**)((int)b + 40);
    }

    internal static unsafe void* FindVoidPtrPosition(ProfileLeaf* b, void** rPos, void** rElement)
    {
        return FindVoidPtrPositionCore(b, rPos, rElement);
    }

    internal static unsafe void** LocateVoidPtrSlot(ProfileLeaf* b, void** rPos)
    {
        return LocateVoidPtrSlotCore(b, rPos);
    }

    internal static unsafe void* LocateVoidPtrAt(ProfileLeaf* b, void** rPos)
    {
        return LocateVoidPtrAtCore(b, rPos);
    }

    internal static unsafe void AppendVoidPtr(ProfileLeaf* b, void** rElemen)
    {
        AppendVoidPtrCore(b, rElemen);
    }

    internal static unsafe void ExchangeVoidPtrPositions(ProfileLeaf* b, void** rPos1, void** rPos2)
    {
        ExchangeVoidPtrPositionsCore(b, rPos1, rPos2);
    }

    /// <summary>
    /// This copies exactly one void pointer and ignores uCount and bReverse. The pointee is not
    /// duplicated.
    /// </summary>
    internal static unsafe void CopyVoidPtrElement(ProfileLeaf* b, void** pDestData, void** pSrcData, uint uCount, [MarshalAs(UnmanagedType.U1)] bool bReverse)
    {
        *(void**)pDestData = *(void**)pSrcData;
    }

    internal static unsafe ImplantEntry* CreateVoidPtrArray(ProfileNode* b)
    {
        // This array is allocated at 0x30, 48 bytes, which is just large enough to end with the
        // count field at offset 44. The other arrays here use 52 bytes.
        ProfileNode* voidPtr2 = (ProfileNode*)@new(0x30u);
        bool constructed = false;
        ProfileNode* trdObj;
        try
        {
            trdObj = voidPtr2 != null ? ConstructProfileNode(voidPtr2) : null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
                delete((void*)voidPtr2);
        }
        return (ImplantEntry*)trdObj;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool VoidPtrEntriesEqual(ProfileNode* b, void** rElement1, void** rElement2)
    {
        // The two raw pointers are compared by value, so this answers whether both entries hold
        // the same address.
        return (*(void**)rElement1 == *rElement2);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool VoidPtrEntriesLess(ProfileNode* b, void** rElement1, void** rElement2)
    {
        // The comparison is by address as unsigned 32-bit, so the resulting order is an allocation
        // order and not a meaningful ordering of the data.
        return ((uint)*(void**)rElement1 < (uint)*rElement2);
    }

    internal static unsafe void ResetObjectGuard(EventLeaf* b)
    {
    }

    internal static unsafe void DisposeObjectGuard(EventLeaf* b)
    {
    }

    internal static unsafe void AttachObjectToGuard(EventNode* b, CJObject* pObject, [MarshalAs(UnmanagedType.U1)] bool bMultiplyTest)
    {
        // The guard's state is the int at offset 8 of the node. The object is registered against
        // it. bMultiplyTest is passed through unchanged to AddGuardReference.
        AddGuardReference(*(int*)((int)b + 8), pObject, bMultiplyTest);
    }

    internal static unsafe void DetachObjectFromGuard(EventNode* b, CJObject* pObject)
    {
        // This removes the reference registered through AttachObjectToGuard using the same
        // offset-8 field, so attach and detach must be paired on the same node.
        RemoveGuardReference(*(int*)((int)b + 8), pObject);
    }

    internal static unsafe GuardedRefHandle* GetGuardedRefHandle(EventNode* b)
    {
        // The handle is derived from the offset-8 field every time it is requested. Nothing is
        // cached on the node.
        return GetRefHandle(*(int*)((int)b + 8));
    }

    internal static unsafe EventNode* AssignGuardFromGuard(EventNode* b, EventNode* rGuardedPtr)
    {
        // The source's object is read before the target is set, so assigning a guard from itself
        // passes its own current object back in. The node is returned to allow chained assignment.
        SetGuardedObject((EventLeaf*)b, (CJObjectBase*)GetGuardedObject((EventLeaf*)rGuardedPtr));
        return (EventNode*)b;
    }

    internal static unsafe EventNode* AssignGuardFromObjectRef(EventNode* b, EventLeaf* rObjectPtr)
    {
        // The object is taken from the source reference and stored into this guard. The source
        // keeps its own reference.
        SetGuardedObject((EventLeaf*)b, (CJObjectBase*)GetGuardedObject(rObjectPtr));
        return (EventNode*)b;
    }

    internal static unsafe EventNode* AssignGuardFromObject(EventNode* b, CJObject* pObject)
    {
        // The raw object is stored as given. A null object reaches SetGuardedObject unchanged.
        SetGuardedObject((EventLeaf*)b, (CJObjectBase*)pObject);
        return (EventNode*)b;
    }

    internal static unsafe void ReleaseGuardedObject(EventNode* b)
    {
        CJObject** trdObj = GetGuardedObjectSlot((EventLeaf*)b);
        // A null guarded object is skipped, so releasing an empty guard does nothing.
        if (*trdObj != null) 
            RemoveGuardReference(*(int*)trdObj, *(int*)((int)b + 8));
    }

    internal static unsafe void ReattachGuardedObject(EventNode* b)
    {
        CJObject** trdObj = GetGuardedObjectSlot((EventLeaf*)b);
        // Re-registration happens only when an object is held, and it always passes true for the
        // multiply-test flag.
        if (*trdObj != null) 
            AddGuardReference(*(int*)trdObj, *(int*)((int)b + 8), true);
    }

    internal static unsafe void SetMsgItemArrayOwner(MapFlag* b, MapFlag* pContainer)
    {
        *(void**)((int)b + 32) = pContainer;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool MsgItemElementsEqual(MapFlag* b, SJOCSMsgItem** rElement1, SJOCSMsgItem** rElement2)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool MsgItemElementsLess(MapFlag* b, SJOCSMsgItem** rElement1, SJOCSMsgItem** rElement2)
    {
        return false;
    }

    internal static unsafe void InsertMsgItemRange(MapFlag* b, SJOCSMsgItem** pData, void* posStart, uint uCount)
    {
    }

    internal static unsafe void EraseMsgItemRange(MapFlag* b, SJOCSMsgItem** pData, void* posStartOld, uint uCount)
    {
    }

    internal static unsafe void DestroyMsgItemElement(MapFlag* b, SJOCSMsgItem** rData)
    {
    }

    internal static unsafe void CopyMsgItemRange(MapFlag* b, SJOCSMsgItem** pDestData, SJOCSMsgItem** pSrcData, uint uCount, [MarshalAs(UnmanagedType.U1)] bool bReverse)
    {
    }

    internal static unsafe uint GetMsgItemCount(MapLeaf* b)
    {
        return (uint)*(int*)((int)b + 44);
    }

    internal static unsafe void* GetMsgItemBegin(MapLeaf* b)
    {
        return *(void**)((int)b + 36);
    }

    internal static unsafe void* GetMsgItemEnd(MapLeaf* b)
    {
        return *(void**)((int)b + 40);
    }

    internal static unsafe void* FindMsgItemPosition(MapLeaf* b, void** rPos, SJOCSMsgItem** rElement)
    {
        return FindMsgItemPositionCore(b, rPos, rElement);
    }

    internal static unsafe SJOCSMsgItem** LocateMsgItemSlot(MapLeaf* b, void** rPos)
    {
        return LocateMsgItemSlotCore(b, rPos);
    }

    internal static unsafe SJOCSMsgItem* LocateMsgItemAt(MapLeaf* b, void** rPos)
    {
        return LocateMsgItemAtCore(b, rPos);
    }

    internal static unsafe void AppendMsgItem(MapLeaf* b, SJOCSMsgItem** rElemen)
    {
        AppendMsgItemCore(b, rElemen);
    }

    internal static unsafe void ExchangeMsgItemPositions(MapLeaf* b, void** rPos1, void** rPos2)
    {
        ExchangeMsgItemPositionsCore(b, rPos1, rPos2);
    }

    internal static unsafe void CopyMsgItemElement(MapLeaf* b, SJOCSMsgItem** pDestData, SJOCSMsgItem** pSrcData, uint uCount, [MarshalAs(UnmanagedType.U1)] bool bReverse)
    {
        *(SJOCSMsgItem**)pDestData = *pSrcData;
    }

    internal static unsafe MapFlag* CreateMsgItemArray(MapNode2* b)
    {
        MapNode2* voidPtr2 = (MapNode2*)@new(0x34u);
        bool constructed = false;
        MapNode2* trdObj;
        try
        {
            trdObj = voidPtr2 != null ? ConstructMapNode(voidPtr2) : null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
                delete((void*)voidPtr2);
        }
        return (MapFlag*)trdObj;
    }

    internal static unsafe void ReleaseMsgItemEntry(MapNode2* b, SJOCSMsgItem** rData)
    {
        // The stored pointer is read first. A null entry is ignored, so releasing an empty slot is
        // allowed.
        SJOCSMsgItem* trdObj = *(SJOCSMsgItem**)rData;
        if (trdObj != null)
        {
            // The event node embedded at offset 4 of the item is torn down before the item's
            // storage is freed. Reversing these two steps would read freed memory. The slot itself
            // still holds the old address afterwards.
            DestroyEventNode((EventNode*)((int)trdObj + 4));
            delete((void*)trdObj);
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool MsgItemEntriesEqual(MapNode2* b, SJOCSMsgItem** rElement1, SJOCSMsgItem** rElement2)
    {
        // Items are compared by address only, so two different items with identical data are never
        // equal here.
        return (*(SJOCSMsgItem**)rElement1 == *rElement2);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool MsgItemEntriesLess(MapNode2* b, SJOCSMsgItem** rElement1, SJOCSMsgItem** rElement2)
    {
        return ((uint)*(SJOCSMsgItem**)rElement1 < (uint)*rElement2);
    }

    internal static unsafe void SetPluginFactoryArrayOwner(PluginFactoryArray* b, PluginFactoryArray* pContainer)
    {
        *(void**)((int)b + 32) = pContainer;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool PluginFactoryElementsEqual(PluginFactoryArray* b, CJPluginFactory** rElement1, CJPluginFactory** rElement2)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool PluginFactoryElementsLess(PluginFactoryArray* b, CJPluginFactory** rElement1, CJPluginFactory** rElement2)
    {
        return false;
    }

    internal static unsafe void InsertPluginFactoryRange(PluginFactoryArray* b, CJPluginFactory** pData, void* posStart, uint uCount)
    {
    }

    internal static unsafe void ErasePluginFactoryRange(PluginFactoryArray* b, CJPluginFactory** pData, void* posStartOld, uint uCount)
    {
    }

    internal static unsafe void DestroyPluginFactoryElement(PluginFactoryArray* b, CJPluginFactory** rData)
    {
    }

    internal static unsafe void CopyPluginFactoryRange(PluginFactoryArray* b, CJPluginFactory** pDestData, CJPluginFactory** pSrcData, uint uCount, [MarshalAs(UnmanagedType.U1)] bool bReverse)
    {
    }

    internal static unsafe uint GetPluginFactoryCount(PluginFactoryRange* b)
    {
        return (uint)*(int*)((int)b + 44);
    }

    internal static unsafe void* GetPluginFactoryBegin(PluginFactoryRange* b)
    {
        return *(void**)((int)b + 36);
    }

    internal static unsafe void* GetPluginFactoryEnd(PluginFactoryRange* b)
    {
        return *(void**)((int)b + 40);
    }

    internal static unsafe void* FindPluginFactoryPosition(PluginFactoryRange* b, void** rPos, CJPluginFactory** rElement)
    {
        return FindPluginFactoryPositionCore(b, rPos, rElement);
    }

    internal static unsafe CJPluginFactory** LocatePluginFactorySlot(PluginFactoryRange* b, void** rPos)
    {
        return LocatePluginFactorySlotCore(b, rPos);
    }

    internal static unsafe CJPluginFactory* LocatePluginFactoryAt(PluginFactoryRange* b, void** rPos)
    {
        return LocatePluginFactoryAtCore(b, rPos);
    }

    internal static unsafe void AppendPluginFactory(PluginFactoryRange* b, CJPluginFactory** rElemen)
    {
        AppendPluginFactoryCore(b, rElemen);
    }

    internal static unsafe void ExchangePluginFactoryPositions(PluginFactoryRange* b, void** rPos1, void** rPos2)
    {
        ExchangePluginFactoryPositionsCore(b, rPos1, rPos2);
    }

    internal static unsafe void CopyPluginFactoryElement(PluginFactoryRange* b, CJPluginFactory** pDestData, CJPluginFactory** pSrcData, uint uCount, [MarshalAs(UnmanagedType.U1)] bool bReverse)
    {
        *(CJPluginFactory**)pDestData = *pSrcData;
    }

    internal static unsafe PluginFactoryArray* CreatePluginFactoryArray(PluginFactoryBuilder* b)
    {
        PluginFactoryBuilder* voidPtr2 = (PluginFactoryBuilder*)@new(0x34u);
        bool constructed = false;
        PluginFactoryBuilder* trdObj;
        try
        {
            trdObj = voidPtr2 != null ? ConstructPluginFactoryBuilder(voidPtr2) : null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
                delete((void*)voidPtr2);
        }
        return (PluginFactoryArray*)trdObj;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool PluginFactoryEntriesEqual(PluginFactoryBuilder* b, CJPluginFactory** rElement1, CJPluginFactory** rElement2)
    {
        return (*(CJPluginFactory**)rElement1 == *rElement2);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool PluginFactoryEntriesLess(PluginFactoryBuilder* b, CJPluginFactory** rElement1, CJPluginFactory** rElement2)
    {
        return ((uint)*(CJPluginFactory**)rElement1 < (uint)*rElement2);
    }

    internal static unsafe void SetEntryArrayOwner(EntryArray* b, EntryArray* pContainer)
    {
        *(void**)((int)b + 32) = pContainer;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool EntryElementsEqual(EntryArray* b, EntryHandle** rElement1, EntryHandle** rElement2)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool EntryElementsLess(EntryArray* b, EntryHandle** rElement1, EntryHandle** rElement2)
    {
        return false;
    }

    internal static unsafe void InsertEntryRange(EntryArray* b, EntryHandle** pData, void* posStart, uint uCount)
    {
    }

    internal static unsafe void EraseEntryRange(EntryArray* b, EntryHandle** pData, void* posStartOld, uint uCount)
    {
    }

    internal static unsafe void DestroyEntryElement(EntryArray* b, EntryHandle** rData)
    {
    }

    internal static unsafe void CopyEntryRange(EntryArray* b, EntryHandle** pDestData, EntryHandle** pSrcData, uint uCount, [MarshalAs(UnmanagedType.U1)] bool bReverse)
    {
    }

    internal static unsafe uint GetEntryCount(EntryRange* b)
    {
        return (uint)*(int*)((int)b + 44);
    }

    internal static unsafe void* GetEntryBegin(EntryRange* b)
    {
        return *(void**)((int)b + 36);
    }

    internal static unsafe void* GetEntryEnd(EntryRange* b)
    {
        return *(void**)((int)b + 40);
    }

    internal static unsafe void* FindEntryPosition(EntryRange* b, void** rPos, EntryHandle** rElement)
    {
        return FindEntryPositionCore(b, rPos, rElement);
    }

    internal static unsafe EntryHandle** LocateEntrySlot(EntryRange* b, void** rPos)
    {
        return LocateEntrySlotCore(b, rPos);
    }

    internal static unsafe EntryHandle* LocateEntryAt(EntryRange* b, void** rPos)
    {
        return LocateEntryAtCore(b, rPos);
    }

    internal static unsafe void AppendEntry(EntryRange* b, EntryHandle** rElemen)
    {
        AppendEntryCore(b, rElemen);
    }

    internal static unsafe void ExchangeEntryPositions(EntryRange* b, void** rPos1, void** rPos2)
    {
        ExchangeEntryPositionsCore(b, rPos1, rPos2);
    }

    internal static unsafe void CopyEntryElement(EntryRange* b, EntryHandle** pDestData, EntryHandle** pSrcData, uint uCount, [MarshalAs(UnmanagedType.U1)] bool bReverse)
    {
        *(EntryHandle**)pDestData = *pSrcData;
    }

    internal static unsafe EntryArray* CreateEntryArray(EntryBuilder* b)
    {
        EntryBuilder* voidPtr2 = (EntryBuilder*)@new(0x34u);
        bool constructed = false;
        EntryBuilder* trdObj;
        try
        {
            trdObj = voidPtr2 != null ? ConstructEntryBuilder(voidPtr2) : null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
                delete((void*)voidPtr2);
        }
        return (EntryArray*)trdObj;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool EntryEntriesEqual(EntryBuilder* b, EntryHandle** rElement1, EntryHandle** rElement2)
    {
        return (*(EntryHandle**)rElement1 == *rElement2);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool EntryEntriesLess(EntryBuilder* b, EntryHandle** rElement1, EntryHandle** rElement2)
    {
        return ((uint)*(EntryHandle**)rElement1 < (uint)*rElement2);
    }

    internal static unsafe void** LocateEntryPairSlot(EntryPairView* b, void** rPos)
    {
        // The pair view embeds an entry range at offset 36, so slot lookup, element lookup and
        // position swapping reuse the entry range helpers on that embedded range.
        return (void**)LocateEntrySlotCore((EntryRange*)((int)b + 36), rPos);
    }

    internal static unsafe void* LocateEntryPairAt(EntryPairView* b, void** rPos)
    {
        return (void*)LocateEntryAtCore((EntryRange*)((int)b + 36), rPos);
    }

    internal static unsafe void ExchangeEntryPairPositions(EntryPairView* b, void** rPos1, void** rPos2)
    {
        ExchangeEntryPositionsCore((EntryRange*)((int)b + 36), rPos1, rPos2);
    }

    internal static unsafe void CopyEntryPairElement(EntryPairView* b, void** pDestData, void** pSrcData, uint uCount, [MarshalAs(UnmanagedType.U1)] bool bReverse)
    {
        // Both slots must already point at constructed pairs. This assigns into the existing
        // destination pair instead of replacing the pointer, so the destination keeps its own
        // storage.
        void* voidPtr = *(void**)pDestData;
        void* voidPtr2 = *(void**)pSrcData;
        // A pair holds two QStrings, the first at offset 0 and the second at offset 4. Each one is
        // assigned separately. uCount and bReverse are ignored, so only one pair is copied.
        AssignQString((QString*)voidPtr, (QString*)voidPtr2);
        AssignQString((QString*)((int)voidPtr + 4), (QString*)((int)voidPtr2 + 4));
    }

    internal static unsafe ImplantEntry* CreatePairArray(PairArray* b)
    {
        // The pair array needs 0x58, 88 bytes, which is more than the 48 or 52 bytes used by the
        // pointer arrays.
        PairArray* voidPtr2 = (PairArray*)@new(0x58u);
        bool constructed = false;
        PairArray* trdObj;
        try
        {
            trdObj = voidPtr2 != null ? ConstructPairArray(voidPtr2) : null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
                delete((void*)voidPtr2);
        }
        return (ImplantEntry*)trdObj;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool PairElementsEqual(PairArray* b, void** rElement1, void** rElement2)
    {
        // Unlike the pointer containers, pairs are compared by content through ArePairsEqual, so
        // two separate pairs with equal data count as equal.
        return ArePairsEqual(*(void**)rElement1, *(void**)rElement2);
    }

    internal static unsafe void SetPairPointerArrayOwner(PairPointerArray* b, PairPointerArray* pContainer)
    {
        *(void**)((int)b + 32) = pContainer;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool PairPointerElementsEqual(PairPointerArray* b, PairArray** rElement1, PairArray** rElement2)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool PairPointerElementsLess(PairPointerArray* b, PairArray** rElement1, PairArray** rElement2)
    {
        return false;
    }

    internal static unsafe void InsertPairPointerRange(PairPointerArray* b, PairArray** pData, void* posStart, uint uCount)
    {
    }

    internal static unsafe void ErasePairPointerRange(PairPointerArray* b, PairArray** pData, void* posStartOld, uint uCount)
    {
    }

    internal static unsafe void DestroyPairPointerElement(PairPointerArray* b, PairArray** rData)
    {
    }

    internal static unsafe void CopyPairPointerRange(PairPointerArray* b, PairArray** pDestData, PairArray** pSrcData, uint uCount, [MarshalAs(UnmanagedType.U1)] bool bReverse)
    {
    }

    internal static unsafe uint GetPairPointerCount(PairPointerRange* b)
    {
        return (uint)*(int*)((int)b + 44);
    }

    internal static unsafe void* GetPairPointerBegin(PairPointerRange* b)
    {
        return *(void**)((int)b + 36);
    }

    internal static unsafe void* GetPairPointerEnd(PairPointerRange* b)
    {
        return *(void**)((int)b + 40);
    }

    internal static unsafe void* FindPairPointerPosition(PairPointerRange* b, void** rPos, PairArray** rElement)
    {
        return FindPairPointerPositionCore(b, rPos, rElement);
    }

    internal static unsafe PairArray** LocatePairPointerSlot(PairPointerRange* b, void** rPos)
    {
        return LocatePairPointerSlotCore(b, rPos);
    }

    internal static unsafe PairArray* LocatePairPointerAt(PairPointerRange* b, void** rPos)
    {
        return LocatePairPointerAtCore(b, rPos);
    }

    internal static unsafe void AppendPairPointer(PairPointerRange* b, PairArray** rElemen)
    {
        AppendPairPointerCore(b, rElemen);
    }

    internal static unsafe void ExchangePairPointerPositions(PairPointerRange* b, void** rPos1, void** rPos2)
    {
        ExchangePairPointerPositionsCore(b, rPos1, rPos2);
    }

    internal static unsafe void CopyPairPointerElement(PairPointerRange* b, PairArray** pDestData, PairArray** pSrcData, uint uCount, [MarshalAs(UnmanagedType.U1)] bool bReverse)
    {
        *(PairArray**)pDestData = *pSrcData;
    }

    internal static unsafe PairPointerArray* CreatePairPointerArray(PairPointerBuilder* b)
    {
        PairPointerBuilder* voidPtr2 = (PairPointerBuilder*)@new(0x34u);
        bool constructed = false;
        PairPointerBuilder* trdObj;
        try
        {
            trdObj = voidPtr2 != null ? ConstructPairPointerBuilder(voidPtr2) : null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
                delete((void*)voidPtr2);
        }
        return (PairPointerArray*)trdObj;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool PairPointerEntriesEqual(PairPointerBuilder* b, PairArray** rElement1, PairArray** rElement2)
    {
        return (*(PairArray**)rElement1 == *rElement2);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool PairPointerEntriesLess(PairPointerBuilder* b, PairArray** rElement1, PairArray** rElement2)
    {
        return ((uint)*(PairArray**)rElement1 < (uint)*rElement2);
    }

    internal static unsafe void SetUIntArrayOwner(MessageContainer* b, MessageContainer* pContainer)
    {
        *(void**)((int)b + 32) = pContainer;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool UIntElementsEqual(MessageContainer* b, uint* rElement1, uint* rElement2)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool UIntElementsLess(MessageContainer* b, uint* rElement1, uint* rElement2)
    {
        return false;
    }

    internal static unsafe void InsertUIntRange(MessageContainer* b, uint* pData, void* posStart, uint uCount)
    {
    }

    internal static unsafe void EraseUIntRange(MessageContainer* b, uint* pData, void* posStartOld, uint uCount)
    {
    }

    internal static unsafe void DestroyUIntElement(MessageContainer* b, uint* rData)
    {
    }

    internal static unsafe void CopyUIntRange(MessageContainer* b, uint* pDestData, uint* pSrcData, uint uCount, [MarshalAs(UnmanagedType.U1)] bool bReverse)
    {
    }

    internal static unsafe uint GetUIntCount(LogLeaf* b)
    {
        // The unsigned-int range uses the same begin/end/count offsets, 36, 40 and 44.
        return (uint)*(int*)((int)b + 44);
    }

    internal static unsafe void* GetUIntBegin(LogLeaf* b)
    {
        return *(void**)((int)b + 36);
    }

    internal static unsafe void* GetUIntEnd(LogLeaf* b)
    {
        return *(void**)((int)b + 40);
    }

    internal static unsafe void* FindUIntPosition(LogLeaf* b, void** rPos, uint* rElement)
    {
        return FindUIntPositionCore(b, rPos, rElement);
    }

    internal static unsafe uint* LocateUIntSlot(LogLeaf* b, void** rPos)
    {
        return LocateUIntSlotCore(b, rPos);
    }

    internal static unsafe uint LocateUIntAt(LogLeaf* b, void** rPos)
    {
        // This returns the stored value itself, not a pointer to it, so changes to the result do
        // not reach the container.
        return LocateUIntAtCore(b, rPos);
    }

    internal static unsafe void AppendUInt(LogLeaf* b, uint* rElemen)
    {
        AppendUIntCore(b, rElemen);
    }

    internal static unsafe void ExchangeUIntPositions(LogLeaf* b, void** rPos1, void** rPos2)
    {
        ExchangeUIntPositionsCore(b, rPos1, rPos2);
    }

    internal static unsafe void CopyUIntElement(LogLeaf* b, uint* pDestData, uint* pSrcData, uint uCount, [MarshalAs(UnmanagedType.U1)] bool bReverse)
    {
        *(uint*)pDestData = *pSrcData;
    }

    internal static unsafe MessageContainer* CreateUIntArray(LogNode* b)
    {
        // This is a 48-byte block, the same size as the void-pointer array.
        LogNode* voidPtr2 = (LogNode*)@new(0x30u);
        bool constructed = false;
        LogNode* trdObj;
        try
        {
            trdObj = voidPtr2 != null ? ConstructLogNode(voidPtr2) : null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
                delete((void*)voidPtr2);
        }
        return (MessageContainer*)trdObj;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool UIntEntriesEqual(LogNode* b, uint* rElement1, uint* rElement2)
    {
        // Stored values are compared directly, so equal numbers match even when they sit in
        // different slots.
        return (*(uint*)rElement1 == *rElement2);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool UIntEntriesLess(LogNode* b, uint* rElement1, uint* rElement2)
    {
        // This is a plain unsigned numeric order, e.g. 2 is less than 10. The outer casts change
        // nothing.
        return ((uint)*(uint*)rElement1 < (uint)*rElement2);
    }

    internal static unsafe void SetPluginArrayOwner(ConfigFlag* b, ConfigFlag* pContainer)
    {
        *(void**)((int)b + 32) = pContainer;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool PluginElementsEqual(ConfigFlag* b, CJPlugin** rElement1, CJPlugin** rElement2)
    {
        return false;
    }
}
