internal unsafe partial class Module1
{
    /// <summary>
    /// Returns its first argument as is. The result never depends on second, which may be any
    /// value, including null. If first is null, the result is null.
    /// </summary>
    internal static CHiPlanImplantDB* PickFirstDatabase(CHiPlanImplantDB* first, CHiPlanImplantDB* second)
    {
        return first;
    }
    /// <summary>
    /// Calls bal on self, then frees the object only when bit 0 of flags is set. Every other bit is
    /// ignored, so flags 1 and 3 both free it while 0 and 2 leave it allocated.
    /// </summary>
    internal static void* ReleaseImplantDatabase(CHiPlanImplantDB* self, uint flags)
    {
        // bal runs before the optional delete, so it still gets the object while its memory is
        // live. Swapping the two steps would pass bal freed memory.
        bal(self);

        if ((flags & 1) != 0)
        {
            delete(self);
        }

        // The same address comes back whether or not it was freed. A caller that set bit 0 must
        // not dereference the returned pointer.
        return self;
    }

    /// <summary>
    /// Returns the id from axy, which is also the id IsGuardedPtrDeletingClass tests first and
    /// WriteGuardedPtrDeletingTypes writes first. self is never read.
    /// </summary>
    internal static uint GetGuardedPtrDeletingClassId(CJMsgGuardedPtrDeleting* self)
    {
        return axy();
    }

    /// <summary>
    /// Answers true when classId equals axy(). Any other id is decided by dly on the same object,
    /// so the result covers this one direct id plus whatever dly accepts.
    /// </summary>
    internal static bool IsGuardedPtrDeletingClass(CJMsgGuardedPtrDeleting* self, uint classId)
    {
        if (classId == axy())
            return true;

        // A C# pointer cast keeps the address and only changes the static type, so dly gets
        // exactly the object that was passed in.
        return dly((CJObjectBase*)self, classId);
    }

    /// <summary>
    /// Writes this type's one direct id into rContainer, then lets dlz add its entries after it.
    /// That puts this type's id first in the container.
    /// </summary>
    internal static void WriteGuardedPtrDeletingTypes(CJMsgGuardedPtrDeleting* self, MessageContainer* rContainer)
    {
        dmg(rContainer, axy());
        // In every Write method in this class, dlz comes last, after all the ids that the matching
        // Is method tests directly.
        dlz((CJObjectBase*)self, rContainer);
    }

    /// <summary>
    /// Forwards to dlx with self viewed as CJObjectBase. Nothing specific to this type happens
    /// first.
    /// </summary>
    internal static void DisposeGuardedPtrDeleting(CJMsgGuardedPtrDeleting* self)
    {
        dlx((CJObjectBase*)self);
    }

    /// <summary>
    /// Same getter, checker and writer shape as the guarded-pointer methods, keyed on ayj instead
    /// of axy. All three must use the same id or the checker and the writer would disagree.
    /// </summary>
    internal static uint GetContainerObjectInsertedClassId(CJMsgContainerObjectInserted* self)
    {
        return ayj();
    }

    /// <summary>
    /// Only ayj() is matched here. For example, passing axy() misses this test and is left entirely
    /// to dly.
    /// </summary>
    internal static bool IsContainerObjectInsertedClass(CJMsgContainerObjectInserted* self, uint classId)
    {
        if (classId == ayj())
            return true;

        return dly((CJObjectBase*)self, classId);
    }

    internal static void WriteContainerObjectInsertedTypes(CJMsgContainerObjectInserted* self, MessageContainer* rContainer)
    {
        dmg(rContainer, ayj());
        dlz((CJObjectBase*)self, rContainer);
    }

    internal static void DisposeContainerObjectInserted(CJMsgContainerObjectInserted* self)
    {
        dlx((CJObjectBase*)self);
    }

    /// <summary>
    /// Keyed on ayu. The three methods below follow the same pattern as the ayj group above.
    /// </summary>
    internal static uint GetContainerObjectRemovedClassId(CJMsgContainerObjectRemoved* self)
    {
        return ayu();
    }

    /// <summary>
    /// Only ayu() is matched directly; every other id, including ayj(), goes to dly.
    /// </summary>
    internal static bool IsContainerObjectRemovedClass(CJMsgContainerObjectRemoved* self, uint classId)
    {
        if (classId == ayu())
            return true;

        return dly((CJObjectBase*)self, classId);
    }

    internal static void WriteContainerObjectRemovedTypes(CJMsgContainerObjectRemoved* self, MessageContainer* rContainer)
    {
        dmg(rContainer, ayu());
        dlz((CJObjectBase*)self, rContainer);
    }

    internal static void DisposeContainerObjectRemoved(CJMsgContainerObjectRemoved* self)
    {
        dlx((CJObjectBase*)self);
    }

    /// <summary>
    /// Matches azf() directly. azf is also the last direct check in many other Is methods here, so
    /// each of those classes answers true for this id without reaching dly.
    /// </summary>
    internal static bool IsBaseObjectClass(CJObject* self, uint classId)
    {
        if (classId == azf())
            return true;

        return dly((CJObjectBase*)self, classId);
    }

