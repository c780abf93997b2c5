/*
 * Gives raw pointer access to native records through fixed byte offsets. It also holds class-id
 * checks and writers for several handler, message and dialog types, string destroy and copy
 * helpers, COM string and variant helpers, and the module's load and unload bookkeeping. Every
 * stored pointer is read as a 32-bit int and cast back, so offsets such as 4, 32 and 36 assume
 * 4-byte pointers, and QString ranges step 4 bytes per element. The class-id methods come in
 * matching sets: a getter, an IsClassOf check and a writer, which writes ids in the same order the
 * check tests them. The unload handlers share the static counters and flags azd, ayt, azo, azl,
 * azn and azw, and use them to decide when exit callbacks and dmj run.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Threading;

internal partial class Module1
{
    #region Methods

    /// <summary>
    /// The record argument is ignored; the slot at rPos is read as a 32-bit value and returned as a
    /// pointer to a pointer.
    /// </summary>
    internal static unsafe CJObjectBase** ReadCJObjectBasePointer(ScriptChainRecord* record, void** rPos)
    {
        return (CJObjectBase**)*(int*)rPos;
    }

    /// <summary>
    /// Copies the four flag bytes at offsets 48 to 51 one byte at a time, then lets dbv copy the
    /// rest through the chain-record view. The same bytes can be read singly by the IsEcFlagAt48 to
    /// 51 style checks further down.
    /// </summary>
    internal static unsafe void CopyFlagsAndBaseFrom(ScriptSlotRecord* target, ScriptSlotRecord* ptrList)
    {
        // Offsets 48 through 51 inclusive, i.e. exactly four bytes; the upper bound 52 is
        // exclusive.
        for (int offset = 48; offset < 52; offset++)
        {
            ((byte*)target)[offset] = ((byte*)ptrList)[offset];
        }
        // The flags are copied before this call, so dbv runs with the target's flag bytes already
        // equal to the source's.
        dbv((ScriptChainRecord*)target, (ScriptChainRecord*)ptrList);
    }

    /// <summary>
    /// Returns the value stored in the slot at byte 4, whereas GetCJObjectSlot returns the slot's
    /// own address so a caller can overwrite it.
    /// </summary>
    internal static unsafe CJObject* GetCJObjectAtOffset4(ShapeLeafRecord* record)
    {
        return (CJObject*)*(int*)((byte*)record + 4);
    }

    internal static unsafe CJObject** GetCJObjectSlot(ShapeLeafRecord* record)
    {
        return (CJObject**)((byte*)record + 4);
    }

    /// <summary>
    /// Same pattern as ReadCJObjectBasePointer: only rPos is used, dereferenced as a 32-bit value.
    /// </summary>
    internal static unsafe SJOCSMsgItem** ReadSJOCSMsgItemPointer(MapChainRecord* record, void** rPos)
    {
        return (SJOCSMsgItem**)*(int*)rPos;
    }

    /// <summary>
    /// Same four-byte flag copy as CopyFlagsAndBaseFrom, followed by dcd on the map-chain view of
    /// both records.
    /// </summary>
    internal static unsafe void CopyFlagsAndMsgItemFrom(MapSlotRecord* target, MapSlotRecord* ptrList)
    {
        for (int offset = 48; offset < 52; offset++)
        {
            ((byte*)target)[offset] = ((byte*)ptrList)[offset];
        }
        dcd((MapChainRecord*)target, (MapChainRecord*)ptrList);
    }

    internal static unsafe CJPluginFactory** ReadPluginFactoryPointer(GridSlotRecord* record, void** rPos)
    {
        return (CJPluginFactory**)*(int*)rPos;
    }

    /// <summary>
    /// Each of these four checks reads one byte of the 48 to 51 flag block and treats any nonzero
    /// value as true; the result is marshalled as a one-byte bool.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEcFlagAt48(ec* record)
    {
        return ((byte*)record)[48] != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEcFlagAt49(ec* record)
    {
        return ((byte*)record)[49] != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEcFlagAt50(ec* record)
    {
        return ((byte*)record)[50] != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEcFlagAt51(ec* record)
    {
        return ((byte*)record)[51] != 0;
    }

    /// <summary>
    /// Copies the 48 to 51 flag bytes and then calls dck with both records cast to GridSlotRecord,
    /// whose pointer the ReadPluginFactoryPointer accessor above reads.
    /// </summary>
    internal static unsafe void CopyEcFlagsFrom(ec* target, ec* ptrList)
    {
        for (int offset = 48; offset < 52; offset++)
        {
            ((byte*)target)[offset] = ((byte*)ptrList)[offset];
        }
        dck((GridSlotRecord*)target, (GridSlotRecord*)ptrList);
    }

    /// <summary>
    /// Ignores record and returns the 32-bit value at rPos as a plugin pointer-to-pointer.
    /// </summary>
    internal static unsafe CJPlugin** ReadPluginPointer(eh* record, void** rPos)
    {
        return (CJPlugin**)*(int*)rPos;
    }

    /// <summary>
    /// Reads flag byte 48 of an eg record; the sibling methods read bytes 49, 50 and 51 the same
    /// way.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsPluginFlagAt48(eg* record)
    {
        return ((byte*)record)[48] != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsPluginFlagAt49(eg* record)
    {
        return ((byte*)record)[49] != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsPluginFlagAt50(eg* record)
    {
        return ((byte*)record)[50] != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsPluginFlagAt51(eg* record)
    {
        return ((byte*)record)[51] != 0;
    }

    /// <summary>
    /// Flag bytes are copied before dct, which receives both records cast to eh.
    /// </summary>
    internal static unsafe void CopyPluginFlagsFrom(eg* target, eg* ptrList)
    {
        for (int offset = 48; offset < 52; offset++)
        {
            ((byte*)target)[offset] = ((byte*)ptrList)[offset];
        }
        dct((eh*)target, (eh*)ptrList);
    }

    /// <summary>
    /// Unlike the other Read accessors this returns a QString pointer (one level), taken from the
    /// 32-bit slot at rPos.
    /// </summary>
    internal static unsafe QString* ReadQStringPointer(ek* record, void** rPos)
    {
        return (QString*)*(int*)rPos;
    }

    internal static unsafe QTranslator** ReadTranslatorPointer(fd* record, void** rPos)
    {
        return (QTranslator**)*(int*)rPos;
    }

    /// <summary>
    /// Copies bytes 48 to 51 and then hands both records, cast to fd, to ddk.
    /// </summary>
    internal static unsafe void CopyFcFlagsFrom(fc* target, fc* ptrList)
    {
        for (int offset = 48; offset < 52; offset++)
        {
            ((byte*)target)[offset] = ((byte*)ptrList)[offset];
        }
        ddk((fd*)target, (fd*)ptrList);
    }

    /// <summary>
    /// Ignores record and returns the pointer stored at rPos.
    /// </summary>
    internal static unsafe CJHiActionHandler** ReadActionHandlerPointer(fw* record, void** rPos)
    {
        return (CJHiActionHandler**)*(int*)rPos;
    }

    /// <summary>
    /// Tests byte 48 of an fv record; the three following methods test bytes 49, 50 and 51.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsActionFlagAt48(fv* record)
    {
        return ((byte*)record)[48] != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsActionFlagAt49(fv* record)
    {
        return ((byte*)record)[49] != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsActionFlagAt50(fv* record)
    {
        return ((byte*)record)[50] != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsActionFlagAt51(fv* record)
    {
        return ((byte*)record)[51] != 0;
    }

    /// <summary>
    /// Flag copy as in the other Copy methods, then ddr with the fw view of both records.
    /// </summary>
    internal static unsafe void CopyActionFlagsFrom(fv* target, fv* ptrList)
    {
        for (int offset = 48; offset < 52; offset++)
        {
            ((byte*)target)[offset] = ((byte*)ptrList)[offset];
        }
        ddr((fw*)target, (fw*)ptrList);
    }

    /// <summary>
    /// Returns the address of the slot at byte 4, not the pointer held there.
    /// </summary>
    internal static unsafe VJHiVisProjectControl** GetProjectControlSlot(hb* record)
    {
        return (VJHiVisProjectControl**)((byte*)record + 4);
    }

    /// <summary>
    /// Reads the 32-bit value at byte 32 of the record as a pointer.
    /// </summary>
    internal static unsafe hf* GetPointerAtOffset32(hh* record)
    {
        return (hf*)*(int*)((byte*)record + 32);
    }

    /// <summary>
    /// Reads byte 36 of the same record type, the slot right after the one GetPointerAtOffset32
    /// reads.
    /// </summary>
    internal static unsafe void* GetVoidPointerAtOffset36(hh* record)
    {
        return (void*)*(int*)((byte*)record + 36);
    }

    /// <summary>
    /// Ignores both iterator arguments and returns a default-constructed tag value.
    /// </summary>
    internal static unsafe std._Nonscalar_ptr_iterator_tag MakeUnusedIteratorTag(QString** first, QString** last)
    {
        std._Nonscalar_ptr_iterator_tag tag = new std._Nonscalar_ptr_iterator_tag();
        return tag;
    }

    /// <summary>
    /// Walks the half-open range [_First, _Last) in 4-byte steps and calls dno on each element; _Al
    /// and the tag are not read. If _First equals _Last nothing is destroyed.
    /// </summary>
    internal static unsafe void DestroyStringRange(QString* _First, QString* _Last, NativeValueB* _Al, std._Nonscalar_ptr_iterator_tag tag)
    {
        // The loop ends only when _First lands exactly on _Last, so the distance between them must
        // be a multiple of 4 bytes.
        for (; _First != _Last; _First = (QString*)((byte*)_First + 4))
        {
            dno(_First);
        }
    }

    /// <summary>
    /// Returns the QString pointer held in the iterator slot.
    /// </summary>
    internal static unsafe QString* DereferenceStringIterator(QString** _It)
    {
        return (QString*)*(int*)_It;
    }

    /// <summary>
    /// Calls dok(element, _Val) for every 4-byte element of [_First, _Last); for a two-element
    /// range the calls are dok(_First, _Val) and dok(_First+4, _Val).
    /// </summary>
    internal static unsafe void FillStringRange(QString* _First, QString* _Last, QString* _Val)
    {
        for (; _First != _Last; _First = (QString*)((byte*)_First + 4))
        {
            dok(_First, _Val);
        }
    }

    /// <summary>
    /// Returns the tag pointer unchanged; first and last are not read.
    /// </summary>
    internal static unsafe std.random_access_iterator_tag* PassThroughRandomAccessTag(std.random_access_iterator_tag* tag, QString** first, QString** last)
    {
        return tag;
    }

    internal static unsafe std._Undefined_move_tag MakeUndefinedMoveTag(QString** iterator)
    {
        std._Undefined_move_tag tag = new std._Undefined_move_tag();
        return tag;
    }

    /// <summary>
    /// Runs dno on the value, then frees its memory only when bit 0 of flags is set, and returns
    /// the same address either way. With flags 1 it is destroyed and deleted; with flags 0 it is
    /// only destroyed.
    /// </summary>
    internal static unsafe void* DestroyStringWithFlag(iy* value, uint flags)
    {
        dno((QString*)value);
        if ((flags & 1u) != 0u)
        {
            delete((void*)value);
        }
        return (void*)value;
    }

    internal static unsafe void DestroyString(iy* value)
    {
        dno((QString*)value);
    }

    /// <summary>
    /// The allocator argument is not used; only dno runs on _Ptr.
    /// </summary>
    internal static unsafe void DestroyStringPointer(NativeValueB* allocator, QString* _Ptr)
    {
        dno(_Ptr);
    }

    /// <summary>
    /// Zeroes the two ints at bytes 4 and 8 and returns the record so the call can be chained. The
    /// Reset methods for ja through jk below do the same.
    /// </summary>
    internal static unsafe iz* ResetIzCounters(iz* record)
    {
        *(int*)((byte*)record + 4) = 0;
        *(int*)((byte*)record + 8) = 0;
        return record;
    }

    /// <summary>
    /// Returns the 32-bit pointer stored at byte 32 of the record, typed as the same record type.
    /// </summary>
    internal static unsafe ElementChainRecord* GetDbPointerAtOffset32(ElementChainRecord* record)
    {
        return (ElementChainRecord*)*(int*)((byte*)record + 32);
    }

    internal static unsafe ja* ResetJaCounters(ja* record)
    {
        *(int*)((byte*)record + 4) = 0;
        *(int*)((byte*)record + 8) = 0;
        return record;
    }

    internal static unsafe NestedTailRecord* GetDiPointerAtOffset32(NestedTailRecord* record)
    {
        return (NestedTailRecord*)*(int*)((byte*)record + 32);
    }

    internal static unsafe jb* ResetJbCounters(jb* record)
    {
        *(int*)((byte*)record + 4) = 0;
        *(int*)((byte*)record + 8) = 0;
        return record;
    }

    internal static unsafe ListTailRecord* GetDmPointerAtOffset32(ListTailRecord* record)
    {
        return (ListTailRecord*)*(int*)((byte*)record + 32);
    }

    /// <summary>
    /// Zeroes the three ints at bytes 36, 40 and 44, and returns nothing, unlike the Reset methods
    /// that return their record.
    /// </summary>
    internal static unsafe void ResetDpCounters(TableSlotRecord* record)
    {
        *(int*)((byte*)record + 36) = 0;
        *(int*)((byte*)record + 40) = 0;
        *(int*)((byte*)record + 44) = 0;
    }

    internal static unsafe ArchiveContainer* GetBvPointerAtOffset32(ArchiveContainer* record)
    {
        return (ArchiveContainer*)*(int*)((byte*)record + 32);
    }

    internal static unsafe jc* ResetJcCounters(jc* record)
    {
        *(int*)((byte*)record + 4) = 0;
        *(int*)((byte*)record + 8) = 0;
        return record;
    }

    internal static unsafe jd* ResetJdCounters(jd* record)
    {
        *(int*)((byte*)record + 4) = 0;
        *(int*)((byte*)record + 8) = 0;
        return record;
    }

    internal static unsafe ScriptTailRecord* GetDuPointerAtOffset32(ScriptTailRecord* record)
    {
        return (ScriptTailRecord*)*(int*)((byte*)record + 32);
    }

    internal static unsafe je* ResetJeCounters(je* record)
    {
        *(int*)((byte*)record + 4) = 0;
        *(int*)((byte*)record + 8) = 0;
        return record;
    }

    internal static unsafe MapTailRecord* GetEaPointerAtOffset32(MapTailRecord* record)
    {
        return (MapTailRecord*)*(int*)((byte*)record + 32);
    }

    internal static unsafe jf* ResetJfCounters(jf* record)
    {
        *(int*)((byte*)record + 4) = 0;
        *(int*)((byte*)record + 8) = 0;
        return record;
    }

    /// <summary>
    /// This method and the Alt one after it are identical reads of the pointer at byte 32.
    /// </summary>
    internal static unsafe ee* GetEePointerAtOffset32(ee* record)
    {
        return (ee*)*(int*)((byte*)record + 32);
    }

    internal static unsafe ee* GetEePointerAtOffset32Alt(ee* record)
    {
        return (ee*)*(int*)((byte*)record + 32);
    }

    internal static unsafe jg* ResetJgCounters(jg* record)
    {
        *(int*)((byte*)record + 4) = 0;
        *(int*)((byte*)record + 8) = 0;
        return record;
    }

    internal static unsafe ei* GetEiPointerAtOffset32(ei* record)
    {
        return (ei*)*(int*)((byte*)record + 32);
    }

    internal static unsafe ei* GetEiPointerAtOffset32Alt(ei* record)
    {
        return (ei*)*(int*)((byte*)record + 32);
    }

    internal static unsafe void ClearEkCounters(ek* record)
    {
        *(int*)((byte*)record + 36) = 0;
        *(int*)((byte*)record + 40) = 0;
        *(int*)((byte*)record + 44) = 0;
    }

    internal static unsafe el* GetElPointerAtOffset32(el* record)
    {
        return (el*)*(int*)((byte*)record + 32);
    }

    internal static unsafe jj* ResetJjCounters(jj* record)
    {
        *(int*)((byte*)record + 4) = 0;
        *(int*)((byte*)record + 8) = 0;
        return record;
    }

    internal static unsafe fe* GetFePointerAtOffset32(fe* record)
    {
        return (fe*)*(int*)((byte*)record + 32);
    }

    internal static unsafe jk* ResetJkCounters(jk* record)
    {
        *(int*)((byte*)record + 4) = 0;
        *(int*)((byte*)record + 8) = 0;
        return record;
    }

    internal static unsafe fx* GetFxPointerAtOffset32(fx* record)
    {
        return (fx*)*(int*)((byte*)record + 32);
    }

    internal static unsafe fx* GetFxPointerAtOffset32Alt(fx* record)
    {
        return (fx*)*(int*)((byte*)record + 32);
    }

    /// <summary>
    /// Reads the pointer at byte 4 of the iterator object, not at byte 0 as in
    /// DereferenceStringIterator.
    /// </summary>
    internal static unsafe QString* GetStringFromIterator(std.bo* _It)
    {
        return (QString*)*(int*)((byte*)_It + 4);
    }

    internal static unsafe std._Nonscalar_ptr_iterator_tag MakeUnusedIteratorTagForBo(std.bo* iterator, QString** pointer)
    {
        std._Nonscalar_ptr_iterator_tag tag = new std._Nonscalar_ptr_iterator_tag();
        return tag;
    }

    /// <summary>
    /// The tag only picks this overload; the result is the pointer stored in _It.
    /// </summary>
    internal static unsafe QString* DereferenceCheckedStringIterator(QString** _It, std._Unchanged_checked_iterator_base_type_tag tag)
    {
        return (QString*)*(int*)_It;
    }

    internal static unsafe void DestroyStringElement(QString* _Ptr)
    {
        dno(_Ptr);
    }

    /// <summary>
    /// Same destroy-then-optionally-delete rule as DestroyStringWithFlag, applied to a QString
    /// pointer directly.
    /// </summary>
    internal static unsafe void* DestroyStringElementWithFlag(QString* value, uint flags)
    {
        dno(value);
        if ((flags & 1u) != 0u)
        {
            delete((void*)value);
        }
        return (void*)value;
    }

    /// <summary>
    /// Zeroes bytes 36, 40 and 44; the Clear methods that follow for other record types use the
    /// same three offsets.
    /// </summary>
    internal static unsafe void ClearDaCounters(ElementSlotRecord* record)
    {
        *(int*)((byte*)record + 36) = 0;
        *(int*)((byte*)record + 40) = 0;
        *(int*)((byte*)record + 44) = 0;
    }

    internal static unsafe ElementChainRecord* GetDbPointerAtOffset32Alt(ElementChainRecord* record)
    {
        return (ElementChainRecord*)*(int*)((byte*)record + 32);
    }

    internal static unsafe void ClearDlCounters(ListChainRecord* record)
    {
        *(int*)((byte*)record + 36) = 0;
        *(int*)((byte*)record + 40) = 0;
        *(int*)((byte*)record + 44) = 0;
    }

    internal static unsafe void ClearDtCounters(ScriptChainRecord* record)
    {
        *(int*)((byte*)record + 36) = 0;
        *(int*)((byte*)record + 40) = 0;
        *(int*)((byte*)record + 44) = 0;
    }

    internal static unsafe void ClearDzCounters(MapChainRecord* record)
    {
        *(int*)((byte*)record + 36) = 0;
        *(int*)((byte*)record + 40) = 0;
        *(int*)((byte*)record + 44) = 0;
    }

    internal static unsafe void ClearEdCounters(GridSlotRecord* record)
    {
        *(int*)((byte*)record + 36) = 0;
        *(int*)((byte*)record + 40) = 0;
        *(int*)((byte*)record + 44) = 0;
    }

    internal static unsafe void ClearEhCounters(eh* record)
    {
        *(int*)((byte*)record + 36) = 0;
        *(int*)((byte*)record + 40) = 0;
        *(int*)((byte*)record + 44) = 0;
    }

    internal static unsafe void ClearFdCounters(fd* record)
    {
        *(int*)((byte*)record + 36) = 0;
        *(int*)((byte*)record + 40) = 0;
        *(int*)((byte*)record + 44) = 0;
    }

    internal static unsafe void ClearFwCounters(fw* record)
    {
        *(int*)((byte*)record + 36) = 0;
        *(int*)((byte*)record + 40) = 0;
        *(int*)((byte*)record + 44) = 0;
    }

    /// <summary>
    /// Same read as GetStringFromIterator, at byte 4 of the iterator; the tag only selects the
    /// overload.
    /// </summary>
    internal static unsafe QString* DereferenceDifferentCheckedIterator(std.bo* _It, std._Different_checked_iterator_base_type_tag tag)
    {
        return (QString*)*(int*)((byte*)_It + 4);
    }

    /// <summary>
    /// Copies [_First, _Last) so that it ends at _Dest, working from the last element back to the
    /// first, and returns the start of the written range. Example: with a two-element source and
    /// _Dest at D, it copies _First+4 to D-4, then _First to D-8, and returns D-8. The three tag
    /// arguments are not read.
    /// </summary>
    internal static unsafe QString* CopyStringRangeBackward(QString* _First, QString* _Last, QString* _Dest, std.forward_iterator_tag forwardTag, std._Nonscalar_ptr_iterator_tag pointerTag, std._Range_checked_iterator_tag rangeTag)
    {
        while (_First != _Last)
        {
            // Both pointers step back before the copy, so _Last and _Dest act as one-past-the-end
            // bounds. Going from the end means, when the destination lies above the source, each
            // element is read before a write reaches it.
            _Last = (QString*)((byte*)_Last - 4);
            _Dest = (QString*)((byte*)_Dest - 4);
            dok(_Dest, _Last);
        }
        // If the range is empty, _Dest comes back unchanged.
        return _Dest;
    }

    /// <summary>
    /// Same byte-4 read as GetStringFromIterator.
    /// </summary>
    internal static unsafe QString* GetStringAtOffset4(std.bo* iterator)
    {
        return (QString*)*(int*)((byte*)iterator + 4);
    }

    internal static unsafe void ClearDhCounters(NestedLeafRecord* record)
    {
        *(int*)((byte*)record + 36) = 0;
        *(int*)((byte*)record + 40) = 0;
        *(int*)((byte*)record + 44) = 0;
    }

    /// <summary>
    /// Writes the class ids dfr and bbt into the container, then dpr writes the object's base part;
    /// the Write methods for the volume-generation handlers end by calling this.
    /// </summary>
    internal static unsafe void SerializePluginClassIds(CJPlugin* plugin, ArchiveContainer* rContainer)
    {
        dpz(rContainer, dfr());
        dpz(rContainer, bbt());
        dpr((CJObjectBase*)plugin, rContainer);
    }

    /// <summary>
    /// Ignores the handler and returns the id from dfx.
    /// </summary>
    internal static unsafe uint GetVolumeGenerationClassId(VJHiVolumeGenerationUIActionHandler* handler)
    {
        return dfx();
    }

    /// <summary>
    /// True if classId is this type's own id dfx, one of the ids dfr or bbt that
    /// SerializePluginClassIds writes, or anything dpq accepts for the object.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsVolumeGenerationClassOf(VJHiVolumeGenerationUIActionHandler* handler, uint classId)
    {
        // The exact-id match is tested first and returns at once without calling the other id
        // getters.
        if (classId == dfx())
        {
            return true;
        }
        return classId == dfr() ||
               classId == bbt() ||
               dpq((CJObjectBase*)handler, classId);
    }

    /// <summary>
    /// Writes dfx, then dfr and bbt through SerializePluginClassIds, then the base part, which is
    /// the same order IsVolumeGenerationClassOf tests.
    /// </summary>
    internal static unsafe void WriteVolumeGenerationClassIds(VJHiVolumeGenerationUIActionHandler* handler, ArchiveContainer* rContainer)
    {
        dpz(rContainer, dfx());
        SerializePluginClassIds((CJPlugin*)handler, rContainer);
    }

    /// <summary>
    /// Returns the id from dgk for this handler type.
    /// </summary>
    internal static unsafe uint GetHiVolumeGenerationClassId(CJHiVolumeGenerationUIActionHandler* handler)
    {
        return dgk();
    }

    /// <summary>
    /// Adds dgk in front of the volume-generation check. For example classId == dfr gives false
    /// here, falls through to IsVolumeGenerationClassOf, and returns true there.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsHiVolumeGenerationClassOf(CJHiVolumeGenerationUIActionHandler* handler, uint classId)
    {
        if (classId == dgk())
        {
            return true;
        }
        return IsVolumeGenerationClassOf((VJHiVolumeGenerationUIActionHandler*)handler, classId);
    }

    /// <summary>
    /// Writes four ids in the order dgk, dfx, dfr, bbt, and then the base part through dpr.
    /// </summary>
    internal static unsafe void WriteHiVolumeGenerationClassIds(CJHiVolumeGenerationUIActionHandler* handler, ArchiveContainer* rContainer)
    {
        dpz(rContainer, dgk());
        dpz(rContainer, dfx());
        SerializePluginClassIds((CJPlugin*)handler, rContainer);
    }

    /// <summary>
    /// Forwards the message to dot with the map level raised by one; with uMsgMapLevel 0, dot
    /// receives 1.
    /// </summary>
    internal static unsafe int DispatchVolumeGenerationMessage(CJHiVolumeGenerationUIActionHandler* handler, CJObjectBase* rMsg, uint uMsgMapLevel)
    {
        return dot((CJObject*)handler, rMsg, uMsgMapLevel + 1u);
    }

    /// <summary>
    /// Calls bfy, records this handler with SetPlugin, passes it to dop together with the object
    /// from dqc, and always returns false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HandleApplicationActivated(CJHiVolumeGenerationUIActionHandler* handler, CJMsgHiApplicationActivated* rMsg)
    {
        bfy();
        SetPlugin((CJPlugin*)handler);
        dop((CJObject*)dqc(), (CJObject*)handler);
        return false;
    }

    /// <summary>
    /// Only negative values are treated as errors, the HRESULT failure rule; zero and positive
    /// codes return without a call.
    /// </summary>
    internal static void ThrowIfComError(int hr)
    {
        if (hr < 0)
        {
            _com_issue_error(hr);
        }
    }

    /// <summary>
    /// Copies the 32-bit data pointer from source to target and, when it is nonzero, atomically
    /// increments the int at byte 8 of the shared data, so both holders now count. A null data
    /// pointer is copied without touching any counter.
    /// </summary>
    internal static unsafe _bstr_t* AssignBstr(_bstr_t* target, _bstr_t* source)
    {
        *(int*)target = *(int*)source;
        if (*(int*)target != 0)
        {
            InterlockedIncrement((int*)(*(int*)target + 8));
        }
        return target;
    }

    /// <summary>
    /// Increments the counter at byte 8 of the shared data, only when the data pointer is nonzero.
    /// </summary>
    internal static unsafe void AddRefBstr(_bstr_t* value)
    {
        if (*(int*)value != 0)
        {
            InterlockedIncrement((int*)(*(int*)value + 8));
        }
    }

    /// <summary>
    /// Increments the int at byte 8 atomically, then reads it back in a separate load and returns
    /// it as uint.
    /// </summary>
    internal static unsafe uint IncrementBstrRefCount(_bstr_t.Data_t* data)
    {
        InterlockedIncrement((int*)((byte*)data + 8));
        return (uint)*(int*)((byte*)data + 8);
    }

    /// <summary>
    /// VariantInit puts target into an empty state first, because VariantCopy clears its
    /// destination before copying and would otherwise work on whatever bytes target held. A failing
    /// copy (negative hr) is passed to _com_issue_error.
    /// </summary>
    internal static unsafe _variant_t* AssignVariant(_variant_t* target, _variant_t* varSrc)
    {
        VariantInit((tagVARIANT*)target);
        int hr = VariantCopy((tagVARIANT*)target, (tagVARIANT*)varSrc);
        if (hr < 0)
        {
            _com_issue_error(hr);
        }
        return target;
    }

    /// <summary>
    /// Returns the message type's id from dhy.
    /// </summary>
    internal static unsafe uint GetVolumeFinishClassId(CJMsgHiVolumeGenerationFinish* message)
    {
        return dhy();
    }

    /// <summary>
    /// True for dhy itself, otherwise the answer comes from dpq.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsVolumeFinishClassOf(CJMsgHiVolumeGenerationFinish* message, uint classId)
    {
        if (classId == dhy())
        {
            return true;
        }
        return dpq((CJObjectBase*)message, classId);
    }

    /// <summary>
    /// Writes only dhy, then the base part through dpr.
    /// </summary>
    internal static unsafe void WriteVolumeFinishClassIds(CJMsgHiVolumeGenerationFinish* message, ArchiveContainer* rContainer)
    {
        dpz(rContainer, dhy());
        dpr((CJObjectBase*)message, rContainer);
    }

    /// <summary>
    /// Has an empty body and does nothing with its argument.
    /// </summary>
    internal static unsafe void NoOpGeometryInit(TordaDex.Geometry.cm* geometry)
    {
    }

    /// <summary>
    /// Returns the address of element index in an array of 8-byte doubles; index 3 gives the base
    /// address plus 24 bytes. No bounds are checked.
    /// </summary>
    internal static unsafe double* GetDoubleAtIndex(TordaDex.Geometry.go* values, int index)
    {
        return (double*)((byte*)values + index * 8);
    }

    /// <summary>
    /// Returns the id from djg for od.
    /// </summary>
    internal static unsafe uint GetOdClassId(od* dialog)
    {
        return djg();
    }

    /// <summary>
    /// True for djg or djh, otherwise dpq decides; djh is the id GetOeClassId returns.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsOdClassOf(od* dialog, uint classId)
    {
        if (classId == djg())
        {
            return true;
        }
        return classId == djh() ||
               dpq((CJObjectBase*)dialog, classId);
    }

    /// <summary>
    /// Writes djg then djh before the base part, matching the order IsOdClassOf tests.
    /// </summary>
    internal static unsafe void WriteOdClassIds(od* dialog, ArchiveContainer* rContainer)
    {
        dpz(rContainer, djg());
        dpz(rContainer, djh());
        dpr((CJObjectBase*)dialog, rContainer);
    }

    /// <summary>
    /// Returns the id from djh; oe's checks and writer use only this id before deferring to dpq or
    /// dpr.
    /// </summary>
    internal static unsafe uint GetOeClassId(oe* dialog)
    {
        return djh();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsOeClassOf(oe* dialog, uint classId)
    {
        if (classId == djh())
        {
            return true;
        }
        return dpq((CJObjectBase*)dialog, classId);
    }

    internal static unsafe void WriteOeClassIds(oe* dialog, ArchiveContainer* rContainer)
    {
        dpz(rContainer, djh());
        dpr((CJObjectBase*)dialog, rContainer);
    }

    /// <summary>
    /// Returns the id from dji for of.
    /// </summary>
    internal static unsafe uint GetOfClassId(of* dialog)
    {
        return dji();
    }

    /// <summary>
    /// Like od, this accepts djh as well as its own id dji.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsOfClassOf(of* dialog, uint classId)
    {
        if (classId == dji())
        {
            return true;
        }
        return classId == djh() ||
               dpq((CJObjectBase*)dialog, classId);
    }

    internal static unsafe void WriteOfClassIds(of* dialog, ArchiveContainer* rContainer)
    {
        dpz(rContainer, dji());
        dpz(rContainer, djh());
        dpr((CJObjectBase*)dialog, rContainer);
    }

    /// <summary>
    /// Returns djj for og.
    /// </summary>
    internal static unsafe uint GetOgClassId(og* dialog)
    {
        return djj();
    }

    /// <summary>
    /// Accepts djj, djk (the id of oh), or whatever dpq allows.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsOgClassOf(og* dialog, uint classId)
    {
        if (classId == djj())
        {
            return true;
        }
        return classId == djk() ||
               dpq((CJObjectBase*)dialog, classId);
    }

    internal static unsafe void WriteOgClassIds(og* dialog, ArchiveContainer* rContainer)
    {
        dpz(rContainer, djj());
        dpz(rContainer, djk());
        dpr((CJObjectBase*)dialog, rContainer);
    }

    /// <summary>
    /// Returns djk; oh's writer writes only this id before the base part.
    /// </summary>
    internal static unsafe uint GetOhClassId(oh* dialog)
    {
        return djk();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsOhClassOf(oh* dialog, uint classId)
    {
        if (classId == djk())
        {
            return true;
        }
        return dpq((CJObjectBase*)dialog, classId);
    }

    internal static unsafe void WriteOhClassIds(oh* dialog, ArchiveContainer* rContainer)
    {
        dpz(rContainer, djk());
        dpr((CJObjectBase*)dialog, rContainer);
    }

    /// <summary>
    /// Reads the buffer pointer at byte 4 and the width at byte 16, then returns the 16-bit pixel
    /// at row y, column x.
    /// </summary>
    internal static unsafe ushort* GetPixelPointer(TordaDex.NImage.ir* image, int x, int y)
    {
        byte* bits = (byte*)*(int*)((byte*)image + 4);
        int width = *(int*)((byte*)image + 16);
        // Offset is (y * width + x) * 2 bytes; with width 512, x 3 and y 2 that is (1024 + 3) * 2
        // = 2054. No range check is done on x or y.
        return (ushort*)(bits + (y * width + x) * 2);
    }

    /// <summary>
    /// The three GetSyncWorldPointer methods read the same byte-4 slot of oe; GetSyncWorldSlot
    /// returns that slot's address instead.
    /// </summary>
    internal static unsafe VJHiDataViewSyncWorld* GetSyncWorldPointer(oe* dialog)
    {
        return (VJHiDataViewSyncWorld*)*(int*)((byte*)dialog + 4);
    }

    internal static unsafe VJHiDataViewSyncWorld* GetSyncWorldPointerAlt(oe* dialog)
    {
        return (VJHiDataViewSyncWorld*)*(int*)((byte*)dialog + 4);
    }

    internal static unsafe void NoOpOeInit(oe* dialog)
    {
    }

    internal static unsafe void NoOpOeRelease(oe* dialog)
    {
    }

    /// <summary>
    /// Takes the pointer from the byte-4 slot through the oe view of the dialog and calls dos on it
    /// only when it is non-null; the slot itself is left as is.
    /// </summary>
    internal static unsafe void ReleaseOdSyncWorld(od* dialog)
    {
        VJHiDataViewSyncWorld* view = *GetSyncWorldSlot((oe*)dialog);
        if (view != null)
        {
            dos(view);
        }
    }

    /// <summary>
    /// Same null-guarded read as ReleaseOdSyncWorld, but calls dor rather than dos.
    /// </summary>
    internal static unsafe void ReleaseOdSyncWorldAlt(od* dialog)
    {
        VJHiDataViewSyncWorld* view = *GetSyncWorldSlot((oe*)dialog);
        if (view != null)
        {
            dor(view);
        }
    }

    /// <summary>
    /// Reads the provider pointer stored at byte 4 of oh.
    /// </summary>
    internal static unsafe VJHiDataProviderSidexis* GetSidexisProvider(oh* dialog)
    {
        return (VJHiDataProviderSidexis*)*(int*)((byte*)dialog + 4);
    }

    internal static unsafe void NoOpOhInit(oh* dialog)
    {
    }

    internal static unsafe void NoOpOhRelease(oh* dialog)
    {
    }

    internal static unsafe VJHiDataViewSyncWorld* GetSyncWorldPointerSecond(oe* dialog)
    {
        return (VJHiDataViewSyncWorld*)*(int*)((byte*)dialog + 4);
    }

    /// <summary>
    /// Returns the slot's address, so callers can read through it as ReleaseOdSyncWorld does, or
    /// store into it.
    /// </summary>
    internal static unsafe VJHiDataViewSyncWorld** GetSyncWorldSlot(oe* dialog)
    {
        return (VJHiDataViewSyncWorld**)((byte*)dialog + 4);
    }

    /// <summary>
    /// uint.MaxValue marks a reason that has not been set, so any other value counts as set.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsNativeDllMainReasonSet()
    {
        return __native_dllmain_reason != uint.MaxValue;
    }

    /// <summary>
    /// Reason 1 is the process-attach value and reason 0 the process-detach value used by DllMain.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsProcessAttachReason()
    {
        return __native_dllmain_reason == 1u;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsProcessDetachReason()
    {
        return __native_dllmain_reason == 0u;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsVcclritReasonSet()
    {
        return __native_vcclrit_reason != uint.MaxValue;
    }

    /// <summary>
    /// True when the DllMain reason is unset, when the vcclrit reason is set, or when the DllMain
    /// reason is neither attach nor detach. Example: DllMain reason 1 with vcclrit unset passes
    /// both early checks and gives false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsNativeRuntimeNotStarted()
    {
        if (__native_dllmain_reason == uint.MaxValue)
        {
            return true;
        }
        if (__native_vcclrit_reason != uint.MaxValue)
        {
            return true;
        }
        return __native_dllmain_reason != 1u && __native_dllmain_reason != 0u;
    }

    /// <summary>
    /// Keeps a boxed int alive and returns 0; cookie is not read.
    /// </summary>
    internal static unsafe int NoOpExitCallback(void* cookie)
    {
        GC.KeepAlive((object)int.MaxValue);
        return 0;
    }

    /// <summary>
    /// True when dlo holds and azl is false, or when dlp holds, azn is false and native startup is
    /// still uninitialized.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ShouldRunExitCallbacks()
    {
        return (dlo() && !azl) ||
               (dlp() && !azn && __native_startup_state == __enative_startup_state.__uninitialized);
    }

    /// <summary>
    /// Returns the azm flag.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsAppExitStarted()
    {
        return azm;
    }

    internal static void ResetExitCounter()
    {
        azd = 0;
    }

    internal static void ResetAppExitFlag()
    {
        ayt = 0;
    }

    internal static void ResetAppExitPending()
    {
        ayy = false;
    }

    /// <summary>
    /// Each of these four methods sets one static progress field back to Uninitialized.
    /// </summary>
    internal static void ResetProgressStateA()
    {
        azg = b.Progress.State.Uninitialized;
    }

    internal static void ResetProgressStateB()
    {
        azb = b.Progress.State.Uninitialized;
    }

    internal static void ResetProgressStateC()
    {
        azj = b.Progress.State.Uninitialized;
    }

    internal static void ResetProgressStateD()
    {
        ayw = b.Progress.State.Uninitialized;
    }

    /// <summary>
    /// Writes the failure text through dmr, then calls dls.
    /// </summary>
    internal static unsafe void OnInitDefaultAppDomainFailed(b.LanguageSupport* support)
    {
        dmr((ox*)support, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        dls();
    }

    /// <summary>
    /// Writes the registration failure text through dmr, then passes OnDomainUnload to dqz as an
    /// event handler.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe void RegisterUnloadEventsFailed(b.LanguageSupport* support)
    {
        dmr((ox*)support, "The C++ module failed to load during registration for the unload events.\n");
        dqz(new EventHandler(OnDomainUnload));
    }

    internal static void RunAppExitCallback()
    {
        _app_exit_callback();
    }

    /// <summary>
    /// Runs _exit_callback and clears azl. When azw is set it also runs _cexit, returns the native
    /// startup state to uninitialized and clears azw. azn is cleared last, and the result is always
    /// 0.
    /// </summary>
    internal static unsafe int ExitCallbackCleanup(void* cookie)
    {
        _exit_callback();
        azl = false;
        if (azw)
        {
            _cexit();
            // Putting the state back to uninitialized after _cexit is what lets the last clause of
            // ShouldRunExitCallbacks be true again.
            __native_startup_state = __enative_startup_state.__uninitialized;
            azw = false;
        }
        azn = false;
        return 0;
    }

    /// <summary>
    /// Runs the app exit callback at most once per module, even if the handler fires more than
    /// once.
    /// </summary>
    [PrePrepareMethod]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static void OnDomainUnload(object source, EventArgs arguments)
    {
        // Nothing happens while azd is 0; otherwise Interlocked.Exchange sets ayt to 1, and only
        // the caller that saw the old value 0 goes on, so a second call does nothing until
        // ResetAppExitFlag clears ayt.
        if (azd != 0 && Interlocked.Exchange(ref ayt, 1) == 0)
        {
            // The shared counter azo is decremented atomically, and only the caller that brings it
            // to 0 runs dmj after its own exit callback.
            bool lastModule = Interlocked.Decrement(ref azo) == 0;
            _app_exit_callback();
            if (lastModule)
            {
                dmj();
            }
        }
    }

    /// <summary>
    /// Does the same decrement, exit callback and last-module dmj as OnDomainUnload, but without
    /// the azd and ayt guard.
    /// </summary>
    [DebuggerStepThrough]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static unsafe void OnUnloadFailure(b.LanguageSupport* support, Exception innerException)
    {
        try
        {
            bool lastModule = Interlocked.Decrement(ref azo) == 0;
            RunAppExitCallback();
            if (lastModule)
            {
                dmj();
            }
        }
        catch (Exception exception)
        {
            // A managed exception from the cleanup is passed to dqy along with the original
            // innerException.
            dqy(innerException, exception);
        }
        catch
        {
            // Anything thrown that is not a System.Exception reaches this clause, and dqy gets
            // null in place of the second exception.
            dqy(innerException, null);
        }
    }
    #endregion
}
