/*
 * Wraps raw native object memory: small helpers read pointer fields at fixed byte offsets or
 * return those fields' addresses, release wrapped handles, run per-type disposers and answer
 * class-identity queries. Handle wrappers keep their target pointer at offset 4. The Destroy and
 * Release methods reach it through the Get...Slot helpers and pass it on only when it is non-null.
 * Disposers run a type-specific cleanup, then free the block when bit 0 of flags is set. Kind-of
 * checks compare a requested id against a fixed chain of ids before deferring to fyt, and the
 * Write...ClassIds methods push their own ids into a container before deferring to a base routine.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;
using norvaLin.Utilities.Logging;
using norvaLin.Utilities.Serialization.XmlSerialization;

internal partial class Module1 {

    internal static unsafe void ReleaseProviderSlotA(FamilyTwoHandle* handle) {
    }

    internal static unsafe void ReleaseProviderSlotB(FamilyTwoHandle* handle) {
    }

    /// <summary>
    /// Reads the slot twice, once for the null test and once for the call, so fxn receives whatever
    /// is at offset 4 at the second read. ReleaseProviderHandle instead takes the slot address once
    /// and dereferences it twice. Both skip the call when the stored pointer is null.
    /// </summary>
    internal static unsafe void DestroyProviderHandle(FamilyOneHandle* handle) {
        // The FamilyOneHandle is reinterpreted as a FamilyTwoHandle, so both layouts must keep the
        // provider pointer at offset 4.
        if (*GetProviderSlot((FamilyTwoHandle*)handle) != null) {
            fxn(*GetProviderSlot((FamilyTwoHandle*)handle));
        }
    }

    /// <summary>
    /// Same null guard as DestroyProviderHandle but calls fxm instead of fxn. A handle whose slot
    /// is null is left untouched.
    /// </summary>
    internal static unsafe void ReleaseProviderHandle(FamilyOneHandle* handle) {
        VJHiDataProvider** slot = GetProviderSlot((FamilyTwoHandle*)handle);
        if (*slot != null) {
            fxm(*slot);
        }
    }

    /// <summary>
    /// Returns the pool pointer value stored at offset 4, the same field whose address GetPoolSlot
    /// yields. GetPoolPointerB reads the same field.
    /// </summary>
    internal static unsafe CJDataPool* GetPoolPointerA(FamilyFourHandle* handle) {
        return *(CJDataPool**)((byte*)handle + 4);
    }

    internal static unsafe CJDataPool* GetPoolPointerB(FamilyFourHandle* handle) {
        return *(CJDataPool**)((byte*)handle + 4);
    }

    internal static unsafe void ReleasePoolSlotA(FamilyFourHandle* handle) {
    }

    internal static unsafe void ReleasePoolSlotB(FamilyFourHandle* handle) {
    }

    /// <summary>
    /// The pool variants also pass the int at offset 8 of the handle, so a FamilyThreeHandle
    /// carries a pointer at 4 and an int at 8.
    /// </summary>
    internal static unsafe void DestroyPoolHandle(FamilyThreeHandle* handle) {
        if (*GetPoolSlot((FamilyFourHandle*)handle) != null) {
            // Offset 8 is read from the FamilyThreeHandle itself rather than through the
            // FamilyFourHandle cast, so both views must agree on that field's position.
            fxk(*GetPoolSlot((FamilyFourHandle*)handle), *(int*)((byte*)handle + 8));
        }
    }

    /// <summary>
    /// Unlike DestroyPoolHandle, this calls fxj and adds a constant true as the third argument.
    /// </summary>
    internal static unsafe void ReleasePoolHandle(FamilyThreeHandle* handle) {
        CJDataPool** slot = GetPoolSlot((FamilyFourHandle*)handle);
        if (*slot != null) {
            fxj(*slot, *(int*)((byte*)handle + 8), true);
        }
    }

    /// <summary>
    /// Volume importer handles follow the provider layout: the pointer is at offset 4, read by
    /// value here and by address in GetVolumeImporterSlot.
    /// </summary>
    internal static unsafe VJHiCtrlVolumeImporter* GetVolumeImporterPointerA(FamilySixHandle* handle) {
        return *(VJHiCtrlVolumeImporter**)((byte*)handle + 4);
    }

    internal static unsafe VJHiCtrlVolumeImporter* GetVolumeImporterPointerB(FamilySixHandle* handle) {
        return *(VJHiCtrlVolumeImporter**)((byte*)handle + 4);
    }

    internal static unsafe void ReleaseVolumeImporterSlotA(FamilySixHandle* handle) {
    }

    internal static unsafe void ReleaseVolumeImporterSlotB(FamilySixHandle* handle) {
    }

    /// <summary>
    /// The Destroy and Release pairs for volume importers, sliced volumes, projection importers and
    /// project controls repeat the provider logic with their own slot types. Destroy calls fxn,
    /// Release calls fxm, and a null stored pointer skips the call.
    /// </summary>
    internal static unsafe void DestroyVolumeImporterHandle(FamilyFiveHandle* handle) {
        if (*GetVolumeImporterSlot((FamilySixHandle*)handle) != null) {
            fxn(*GetVolumeImporterSlot((FamilySixHandle*)handle));
        }
    }

    internal static unsafe void ReleaseVolumeImporterHandle(FamilyFiveHandle* handle) {
        VJHiCtrlVolumeImporter** slot = GetVolumeImporterSlot((FamilySixHandle*)handle);
        if (*slot != null) {
            fxm(*slot);
        }
    }

    /// <summary>
    /// Sliced volumes have a single value reader at offset 4, where other families have an A/B
    /// pair.
    /// </summary>
    internal static unsafe VJDataSlicedVolume* GetSlicedVolumePointer(FamilyEightHandle* handle) {
        return *(VJDataSlicedVolume**)((byte*)handle + 4);
    }

    internal static unsafe void ReleaseSlicedVolumeSlotA(FamilyEightHandle* handle) {
    }

    internal static unsafe void ReleaseSlicedVolumeSlotB(FamilyEightHandle* handle) {
    }

    internal static unsafe void DestroySlicedVolumeHandle(FamilySevenHandle* handle) {
        if (*GetSlicedVolumeSlot((FamilyEightHandle*)handle) != null) {
            fxn(*GetSlicedVolumeSlot((FamilyEightHandle*)handle));
        }
    }

    internal static unsafe void ReleaseSlicedVolumeHandle(FamilySevenHandle* handle) {
        VJDataSlicedVolume** slot = GetSlicedVolumeSlot((FamilyEightHandle*)handle);
        if (*slot != null) {
            fxm(*slot);
        }
    }

    /// <summary>
    /// Reads the projection importer pointer at offset 4. GetProjectionImporterPointerB is
    /// identical.
    /// </summary>
    internal static unsafe VJHiCtrlProjectionImporter* GetProjectionImporterPointerA(FamilyTenHandle* handle) {
        return *(VJHiCtrlProjectionImporter**)((byte*)handle + 4);
    }

    internal static unsafe VJHiCtrlProjectionImporter* GetProjectionImporterPointerB(FamilyTenHandle* handle) {
        return *(VJHiCtrlProjectionImporter**)((byte*)handle + 4);
    }

    internal static unsafe void ReleaseProjectionImporterSlotA(FamilyTenHandle* handle) {
    }

    internal static unsafe void ReleaseProjectionImporterSlotB(FamilyTenHandle* handle) {
    }

    internal static unsafe void DestroyProjectionImporterHandle(FamilyNineHandle* handle) {
        if (*GetProjectionImporterSlot((FamilyTenHandle*)handle) != null) {
            fxn(*GetProjectionImporterSlot((FamilyTenHandle*)handle));
        }
    }

    internal static unsafe void ReleaseProjectionImporterHandle(FamilyNineHandle* handle) {
        VJHiCtrlProjectionImporter** slot = GetProjectionImporterSlot((FamilyTenHandle*)handle);
        if (*slot != null) {
            fxm(*slot);
        }
    }

    /// <summary>
    /// Reads the project control pointer at offset 4, the field GetProjectControlSlot addresses.
    /// </summary>
    internal static unsafe VJHiVisProjectControl* GetProjectControlPointerA(FamilyTwelveHandle* handle) {
        return *(VJHiVisProjectControl**)((byte*)handle + 4);
    }

    internal static unsafe VJHiVisProjectControl* GetProjectControlPointerB(FamilyTwelveHandle* handle) {
        return *(VJHiVisProjectControl**)((byte*)handle + 4);
    }

    internal static unsafe void ReleaseProjectControlSlotA(FamilyTwelveHandle* handle) {
    }

    internal static unsafe void ReleaseProjectControlSlotB(FamilyTwelveHandle* handle) {
    }

    internal static unsafe void DestroyProjectControlHandle(FamilyElevenHandle* handle) {
        if (*GetProjectControlSlot((FamilyTwelveHandle*)handle) != null) {
            fxn(*GetProjectControlSlot((FamilyTwelveHandle*)handle));
        }
    }

    internal static unsafe void ReleaseProjectControlHandle(FamilyElevenHandle* handle) {
        VJHiVisProjectControl** slot = GetProjectControlSlot((FamilyTwelveHandle*)handle);
        if (*slot != null) {
            fxm(*slot);
        }
    }

    /// <summary>
    /// Disposer shape shared by every Dispose method here: the type's cleanup (dth here) runs
    /// first, then the block is freed only when bit 0 of flags is set. For example, flags 1 or 3
    /// free it, while flags 0 or 2 only clean up. The same address is returned either way, so after
    /// a freeing call a caller must not dereference it.
    /// </summary>
    internal static unsafe void* DisposeListNodeA(LevelOneObject* self, uint flags) {
        dth(self);
        // Only the lowest bit is tested; higher bits of flags have no effect here.
        if ((flags & 1u) != 0u) {
            delete(self);
        }
        return self;
    }

    /// <summary>
    /// Applies dut to a standalone guarded pointer. DisposeMsgItem uses the same cleanup on a
    /// guarded pointer embedded in a message item.
    /// </summary>
    internal static unsafe void* DisposeListNodeB(GuardedObjectPointer* self, uint flags) {
        dut(self);
        if ((flags & 1u) != 0u) {
            delete(self);
        }
        return self;
    }

    internal static unsafe void* DisposeListNodeC(LevelTenObject* self, uint flags) {
        dwc(self);
        if ((flags & 1u) != 0u) {
            delete(self);
        }
        return self;
    }

    /// <summary>
    /// Cleanup targets the GuardedObjectPointer embedded at offset 4 of the message item, but
    /// delete receives the whole item. ReleaseMsgItemChildren performs the same cleanup without
    /// freeing.
    /// </summary>
    internal static unsafe void* DisposeMsgItem(SJOCSMsgItem* self, uint flags) {
        // The cast relies on the guarded pointer sitting at offset 4 of SJOCSMsgItem.
        dut((GuardedObjectPointer*)((byte*)self + 4));
        if ((flags & 1u) != 0u) {
            delete(self);
        }
        return self;
    }

    internal static unsafe void* DisposeRecordC(LevelFourteenObject* self, uint flags) {
        dxg(self);
        if ((flags & 1u) != 0u) {
            delete(self);
        }
        return self;
    }

    internal static unsafe void* DisposeRecordF(EmbeddedListFactory* self, uint flags) {
        dze(self);
        if ((flags & 1u) != 0u) {
            delete(self);
        }
        return self;
    }

    internal static unsafe void* DisposeRecordP(LevelTwentyThreeObject* self, uint flags) {
        dzo(self);
        if ((flags & 1u) != 0u) {
            delete(self);
        }
        return self;
    }

    internal static unsafe void* DisposeRecordR(LevelTwentyFiveObject* self, uint flags) {
        eay(self);
        if ((flags & 1u) != 0u) {
            delete(self);
        }
        return self;
    }

    /// <summary>
    /// edi cleans the map node even when flags is 0; freeing still depends on bit 0.
    /// </summary>
    internal static unsafe void* DisposeRecordV(MapNode* self, uint flags) {
        edi(self);
        if ((flags & 1u) != 0u) {
            delete(self);
        }
        return self;
    }

    internal static unsafe void* DisposeRecordB(MapNodeAlloc* self, uint flags) {
        eel(self);
        if ((flags & 1u) != 0u) {
            delete(self);
        }
        return self;
    }

    internal static unsafe void* DisposeRecordFf(RecordFf* self, uint flags) {
        efp(self);
        if ((flags & 1u) != 0u) {
            delete(self);
        }
        return self;
    }

    internal static unsafe void* DisposeRecordFh(PluginListAlloc* self, uint flags) {
        egu(self);
        if ((flags & 1u) != 0u) {
            delete(self);
        }
        return self;
    }

    internal static unsafe void* DisposeRecordFz(RecordFz* self, uint flags) {
        eiq(self);
        if ((flags & 1u) != 0u) {
            delete(self);
        }
        return self;
    }

    internal static unsafe void* DisposeRecordGs(CtrlSmartPtr* self, uint flags) {
        eiz(self);
        if ((flags & 1u) != 0u) {
            delete(self);
        }
        return self;
    }

    internal static unsafe void* DisposeRecordGu(CtrlAlloc* self, uint flags) {
        eke(self);
        if ((flags & 1u) != 0u) {
            delete(self);
        }
        return self;
    }

    internal static unsafe void* DisposeRecordHx(ActionAlloc* self, uint flags) {
        elv(self);
        if ((flags & 1u) != 0u) {
            delete(self);
        }
        return self;
    }

    internal static unsafe void* DisposeRecordIb(ObjectSmartPtr* self, uint flags) {
        emm(self);
        if ((flags & 1u) != 0u) {
            delete(self);
        }
        return self;
    }

    /// <summary>
    /// Runs only the embedded-pointer cleanup from DisposeMsgItem, and the item's own memory stays
    /// allocated.
    /// </summary>
    internal static unsafe void ReleaseMsgItemChildren(SJOCSMsgItem* self) {
        dut((GuardedObjectPointer*)((byte*)self + 4));
    }

    /// <summary>
    /// Returns ety, the most-derived id. It is also the first id IsDerivedKindOf accepts and the
    /// first one WriteDerivedClassIds appends.
    /// </summary>
    internal static unsafe uint GetDerivedClassId(DerivedObject* self) {
        return ety();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsDerivedKindOf(DerivedObject* self, uint classId) {
        if (classId == ety()) {
            return true;
        }
        if (classId == etz()) {
            return true;
        }
        if (classId == cdn()) {
            return true;
        }
        return fyt((CJObjectBase*)self, classId);
    }

    /// <summary>
    /// Appends ety, etz and cdn in that order, most-derived first, then lets fyu add the base
    /// contribution. This list matches the ids IsDerivedKindOf accepts directly, so both methods
    /// answer alike for those ids.
    /// </summary>
    internal static unsafe void WriteDerivedClassIds(DerivedObject* self, ClassIdContainer* rContainer) {
        fzc(rContainer, ety());
        fzc(rContainer, etz());
        fzc(rContainer, cdn());
        fyu((CJObjectBase*)self, rContainer);
    }

    /// <summary>
    /// BaseObject reports etz, the level above DerivedObject's ety. Its kind-of check and id list
    /// below are the derived ones with ety removed.
    /// </summary>
    internal static unsafe uint GetBaseClassId(BaseObject* self) {
        return etz();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsBaseKindOf(BaseObject* self, uint classId) {
        if (classId == etz()) {
            return true;
        }
        if (classId == cdn()) {
            return true;
        }
        return fyt((CJObjectBase*)self, classId);
    }

    internal static unsafe void WriteBaseClassIds(BaseObject* self, ClassIdContainer* rContainer) {
        fzc(rContainer, etz());
        fzc(rContainer, cdn());
        fyu((CJObjectBase*)self, rContainer);
    }

    /// <summary>
    /// self is not read. rPos is taken as the address of a stored element pointer and dereferenced
    /// once. The other (self, rPos) slot getters below share this shape with different element
    /// types.
    /// </summary>
    internal static unsafe CJObjectBase** GetObjectBaseSlot(LevelThreeObject* self, void** rPos) {
        return *(CJObjectBase***)rPos;
    }

    /// <summary>
    /// Copies the four flag bytes at offsets 48 to 51 from the source, then hands the rest of the
    /// assignment to fcv. Example: source bytes 1,0,0,1 leave the target's first and fourth flags
    /// non-zero. Because the bytes are copied one at a time, the field needs no alignment.
    /// </summary>
    internal static unsafe void CopyFlagsAndAssignA(FlagsHolderA* self, FlagsHolderA* ptrList) {
        byte* target = (byte*)self + 48;
        byte* source = (byte*)ptrList + 48;
        target[0] = source[0];
        target[1] = source[1];
        target[2] = source[2];
        target[3] = source[3];
        fcv((LevelThreeObject*)self, (LevelThreeObject*)ptrList);
    }

    internal static unsafe void** GetPointerSlotB(LevelSixObject* self, void** rPos) {
        return *(void***)rPos;
    }

    /// <summary>
    /// Reads the CJObject pointer held at offset 4. GetObjectPointerSlot returns that field's
    /// address so a caller can replace it.
    /// </summary>
    internal static unsafe CJObject* GetObjectPointer(LevelNineObject* self) {
        return *(CJObject**)((byte*)self + 4);
    }

    internal static unsafe CJObject** GetObjectPointerSlot(LevelNineObject* self) {
        return (CJObject**)((byte*)self + 4);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AlwaysTrueForBaseSerialize(BaseObject* self, void* data) {
        return true;
    }

    /// <summary>
    /// Runs the base-level step evc first, then fdg on the derived object. ResetDerivedObjectB
    /// keeps the same order with evd in place of evc.
    /// </summary>
    internal static unsafe void ResetDerivedObjectA(DerivedObject* self) {
        evc((BaseObject*)self);
        fdg(self);
    }

    internal static unsafe void ResetDerivedObjectB(DerivedObject* self) {
        evd((BaseObject*)self);
        fdg(self);
    }

    /// <summary>
    /// Chooses a release path by passing fdf the bucket at offset 32 and the entry at offset 36. A
    /// false result leads to fdi on the derived object, a true result to eve on the base. The entry
    /// is then read again, so fdh runs only if offset 36 is still non-null after that branch.
    /// </summary>
    internal static unsafe void ReleaseDerivedEntryA(DerivedObject* self) {
        if (!fdf(GetBaseBucket((BaseObject*)self), GetBaseEntry((BaseObject*)self))) {
            fdi(self);
        } else {
            eve((BaseObject*)self);
        }
        if (GetBaseEntry((BaseObject*)self) != null) {
            fdh(self);
        }
    }

    /// <summary>
    /// Same decision as ReleaseDerivedEntryA with fdj and evf in place of fdi and eve, followed by
    /// the same fdh call when an entry remains.
    /// </summary>
    internal static unsafe void ReleaseDerivedEntryB(DerivedObject* self) {
        if (!fdf(GetBaseBucket((BaseObject*)self), GetBaseEntry((BaseObject*)self))) {
            fdj(self);
        } else {
            evf((BaseObject*)self);
        }
        if (GetBaseEntry((BaseObject*)self) != null) {
            fdh(self);
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool RemoveDerivedEntryAt(DerivedObject* self, void* pos) {
        bool removed = evg((BaseObject*)self, pos);
        fdg(self);
        return removed;
    }

    internal static unsafe SJOCSMsgItem** GetMsgItemSlot(LevelTwelveObject* self, void** rPos) {
        return *(SJOCSMsgItem***)rPos;
    }

    internal static unsafe void CopyFlagsAndAssignB(FlagsHolderB* self, FlagsHolderB* ptrList) {
        byte* target = (byte*)self + 48;
        byte* source = (byte*)ptrList + 48;
        target[0] = source[0];
        target[1] = source[1];
        target[2] = source[2];
        target[3] = source[3];
        fdt((LevelTwelveObject*)self, (LevelTwelveObject*)ptrList);
    }

    internal static unsafe QString* GetStringSlot(LevelFifteenObject* self, void** rPos) {
        return *(QString**)rPos;
    }

    internal static unsafe jw** GetSlotEj(JwListCore* self, void** rPos) {
        return *(jw***)rPos;
    }

    /// <summary>
    /// Returns the plugin pointer value at offset 4. GetPluginPointerSlot returns the address of
    /// the same field.
    /// </summary>
    internal static unsafe CJDataPlugin* GetPluginPointer(LevelTwentyFourObject* self) {
        return *(CJDataPlugin**)((byte*)self + 4);
    }

    internal static unsafe CJDataPlugin** GetPluginPointerSlot(LevelTwentyFourObject* self) {
        return (CJDataPlugin**)((byte*)self + 4);
    }

    internal static unsafe CJPluginFactory** GetPluginFactorySlot(ListBase* self, void** rPos) {
        return *(CJPluginFactory***)rPos;
    }

    /// <summary>
    /// The flag getters each read one byte at offsets 48 to 51, and any non-zero byte counts as
    /// set, so 1 and 255 both read true. U1 marshalling returns the bool as a single byte.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsFlagSetA(FlagsHolderC* self) {
        return *((byte*)self + 48) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsFlagSetB(FlagsHolderC* self) {
        return *((byte*)self + 49) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsFlagSetC(FlagsHolderC* self) {
        return *((byte*)self + 50) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsFlagSetD(FlagsHolderC* self) {
        return *((byte*)self + 51) != 0;
    }

    /// <summary>
    /// Same four-byte flag copy as CopyFlagsAndAssignA, followed by fet on the ListBase view.
    /// IsFlagSetA to IsFlagSetD read exactly the bytes copied here.
    /// </summary>
    internal static unsafe void CopyFlagsAndAssignC(FlagsHolderC* self, FlagsHolderC* ptrList) {
        byte* target = (byte*)self + 48;
        byte* source = (byte*)ptrList + 48;
        target[0] = source[0];
        target[1] = source[1];
        target[2] = source[2];
        target[3] = source[3];
        fet((ListBase*)self, (ListBase*)ptrList);
    }

    internal static unsafe PluginElement** GetSlotEz(SequenceCore* self, void** rPos) {
        return *(PluginElement***)rPos;
    }

    internal static unsafe MapNode** GetSlotFd(MapCore* self, void** rPos) {
        return *(MapNode***)rPos;
    }

    internal static unsafe void CopyFlagsAndAssignD(FlagsHolderD* self, FlagsHolderD* ptrList) {
        byte* target = (byte*)self + 48;
        byte* source = (byte*)ptrList + 48;
        target[0] = source[0];
        target[1] = source[1];
        target[2] = source[2];
        target[3] = source[3];
        ffi((MapCore*)self, (MapCore*)ptrList);
    }

    internal static unsafe uint* GetUintSlot(SetCore* self, void** rPos) {
        return *(uint**)rPos;
    }

    internal static unsafe CJPlugin** GetPluginSlot(PluginListCore* self, void** rPos) {
        return *(CJPlugin***)rPos;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsFlagSetE(FlagsHolderE* self) {
        return *((byte*)self + 48) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsFlagSetF(FlagsHolderE* self) {
        return *((byte*)self + 49) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsFlagSetG(FlagsHolderE* self) {
        return *((byte*)self + 50) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsFlagSetH(FlagsHolderE* self) {
        return *((byte*)self + 51) != 0;
    }

    internal static unsafe void CopyFlagsAndAssignE(FlagsHolderE* self, FlagsHolderE* ptrList) {
        byte* target = (byte*)self + 48;
        byte* source = (byte*)ptrList + 48;
        target[0] = source[0];
        target[1] = source[1];
        target[2] = source[2];
        target[3] = source[3];
        ffx((PluginListCore*)self, (PluginListCore*)ptrList);
    }

    /// <summary>
    /// Returns the address of the settings pointer at offset 4 rather than its value, so a caller
    /// can read or overwrite it.
    /// </summary>
    internal static unsafe CJSettings.CJSettingsPriv** GetSettingsPrivSlot(PluginTable* self) {
        return (CJSettings.CJSettingsPriv**)((byte*)self + 4);
    }

    internal static unsafe QTranslator** GetTranslatorSlot(TranslatorCore* self, void** rPos) {
        return *(QTranslator***)rPos;
    }

    internal static unsafe void CopyFlagsAndAssignF(FlagsHolderF* self, FlagsHolderF* ptrList) {
        byte* target = (byte*)self + 48;
        byte* source = (byte*)ptrList + 48;
        target[0] = source[0];
        target[1] = source[1];
        target[2] = source[2];
        target[3] = source[3];
        fgg((TranslatorCore*)self, (TranslatorCore*)ptrList);
    }

    /// <summary>
    /// Same value-versus-address pair as the plugin accessors, here for a CJCtrlPlugin pointer at
    /// offset 4.
    /// </summary>
    internal static unsafe CJCtrlPlugin* GetCtrlPluginPointer(CtrlObjectPtr* self) {
        return *(CJCtrlPlugin**)((byte*)self + 4);
    }

    internal static unsafe CJCtrlPlugin** GetCtrlPluginSlot(CtrlObjectPtr* self) {
        return (CJCtrlPlugin**)((byte*)self + 4);
    }

    internal static unsafe CJCtrlPlugin** GetCtrlPluginSlotB(CtrlCore* self, void** rPos) {
        return *(CJCtrlPlugin***)rPos;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsFlagSetI(FlagsHolderG* self) {
        return *((byte*)self + 48) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsFlagSetJ(FlagsHolderG* self) {
        return *((byte*)self + 49) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsFlagSetK(FlagsHolderG* self) {
        return *((byte*)self + 50) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsFlagSetL(FlagsHolderG* self) {
        return *((byte*)self + 51) != 0;
    }

    internal static unsafe void CopyFlagsAndAssignG(FlagsHolderG* self, FlagsHolderG* ptrList) {
        byte* target = (byte*)self + 48;
        byte* source = (byte*)ptrList + 48;
        target[0] = source[0];
        target[1] = source[1];
        target[2] = source[2];
        target[3] = source[3];
        fgn((CtrlCore*)self, (CtrlCore*)ptrList);
    }

    internal static unsafe CJHiActionHandler** GetActionHandlerSlot(ActionCore* self, void** rPos) {
        return *(CJHiActionHandler***)rPos;
    }

    /// <summary>
    /// IsFlagSetM to IsFlagSetP read bytes 48 to 51 of an action holder, the bytes that
    /// CopyFlagsAndAssignH copies.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsFlagSetM(FlagsHolderH* self) {
        return *((byte*)self + 48) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsFlagSetN(FlagsHolderH* self) {
        return *((byte*)self + 49) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsFlagSetO(FlagsHolderH* self) {
        return *((byte*)self + 50) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsFlagSetP(FlagsHolderH* self) {
        return *((byte*)self + 51) != 0;
    }

    internal static unsafe void CopyFlagsAndAssignH(FlagsHolderH* self, FlagsHolderH* ptrList) {
        byte* target = (byte*)self + 48;
        byte* source = (byte*)ptrList + 48;
        target[0] = source[0];
        target[1] = source[1];
        target[2] = source[2];
        target[3] = source[3];
        fgw((ActionCore*)self, (ActionCore*)ptrList);
    }

    /// <summary>
    /// Returns the address of a pointer at offset 4, the same offset-4 layout used by the handle
    /// families.
    /// </summary>
    internal static unsafe VJHiDataProviderCBReco** GetDataProviderCbSlot(DataProviderCbRef* self) {
        return (VJHiDataProviderCBReco**)((byte*)self + 4);
    }

    internal static unsafe VJHiCaptionManager** GetCaptionManagerSlot(CaptionHolder* self) {
        return (VJHiCaptionManager**)((byte*)self + 4);
    }

    internal static unsafe VJHiManagerFinding* GetManagerFindingPointer(FindingHolder* self) {
        return *(VJHiManagerFinding**)((byte*)self + 4);
    }

    internal static unsafe VJHiManagerFinding** GetManagerFindingSlot(FindingHolder* self) {
        return (VJHiManagerFinding**)((byte*)self + 4);
    }

    /// <summary>
    /// Slot accessors used by the Destroy and Release methods: each returns the address of offset
    /// 4, retyped for its family. Reading through it yields the target object pointer, and writing
    /// through it replaces that pointer.
    /// </summary>
    internal static unsafe VJHiDataProvider** GetProviderSlot(FamilyTwoHandle* self) {
        return (VJHiDataProvider**)((byte*)self + 4);
    }

    internal static unsafe CJDataPool** GetPoolSlot(FamilyFourHandle* self) {
        return (CJDataPool**)((byte*)self + 4);
    }

    internal static unsafe VJHiCtrlVolumeImporter** GetVolumeImporterSlot(FamilySixHandle* self) {
        return (VJHiCtrlVolumeImporter**)((byte*)self + 4);
    }

    internal static unsafe VJDataSlicedVolume** GetSlicedVolumeSlot(FamilyEightHandle* self) {
        return (VJDataSlicedVolume**)((byte*)self + 4);
    }

    internal static unsafe VJHiCtrlProjectionImporter** GetProjectionImporterSlot(FamilyTenHandle* self) {
        return (VJHiCtrlProjectionImporter**)((byte*)self + 4);
    }

    internal static unsafe VJHiVisProjectControl** GetProjectControlSlot(FamilyTwelveHandle* self) {
        return (VJHiVisProjectControl**)((byte*)self + 4);
    }

    /// <summary>
    /// fvn is applied to the holder viewed as a QString, so the string must start at offset 0 of
    /// StringHolderB. Freeing follows the same bit 0 rule as the other disposers.
    /// </summary>
    internal static unsafe void* DisposeStringB(StringHolderB* self, uint flags) {
        fvn((QString*)self);
        if ((flags & 1u) != 0u) {
            delete(self);
        }
        return self;
    }

    internal static unsafe void ReleaseStringB(StringHolderB* self) {
        fvn((QString*)self);
    }

    /// <summary>
    /// Zeroes the two ints at offsets 4 and 8 and leaves offset 0 untouched. Returning self lets
    /// callers chain on the reset object. The other ResetPair methods repeat this exactly.
    /// </summary>
    internal static unsafe PairA* ResetPairA(PairA* self) {
        *(int*)((byte*)self + 4) = 0;
        *(int*)((byte*)self + 8) = 0;
        return self;
    }

    /// <summary>
    /// Reads the pointer at offset 32, typed as the same class. Every GetOwner method below uses
    /// this offset.
    /// </summary>
    internal static unsafe LevelFourObject* GetOwnerDr(LevelFourObject* self) {
        return *(LevelFourObject**)((byte*)self + 32);
    }

    internal static unsafe PairB* ResetPairB(PairB* self) {
        *(int*)((byte*)self + 4) = 0;
        *(int*)((byte*)self + 8) = 0;
        return self;
    }

    internal static unsafe LevelSevenObject* GetOwnerDu(LevelSevenObject* self) {
        return *(LevelSevenObject**)((byte*)self + 32);
    }

    /// <summary>
    /// The bucket at offset 32 and the entry at 36 are the pair that ReleaseDerivedEntryA and
    /// ReleaseDerivedEntryB pass to fdf.
    /// </summary>
    internal static unsafe BucketRef* GetBaseBucket(BaseObject* self) {
        return *(BucketRef**)((byte*)self + 32);
    }

    internal static unsafe void* GetBaseEntry(BaseObject* self) {
        return *(void**)((byte*)self + 36);
    }

    internal static unsafe PairC* ResetPairC(PairC* self) {
        *(int*)((byte*)self + 4) = 0;
        *(int*)((byte*)self + 8) = 0;
        return self;
    }

    internal static unsafe LevelThirteenObject* GetOwnerEb(LevelThirteenObject* self) {
        return *(LevelThirteenObject**)((byte*)self + 32);
    }

    /// <summary>
    /// Clears three consecutive ints at offsets 36, 40 and 44. Offset 32 and anything from offset
    /// 48 onward are not touched.
    /// </summary>
    internal static unsafe void ResetStringTriple(LevelFifteenObject* self) {
        *(int*)((byte*)self + 36) = 0;
        *(int*)((byte*)self + 40) = 0;
        *(int*)((byte*)self + 44) = 0;
    }

    internal static unsafe LevelSixteenObject* GetOwnerEe(LevelSixteenObject* self) {
        return *(LevelSixteenObject**)((byte*)self + 32);
    }

    internal static unsafe PairD* ResetPairD(PairD* self) {
        *(int*)((byte*)self + 4) = 0;
        *(int*)((byte*)self + 8) = 0;
        return self;
    }

    internal static unsafe JwList* GetOwnerEk(JwList* self) {
        return *(JwList**)((byte*)self + 32);
    }

    internal static unsafe PairE* ResetPairE(PairE* self) {
        *(int*)((byte*)self + 4) = 0;
        *(int*)((byte*)self + 8) = 0;
        return self;
    }

    internal static unsafe OwnerEo* GetOwnerEo(OwnerEo* self) {
        return *(OwnerEo**)((byte*)self + 32);
    }

    internal static unsafe PairF* ResetPairF(PairF* self) {
        *(int*)((byte*)self + 4) = 0;
        *(int*)((byte*)self + 8) = 0;
        return self;
    }

    internal static unsafe ListNodeRef* GetOwnerEu(ListNodeRef* self) {
        return *(ListNodeRef**)((byte*)self + 32);
    }

    internal static unsafe ListNodeRef* GetOwnerEuB(ListNodeRef* self) {
        return *(ListNodeRef**)((byte*)self + 32);
    }

    internal static unsafe PairG* ResetPairG(PairG* self) {
        *(int*)((byte*)self + 4) = 0;
        *(int*)((byte*)self + 8) = 0;
        return self;
    }

    internal static unsafe OwnerFa* GetOwnerFa(OwnerFa* self) {
        return *(OwnerFa**)((byte*)self + 32);
    }

    internal static unsafe PairH* ResetPairH(PairH* self) {
        *(int*)((byte*)self + 4) = 0;
        *(int*)((byte*)self + 8) = 0;
        return self;
    }

    internal static unsafe MapOwner* GetOwnerFe(MapOwner* self) {
        return *(MapOwner**)((byte*)self + 32);
    }

    /// <summary>
    /// Same three-field clear as ResetStringTriple, applied to a SetCore.
    /// </summary>
    internal static unsafe void ResetTripleB(SetCore* self) {
        *(int*)((byte*)self + 36) = 0;
        *(int*)((byte*)self + 40) = 0;
        *(int*)((byte*)self + 44) = 0;
    }

    internal static unsafe ClassIdContainer* GetOwnerCf(ClassIdContainer* self) {
        return *(ClassIdContainer**)((byte*)self + 32);
    }

    internal static unsafe PairI* ResetPairI(PairI* self) {
        *(int*)((byte*)self + 4) = 0;
        *(int*)((byte*)self + 8) = 0;
        return self;
    }

    internal static unsafe PairJ* ResetPairJ(PairJ* self) {
        *(int*)((byte*)self + 4) = 0;
        *(int*)((byte*)self + 8) = 0;
        return self;
    }

    internal static unsafe OwnerFk* GetOwnerFk(OwnerFk* self) {
        return *(OwnerFk**)((byte*)self + 32);
    }

    internal static unsafe OwnerFk* GetOwnerFkB(OwnerFk* self) {
        return *(OwnerFk**)((byte*)self + 32);
    }

    internal static unsafe PairK* ResetPairK(PairK* self) {
        *(int*)((byte*)self + 4) = 0;
        *(int*)((byte*)self + 8) = 0;
        return self;
    }

    internal static unsafe OwnerGc* GetOwnerGc(OwnerGc* self) {
        return *(OwnerGc**)((byte*)self + 32);
    }

    internal static unsafe PairL* ResetPairL(PairL* self) {
        *(int*)((byte*)self + 4) = 0;
        *(int*)((byte*)self + 8) = 0;
        return self;
    }

    internal static unsafe CtrlOwner* GetOwnerGx(CtrlOwner* self) {
        return *(CtrlOwner**)((byte*)self + 32);
    }

    internal static unsafe CtrlOwner* GetOwnerGxB(CtrlOwner* self) {
        return *(CtrlOwner**)((byte*)self + 32);
    }

    internal static unsafe PairM* ResetPairM(PairM* self) {
        *(int*)((byte*)self + 4) = 0;
        *(int*)((byte*)self + 8) = 0;
        return self;
    }

    internal static unsafe ActionOwner* GetOwnerIa(ActionOwner* self) {
        return *(ActionOwner**)((byte*)self + 32);
    }

    internal static unsafe ActionOwner* GetOwnerIaB(ActionOwner* self) {
        return *(ActionOwner**)((byte*)self + 32);
    }

    /// <summary>
    /// ResetTripleC through ResetTripleM repeat the clear of offsets 36 to 47 for each core type.
    /// </summary>
    internal static unsafe void ResetTripleC(LevelThreeObject* self) {
        *(int*)((byte*)self + 36) = 0;
        *(int*)((byte*)self + 40) = 0;
        *(int*)((byte*)self + 44) = 0;
    }

    internal static unsafe void ResetTripleD(LevelSixObject* self) {
        *(int*)((byte*)self + 36) = 0;
        *(int*)((byte*)self + 40) = 0;
        *(int*)((byte*)self + 44) = 0;
    }

    internal static unsafe void ResetTripleE(LevelTwelveObject* self) {
        *(int*)((byte*)self + 36) = 0;
        *(int*)((byte*)self + 40) = 0;
        *(int*)((byte*)self + 44) = 0;
    }

    internal static unsafe void ResetTripleF(ListBase* self) {
        *(int*)((byte*)self + 36) = 0;
        *(int*)((byte*)self + 40) = 0;
        *(int*)((byte*)self + 44) = 0;
    }

    internal static unsafe void ResetTripleG(MapCore* self) {
        *(int*)((byte*)self + 36) = 0;
        *(int*)((byte*)self + 40) = 0;
        *(int*)((byte*)self + 44) = 0;
    }

    internal static unsafe void ResetTripleH(PluginListCore* self) {
        *(int*)((byte*)self + 36) = 0;
        *(int*)((byte*)self + 40) = 0;
        *(int*)((byte*)self + 44) = 0;
    }

    internal static unsafe void ResetTripleI(TranslatorCore* self) {
        *(int*)((byte*)self + 36) = 0;
        *(int*)((byte*)self + 40) = 0;
        *(int*)((byte*)self + 44) = 0;
    }

    internal static unsafe void ResetTripleJ(CtrlCore* self) {
        *(int*)((byte*)self + 36) = 0;
        *(int*)((byte*)self + 40) = 0;
        *(int*)((byte*)self + 44) = 0;
    }

    internal static unsafe void ResetTripleK(ActionCore* self) {
        *(int*)((byte*)self + 36) = 0;
        *(int*)((byte*)self + 40) = 0;
        *(int*)((byte*)self + 44) = 0;
    }

    internal static unsafe LevelSevenObject* GetOwnerDuC(LevelSevenObject* self) {
        return *(LevelSevenObject**)((byte*)self + 32);
    }

    internal static unsafe void ResetTripleL(JwListCore* self) {
        *(int*)((byte*)self + 36) = 0;
        *(int*)((byte*)self + 40) = 0;
        *(int*)((byte*)self + 44) = 0;
    }

    internal static unsafe void ResetTripleM(SequenceCore* self) {
        *(int*)((byte*)self + 36) = 0;
        *(int*)((byte*)self + 40) = 0;
        *(int*)((byte*)self + 44) = 0;
    }

    /// <summary>
    /// size is ignored and no memory is obtained. The caller supplies storage at where, which comes
    /// back unchanged.
    /// </summary>
    internal static unsafe void* PlacementNew(uint size, void* where) {
        return where;
    }

    /// <summary>
    /// Counterpart to PlacementNew; its body releases nothing.
    /// </summary>
    internal static unsafe void delete(void* memory, void* where) {
    }

    /// <summary>
    /// Clears the first four bytes of the iterator base and returns it for chaining.
    /// </summary>
    internal static unsafe std._Iterator_base* ResetIteratorBase(std._Iterator_base* self) {
        *(int*)self = 0;
        return self;
    }

    internal static unsafe uint GetProviderClassId(VJHiDataProvider* self) {
        return fjm();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsProviderKindOf(VJHiDataProvider* self, uint classId) {
        if (classId == fjm()) {
            return true;
        }
        if (classId == cev()) {
            return true;
        }
        if (classId == cdn()) {
            return true;
        }
        return fyt((CJObjectBase*)self, classId);
    }

    /// <summary>
    /// Only fjm is appended directly. The remaining ids come from AddPluginObjectClassIds on the
    /// CJPlugin view of the provider.
    /// </summary>
    internal static unsafe void WriteProviderClassIds(VJHiDataProvider* self, ClassIdContainer* rContainer) {
        fzc(rContainer, fjm());
        AddPluginObjectClassIds((CJPlugin*)self, rContainer);
    }

    internal static unsafe uint GetCbRecoClassId(VJHiDataProviderCBReco* self) {
        return cku();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsCbRecoKindOf(VJHiDataProviderCBReco* self, uint classId) {
        if (classId == cku()) {
            return true;
        }
        if (classId == fjm()) {
            return true;
        }
        if (classId == cev()) {
            return true;
        }
        if (classId == cdn()) {
            return true;
        }
        return fyt((CJObjectBase*)self, classId);
    }

    /// <summary>
    /// Writes all four ids explicitly, unlike WriteProviderClassIds, then calls fyu directly.
    /// </summary>
    internal static unsafe void WriteCbRecoClassIds(VJHiDataProviderCBReco* self, ClassIdContainer* rContainer) {
        fzc(rContainer, cku());
        fzc(rContainer, fjm());
        fzc(rContainer, cev());
        fzc(rContainer, cdn());
        fyu((CJObjectBase*)self, rContainer);
    }

    internal static unsafe uint GetLoadingProgressClassId(CJHiMsgLoadingCBRecoProgress* self) {
        return ckz();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsLoadingProgressKindOf(CJHiMsgLoadingCBRecoProgress* self, uint classId) {
        if (classId == ckz()) {
            return true;
        }
        return fyt((CJObjectBase*)self, classId);
    }

    internal static unsafe void WriteLoadingProgressClassIds(CJHiMsgLoadingCBRecoProgress* self, ClassIdContainer* rContainer) {
        fzc(rContainer, ckz());
        fyu((CJObjectBase*)self, rContainer);
    }

    /// <summary>
    /// Passes the message to fys through its CJObjectBase view. ResetSavingVolProgress does the
    /// same.
    /// </summary>
    internal static unsafe void ResetLoadingProgress(CJHiMsgLoadingCBRecoProgress* self) {
        fys((CJObjectBase*)self);
    }

    /// <summary>
    /// Saving-volume progress follows the loading-progress pattern, with cle as its id.
    /// </summary>
    internal static unsafe uint GetSavingVolProgressClassId(CJHiMsgSavingVolCBRecoProgress* self) {
        return cle();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsSavingVolProgressKindOf(CJHiMsgSavingVolCBRecoProgress* self, uint classId) {
        if (classId == cle()) {
            return true;
        }
        return fyt((CJObjectBase*)self, classId);
    }

    internal static unsafe void WriteSavingVolProgressClassIds(CJHiMsgSavingVolCBRecoProgress* self, ClassIdContainer* rContainer) {
        fzc(rContainer, cle());
        fyu((CJObjectBase*)self, rContainer);
    }

    internal static unsafe void ResetSavingVolProgress(CJHiMsgSavingVolCBRecoProgress* self) {
        fys((CJObjectBase*)self);
    }

    /// <summary>
    /// Returns clj as the id for saving-correction progress messages.
    /// </summary>
    internal static unsafe uint GetSavingCorrProgressClassId(CJHiMsgSavingCorrCBRecoProgress* self) {
        return clj();
    }
}