    /// <summary>
    /// Writes azf before dlz's entries, mirroring the single direct check in IsBaseObjectClass.
    /// </summary>
    internal static void WriteBaseObjectTypes(CJObject* self, MessageContainer* rContainer)
    {
        dmg(rContainer, azf());
        dlz((CJObjectBase*)self, rContainer);
    }

    /// <summary>
    /// Returns azp, an id that both IsExceptionClass and IsMemExceptionClass accept directly.
    /// </summary>
    internal static uint GetExceptionClassId(CJException* self)
    {
        return azp();
    }

    /// <summary>
    /// Two direct ids, checked in order: azp() then azf(). For example, classId == azf() fails the
    /// first test and returns true on the second; any third id goes to dly.
    /// </summary>
    internal static bool IsExceptionClass(CJException* self, uint classId)
    {
        if (classId == azp())
            return true;

        if (classId == azf())
            return true;

        return dly((CJObjectBase*)self, classId);
    }
    /// <summary>
    /// Writes azp then azf, the same order IsExceptionClass checks them, before dlz adds the rest.
    /// </summary>
    internal static void WriteExceptionTypes(CJException* self, MessageContainer* rContainer)
    {
        dmg(rContainer, azp());
        dmg(rContainer, azf());
        dlz((CJObjectBase*)self, rContainer);
    }

    /// <summary>
    /// Returns azx, the first id IsMemExceptionClass tests.
    /// </summary>
    internal static uint GetMemExceptionClassId(CJMemException* self)
    {
        return azx();
    }

    /// <summary>
    /// Three direct ids: azx, azp, azf. This is IsExceptionClass's list with azx in front, so a
    /// CJMemException answers true for every id a CJException matches directly, plus azx.
    /// </summary>
    internal static bool IsMemExceptionClass(CJMemException* self, uint classId)
    {
        if (classId == azx())
            return true;

        if (classId == azp())
            return true;

        if (classId == azf())
            return true;

        return dly((CJObjectBase*)self, classId);
    }

    /// <summary>
    /// Writes the three ids in the same order as the checks, then dlz. Writer and checker must list
    /// the same ids.
    /// </summary>
    internal static void WriteMemExceptionTypes(CJMemException* self, MessageContainer* rContainer)
    {
        dmg(rContainer, azx());
        dmg(rContainer, azp());
        dmg(rContainer, azf());
        dlz((CJObjectBase*)self, rContainer);
    }

    /// <summary>
    /// Same as PickFirstDatabase: returns first, and second has no effect on the result.
    /// </summary>
    internal static CHiPlanDBInstallationFolder* PickFirstFolder(CHiPlanDBInstallationFolder* first, CHiPlanDBInstallationFolder* second)
    {
        return first;
    }

    /// <summary>
    /// Accepts bja or azf directly. The pair bja, azf also ends the direct lists of the profile and
    /// query checkers below, so those classes answer true for both ids as well.
    /// </summary>
    internal static bool IsImplantEntryClass(ImplantEntry* self, uint classId)
    {
        if (classId == bja())
            return true;

        if (classId == azf())
            return true;

        return dly((CJObjectBase*)self, classId);
    }

    /// <summary>
    /// Writes bja and azf in check order, followed by dlz's entries.
    /// </summary>
    internal static void WriteImplantEntryTypes(ImplantEntry* self, MessageContainer* rContainer)
    {
        dmg(rContainer, bja());
        dmg(rContainer, azf());
        dlz((CJObjectBase*)self, rContainer);
    }

    /// <summary>
    /// Returns bjb, the first id IsFolderEntryClass accepts.
    /// </summary>
    internal static uint GetFolderEntryClassId(FolderEntry* self)
    {
        return bjb();
    }

    /// <summary>
    /// Accepts bjb, and also bjc, the id FolderEntryChild reports as its own. azf is not one of the
    /// direct checks here, so a request for it is left to dly.
    /// </summary>
    internal static bool IsFolderEntryClass(FolderEntry* self, uint classId)
    {
        if (classId == bjb())
            return true;

        if (classId == bjc())
            return true;

        return dly((CJObjectBase*)self, classId);
    }

    /// <summary>
    /// Writes bjb then bjc, matching the two direct checks, then dlz.
    /// </summary>
    internal static void WriteFolderEntryTypes(FolderEntry* self, MessageContainer* rContainer)
    {
        dmg(rContainer, bjb());
        dmg(rContainer, bjc());
        dlz((CJObjectBase*)self, rContainer);
    }

    /// <summary>
    /// Returns bjc, which IsFolderEntryClass also accepts.
    /// </summary>
    internal static uint GetFolderEntryChildClassId(FolderEntryChild* self)
    {
        return bjc();
    }

    /// <summary>
    /// Only bjc is matched directly. A FolderEntryChild asked about bjb falls through to dly, while
    /// a FolderEntry asked about bjc answers true at its second test.
    /// </summary>
    internal static bool IsFolderEntryChildClass(FolderEntryChild* self, uint classId)
    {
        if (classId == bjc())
            return true;

        return dly((CJObjectBase*)self, classId);
    }

