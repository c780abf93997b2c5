/*
 * Gives field-level access to objects laid out in native memory, reading and writing them at fixed
 * byte offsets rather than through declared fields. The list-style containers share one layout: a
 * container back-pointer at offset 32, head position at 36, tail position at 40, a 32-bit count at
 * 44, and four option bytes at 48 to 51. A position is the address of an element slot, so the
 * element-at helpers only reinterpret it. The delete helpers all run a destructor first and free
 * the block only when bit 0 of their flags is set. The assign helpers copy an object field by
 * field, using QStringAssign for each embedded string.
 */
using System;
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ConfigFlagIsEqual(ConfigFlag* b, CJPlugin** rElement1, CJPlugin** rElement2)
    {
        return false;
    }

    internal static void ConfigFlagConstructElements(ConfigFlag* b, CJPlugin** pData, void* posStart, uint uCount)
    {
    }

    internal static void ConfigFlagMoveElements(ConfigFlag* b, CJPlugin** pData, void* posStartOld, uint uCount)
    {
    }

    internal static void ConfigFlagDestructElement(ConfigFlag* b, CJPlugin** rData)
    {
    }

    internal static void ConfigFlagCopyElements(ConfigFlag* b, CJPlugin** pDestData, CJPlugin** pSrcData, uint uCount, [MarshalAs(UnmanagedType.U1)] bool bReverse)
    {
    }

    /// <summary>
    /// Reads the count as a 32-bit value at offset 44. ConfigLeafClearFields writes zero to this
    /// same slot, so the count reads 0 after a clear.
    /// </summary>
    internal static uint ConfigLeafGetCount(ConfigLeaf* b)
    {
        return *(uint*)((byte*)b + 44);
    }

    /// <summary>
    /// Reads the head position stored at offset 36. ConfigLeafClearFields resets this slot to null.
    /// </summary>
    internal static void* ConfigLeafGetHeadPosition(ConfigLeaf* b)
    {
        return *(void**)((byte*)b + 36);
    }

    /// <summary>
    /// Reads the tail position stored at offset 40, next to the head slot. ConfigLeafClearFields
    /// also resets it to null.
    /// </summary>
    internal static void* ConfigLeafGetTailPosition(ConfigLeaf* b)
    {
        return *(void**)((byte*)b + 40);
    }

    /// <summary>
    /// Passes the position by address so ConfigLeafInsertCore can use it, and returns whatever that
    /// call produces.
    /// </summary>
    internal static void* ConfigLeafInsert(ConfigLeaf* b, void** rPos, CJPlugin** rElement)
    {
        return ConfigLeafInsertCore(b, rPos, rElement);
    }

    /// <summary>
    /// Returns the address of the element slot, not its value. ConfigLeafElementAt gets it by
    /// treating the position itself as a slot pointer, so a caller can write through the result to
    /// replace the stored plugin pointer.
    /// </summary>
    internal static CJPlugin** ConfigLeafGetAt(ConfigLeaf* b, void** rPos)
    {
        return ConfigLeafElementAt(b, rPos);
    }

    /// <summary>
    /// Unlike ConfigLeafGetAt, this returns the stored plugin pointer itself, as produced by
    /// ConfigLeafValueAt.
    /// </summary>
    internal static CJPlugin* ConfigLeafGetValueAt(ConfigLeaf* b, void** rPos)
    {
        return ConfigLeafValueAt(b, rPos);
    }

    internal static void ConfigLeafAdd(ConfigLeaf* b, CJPlugin** rElemen)
    {
        ConfigLeafAddCore(b, rElemen);
    }

    internal static void ConfigLeafSwap(ConfigLeaf* b, void** rPos1, void** rPos2)
    {
        ConfigLeafSwapCore(b, rPos1, rPos2);
    }

    internal static void ConfigLeafCopyElements(ConfigLeaf* b, CJPlugin** pDestData, CJPlugin** pSrcData, uint uCount, [MarshalAs(UnmanagedType.U1)] bool bReverse)
    {
        *pDestData = *pSrcData;
    }

    internal static ConfigFlag* ConfigNodeCreateNew(ConfigNode* b)
    {
        ConfigNode* node = (ConfigNode*)@new(52u);
        bool constructed = false;
        ConfigNode* result;
        try
        {
            result = node != null ? ConfigNodeConstruct(node) : null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(node);
            }
        }
        return (ConfigFlag*)result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ConfigNodeIsEqual(ConfigNode* b, CJPlugin** rElement1, CJPlugin** rElement2)
    {
        // Compares the two plugin pointers by identity. Two different plugin objects count as
        // unequal even if their contents match.
        return *rElement1 == *rElement2;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ConfigNodeIsLess(ConfigNode* b, CJPlugin** rElement1, CJPlugin** rElement2)
    {
        // Orders elements by plugin address. Sorting with this gives a memory-address order, not
        // an order based on any plugin property.
        return *rElement1 < *rElement2;
    }

    /// <summary>
    /// Stores the container back-pointer at offset 32, the same slot that
    /// ClassTierTwoHandleGetContainer reads.
    /// </summary>
    internal static void ClassTierTwoHandleSetContainer(ClassTierTwoHandle* b, ClassTierTwoHandle* pContainer)
    {
        *(ClassTierTwoHandle**)((byte*)b + 32) = pContainer;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ClassTierTwoHandleIsEqual(ClassTierTwoHandle* b, QString* rElement1, QString* rElement2)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ClassTierTwoHandleIsLess(ClassTierTwoHandle* b, QString* rElement1, QString* rElement2)
    {
        return false;
    }

    internal static void ClassTierTwoHandleConstructElements(ClassTierTwoHandle* b, QString* pData, void* posStart, uint uCount)
    {
    }

    internal static void ClassTierTwoHandleMoveElements(ClassTierTwoHandle* b, QString* pData, void* posStartOld, uint uCount)
    {
    }

    internal static void ClassTierTwoHandleDestructElement(ClassTierTwoHandle* b, QString* rData)
    {
    }

    internal static void ClassTierTwoHandleCopyElements(ClassTierTwoHandle* b, QString* pDestData, QString* pSrcData, uint uCount, [MarshalAs(UnmanagedType.U1)] bool bReverse)
    {
    }

    /// <summary>
    /// Uses the same list layout as ConfigLeaf, with the count at offset 44, head at 36 and tail at
    /// 40.
    /// </summary>
    internal static uint ClassTierOneHandleGetCount(ClassTierOneHandle* b)
    {
        return *(uint*)((byte*)b + 44);
    }

    internal static void* ClassTierOneHandleGetHeadPosition(ClassTierOneHandle* b)
    {
        return *(void**)((byte*)b + 36);
    }

    internal static void* ClassTierOneHandleGetTailPosition(ClassTierOneHandle* b)
    {
        return *(void**)((byte*)b + 40);
    }

    internal static void* ClassTierOneHandleInsert(ClassTierOneHandle* b, void** rPos, QString* rElement)
    {
        return ClassTierOneHandleInsertCore(b, rPos, rElement);
    }

    /// <summary>
    /// Returns a pointer to the QString inside the slot the position addresses.
    /// ClassTierOneHandleElementAt does this by reinterpreting the position.
    /// </summary>
    internal static QString* ClassTierOneHandleGetAt(ClassTierOneHandle* b, void** rPos)
    {
        return ClassTierOneHandleElementAt(b, rPos);
    }

    internal static void ClassTierOneHandleAdd(ClassTierOneHandle* b, QString* rElemen)
    {
        ClassTierOneHandleAddCore(b, rElemen);
    }

    internal static void ClassTierOneHandleSwap(ClassTierOneHandle* b, void** rPos1, void** rPos2)
    {
        ClassTierOneHandleSwapCore(b, rPos1, rPos2);
    }

    internal static void ClassTierOneHandleCopyElements(ClassTierOneHandle* b, QString* pDestData, QString* pSrcData, uint uCount, [MarshalAs(UnmanagedType.U1)] bool bReverse)
    {
        // Assigns a single QString through QStringAssign, so the string's own assignment logic
        // runs instead of a raw byte copy.
        QStringAssign(pDestData, pSrcData);
    }

    /// <summary>
    /// Allocates and constructs in place like ConfigNodeCreateNew, but with a 48-byte block. The
    /// same finally block frees the block if AlertNodeConstruct throws.
    /// </summary>
    internal static ClassTierTwoHandle* AlertNodeCreateNew(AlertNode* b)
    {
        AlertNode* node = (AlertNode*)@new(48u);
        bool constructed = false;
        AlertNode* result;
        try
        {
            result = node != null ? AlertNodeConstruct(node) : null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(node);
            }
        }
        return (ClassTierTwoHandle*)result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool AlertNodeIsEqual(AlertNode* b, QString* rElement1, QString* rElement2)
    {
        // Compares string contents through QStringEquals, whereas the pointer-element nodes
        // compare addresses.
        return QStringEquals(rElement1, rElement2);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool AlertNodeIsLess(AlertNode* b, QString* rElement1, QString* rElement2)
    {
        // Orders elements by the string comparison in QStringLess, so sorted lists follow string
        // order.
        return QStringLess(rElement1, rElement2);
    }

    /// <summary>
    /// Stores the back-pointer at offset 32, which ClassTierSixHandleGetContainer reads back.
    /// </summary>
    internal static void ClassTierSixHandleSetContainer(ClassTierSixHandle* b, ClassTierSixHandle* pContainer)
    {
        *(ClassTierSixHandle**)((byte*)b + 32) = pContainer;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ClassTierSixHandleIsEqual(ClassTierSixHandle* b, QTranslator** rElement1, QTranslator** rElement2)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ClassTierSixHandleIsLess(ClassTierSixHandle* b, QTranslator** rElement1, QTranslator** rElement2)
    {
        return false;
    }

    internal static void ClassTierSixHandleConstructElements(ClassTierSixHandle* b, QTranslator** pData, void* posStart, uint uCount)
    {
    }

    internal static void ClassTierSixHandleMoveElements(ClassTierSixHandle* b, QTranslator** pData, void* posStartOld, uint uCount)
    {
    }

    internal static void ClassTierSixHandleDestructElement(ClassTierSixHandle* b, QTranslator** rData)
    {
    }

    internal static void ClassTierSixHandleCopyElements(ClassTierSixHandle* b, QTranslator** pDestData, QTranslator** pSrcData, uint uCount, [MarshalAs(UnmanagedType.U1)] bool bReverse)
    {
    }

    internal static uint ClassTierFiveHandleGetCount(ClassTierFiveHandle* b)
    {
        return *(uint*)((byte*)b + 44);
    }

    internal static void* ClassTierFiveHandleGetHeadPosition(ClassTierFiveHandle* b)
    {
        return *(void**)((byte*)b + 36);
    }

    internal static void* ClassTierFiveHandleGetTailPosition(ClassTierFiveHandle* b)
    {
        return *(void**)((byte*)b + 40);
    }

    internal static void* ClassTierFiveHandleInsert(ClassTierFiveHandle* b, void** rPos, QTranslator** rElement)
    {
        return ClassTierFiveHandleInsertCore(b, rPos, rElement);
    }

    /// <summary>
    /// Returns the address of the translator slot. ClassTierFiveHandleGetValueAt returns the
    /// pointer stored in it.
    /// </summary>
    internal static QTranslator** ClassTierFiveHandleGetAt(ClassTierFiveHandle* b, void** rPos)
    {
        return ClassTierFiveHandleElementAt(b, rPos);
    }

    internal static QTranslator* ClassTierFiveHandleGetValueAt(ClassTierFiveHandle* b, void** rPos)
    {
        return ClassTierFiveHandleValueAt(b, rPos);
    }

    internal static void ClassTierFiveHandleAdd(ClassTierFiveHandle* b, QTranslator** rElemen)
    {
        ClassTierFiveHandleAddCore(b, rElemen);
    }

    internal static void ClassTierFiveHandleSwap(ClassTierFiveHandle* b, void** rPos1, void** rPos2)
    {
        ClassTierFiveHandleSwapCore(b, rPos1, rPos2);
    }

    internal static void ClassTierFiveHandleCopyElements(ClassTierFiveHandle* b, QTranslator** pDestData, QTranslator** pSrcData, uint uCount, [MarshalAs(UnmanagedType.U1)] bool bReverse)
    {
        *pDestData = *pSrcData;
    }

    /// <summary>
    /// Builds a 52-byte node in place. The block is freed only if ClassTierThreeHandleConstruct
    /// throws, and the node is returned typed as ClassTierSixHandle*.
    /// </summary>
    internal static ClassTierSixHandle* ClassTierThreeHandleCreateNew(ClassTierThreeHandle* b)
    {
        ClassTierThreeHandle* node = (ClassTierThreeHandle*)@new(52u);
        bool constructed = false;
        ClassTierThreeHandle* result;
        try
        {
            result = node != null ? ClassTierThreeHandleConstruct(node) : null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(node);
            }
        }
        return (ClassTierSixHandle*)result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ClassTierThreeHandleIsEqual(ClassTierThreeHandle* b, QTranslator** rElement1, QTranslator** rElement2)
    {
        // Equality is by translator address, not content.
        return *rElement1 == *rElement2;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ClassTierThreeHandleIsLess(ClassTierThreeHandle* b, QTranslator** rElement1, QTranslator** rElement2)
    {
        // Orders translators by address.
        return *rElement1 < *rElement2;
    }

    /// <summary>
    /// The destructor always runs. Bit 0 of flags decides whether the memory is also freed, and
    /// other bits are ignored. With flags 1 the object is destroyed and freed; with flags 0 it is
    /// only destroyed and the storage stays with its owner. b is returned either way, so after a
    /// freeing call the result must not be dereferenced.
    /// </summary>
    internal static void* CJObjectBaseFactoryDelete(CJObjectBaseFactory* b, uint flags)
    {
        CJObjectBaseFactoryDestruct(b);
        if ((flags & 1u) != 0u)
        {
            delete(b);
        }
        return b;
    }

    internal static void* EventNodeDelete(EventNode* b, uint flags)
    {
        EventNodeDestruct(b);
        if ((flags & 1u) != 0u)
        {
            delete(b);
        }
        return b;
    }

    internal static void* MapNode2Delete(MapNode2* b, uint flags)
    {
        MapNode2Destruct(b);
        if ((flags & 1u) != 0u)
        {
            delete(b);
        }
        return b;
    }

    /// <summary>
    /// Destroys only the EventNode embedded at offset 4 of the item, then frees the whole item if
    /// bit 0 is set. The same free-flag rule applies as in the other delete helpers.
    /// </summary>
    internal static void* MessageItemDelete(SJOCSMsgItem* b, uint flags)
    {
        EventNodeDestruct((EventNode*)((byte*)b + 4));
        if ((flags & 1u) != 0u)
        {
            delete(b);
        }
        return b;
    }

    internal static void* PluginFactoryBuilderDelete(PluginFactoryBuilder* b, uint flags)
    {
        PluginFactoryBuilderDestruct(b);
        if ((flags & 1u) != 0u)
        {
            delete(b);
        }
        return b;
    }

    internal static void* PairArrayDelete(PairArray* b, uint flags)
    {
        PairArrayDestruct(b);
        if ((flags & 1u) != 0u)
        {
            delete(b);
        }
        return b;
    }

    internal static void* PairPointerBuilderDelete(PairPointerBuilder* b, uint flags)
    {
        PairPointerBuilderDestruct(b);
        if ((flags & 1u) != 0u)
        {
            delete(b);
        }
        return b;
    }

    internal static void* LogNodeDelete(LogNode* b, uint flags)
    {
        LogNodeDestruct(b);
        if ((flags & 1u) != 0u)
        {
            delete(b);
        }
        return b;
    }

    internal static void* ConfigNodeDelete(ConfigNode* b, uint flags)
    {
        ConfigNodeDestruct(b);
        if ((flags & 1u) != 0u)
        {
            delete(b);
        }
        return b;
    }

    internal static void* AlertNodeDelete(AlertNode* b, uint flags)
    {
        AlertNodeDestruct(b);
        if ((flags & 1u) != 0u)
        {
            delete(b);
        }
        return b;
    }

    internal static void* ClassTierThreeHandleDelete(ClassTierThreeHandle* b, uint flags)
    {
        ClassTierThreeHandleDestruct(b);
        if ((flags & 1u) != 0u)
        {
            delete(b);
        }
        return b;
    }

    /// <summary>
    /// Tears down only the EventNode at offset 4; nothing else in the item is destroyed here.
    /// MessageItemDelete uses the same call before it optionally frees.
    /// </summary>
    internal static void MessageItemDestruct(SJOCSMsgItem* b)
    {
        EventNodeDestruct((EventNode*)((byte*)b + 4));
    }

    internal static uint SyncedListIteratorGetClassId(SyncedListIterator* b)
    {
        return SyncedListIteratorClassId();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool SyncedListIteratorIsKindOf(SyncedListIterator* b, uint classId)
    {
        // Tests the most specific id first: SyncedListIterator, then ListIterator, then
        // ObjectBase. ObjectBaseIsKindOf is consulted only when none of these match, because ||
        // stops at the first true test.
        return classId == SyncedListIteratorClassId()
            || classId == ListIteratorClassId()
            || classId == ObjectBaseClassId()
            || ObjectBaseIsKindOf((CJObjectBase*)b, classId);
    }

    internal static void SyncedListIteratorGetClassIds(SyncedListIterator* b, MessageContainer* rContainer)
    {
        // Appends ids from most derived to least, in the same order IsKindOf tests them, then lets
        // ObjectBaseGetClassIds add its own.
        MessageContainerAdd(rContainer, SyncedListIteratorClassId());
        MessageContainerAdd(rContainer, ListIteratorClassId());
        MessageContainerAdd(rContainer, ObjectBaseClassId());
        ObjectBaseGetClassIds((CJObjectBase*)b, rContainer);
    }

    internal static uint ListIteratorGetClassId(ListIterator* b)
    {
        return ListIteratorClassId();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ListIteratorIsKindOf(ListIterator* b, uint classId)
    {
        // Same chain as SyncedListIteratorIsKindOf, minus the synced level. A SyncedListIterator
        // id passed here reaches ObjectBaseIsKindOf.
        return classId == ListIteratorClassId()
            || classId == ObjectBaseClassId()
            || ObjectBaseIsKindOf((CJObjectBase*)b, classId);
    }

    internal static void ListIteratorGetClassIds(ListIterator* b, MessageContainer* rContainer)
    {
        MessageContainerAdd(rContainer, ListIteratorClassId());
        MessageContainerAdd(rContainer, ObjectBaseClassId());
        ObjectBaseGetClassIds((CJObjectBase*)b, rContainer);
    }

    internal static CJSettings.CJSettingsPriv** FolderEntryChildSettingsRef(FolderEntryChild* b)
    {
        // Returns the address of the settings pointer at offset 4 instead of its value, so a
        // caller can read or replace it.
        return (CJSettings.CJSettingsPriv**)((byte*)b + 4);
    }

    internal static CJObjectBase** CJObjectBaseRangeElementAt(CJObjectBaseRange* b, void** rPos)
    {
        // A position is the address of the element slot, so the element reference is just the
        // position cast to the element pointer type. The same holds for every ElementAt helper
        // below.
        return (CJObjectBase**)*rPos;
    }

    /// <summary>
    /// Copies the four option bytes at offsets 48 to 51, which ReportNodeBaseFirstOption and its
    /// siblings read in the matching node types. CJObjectBaseRangeCopyFrom then copies the range
    /// part of the object.
    /// </summary>
    internal static void SettingsNodeBaseCopyFrom(SettingsNodeBase* b, SettingsNodeBase* ptrList)
    {
        *((byte*)b + 48) = *((byte*)ptrList + 48);
        *((byte*)b + 49) = *((byte*)ptrList + 49);
        *((byte*)b + 50) = *((byte*)ptrList + 50);
        *((byte*)b + 51) = *((byte*)ptrList + 51);
        CJObjectBaseRangeCopyFrom((CJObjectBaseRange*)b, (CJObjectBaseRange*)ptrList);
    }

    internal static void** ProfileLeafElementAt(ProfileLeaf* b, void** rPos)
    {
        return (void**)*rPos;
    }

    internal static CJObject* EventLeafGetObject(EventLeaf* b)
    {
        // Returns the object pointer stored at offset 4. EventLeafObjectRef returns the address of
        // that same slot so it can be overwritten.
        return *(CJObject**)((byte*)b + 4);
    }

    internal static CJObject** EventLeafObjectRef(EventLeaf* b)
    {
        return (CJObject**)((byte*)b + 4);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ListIteratorIsValidPosition(ListIterator* b, void* position)
    {
        return true;
    }

    internal static void SyncedListIteratorMoveFirst(SyncedListIterator* b)
    {
        // Moves the underlying list iterator first, then calls SyncedListIteratorSync so the
        // synced state reflects the new position.
        ListIteratorMoveFirst((ListIterator*)b);
        SyncedListIteratorSync(b);
    }

    internal static void SyncedListIteratorMoveLast(SyncedListIterator* b)
    {
        // Like SyncedListIteratorMoveFirst, but jumps to the tail before syncing.
        ListIteratorMoveLast((ListIterator*)b);
        SyncedListIteratorSync(b);
    }

    internal static void SyncedListIteratorMoveNext(SyncedListIterator* b)
    {
        // If the container says the current position is no longer valid, the iterator restarts
        // forward instead of stepping from that position. The null test afterwards calls
        // SyncedListIteratorUpdateCurrent only when a position remains, so moving past the end
        // leaves the current value untouched.
        if (!IteratorContainerIsValid(ListIteratorGetContainer((ListIterator*)b), ListIteratorGetPosition((ListIterator*)b)))
        {
            SyncedListIteratorRestartForward(b);
        }
        else
        {
            ListIteratorMoveNext((ListIterator*)b);
        }
        if (ListIteratorGetPosition((ListIterator*)b) != null)
        {
            SyncedListIteratorUpdateCurrent(b);
        }
    }

    internal static void SyncedListIteratorMovePrevious(SyncedListIterator* b)
    {
        // Mirrors SyncedListIteratorMoveNext. An invalid position restarts the walk backward, and
        // the current value is updated only while the position is non-null.
        if (!IteratorContainerIsValid(ListIteratorGetContainer((ListIterator*)b), ListIteratorGetPosition((ListIterator*)b)))
        {
            SyncedListIteratorRestartBackward(b);
        }
        else
        {
            ListIteratorMovePrevious((ListIterator*)b);
        }
        if (ListIteratorGetPosition((ListIterator*)b) != null)
        {
            SyncedListIteratorUpdateCurrent(b);
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool SyncedListIteratorSetPosition(SyncedListIterator* b, void* pos)
    {
        // SyncedListIteratorSync runs even when ListIteratorSetPosition reports failure, and the
        // base call's result is returned unchanged.
        bool result = ListIteratorSetPosition((ListIterator*)b, pos);
        SyncedListIteratorSync(b);
        return result;
    }

    internal static SJOCSMsgItem** MapLeafElementAt(MapLeaf* b, void** rPos)
    {
        return (SJOCSMsgItem**)*rPos;
    }

    /// <summary>
    /// Same copy order as SettingsNodeBaseCopyFrom: the four option bytes first, then the MapLeaf
    /// contents.
    /// </summary>
    internal static void MapNodeBaseCopyFrom(MapNodeBase* b, MapNodeBase* ptrList)
    {
        *((byte*)b + 48) = *((byte*)ptrList + 48);
        *((byte*)b + 49) = *((byte*)ptrList + 49);
        *((byte*)b + 50) = *((byte*)ptrList + 50);
        *((byte*)b + 51) = *((byte*)ptrList + 51);
        MapLeafCopyFrom((MapLeaf*)b, (MapLeaf*)ptrList);
    }

    internal static CJPluginFactory** PluginFactoryRangeElementAt(PluginFactoryRange* b, void** rPos)
    {
        return (CJPluginFactory**)*rPos;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ReportNodeBaseFirstOption(ReportNodeBase* b)
    {
        // Any nonzero byte at offset 48 counts as true. The Second, Third and Fourth accessors
        // read offsets 49, 50 and 51 the same way.
        return *((byte*)b + 48) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ReportNodeBaseSecondOption(ReportNodeBase* b)
    {
        return *((byte*)b + 49) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ReportNodeBaseThirdOption(ReportNodeBase* b)
    {
        return *((byte*)b + 50) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ReportNodeBaseFourthOption(ReportNodeBase* b)
    {
        return *((byte*)b + 51) != 0;
    }

    /// <summary>
    /// Copies the option bytes that the four accessors above read, then the factory range through
    /// PluginFactoryRangeCopyFrom.
    /// </summary>
    internal static void ReportNodeBaseCopyFrom(ReportNodeBase* b, ReportNodeBase* ptrList)
    {
        *((byte*)b + 48) = *((byte*)ptrList + 48);
        *((byte*)b + 49) = *((byte*)ptrList + 49);
        *((byte*)b + 50) = *((byte*)ptrList + 50);
        *((byte*)b + 51) = *((byte*)ptrList + 51);
        PluginFactoryRangeCopyFrom((PluginFactoryRange*)b, (PluginFactoryRange*)ptrList);
    }

    internal static EntryHandle** EntryRangeElementAt(EntryRange* b, void** rPos)
    {
        return (EntryHandle**)*rPos;
    }

    internal static PairArray** PairPointerRangeElementAt(PairPointerRange* b, void** rPos)
    {
        return (PairArray**)*rPos;
    }

    /// <summary>
    /// Copies the option bytes, then the pair-pointer range.
    /// </summary>
    internal static void ViewNodeBaseCopyFrom(ViewNodeBase* b, ViewNodeBase* ptrList)
    {
        *((byte*)b + 48) = *((byte*)ptrList + 48);
        *((byte*)b + 49) = *((byte*)ptrList + 49);
        *((byte*)b + 50) = *((byte*)ptrList + 50);
        *((byte*)b + 51) = *((byte*)ptrList + 51);
        PairPointerRangeCopyFrom((PairPointerRange*)b, (PairPointerRange*)ptrList);
    }

    internal static uint* LogLeafElementAt(LogLeaf* b, void** rPos)
    {
        return (uint*)*rPos;
    }

    internal static CJPlugin** ConfigLeafElementAt(ConfigLeaf* b, void** rPos)
    {
        return (CJPlugin**)*rPos;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ConfigNodeBaseFirstOption(ConfigNodeBase* b)
    {
        // Same byte-to-bool reading as ReportNodeBase, on offsets 48 to 51.
        return *((byte*)b + 48) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ConfigNodeBaseSecondOption(ConfigNodeBase* b)
    {
        return *((byte*)b + 49) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ConfigNodeBaseThirdOption(ConfigNodeBase* b)
    {
        return *((byte*)b + 50) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ConfigNodeBaseFourthOption(ConfigNodeBase* b)
    {
        return *((byte*)b + 51) != 0;
    }

    /// <summary>
    /// Copies the option bytes, then the leaf, so a copied ConfigNodeBase reports the same four
    /// options as its source.
    /// </summary>
    internal static void ConfigNodeBaseCopyFrom(ConfigNodeBase* b, ConfigNodeBase* ptrList)
    {
        *((byte*)b + 48) = *((byte*)ptrList + 48);
        *((byte*)b + 49) = *((byte*)ptrList + 49);
        *((byte*)b + 50) = *((byte*)ptrList + 50);
        *((byte*)b + 51) = *((byte*)ptrList + 51);
        ConfigLeafCopyFrom((ConfigLeaf*)b, (ConfigLeaf*)ptrList);
    }

    internal static QString* ClassTierOneHandleElementAt(ClassTierOneHandle* b, void** rPos)
    {
        return (QString*)*rPos;
    }

    internal static QTranslator** ClassTierFiveHandleElementAt(ClassTierFiveHandle* b, void** rPos)
    {
        return (QTranslator**)*rPos;
    }

    /// <summary>
    /// Copies the option bytes, then the ClassTierFiveHandle list contents.
    /// </summary>
    internal static void ClassTierFourHandleCopyFrom(ClassTierFourHandle* b, ClassTierFourHandle* ptrList)
    {
        *((byte*)b + 48) = *((byte*)ptrList + 48);
        *((byte*)b + 49) = *((byte*)ptrList + 49);
        *((byte*)b + 50) = *((byte*)ptrList + 50);
        *((byte*)b + 51) = *((byte*)ptrList + 51);
        ClassTierFiveHandleCopyFrom((ClassTierFiveHandle*)b, (ClassTierFiveHandle*)ptrList);
    }

    internal static void* StringItemDelete(StringItem* b, uint flags)
    {
        // The item is treated as a QString located at its start, so destroying it means destroying
        // that string. The flags rule matches the other delete helpers.
        QStringDestruct((QString*)b);
        if ((flags & 1u) != 0u)
        {
            delete(b);
        }
        return b;
    }

    internal static void StringItemDestruct(StringItem* b)
    {
        QStringDestruct((QString*)b);
    }

    /// <summary>
    /// Zeroes the two 32-bit fields at offsets 4 and 8 and leaves bytes 0 to 3 untouched. Returning
    /// b allows the call to be used inline after construction. The other cursor Init helpers do the
    /// same.
    /// </summary>
    internal static ObjectArrayCursor* ObjectArrayCursorInit(ObjectArrayCursor* b)
    {
        *(int*)((byte*)b + 4) = 0;
        *(int*)((byte*)b + 8) = 0;
        return b;
    }

    internal static CJObjectBaseArray* CJObjectBaseArrayGetContainer(CJObjectBaseArray* b)
    {
        // Reads the back-pointer at offset 32, the same slot layout the SetContainer helpers
        // write.
        return *(CJObjectBaseArray**)((byte*)b + 32);
    }

    internal static ImplantCursor* ImplantCursorInit(ImplantCursor* b)
    {
        *(int*)((byte*)b + 4) = 0;
        *(int*)((byte*)b + 8) = 0;
        return b;
    }

    internal static ImplantEntry* ImplantEntryGetContainer(ImplantEntry* b)
    {
        return *(ImplantEntry**)((byte*)b + 32);
    }

    internal static IteratorContainer* ListIteratorGetContainer(ListIterator* b)
    {
        // Reads the container at offset 32. SyncedListIteratorMoveNext and MovePrevious pass it to
        // IteratorContainerIsValid together with the position.
        return *(IteratorContainer**)((byte*)b + 32);
    }

    internal static void* ListIteratorGetPosition(ListIterator* b)
    {
        // Reads the current position at offset 36. Null here means there is no current element,
        // which the synced move methods check before updating.
        return *(void**)((byte*)b + 36);
    }

    internal static MapCursor* MapCursorInit(MapCursor* b)
    {
        *(int*)((byte*)b + 4) = 0;
        *(int*)((byte*)b + 8) = 0;
        return b;
    }

    internal static MapFlag* MapFlagGetContainer(MapFlag* b)
    {
        return *(MapFlag**)((byte*)b + 32);
    }

    internal static PluginFactoryCursor* PluginFactoryCursorInit(PluginFactoryCursor* b)
    {
        *(int*)((byte*)b + 4) = 0;
        *(int*)((byte*)b + 8) = 0;
        return b;
    }

    internal static PluginFactoryArray* PluginFactoryArrayGetContainer(PluginFactoryArray* b)
    {
        return *(PluginFactoryArray**)((byte*)b + 32);
    }

    internal static PluginFactoryArray* PluginFactoryArrayGetContainerConst(PluginFactoryArray* b)
    {
        return *(PluginFactoryArray**)((byte*)b + 32);
    }

    internal static EntryCursor* EntryCursorInit(EntryCursor* b)
    {
        *(int*)((byte*)b + 4) = 0;
        *(int*)((byte*)b + 8) = 0;
        return b;
    }

    internal static EntryArray* EntryArrayGetContainer(EntryArray* b)
    {
        return *(EntryArray**)((byte*)b + 32);
    }

    internal static PairPointerCursor* PairPointerCursorInit(PairPointerCursor* b)
    {
        *(int*)((byte*)b + 4) = 0;
        *(int*)((byte*)b + 8) = 0;
        return b;
    }

    internal static PairPointerArray* PairPointerArrayGetContainer(PairPointerArray* b)
    {
        return *(PairPointerArray**)((byte*)b + 32);
    }

    /// <summary>
    /// Resets head, tail and count together so the list reads as empty. Only these three fields are
    /// written; the nodes the old head pointed to are not freed by this call. The other ClearFields
    /// helpers below do the same for their types.
    /// </summary>
    internal static void LogLeafClearFields(LogLeaf* b)
    {
        *(void**)((byte*)b + 36) = null;
        *(void**)((byte*)b + 40) = null;
        *(int*)((byte*)b + 44) = 0;
    }

    internal static MessageContainer* MessageContainerGetContainer(MessageContainer* b)
    {
        return *(MessageContainer**)((byte*)b + 32);
    }

    internal static MessageCursor* MessageCursorInit(MessageCursor* b)
    {
        *(int*)((byte*)b + 4) = 0;
        *(int*)((byte*)b + 8) = 0;
        return b;
    }

    internal static ConfigCursor* ConfigCursorInit(ConfigCursor* b)
    {
        *(int*)((byte*)b + 4) = 0;
        *(int*)((byte*)b + 8) = 0;
        return b;
    }

    internal static ConfigFlag* ConfigFlagGetContainer(ConfigFlag* b)
    {
        return *(ConfigFlag**)((byte*)b + 32);
    }

    internal static ConfigFlag* ConfigFlagGetContainerConst(ConfigFlag* b)
    {
        return *(ConfigFlag**)((byte*)b + 32);
    }

    internal static void ClassTierOneHandleClearFields(ClassTierOneHandle* b)
    {
        *(void**)((byte*)b + 36) = null;
        *(void**)((byte*)b + 40) = null;
        *(int*)((byte*)b + 44) = 0;
    }

    internal static ClassTierTwoHandle* ClassTierTwoHandleGetContainer(ClassTierTwoHandle* b)
    {
        return *(ClassTierTwoHandle**)((byte*)b + 32);
    }

    internal static TranslatorCursor* TranslatorCursorInit(TranslatorCursor* b)
    {
        *(int*)((byte*)b + 4) = 0;
        *(int*)((byte*)b + 8) = 0;
        return b;
    }

    internal static ClassTierSixHandle* ClassTierSixHandleGetContainer(ClassTierSixHandle* b)
    {
        return *(ClassTierSixHandle**)((byte*)b + 32);
    }

    internal static void CJObjectBaseRangeClearFields(CJObjectBaseRange* b)
    {
        *(void**)((byte*)b + 36) = null;
        *(void**)((byte*)b + 40) = null;
        *(int*)((byte*)b + 44) = 0;
    }

    internal static void ProfileLeafClearFields(ProfileLeaf* b)
    {
        *(void**)((byte*)b + 36) = null;
        *(void**)((byte*)b + 40) = null;
        *(int*)((byte*)b + 44) = 0;
    }

    internal static void MapLeafClearFields(MapLeaf* b)
    {
        *(void**)((byte*)b + 36) = null;
        *(void**)((byte*)b + 40) = null;
        *(int*)((byte*)b + 44) = 0;
    }

    internal static void PluginFactoryRangeClearFields(PluginFactoryRange* b)
    {
        *(void**)((byte*)b + 36) = null;
        *(void**)((byte*)b + 40) = null;
        *(int*)((byte*)b + 44) = 0;
    }

    internal static void PairPointerRangeClearFields(PairPointerRange* b)
    {
        *(void**)((byte*)b + 36) = null;
        *(void**)((byte*)b + 40) = null;
        *(int*)((byte*)b + 44) = 0;
    }

    internal static void ConfigLeafClearFields(ConfigLeaf* b)
    {
        *(void**)((byte*)b + 36) = null;
        *(void**)((byte*)b + 40) = null;
        *(int*)((byte*)b + 44) = 0;
    }

    internal static void ClassTierFiveHandleClearFields(ClassTierFiveHandle* b)
    {
        *(void**)((byte*)b + 36) = null;
        *(void**)((byte*)b + 40) = null;
        *(int*)((byte*)b + 44) = 0;
    }

    internal static ImplantEntry* ImplantEntryGetContainerConst(ImplantEntry* b)
    {
        return *(ImplantEntry**)((byte*)b + 32);
    }

    internal static void EntryRangeClearFields(EntryRange* b)
    {
        *(void**)((byte*)b + 36) = null;
        *(void**)((byte*)b + 40) = null;
        *(int*)((byte*)b + 44) = 0;
    }

    internal static std._Iterator_base* IteratorBaseInit(std._Iterator_base* b)
    {
        *(int*)b = 0;
        return b;
    }

    internal static void* @new(uint size, void* _Where)
    {
        // Placement form: returns _Where unchanged, allocates nothing and ignores size.
        return _Where;
    }

    internal static void delete(void* b, void* where)
    {
    }

    internal static sbyte* LogicErrorWhat(std.logic_error* b)
    {
        // Returns the C string of the ErrorText embedded at offset 12. RuntimeErrorWhat reads the
        // same offset in its type.
        return ErrorTextCStr((std.ErrorText*)((byte*)b + 12));
    }

    internal static sbyte* RuntimeErrorWhat(std.runtime_error* b)
    {
        return ErrorTextCStr((std.ErrorText*)((byte*)b + 12));
    }

    internal static CImplantModel* ImplantModelAssign(CImplantModel* b, CImplantModel* e)
    {
        // Copies field by field and leaves the first eight bytes untouched: an int at 8, a string
        // at 12, then doubles and strings. The double loop visits 16, 24, 32 and 40, which is four
        // values. The string loop visits 48 through 72 in steps of 4, which is seven strings. It
        // ends with the bytes at 76, 84 and 85 and the int at 80. Returns b so assignments can
        // chain.
        byte* target = (byte*)b;
        byte* source = (byte*)e;
        *(int*)(target + 8) = *(int*)(source + 8);
        QStringAssign((QString*)(target + 12), (QString*)(source + 12));
        for (int offset = 16; offset <= 40; offset += 8)
        {
            *(double*)(target + offset) = *(double*)(source + offset);
        }
        for (int offset = 48; offset <= 72; offset += 4)
        {
            QStringAssign((QString*)(target + offset), (QString*)(source + offset));
        }
        *(target + 76) = *(source + 76);
        *(int*)(target + 80) = *(int*)(source + 80);
        *(target + 84) = *(source + 84);
        *(target + 85) = *(source + 85);
        return b;
    }

    internal static void* ImplantModelDelete(CImplantModel* b, uint flags)
    {
        // Runs ImplantModelDestruct and frees the block only when bit 0 of flags is set.
        ImplantModelDestruct(b);
        if ((flags & 1u) != 0u)
        {
            delete(b);
        }
        return b;
    }

    internal static CSleevePosition* SleevePositionAssign(CSleevePosition* b, CSleevePosition* e)
    {
        // Copies an int at 8, a double at 16, a string at 24 through QStringAssign, and one byte
        // at 28. Bytes 0 to 7 are not copied.
        byte* target = (byte*)b;
        byte* source = (byte*)e;
        *(int*)(target + 8) = *(int*)(source + 8);
        *(double*)(target + 16) = *(double*)(source + 16);
        QStringAssign((QString*)(target + 24), (QString*)(source + 24));
        *(target + 28) = *(source + 28);
        return b;
    }

    internal static void* SleevePositionDelete(CSleevePosition* b, uint flags)
    {
        SleevePositionDestruct(b);
        if ((flags & 1u) != 0u)
        {
            delete(b);
        }
        return b;
    }

    internal static CSleeveModel* SleeveModelAssign(CSleeveModel* b, CSleeveModel* e)
    {
        byte* target = (byte*)b;
        byte* source = (byte*)e;
        // Copies the embedded position vector through its own assign helper rather than as raw
        // bytes. It then copies an int at 24 and strings at 28 and 32.
        SleevePositionVectorAssign((SleevePositionVector*)(target + 8), (SleevePositionVector*)(source + 8));
        *(int*)(target + 24) = *(int*)(source + 24);
        QStringAssign((QString*)(target + 28), (QString*)(source + 28));
        QStringAssign((QString*)(target + 32), (QString*)(source + 32));
        // Doubles at offsets 40, 48 and 56, three values.
        for (int offset = 40; offset <= 56; offset += 8)
        {
            *(double*)(target + offset) = *(double*)(source + offset);
        }
        *(int*)(target + 64) = *(int*)(source + 64);
        // Strings at 68, 72, 76, 80 and 84, five in all, each through QStringAssign. Three bytes
        // at 88 to 90 follow.
        for (int offset = 68; offset <= 84; offset += 4)
        {
            QStringAssign((QString*)(target + offset), (QString*)(source + offset));
        }
        *(target + 88) = *(source + 88);
        *(target + 89) = *(source + 89);
        *(target + 90) = *(source + 90);
        return b;
    }

    internal static void* SleeveModelDelete(CSleeveModel* b, uint flags)
    {
        SleeveModelDestruct(b);
        if ((flags & 1u) != 0u)
        {
            delete(b);
        }
        return b;
    }

    internal static CJHiPlanImplantsProvider* ImplantsProviderAssign(CJHiPlanImplantsProvider* b, CJHiPlanImplantsProvider* e)
    {
        // Offset 4 of each object holds a 32-bit GCHandle value. The target handle is pointed at
        // the same managed provider as the source, so afterwards both wrappers share one provider
        // object rather than separate copies.
        GCHandle sourceHandle = GCHandle.FromIntPtr(new IntPtr(*(int*)((byte*)e + 4)));
        Implants.ImplantsProvider provider = (Implants.ImplantsProvider)sourceHandle.Target;
        GCHandle targetHandle = GCHandle.FromIntPtr(new IntPtr(*(int*)((byte*)b + 4)));
        targetHandle.Target = provider;
        return b;
    }

    internal static void* ImplantsProviderDelete(CJHiPlanImplantsProvider* b, uint flags)
    {
        // Destroys through ImplantsProviderDestruct and frees the block only when bit 0 of flags
        // is set.
        ImplantsProviderDestruct(b);
        if ((flags & 1u) != 0u)
        {
            delete(b);
        }
        return b;
    }

    internal static string QStringToManaged(QString* szString)
    {
        // A null QString maps to a null managed string. A non-null string of length 0 gives an
        // empty managed string instead.
        if (QStringIsNull(szString))
        {
            return null;
        }
        QChar* characters = QStringUnicode(szString);
        // Copies exactly QStringLength UTF-16 units from the character buffer, so the copy does
        // not rely on a terminating zero.
        return Marshal.PtrToStringUni(new IntPtr(characters), (int)QStringLength(szString));
    }
}