    internal static void WriteFolderEntryChildTypes(FolderEntryChild* self, MessageContainer* rContainer)
    {
        dmg(rContainer, bjc());
        dlz((CJObjectBase*)self, rContainer);
    }

    /// <summary>
    /// Tests bbf, then hands every other id to IsSettingsNodeBaseClass with the same address viewed
    /// as SettingsNodeBase. The combined direct set is bbf, bjd, bjh, bji, azf.
    /// </summary>
    internal static bool IsSettingsNodeClass(CJObjectBaseFactory* self, uint classId)
    {
        if (classId == bbf())
            return true;

        return IsSettingsNodeBaseClass((SettingsNodeBase*)self, classId);
    }

    /// <summary>
    /// Lists all five ids itself instead of calling WriteSettingsNodeBaseTypes. A change to the
    /// base list must be repeated here, or the writer will disagree with IsSettingsNodeClass.
    /// </summary>
    internal static void WriteSettingsNodeTypes(CJObjectBaseFactory* self, MessageContainer* rContainer)
    {
        dmg(rContainer, bbf());
        dmg(rContainer, bjd());
        dmg(rContainer, bjh());
        dmg(rContainer, bji());
        dmg(rContainer, azf());
        dlz((CJObjectBase*)self, rContainer);
    }

    /// <summary>
    /// Four direct ids. The last three (bjh, bji, azf) are exactly IsSettingsLeafClass's list, and
    /// the last two are IsSettingsFlagClass's list, so the checks nest.
    /// </summary>
    internal static bool IsSettingsNodeBaseClass(SettingsNodeBase* self, uint classId)
    {
        if (classId == bjd())
            return true;

        if (classId == bjh())
            return true;

        if (classId == bji())
            return true;

        if (classId == azf())
            return true;

        return dly((CJObjectBase*)self, classId);
    }

    /// <summary>
    /// Writes the same four ids in check order, then dlz.
    /// </summary>
    internal static void WriteSettingsNodeBaseTypes(SettingsNodeBase* self, MessageContainer* rContainer)
    {
        dmg(rContainer, bjd());
        dmg(rContainer, bjh());
        dmg(rContainer, bji());
        dmg(rContainer, azf());
        dlz((CJObjectBase*)self, rContainer);
    }

    /// <summary>
    /// Three direct ids. For example, classId == bjd() is accepted by SettingsNodeBase but not
    /// here, so it goes to dly.
    /// </summary>
    internal static bool IsSettingsLeafClass(CJObjectBaseRange* self, uint classId)
    {
        if (classId == bjh())
            return true;

        if (classId == bji())
            return true;

        if (classId == azf())
            return true;

        return dly((CJObjectBase*)self, classId);
    }

    /// <summary>
    /// Writes bjh, bji, azf in check order, then dlz.
    /// </summary>
    internal static void WriteSettingsLeafTypes(CJObjectBaseRange* self, MessageContainer* rContainer)
    {
        dmg(rContainer, bjh());
        dmg(rContainer, bji());
        dmg(rContainer, azf());
        dlz((CJObjectBase*)self, rContainer);
    }

    /// <summary>
    /// Two direct ids, bji and azf. bjh is not matched here even though the leaf and node checkers
    /// accept it.
    /// </summary>
    internal static bool IsSettingsFlagClass(CJObjectBaseArray* self, uint classId)
    {
        if (classId == bji())
            return true;

        if (classId == azf())
            return true;

        return dly((CJObjectBase*)self, classId);
    }

    /// <summary>
    /// Writes bji and azf, then dlz.
    /// </summary>
    internal static void WriteSettingsFlagTypes(CJObjectBaseArray* self, MessageContainer* rContainer)
    {
        dmg(rContainer, bji());
        dmg(rContainer, azf());
        dlz((CJObjectBase*)self, rContainer);
    }

    /// <summary>
    /// Returns bjj, the first id IsProfileNodeClass tests.
    /// </summary>
    internal static uint GetProfileNodeClassId(ProfileNode* self)
    {
        return bjj();
    }

    /// <summary>
    /// Four direct ids: bjj, bjk, bja, azf. The tail bjk, bja, azf is IsProfileLeafClass's full
    /// list, and bja, azf is IsImplantEntryClass's list.
    /// </summary>
    internal static bool IsProfileNodeClass(ProfileNode* self, uint classId)
    {
        if (classId == bjj())
            return true;

        if (classId == bjk())
            return true;

        if (classId == bja())
            return true;

        if (classId == azf())
            return true;

        return dly((CJObjectBase*)self, classId);
    }
    /// <summary>
    /// Writes the four ids in check order, then dlz.
    /// </summary>
    internal static void WriteProfileNodeTypes(ProfileNode* self, MessageContainer* rContainer)
    {
        dmg(rContainer, bjj());
        dmg(rContainer, bjk());
        dmg(rContainer, bja());
        dmg(rContainer, azf());
        dlz((CJObjectBase*)self, rContainer);
    }

    /// <summary>
    /// Returns bjk, which IsProfileNodeClass also accepts.
    /// </summary>
    internal static uint GetProfileLeafClassId(ProfileLeaf* self)
    {
        return bjk();
    }

    /// <summary>
    /// Three direct ids. bjj is not among them, so a ProfileLeaf asked about bjj is left to dly.
    /// </summary>
    internal static bool IsProfileLeafClass(ProfileLeaf* self, uint classId)
    {
        if (classId == bjk())
            return true;

        if (classId == bja())
            return true;

        if (classId == azf())
            return true;

        return dly((CJObjectBase*)self, classId);
    }

    /// <summary>
    /// Writes bjk, bja, azf, then dlz.
    /// </summary>
    internal static void WriteProfileLeafTypes(ProfileLeaf* self, MessageContainer* rContainer)
    {
        dmg(rContainer, bjk());
        dmg(rContainer, bja());
        dmg(rContainer, azf());
        dlz((CJObjectBase*)self, rContainer);
    }

    /// <summary>
    /// Two direct ids, bce and bjl, where bjl is the only id EventLeaf matches directly. azf is not
    /// checked here.
    /// </summary>
    internal static bool IsEventNodeClass(EventNode* self, uint classId)
    {
        if (classId == bce())
            return true;

        if (classId == bjl())
            return true;

        return dly((CJObjectBase*)self, classId);
    }

    /// <summary>
    /// Writes bce and bjl in check order, then dlz.
    /// </summary>
    internal static void WriteEventNodeTypes(EventNode* self, MessageContainer* rContainer)
    {
        dmg(rContainer, bce());
        dmg(rContainer, bjl());
        dlz((CJObjectBase*)self, rContainer);
    }

    /// <summary>
    /// Forwards to dmf with uMsgMapLevel raised by one; for example, level 0 arrives as 1. In an
    /// unchecked context, uint.MaxValue would wrap to 0.
    /// </summary>
    internal static int DispatchEventNodeMessage(EventNode* self, CJObjectBase* rMsg, uint uMsgMapLevel)
    {
        return dmf((CJObjectBase*)self, rMsg, uMsgMapLevel + 1);
    }

    /// <summary>
    /// Only bjl is matched directly; bce goes to dly.
    /// </summary>
    internal static bool IsEventLeafClass(EventLeaf* self, uint classId)
    {
        if (classId == bjl())
            return true;

        return dly((CJObjectBase*)self, classId);
    }

    /// <summary>
    /// Writes bjl, then dlz.
    /// </summary>
    internal static void WriteEventLeafTypes(EventLeaf* self, MessageContainer* rContainer)
    {
        dmg(rContainer, bjl());
        dlz((CJObjectBase*)self, rContainer);
    }

    /// <summary>
    /// Tests bcs, then passes any other id to IsMapNodeBaseClass with the address reinterpreted as
    /// MapNodeBase. The direct set becomes bcs, bjp, bjt, bju, azf.
    /// </summary>
    internal static bool IsMapNodeClass(MapNode2* self, uint classId)
    {
        if (classId == bcs())
            return true;

        return IsMapNodeBaseClass((MapNodeBase*)self, classId);
    }

    /// <summary>
    /// Lists the base ids itself rather than calling WriteMapNodeBaseTypes, so both lists must be
    /// kept the same by hand.
    /// </summary>
    internal static void WriteMapNodeTypes(MapNode2* self, MessageContainer* rContainer)
    {
        dmg(rContainer, bcs());
        dmg(rContainer, bjp());
        dmg(rContainer, bjt());
        dmg(rContainer, bju());
        dmg(rContainer, azf());
        dlz((CJObjectBase*)self, rContainer);
    }

    /// <summary>
    /// Four direct ids. The tail bjt, bju, azf is MapLeaf's list, and bju, azf is MapFlag's list.
    /// </summary>
    internal static bool IsMapNodeBaseClass(MapNodeBase* self, uint classId)
    {
        if (classId == bjp())
            return true;

        if (classId == bjt())
            return true;

        if (classId == bju())
            return true;

        if (classId == azf())
            return true;

        return dly((CJObjectBase*)self, classId);
    }

    /// <summary>
    /// Writes the four ids in check order, then dlz.
    /// </summary>
    internal static void WriteMapNodeBaseTypes(MapNodeBase* self, MessageContainer* rContainer)
    {
        dmg(rContainer, bjp());
        dmg(rContainer, bjt());
        dmg(rContainer, bju());
        dmg(rContainer, azf());
        dlz((CJObjectBase*)self, rContainer);
    }

    /// <summary>
    /// Three direct ids. bjp is not matched here and falls to dly.
    /// </summary>
    internal static bool IsMapLeafClass(MapLeaf* self, uint classId)
    {
        if (classId == bjt())
            return true;

        if (classId == bju())
            return true;

        if (classId == azf())
            return true;

        return dly((CJObjectBase*)self, classId);
    }

    /// <summary>
    /// Writes bjt, bju, azf, then dlz.
    /// </summary>
    internal static void WriteMapLeafTypes(MapLeaf* self, MessageContainer* rContainer)
    {
        dmg(rContainer, bjt());
        dmg(rContainer, bju());
        dmg(rContainer, azf());
        dlz((CJObjectBase*)self, rContainer);
    }

    /// <summary>
    /// Two direct ids, bju and azf.
    /// </summary>
    internal static bool IsMapFlagClass(MapFlag* self, uint classId)
    {
        if (classId == bju())
            return true;

        if (classId == azf())
            return true;

        return dly((CJObjectBase*)self, classId);
    }

    /// <summary>
    /// Writes bju and azf, then dlz.
    /// </summary>
    internal static void WriteMapFlagTypes(MapFlag* self, MessageContainer* rContainer)
    {
        dmg(rContainer, bju());
        dmg(rContainer, azf());
        dlz((CJObjectBase*)self, rContainer);
    }

    /// <summary>
    /// Tests bdl, then passes any other id to IsReportNodeBaseClass with the same address viewed as
    /// ReportNodeBase.
    /// </summary>
    internal static bool IsReportNodeClass(PluginFactoryBuilder* self, uint classId)
    {
        if (classId == bdl())
            return true;

        return IsReportNodeBaseClass((ReportNodeBase*)self, classId);
    }

    /// <summary>
    /// Writes bdl followed by the four base ids. This list must match IsReportNodeBaseClass's
    /// checks, since it does not call WriteReportNodeBaseTypes.
    /// </summary>
    internal static void WriteReportNodeTypes(PluginFactoryBuilder* self, MessageContainer* rContainer)
    {
        dmg(rContainer, bdl());
        dmg(rContainer, bjv());
        dmg(rContainer, bjz());
        dmg(rContainer, bka());
        dmg(rContainer, azf());
        dlz((CJObjectBase*)self, rContainer);
    }

    /// <summary>
    /// Unlike the EventNode dispatcher, this one calls dln with self viewed as CJObject. It still
    /// passes uMsgMapLevel + 1.
    /// </summary>
    internal static int DispatchReportNodeMessage(PluginFactoryBuilder* self, CJObjectBase* rMsg, uint uMsgMapLevel)
    {
        return dln((CJObject*)self, rMsg, uMsgMapLevel + 1);
    }

    /// <summary>
    /// Four direct ids. The tail bjz, bka, azf is the report leaf list, and bka, azf is the report
    /// flag list.
    /// </summary>
    internal static bool IsReportNodeBaseClass(ReportNodeBase* self, uint classId)
    {
        if (classId == bjv())
            return true;

        if (classId == bjz())
            return true;

        if (classId == bka())
            return true;

        if (classId == azf())
            return true;

        return dly((CJObjectBase*)self, classId);
    }

    /// <summary>
    /// Writes the four ids in check order, then dlz.
    /// </summary>
    internal static void WriteReportNodeBaseTypes(ReportNodeBase* self, MessageContainer* rContainer)
    {
        dmg(rContainer, bjv());
        dmg(rContainer, bjz());
        dmg(rContainer, bka());
        dmg(rContainer, azf());
        dlz((CJObjectBase*)self, rContainer);
    }

    /// <summary>
    /// Three direct ids; bjv falls to dly.
    /// </summary>
    internal static bool IsReportLeafClass(PluginFactoryRange* self, uint classId)
    {
        if (classId == bjz())
            return true;

        if (classId == bka())
            return true;

        if (classId == azf())
            return true;

        return dly((CJObjectBase*)self, classId);
    }

    /// <summary>
    /// Writes bjz, bka, azf, then dlz.
    /// </summary>
    internal static void WriteReportLeafTypes(PluginFactoryRange* self, MessageContainer* rContainer)
    {
        dmg(rContainer, bjz());
        dmg(rContainer, bka());
        dmg(rContainer, azf());
        dlz((CJObjectBase*)self, rContainer);
    }

    /// <summary>
    /// Two direct ids, bka and azf.
    /// </summary>
    internal static bool IsReportFlagClass(PluginFactoryArray* self, uint classId)
    {
        if (classId == bka())
            return true;

        if (classId == azf())
            return true;

        return dly((CJObjectBase*)self, classId);
    }

    /// <summary>
    /// Writes bka and azf, then dlz.
    /// </summary>
    internal static void WriteReportFlagTypes(PluginFactoryArray* self, MessageContainer* rContainer)
    {
        dmg(rContainer, bka());
        dmg(rContainer, azf());
        dlz((CJObjectBase*)self, rContainer);
    }

    /// <summary>
    /// Four direct ids: bef, bkb, bja, azf. The tail from bkb on is IsQueryLeafClass's list, and
    /// bja, azf again matches IsImplantEntryClass.
    /// </summary>
    internal static bool IsQueryNodeClass(PairArray* self, uint classId)
    {
        if (classId == bef())
            return true;

        if (classId == bkb())
            return true;

        if (classId == bja())
            return true;

        if (classId == azf())
            return true;

        return dly((CJObjectBase*)self, classId);
    }

    /// <summary>
    /// Writes the four ids in check order, then dlz.
    /// </summary>
    internal static void WriteQueryNodeTypes(PairArray* self, MessageContainer* rContainer)
    {
        dmg(rContainer, bef());
        dmg(rContainer, bkb());
        dmg(rContainer, bja());
        dmg(rContainer, azf());
        dlz((CJObjectBase*)self, rContainer);
    }

    /// <summary>
    /// Three direct ids; bef is not among them and goes to dly.
    /// </summary>
    internal static bool IsQueryLeafClass(EntryPairView* self, uint classId)
    {
        if (classId == bkb())
            return true;

        if (classId == bja())
            return true;

        if (classId == azf())
            return true;

        return dly((CJObjectBase*)self, classId);
    }

    /// <summary>
    /// Writes bkb, bja, azf, then dlz.
    /// </summary>
    internal static void WriteQueryLeafTypes(EntryPairView* self, MessageContainer* rContainer)
    {
        dmg(rContainer, bkb());
        dmg(rContainer, bja());
        dmg(rContainer, azf());
        dlz((CJObjectBase*)self, rContainer);
    }

    /// <summary>
    /// Returns bkf, the only id IsTaskNodeClass tests before delegating.
    /// </summary>
    internal static uint GetTaskNodeClassId(EntryBuilder* self)
    {
        return bkf();
    }

    /// <summary>
    /// Tests bkf, then passes any other id to IsTaskNodeBaseClass with the address reinterpreted as
    /// TaskNodeBase. The direct set becomes bkf, bkg, bkh, bki, azf.
    /// </summary>
    internal static bool IsTaskNodeClass(EntryBuilder* self, uint classId)
    {
        if (classId == bkf())
            return true;

        return IsTaskNodeBaseClass((TaskNodeBase*)self, classId);
    }

    /// <summary>
    /// Writes bkf, then the base ids inline. Editing the base list means editing this one as well.
    /// </summary>
    internal static void WriteTaskNodeTypes(EntryBuilder* self, MessageContainer* rContainer)
    {
        dmg(rContainer, bkf());
        dmg(rContainer, bkg());
        dmg(rContainer, bkh());
        dmg(rContainer, bki());
        dmg(rContainer, azf());
        dlz((CJObjectBase*)self, rContainer);
    }

    /// <summary>
    /// Returns bkg, the first id IsTaskNodeBaseClass tests.
    /// </summary>
    internal static uint GetTaskNodeBaseClassId(TaskNodeBase* self)
    {
        return bkg();
    }

    /// <summary>
    /// Four direct ids. bkh, bki, azf is the task leaf list, and bki, azf is the task flag list.
    /// </summary>
    internal static bool IsTaskNodeBaseClass(TaskNodeBase* self, uint classId)
    {
        if (classId == bkg())
            return true;

        if (classId == bkh())
            return true;

        if (classId == bki())
            return true;

        if (classId == azf())
            return true;

        return dly((CJObjectBase*)self, classId);
    }

    /// <summary>
    /// Writes the four ids in check order, then dlz.
    /// </summary>
    internal static void WriteTaskNodeBaseTypes(TaskNodeBase* self, MessageContainer* rContainer)
    {
        dmg(rContainer, bkg());
        dmg(rContainer, bkh());
        dmg(rContainer, bki());
        dmg(rContainer, azf());
        dlz((CJObjectBase*)self, rContainer);
    }

    /// <summary>
    /// Returns bkh, the first id IsTaskLeafClass tests.
    /// </summary>
    internal static uint GetTaskLeafClassId(EntryRange* self)
    {
        return bkh();
    }

    /// <summary>
    /// Three direct ids. For example, classId == bkg() matches none of them and is decided by dly.
    /// </summary>
    internal static bool IsTaskLeafClass(EntryRange* self, uint classId)
    {
        if (classId == bkh())
            return true;

        if (classId == bki())
            return true;

        if (classId == azf())
            return true;

        return dly((CJObjectBase*)self, classId);
    }

    /// <summary>
    /// Writes bkh, bki, azf, then dlz.
    /// </summary>
    internal static void WriteTaskLeafTypes(EntryRange* self, MessageContainer* rContainer)
    {
        dmg(rContainer, bkh());
        dmg(rContainer, bki());
        dmg(rContainer, azf());
        dlz((CJObjectBase*)self, rContainer);
    }

    /// <summary>
    /// Returns bki, the first id IsTaskFlagClass tests.
    /// </summary>
    internal static uint GetTaskFlagClassId(EntryArray* self)
    {
        return bki();
    }

    /// <summary>
    /// Two direct ids, bki and azf.
    /// </summary>
    internal static bool IsTaskFlagClass(EntryArray* self, uint classId)
    {
        if (classId == bki())
            return true;

        if (classId == azf())
            return true;

        return dly((CJObjectBase*)self, classId);
    }

    /// <summary>
    /// Writes bki and azf, then dlz.
    /// </summary>
    internal static void WriteTaskFlagTypes(EntryArray* self, MessageContainer* rContainer)
    {
        dmg(rContainer, bki());
        dmg(rContainer, azf());
        dlz((CJObjectBase*)self, rContainer);
    }

    /// <summary>
    /// Tests bfe, then passes any other id to IsViewNodeBaseClass with the address reinterpreted as
    /// ViewNodeBase.
    /// </summary>
    internal static bool IsViewNodeClass(PairPointerBuilder* self, uint classId)
    {
        if (classId == bfe())
            return true;

        return IsViewNodeBaseClass((ViewNodeBase*)self, classId);
    }

    /// <summary>
    /// Writes bfe and the four base ids inline; these must match IsViewNodeBaseClass's checks.
    /// </summary>
    internal static void WriteViewNodeTypes(PairPointerBuilder* self, MessageContainer* rContainer)
    {
        dmg(rContainer, bfe());
        dmg(rContainer, bkj());
        dmg(rContainer, bkn());
        dmg(rContainer, bko());
        dmg(rContainer, azf());
        dlz((CJObjectBase*)self, rContainer);
    }

    /// <summary>
    /// Four direct ids. bkn, bko, azf is the view leaf list, and bko, azf is the view flag list.
    /// </summary>
    internal static bool IsViewNodeBaseClass(ViewNodeBase* self, uint classId)
    {
        if (classId == bkj())
            return true;

        if (classId == bkn())
            return true;

        if (classId == bko())
            return true;

        if (classId == azf())
            return true;

        return dly((CJObjectBase*)self, classId);
    }

    /// <summary>
    /// Writes the four ids in check order, then dlz.
    /// </summary>
    internal static void WriteViewNodeBaseTypes(ViewNodeBase* self, MessageContainer* rContainer)
    {
        dmg(rContainer, bkj());
        dmg(rContainer, bkn());
        dmg(rContainer, bko());
        dmg(rContainer, azf());
        dlz((CJObjectBase*)self, rContainer);
    }

    /// <summary>
    /// Three direct ids; bkj falls to dly.
    /// </summary>
    internal static bool IsViewLeafClass(PairPointerRange* self, uint classId)
    {
        if (classId == bkn())
            return true;

        if (classId == bko())
            return true;

        if (classId == azf())
            return true;

        return dly((CJObjectBase*)self, classId);
    }

    /// <summary>
    /// Writes bkn, bko, azf, then dlz.
    /// </summary>
    internal static void WriteViewLeafTypes(PairPointerRange* self, MessageContainer* rContainer)
    {
        dmg(rContainer, bkn());
        dmg(rContainer, bko());
        dmg(rContainer, azf());
        dlz((CJObjectBase*)self, rContainer);
    }

    /// <summary>
    /// Two direct ids, bko and azf.
    /// </summary>
    internal static bool IsViewFlagClass(PairPointerArray* self, uint classId)
    {
        if (classId == bko())
            return true;

        if (classId == azf())
            return true;

        return dly((CJObjectBase*)self, classId);
    }

    /// <summary>
    /// Writes bko and azf, then dlz.
    /// </summary>
    internal static void WriteViewFlagTypes(PairPointerArray* self, MessageContainer* rContainer)
    {
        dmg(rContainer, bko());
        dmg(rContainer, azf());
        dlz((CJObjectBase*)self, rContainer);
    }

    /// <summary>
    /// Four direct ids: bfx, bkp, bkt, azf. The tail bkp, bkt, azf is IsLogLeafClass's list, and
    /// bkt, azf is IsMessageContainerClass's list.
    /// </summary>
    internal static bool IsLogNodeClass(LogNode* self, uint classId)
    {
        if (classId == bfx())
            return true;

        if (classId == bkp())
            return true;

        if (classId == bkt())
            return true;

        if (classId == azf())
            return true;

        return dly((CJObjectBase*)self, classId);
    }

    /// <summary>
    /// Writes the four ids in check order, then dlz.
    /// </summary>
    internal static void WriteLogNodeTypes(LogNode* self, MessageContainer* rContainer)
    {
        dmg(rContainer, bfx());
        dmg(rContainer, bkp());
        dmg(rContainer, bkt());
        dmg(rContainer, azf());
        dlz((CJObjectBase*)self, rContainer);
    }

    /// <summary>
    /// Three direct ids; bfx is not among them.
    /// </summary>
    internal static bool IsLogLeafClass(LogLeaf* self, uint classId)
    {
        if (classId == bkp())
            return true;

        if (classId == bkt())
            return true;

        if (classId == azf())
            return true;

        return dly((CJObjectBase*)self, classId);
    }

    /// <summary>
    /// Writes bkp, bkt, azf, then dlz.
    /// </summary>
    internal static void WriteLogLeafTypes(LogLeaf* self, MessageContainer* rContainer)
    {
        dmg(rContainer, bkp());
        dmg(rContainer, bkt());
        dmg(rContainer, azf());
        dlz((CJObjectBase*)self, rContainer);
    }

    /// <summary>
    /// Two direct ids, bkt and azf. The log node and log leaf checkers also accept both, so all
    /// three answer true for these ids.
    /// </summary>
    internal static bool IsMessageContainerClass(MessageContainer* self, uint classId)
    {
        if (classId == bkt())
            return true;

        if (classId == azf())
            return true;

        return dly((CJObjectBase*)self, classId);
    }

    /// <summary>
    /// self and rContainer have the same type, and nothing here prevents a caller from passing one
    /// container as both. In that case the container's own ids are written into itself.
    /// </summary>
    internal static void WriteMessageContainerTypes(MessageContainer* self, MessageContainer* rContainer)
    {
        dmg(rContainer, bkt());
        dmg(rContainer, azf());
        dlz((CJObjectBase*)self, rContainer);
    }

    /// <summary>
    /// Tests bgn, then passes any other id to IsConfigNodeBaseClass with the address reinterpreted
    /// as ConfigNodeBase.
    /// </summary>
    internal static bool IsConfigNodeClass(ConfigNode* self, uint classId)
    {
        if (classId == bgn())
            return true;

        return IsConfigNodeBaseClass((ConfigNodeBase*)self, classId);
    }

    /// <summary>
    /// Writes bgn and the four base ids inline; these must match IsConfigNodeBaseClass's checks.
    /// </summary>
    internal static void WriteConfigNodeTypes(ConfigNode* self, MessageContainer* rContainer)
    {
        dmg(rContainer, bgn());
        dmg(rContainer, bku());
        dmg(rContainer, bky());
        dmg(rContainer, bkz());
        dmg(rContainer, azf());
        dlz((CJObjectBase*)self, rContainer);
    }

    /// <summary>
    /// Like DispatchReportNodeMessage, this calls dln with self viewed as CJObject and the level
    /// raised by one; for example, level 2 becomes 3.
    /// </summary>
    internal static int DispatchConfigNodeMessage(ConfigNode* self, CJObjectBase* rMsg, uint uMsgMapLevel)
    {
        return dln((CJObject*)self, rMsg, uMsgMapLevel + 1);
    }

    /// <summary>
    /// Four direct ids. bky, bkz, azf is the config leaf list, and bkz, azf is the config flag
    /// list.
    /// </summary>
    internal static bool IsConfigNodeBaseClass(ConfigNodeBase* self, uint classId)
    {
        if (classId == bku())
            return true;

        if (classId == bky())
            return true;

        if (classId == bkz())
            return true;

        if (classId == azf())
            return true;

        return dly((CJObjectBase*)self, classId);
    }

    /// <summary>
    /// Writes the four ids in check order, then dlz.
    /// </summary>
    internal static void WriteConfigNodeBaseTypes(ConfigNodeBase* self, MessageContainer* rContainer)
    {
        dmg(rContainer, bku());
        dmg(rContainer, bky());
        dmg(rContainer, bkz());
        dmg(rContainer, azf());
        dlz((CJObjectBase*)self, rContainer);
    }

    /// <summary>
    /// Three direct ids; bku falls to dly.
    /// </summary>
    internal static bool IsConfigLeafClass(ConfigLeaf* self, uint classId)
    {
        if (classId == bky())
            return true;

        if (classId == bkz())
            return true;

        if (classId == azf())
            return true;

        return dly((CJObjectBase*)self, classId);
    }

    /// <summary>
    /// Writes bky, bkz, azf, then dlz.
    /// </summary>
    internal static void WriteConfigLeafTypes(ConfigLeaf* self, MessageContainer* rContainer)
    {
        dmg(rContainer, bky());
        dmg(rContainer, bkz());
        dmg(rContainer, azf());
        dlz((CJObjectBase*)self, rContainer);
    }

    /// <summary>
    /// Two direct ids, bkz and azf.
    /// </summary>
    internal static bool IsConfigFlagClass(ConfigFlag* self, uint classId)
    {
        if (classId == bkz())
            return true;

        if (classId == azf())
            return true;

        return dly((CJObjectBase*)self, classId);
    }

    /// <summary>
    /// Writes bkz and azf, then dlz.
    /// </summary>
    internal static void WriteConfigFlagTypes(ConfigFlag* self, MessageContainer* rContainer)
    {
        dmg(rContainer, bkz());
        dmg(rContainer, azf());
        dlz((CJObjectBase*)self, rContainer);
    }

    /// <summary>
    /// Four direct ids: bhh, bla, ble, azf. Any other id goes to dly.
    /// </summary>
    internal static bool IsAlertNodeClass(AlertNode* self, uint classId)
    {
        if (classId == bhh())
            return true;

        if (classId == bla())
            return true;

        if (classId == ble())
            return true;

        if (classId == azf())
            return true;

        return dly((CJObjectBase*)self, classId);
    }

    /// <summary>
    /// Writes the four ids in the same order IsAlertNodeClass checks them, then dlz adds its
    /// entries last.
    /// </summary>
    internal static void WriteAlertNodeTypes(AlertNode* self, MessageContainer* rContainer)
    {
        dmg(rContainer, bhh());
        dmg(rContainer, bla());
        dmg(rContainer, ble());
        dmg(rContainer, azf());
        dlz((CJObjectBase*)self, rContainer);
    }
}
