/*
 * Provides runtime class-identity tests, class-id recording, message forwarding and a few small
 * pointer helpers for message, exception, plugin, action-handler and settings types handled
 * through raw pointers. Most types follow one pattern. Get*ClassId returns the type's own id. Is*
 * compares the requested id with that id, then with a chain of ancestor ids from most to least
 * derived, and falls back to gdf on the CJObjectBase view. Save* pushes the same ids in the same
 * order through gdn and then hands the container to gdg. Fields are reached by adding byte offsets
 * to the address cast to uint, which presumes 32-bit addresses.
 */
using System;
using System.Runtime.InteropServices;
using norvaLin;
using std;
using TordaDex.Geometry;

internal partial class Module1
{
  /// <summary>
  /// The id is not read from the object; btu() supplies it on every call, so self is unused.
  /// </summary>
  internal static unsafe uint GetGuardedPtrDeletingClassId(
    CJMsgGuardedPtrDeleting *self)
  {
    return btu();
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsGuardedPtrDeleting(
    CJMsgGuardedPtrDeleting *self,
    uint classId)
  {
    // Only this type's own id is tested here; every other id, including the one IsDataObject
    // matches, is left to gdf on the CJObjectBase view.
    if(classId == btu())
      return true;
    return gdf((CJObjectBase*)self, classId);
  }

  internal static unsafe void SaveGuardedPtrDeleting(
    CJMsgGuardedPtrDeleting *self,
    ClassIdContainer *rContainer)
  {
    // The own id goes into the container before gdg adds anything, so the container lists ids from
    // the most derived outward.
    gdn(rContainer, btu());
    gdg((CJObjectBase*)self, rContainer);
  }

  internal static unsafe void DestroyGuardedPtrDeleting(
    CJMsgGuardedPtrDeleting *self)
  {
    // There is no type-specific teardown; the base view goes straight to gde.
    gde((CJObjectBase*)self);
  }

  internal static unsafe uint GetContainerObjectInsertedClassId(
    CJMsgContainerObjectInserted *self)
  {
    // Same pattern as GuardedPtrDeleting, with buf() as the id.
    return buf();
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsContainerObjectInserted(
    CJMsgContainerObjectInserted *self,
    uint classId)
  {
    // For example, a classId equal to buf() returns true at once; for any other value gdf decides.
    if(classId == buf())
      return true;
    return gdf((CJObjectBase*)self, classId);
  }

  internal static unsafe void SaveContainerObjectInserted(
    CJMsgContainerObjectInserted *self,
    ClassIdContainer *rContainer)
  {
    gdn(rContainer, buf());
    gdg((CJObjectBase*)self, rContainer);
  }

  internal static unsafe void DestroyContainerObjectInserted(
    CJMsgContainerObjectInserted *self)
  {
    gde((CJObjectBase*)self);
  }

  internal static unsafe uint GetContainerObjectRemovedClassId(
    CJMsgContainerObjectRemoved *self)
  {
    // Same pattern again, with buq() as the id.
    return buq();
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsContainerObjectRemoved(
    CJMsgContainerObjectRemoved *self,
    uint classId)
  {
    if(classId == buq())
      return true;
    return gdf((CJObjectBase*)self, classId);
  }

  internal static unsafe void SaveContainerObjectRemoved(
    CJMsgContainerObjectRemoved *self,
    ClassIdContainer *rContainer)
  {
    // Records buq() and then lets gdg append the rest, mirroring the single direct test in
    // IsContainerObjectRemoved.
    gdn(rContainer, buq());
    gdg((CJObjectBase*)self, rContainer);
  }

  internal static unsafe void DestroyContainerObjectRemoved(
    CJMsgContainerObjectRemoved *self)
  {
    gde((CJObjectBase*)self);
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsDataObject(
    CJObject *self,
    uint classId)
  {
    // bvb() is the id at the end of every longer chain in this class, just before the gdf
    // fallback.
    if(classId == bvb())
      return true;
    return gdf((CJObjectBase*)self, classId);
  }

  internal static unsafe void SaveDataObject(
    CJObject *self,
    ClassIdContainer *rContainer)
  {
    // The deeper Save* methods push bvb() themselves rather than calling this method, so changing
    // it does not change them.
    gdn(rContainer, bvb());
    gdg((CJObjectBase*)self, rContainer);
  }

  internal static unsafe uint GetExceptionClassId(
    CJException *self)
  {
    return bvl();
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsExceptionObject(
    CJException *self,
    uint classId)
  {
    // baseMatch only carries the first hit outward; the method behaves like classId == bvl() ||
    // classId == bvb() || gdf(...), and gdf is skipped when an earlier test matches.
    byte baseMatch;

    if(classId == bvl())
      return true;
    if(classId == bvb())
      baseMatch = 1;
    else
      baseMatch = (byte)(gdf((CJObjectBase*)self, classId) ? 1 : 0);
    return baseMatch != 0;
  }

  internal static unsafe void SaveExceptionObject(
    CJException *self,
    ClassIdContainer *rContainer)
  {
    gdn(rContainer, bvl());
    // Two ids in the same order IsExceptionObject tests them: the exception id, then bvb().
    gdn(rContainer, bvb());
    gdg((CJObjectBase*)self, rContainer);
  }

  internal static unsafe uint GetMemoryExceptionClassId(
    CJMemException *self)
  {
    return bvt();
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsMemoryException(
    CJMemException *self,
    uint classId)
  {
    // The chain has three levels: bvt(), then bvl() (the id IsExceptionObject matches), then
    // bvb(), then gdf. Trace: a classId equal to bvl() sets parentMatch to 1 and returns true
    // without reaching gdf.
    byte baseMatch;
    byte parentMatch;

    if(classId == bvt())
      return true;
    if(classId == bvl())
      parentMatch = 1;
    else
    {
      if(classId == bvb())
        baseMatch = 1;
      else
        baseMatch = (byte)(gdf((CJObjectBase*)self, classId) ? 1 : 0);
      parentMatch = baseMatch;
    }
    return parentMatch != 0;
  }

  internal static unsafe void SaveMemoryException(
    CJMemException *self,
    ClassIdContainer *rContainer)
  {
    // The same three ids as IsMemoryException, in the same order, so recorded and tested identity
    // agree.
    gdn(rContainer, bvt());
    gdn(rContainer, bvl());
    gdn(rContainer, bvb());
    gdg((CJObjectBase*)self, rContainer);
  }

  internal static unsafe void SavePlugin(
    CJPlugin *self,
    ClassIdContainer *rContainer)
  {
    // SaveCephGenerationUiHandler pushes byv() and then calls this method. That yields byv, bwb,
    // bvb, so bwb must stay directly above bvb here for that chain to match its Is* test.
    gdn(rContainer, bwb());
    gdn(rContainer, bvb());
    gdg((CJObjectBase*)self, rContainer);
  }

  internal static double AbsoluteValue(double _X)
  {
    // Math.Abs on a double: negative zero becomes zero, an infinity becomes positive infinity, and
    // NaN stays NaN.
    return Math.Abs(_X);
  }

  internal static unsafe _Iterator_base *InitializeIteratorBase(_Iterator_base *self)
  {
    *(int*)self = 0;
    // Only the first four bytes are set to zero; the rest of the iterator base is left as it was.
    // The method returns self so the call can be chained.
    return self;
  }

  internal static unsafe void *PlacementNew(uint size, void *_Where)
  {
    // Nothing is allocated: size is ignored and the given address comes back unchanged, so the
    // caller owns the storage.
    return _Where;
  }

  /// <summary>
  /// This method does nothing, so storage used with PlacementNew is never released here.
  /// </summary>
  internal static unsafe void delete(void *pointer, void *place)
  {
  }

  internal static unsafe sbyte *GetLogicErrorMessage(logic_error *self)
  {
    // The message is taken from the member at byte offset 12 of the error object; gbf's result for
    // it is returned as is.
    return gbf((bz*)((uint)self + 12));
  }

  internal static unsafe sbyte *GetRuntimeErrorMessage(runtime_error *self)
  {
    // Uses the same offset-12 layout as GetLogicErrorMessage.
    return gbf((bz*)((uint)self + 12));
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsLicenseActive(CHiLicense *self)
  {
    // Any nonzero byte at offset 4 counts as active, not only 1.
    return *(byte*)((uint)self + 4) != (byte)0;
  }

  /// <summary>
  /// The usage count is the int at offset 8. IncrementLicenseUsage, DecrementLicenseUsage,
  /// GetLicenseUsage and ReleaseLicense all read or write that same field.
  /// </summary>
  internal static unsafe void IncrementLicenseUsage(CHiLicense *self)
  {
    *(int*)((uint)self + 8) = *(int*)((uint)self + 8) + 1;
  }

  /// <summary>
  /// Nothing here checks the value before subtracting, so repeated calls keep lowering it past
  /// zero.
  /// </summary>
  internal static unsafe void DecrementLicenseUsage(CHiLicense *self)
  {
    *(int*)((uint)self + 8) = *(int*)((uint)self + 8) - 1;
  }

  internal static unsafe int GetLicenseUsage(CHiLicense *self)
  {
    // Returns the raw count at offset 8 with no range check.
    return *(int*)((uint)self + 8);
  }

  internal static unsafe void ReleaseLicense(
    CHiLicenseManager *self,
    CHiLicense **pLicense)
  {
    CHiLicense *license;
    uint address;

    // The caller's pointer is taken by address so the method can both lower the license's count
    // and clear the caller's reference.
    address = (uint)*pLicense;
    // A null pointer is skipped, and the first release clears *pLicense. Releasing twice through
    // the same variable therefore lowers the count only once.
    if(address != 0)
    {
      license = (CHiLicense*)address;
      *(int*)((uint)license + 8) = *(int*)((uint)license + 8) - 1;
      *pLicense = (CHiLicense*)0;
    }
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool HasLicense(
    CHiLicenseManager *self,
    CHiLicenseManager.LicenseID id)
  {
    // True only for a result above zero; zero or a negative result from byj gives false.
    return byj(self, id) > 0;
  }

  internal static unsafe CHiLicense *GetLicenseByFunction(
    CHiLicenseManager *self,
    CHiLicenseManager.FunctionID functionID)
  {
    CHiLicenseManager.LicenseID licenseId;

    // The lookup has two steps: byi maps the function id to a license id, then byh maps that to a
    // license object. byh's result is returned unchecked.
    licenseId = byi(self, functionID);
    return byh(self, licenseId);
  }

  internal static unsafe void SaveHiActionHandler(CJHiActionHandler *self, ClassIdContainer *rContainer)
  {
    // Pushes byk() and then bvb(), the two levels that IsCephGenerationAction tests below its own
    // id.
    gdn(rContainer, byk());
    gdn(rContainer, bvb());
    gdg((CJObjectBase*)self, rContainer);
  }

  /// <summary>
  /// This hook is empty, as is OnUiActionFinished below, so starting or finishing an action has no
  /// effect here.
  /// </summary>
  internal static unsafe void OnUiActionStarted(
    CJHiActionHandler *self,
    VJUIAction *pAction)
  {
  }

  internal static unsafe void OnUiActionFinished(
    CJHiActionHandler *self,
    VJUIAction *pAction)
  {
  }

  internal static unsafe Point3D *CopyPoint3D(Point3D *self, Point3D *source)
  {
    // Copying an object onto itself is skipped. Otherwise three doubles at offsets 0, 8 and 16 (24
    // bytes) are copied, and self is returned so assignments can chain as a = b = c.
    if(self != source)
    {
      *(double*)self = *(double*)source;
      *(double*)((uint)self + 8) = *(double*)((uint)source + 8);
      *(double*)((uint)self + 16) = *(double*)((uint)source + 16);
    }
    return self;
  }

  internal static unsafe Point2D *CopyPoint2D(Point2D *self, Point2D *source)
  {
    // Same as CopyPoint3D, but with two doubles at offsets 0 and 8 (16 bytes).
    if(self != source)
    {
      *(double*)self = *(double*)source;
      *(double*)((uint)self + 8) = *(double*)((uint)source + 8);
    }
    return self;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsCephGenerationUiHandler(
    VJHiCephGenerationUIActionHandler *self,
    uint classId)
  {
    byte baseMatch;
    byte parentMatch;

    // The chain is byv(), then bwb() (the level SavePlugin records), then bvb(), then gdf. Trace:
    // a classId equal to bvb() sets baseMatch to 1, then parentMatch to 1, and the method returns
    // true.
    if(classId == byv())
      return true;
    if(classId == bwb())
      parentMatch = 1;
    else
    {
      if(classId == bvb())
        baseMatch = 1;
      else
        baseMatch = (byte)(gdf((CJObjectBase*)self, classId) ? 1 : 0);
      parentMatch = baseMatch;
    }
    return parentMatch != 0;
  }

  internal static unsafe void SaveCephGenerationUiHandler(
    VJHiCephGenerationUIActionHandler *self,
    ClassIdContainer *rContainer)
  {
    gdn(rContainer, byv());
    // The own id goes first, then SavePlugin appends bwb() and bvb() and calls gdg. The final
    // order byv, bwb, bvb matches the test above.
    SavePlugin((CJPlugin*)self, rContainer);
  }

  internal static unsafe uint GetCephDialogOpenClassId(CJMsgHiCephDialogOpen *self)
  {
    // This message type's id is bzi(), used the same way as in the other single-level message
    // types.
    return bzi();
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsCephDialogOpen(
    CJMsgHiCephDialogOpen *self,
    uint classId)
  {
    // Single-level check: bzi() is the only id tested directly, and any other id goes to gdf.
    if(classId == bzi())
      return true;
    return gdf((CJObjectBase*)self, classId);
  }

  internal static unsafe void SaveCephDialogOpen(
    CJMsgHiCephDialogOpen *self,
    ClassIdContainer *rContainer)
  {
    gdn(rContainer, bzi());
    gdg((CJObjectBase*)self, rContainer);
  }

  internal static unsafe void DestroyCephDialogOpen(
    CJMsgHiCephDialogOpen *self)
  {
    gde((CJObjectBase*)self);
  }

  internal static unsafe uint GetCephDialogCreateClassId(CJMsgHiCephDialogCreateCeph *self)
  {
    // This message type's id is bzt(); its Is, Save and Destroy methods follow the same
    // single-level pattern as CephDialogOpen.
    return bzt();
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsCephDialogCreate(
    CJMsgHiCephDialogCreateCeph *self,
    uint classId)
  {
    if(classId == bzt())
      return true;
    return gdf((CJObjectBase*)self, classId);
  }

  internal static unsafe void SaveCephDialogCreate(
    CJMsgHiCephDialogCreateCeph *self,
    ClassIdContainer *rContainer)
  {
    gdn(rContainer, bzt());
    gdg((CJObjectBase*)self, rContainer);
  }

  internal static unsafe void DestroyCephDialogCreate(
    CJMsgHiCephDialogCreateCeph *self)
  {
    gde((CJObjectBase*)self);
  }

  internal static unsafe uint GetCephGenerationUiClassId(
    CJHiCephGenerationUIActionHandler *self)
  {
    // This handler's id is cae(), one level above the byv() handler in the chains below.
    return cae();
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsCephGenerationUi(
    CJHiCephGenerationUIActionHandler *self,
    uint classId)
  {
    byte baseMatch;
    byte parentMatch;
    byte ancestorMatch;

    // There are four levels: cae(), byv() (what IsCephGenerationUiHandler matches first), bwb(),
    // bvb(), then gdf. Each flag byte passes the first match outward, so gdf runs only when none
    // of the four ids match.
    if(classId == cae())
      return true;
    if(classId == byv())
      ancestorMatch = 1;
    else
    {
      if(classId == bwb())
        parentMatch = 1;
      else
      {
        if(classId == bvb())
          baseMatch = 1;
        else
          baseMatch = (byte)(gdf((CJObjectBase*)self, classId) ? 1 : 0);
        parentMatch = baseMatch;
      }
      ancestorMatch = parentMatch;
    }
    return ancestorMatch != 0;
  }

  internal static unsafe void SaveCephGenerationUi(
    CJHiCephGenerationUIActionHandler *self,
    ClassIdContainer *rContainer)
  {
    // All four ids are written out here instead of calling SaveCephGenerationUiHandler; this list
    // must stay in the same order as the chain in IsCephGenerationUi.
    gdn(rContainer, cae());
    gdn(rContainer, byv());
    gdn(rContainer, bwb());
    gdn(rContainer, bvb());
    gdg((CJObjectBase*)self, rContainer);
  }

  internal static unsafe int RouteCephGenerationUiMessage(
    CJHiCephGenerationUIActionHandler *self,
    CJObjectBase *rMsg,
    uint uMsgMapLevel)
  {
    // Passes the message to gce on the CJObject view with uMsgMapLevel raised by one; for example,
    // level 2 goes on as 3. The add is unchecked, so uint.MaxValue wraps to 0.
    return gce((CJObject*)self, rMsg, uMsgMapLevel + 1);
  }

  internal static unsafe uint GetCephGenerationActionClassId(
    CJHiActionHandlerCephGeneration *self)
  {
    // This action handler's id is can(), and its parent level in the chains below is byk().
    return can();
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsCephGenerationAction(
    CJHiActionHandlerCephGeneration *self,
    uint classId)
  {
    byte baseMatch;
    byte parentMatch;

    // The chain is can(), then byk() (the level SaveHiActionHandler records), then bvb(), then
    // gdf.
    if(classId == can())
      return true;
    if(classId == byk())
      parentMatch = 1;
    else
    {
      if(classId == bvb())
        baseMatch = 1;
      else
        baseMatch = (byte)(gdf((CJObjectBase*)self, classId) ? 1 : 0);
      parentMatch = baseMatch;
    }
    return parentMatch != 0;
  }

  internal static unsafe void SaveCephGenerationAction(
    CJHiActionHandlerCephGeneration *self,
    ClassIdContainer *rContainer)
  {
    gdn(rContainer, can());
    // The own id goes first, then SaveHiActionHandler appends byk() and bvb() and calls gdg, so
    // the order can, byk, bvb matches the test above.
    SaveHiActionHandler((CJHiActionHandler*)self, rContainer);
  }

  internal static unsafe int RouteCephGenerationActionMessage(
    CJHiActionHandlerCephGeneration *self,
    CJObjectBase *rMsg,
    uint uMsgMapLevel)
  {
    // Same forwarding as RouteCephGenerationUiMessage: gce with the level raised by one.
    return gce((CJObject*)self, rMsg, uMsgMapLevel + 1);
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool HandleApplicationActivated(
    CJHiCephGenerationUIActionHandler *self,
    CJMsgHiApplicationActivated *rMsg)
  {
    // Acts only when the int at offset 4 of the message is nonzero. It then calls cbb() and passes
    // gdq() and this handler to gca. Both paths return false.
    if(*(int*)((uint)rMsg + 4) != 0)
    {
      cbb();
      gca((CJObject*)gdq(), (CJObject*)self);
    }
    return false;
  }

  internal static unsafe void InitializeCephGenerationAction(CJHiActionHandlerCephGeneration *self)
  {
    *(int*)((uint)self + 32) = 0;
    ewa((CephSlotWriter*)((uint)self + 36), null);
    ewa((CephSlotWriter*)((uint)self + 36), (CJObject*)GetOrCreateCephGenerationUi(self));
    // Runs only after the slot is filled, passing gdq(), this handler and true to gbz.
    gbz((CJObject*)gdq(), (CJObject*)self, true);
  }

  internal static unsafe VJHiCephGenerationUIActionHandler *GetOrCreateCephGenerationUi(
    CJHiActionHandlerCephGeneration *self)
  {
    // Creation is lazy: only when evt reports null is a new object made by ebn from gbp() with the
    // id byv(), the id IsCephGenerationUiHandler matches, and written through ewa.
    if(evt((CephSlotReader*)((uint)self + 36)) == null)
      ewa((CephSlotWriter*)((uint)self + 36), (CJObject*)ebn(gbp(), byv(), 0, (int*)0));
    // The slot is read again instead of returning ebn's result, so the caller gets whatever the
    // slot holds after the write.
    return evt((CephSlotReader*)((uint)self + 36));
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsCephBaseSettings(CephBaseSettings *self, uint classId)
  {
    if(classId == cbp())
      return true;
    // Delegating makes the full chain cbp, cxd, cxh, cxi, bvb, then gdf, which matches the five
    // ids SaveCephBaseSettings pushes.
    return IsCephCoreSettings((CephCoreSettings*)self, classId);
  }

  internal static unsafe void SaveCephBaseSettings(CephBaseSettings *self, ClassIdContainer *rContainer)
  {
    gdn(rContainer, cbp());
    gdn(rContainer, cxd());
    gdn(rContainer, cxh());
    gdn(rContainer, cxi());
    gdn(rContainer, bvb());
    gdg((CJObjectBase*)self, rContainer);
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsCephCoreSettings(CephCoreSettings *self, uint classId)
  {
    byte baseMatch;
    byte parentMatch;
    byte ancestorMatch;

    // The chain is cxd(), cxh(), cxi(), bvb(), then gdf; the extended and legacy settings tests
    // below check the tail of this chain.
    if(classId == cxd())
      return true;
    if(classId == cxh())
      ancestorMatch = 1;
    else
    {
      if(classId == cxi())
        parentMatch = 1;
      else
      {
        if(classId == bvb())
          baseMatch = 1;
        else
          baseMatch = (byte)(gdf((CJObjectBase*)self, classId) ? 1 : 0);
        parentMatch = baseMatch;
      }
      ancestorMatch = parentMatch;
    }
    return ancestorMatch != 0;
  }

  internal static unsafe void SaveCephCoreSettings(CephCoreSettings *self, ClassIdContainer *rContainer)
  {
    // Pushes the same four ids in the same order as IsCephCoreSettings, then calls gdg.
    gdn(rContainer, cxd());
    gdn(rContainer, cxh());
    gdn(rContainer, cxi());
    gdn(rContainer, bvb());
    gdg((CJObjectBase*)self, rContainer);
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsCephExtendedSettings(CephExtendedSettings *self, uint classId)
  {
    byte baseMatch;
    byte parentMatch;

    // The chain is cxh(), cxi(), bvb(): the core chain without its first level.
    if(classId == cxh())
      return true;
    if(classId == cxi())
      parentMatch = 1;
    else
    {
      if(classId == bvb())
        baseMatch = 1;
      else
        baseMatch = (byte)(gdf((CJObjectBase*)self, classId) ? 1 : 0);
      parentMatch = baseMatch;
    }
    return parentMatch != 0;
  }

  internal static unsafe void SaveCephExtendedSettings(CephExtendedSettings *self, ClassIdContainer *rContainer)
  {
    gdn(rContainer, cxh());
    gdn(rContainer, cxi());
    gdn(rContainer, bvb());
    gdg((CJObjectBase*)self, rContainer);
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsCephLegacySettings(CephLegacySettings *self, uint classId)
  {
    byte baseMatch;

    // The shortest settings chain: cxi(), then bvb(), then gdf.
    if(classId == cxi())
      return true;
    if(classId == bvb())
      baseMatch = 1;
    else
      baseMatch = (byte)(gdf((CJObjectBase*)self, classId) ? 1 : 0);
    return baseMatch != 0;
  }

  internal static unsafe void SaveCephLegacySettings(CephLegacySettings *self, ClassIdContainer *rContainer)
  {
    gdn(rContainer, cxi());
    gdn(rContainer, bvb());
    gdg((CJObjectBase*)self, rContainer);
  }

  internal static unsafe uint GetCephRemoteSettingsClassId(CephRemoteSettings *self)
  {
    // This type's id is cxj(), the first level of a chain ending in cxl() and bvb().
    return cxj();
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsCephRemoteSettings(CephRemoteSettings *self, uint classId)
  {
    byte baseMatch;
    byte parentMatch;
    byte ancestorMatch;

    // The chain is cxj(), cxk(), cxl(), bvb(), then gdf. cxl() also appears in the
    // CephTaskSettings and CephTaskPanel chains, so those types test true for that id as well.
    if(classId == cxj())
      return true;
    if(classId == cxk())
      ancestorMatch = 1;
    else
    {
      if(classId == cxl())
        parentMatch = 1;
      else
      {
        if(classId == bvb())
          baseMatch = 1;
        else
          baseMatch = (byte)(gdf((CJObjectBase*)self, classId) ? 1 : 0);
        parentMatch = baseMatch;
      }
      ancestorMatch = parentMatch;
    }
    return ancestorMatch != 0;
  }

  internal static unsafe void SaveCephRemoteSettings(CephRemoteSettings *self, ClassIdContainer *rContainer)
  {
    // Four ids in the same order as IsCephRemoteSettings, then gdg.
    gdn(rContainer, cxj());
    gdn(rContainer, cxk());
    gdn(rContainer, cxl());
    gdn(rContainer, bvb());
    gdg((CJObjectBase*)self, rContainer);
  }

  internal static unsafe uint GetCephRemoteOptionsClassId(CephRemoteOptions *self)
  {
    return cxk();
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsCephRemoteOptions(CephRemoteOptions *self, uint classId)
  {
    byte baseMatch;
    byte parentMatch;

    // The chain is cxk(), then cxl(), then bvb(), then gdf.
    if(classId == cxk())
      return true;
    if(classId == cxl())
      parentMatch = 1;
    else
    {
      if(classId == bvb())
        baseMatch = 1;
      else
        baseMatch = (byte)(gdf((CJObjectBase*)self, classId) ? 1 : 0);
      parentMatch = baseMatch;
    }
    return parentMatch != 0;
  }

  internal static unsafe void SaveCephRemoteOptions(CephRemoteOptions *self, ClassIdContainer *rContainer)
  {
    gdn(rContainer, cxk());
    gdn(rContainer, cxl());
    gdn(rContainer, bvb());
    gdg((CJObjectBase*)self, rContainer);
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsCephRemoteFallback(CephRemoteFallback *self, uint classId)
  {
    byte baseMatch;

    // The chain is cxl(), then bvb(); this is the level shared with the task settings chains.
    if(classId == cxl())
      return true;
    if(classId == bvb())
      baseMatch = 1;
    else
      baseMatch = (byte)(gdf((CJObjectBase*)self, classId) ? 1 : 0);
    return baseMatch != 0;
  }

  internal static unsafe void SaveCephRemoteFallback(CephRemoteFallback *self, ClassIdContainer *rContainer)
  {
    gdn(rContainer, cxl());
    gdn(rContainer, bvb());
    gdg((CJObjectBase*)self, rContainer);
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsCephViewSettings(CephViewSettings *self, uint classId)
  {
    byte baseMatch;

    // Unlike the other settings types, this chain does not test bvb() directly: it checks ccr(),
    // then cxm() (CephViewBase's id), and leaves every other id to gdf.
    if(classId == ccr())
      return true;
    if(classId == cxm())
      baseMatch = 1;
    else
      baseMatch = (byte)(gdf((CJObjectBase*)self, classId) ? 1 : 0);
    return baseMatch != 0;
  }

  internal static unsafe void SaveCephViewSettings(CephViewSettings *self, ClassIdContainer *rContainer)
  {
    // Matches that test: only ccr() and cxm() are pushed before gdg.
    gdn(rContainer, ccr());
    gdn(rContainer, cxm());
    gdg((CJObjectBase*)self, rContainer);
  }

  internal static unsafe int RouteCephViewSettingsMessage(CephViewSettings *self, CJObjectBase *rMsg, uint uMsgMapLevel)
  {
    // Forwards to gdm on the CJObjectBase view rather than gce, still raising the level by one.
    return gdm((CJObjectBase*)self, rMsg, uMsgMapLevel + 1);
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsCephViewBase(CephViewBase *self, uint classId)
  {
    // Single level: cxm(), then gdf.
    if(classId == cxm())
      return true;
    return gdf((CJObjectBase*)self, classId);
  }

  internal static unsafe void SaveCephViewBase(CephViewBase *self, ClassIdContainer *rContainer)
  {
    gdn(rContainer, cxm());
    gdg((CJObjectBase*)self, rContainer);
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsCephWizardSettings(CephWizardSettings *self, uint classId)
  {
    if(classId == cdf())
      return true;
    // Delegating gives the chain cdf, cxq, cxu, cxv, bvb, which matches SaveCephWizardSettings.
    return IsCephWizardPanel((CephWizardPanel*)self, classId);
  }

  internal static unsafe void SaveCephWizardSettings(CephWizardSettings *self, ClassIdContainer *rContainer)
  {
    gdn(rContainer, cdf());
    gdn(rContainer, cxq());
    gdn(rContainer, cxu());
    gdn(rContainer, cxv());
    gdn(rContainer, bvb());
    gdg((CJObjectBase*)self, rContainer);
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsCephWizardPanel(CephWizardPanel *self, uint classId)
  {
    byte baseMatch;
    byte parentMatch;
    byte ancestorMatch;

    // The chain is cxq(), cxu(), cxv(), bvb(), then gdf.
    if(classId == cxq())
      return true;
    if(classId == cxu())
      ancestorMatch = 1;
    else
    {
      if(classId == cxv())
        parentMatch = 1;
      else
      {
        if(classId == bvb())
          baseMatch = 1;
        else
          baseMatch = (byte)(gdf((CJObjectBase*)self, classId) ? 1 : 0);
        parentMatch = baseMatch;
      }
      ancestorMatch = parentMatch;
    }
    return ancestorMatch != 0;
  }

  internal static unsafe void SaveCephWizardPanel(CephWizardPanel *self, ClassIdContainer *rContainer)
  {
    gdn(rContainer, cxq());
    gdn(rContainer, cxu());
    gdn(rContainer, cxv());
    gdn(rContainer, bvb());
    gdg((CJObjectBase*)self, rContainer);
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsCephWizardStep(CephWizardStep *self, uint classId)
  {
    byte baseMatch;
    byte parentMatch;

    // The chain is cxu(), then cxv(), then bvb().
    if(classId == cxu())
      return true;
    if(classId == cxv())
      parentMatch = 1;
    else
    {
      if(classId == bvb())
        baseMatch = 1;
      else
        baseMatch = (byte)(gdf((CJObjectBase*)self, classId) ? 1 : 0);
      parentMatch = baseMatch;
    }
    return parentMatch != 0;
  }

  internal static unsafe void SaveCephWizardStep(CephWizardStep *self, ClassIdContainer *rContainer)
  {
    gdn(rContainer, cxu());
    gdn(rContainer, cxv());
    gdn(rContainer, bvb());
    gdg((CJObjectBase*)self, rContainer);
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsCephWizardFinal(CephWizardFinal *self, uint classId)
  {
    byte baseMatch;

    // The chain is cxv(), then bvb(), then gdf.
    if(classId == cxv())
      return true;
    if(classId == bvb())
      baseMatch = 1;
    else
      baseMatch = (byte)(gdf((CJObjectBase*)self, classId) ? 1 : 0);
    return baseMatch != 0;
  }

  internal static unsafe void SaveCephWizardFinal(CephWizardFinal *self, ClassIdContainer *rContainer)
  {
    gdn(rContainer, cxv());
    gdn(rContainer, bvb());
    gdg((CJObjectBase*)self, rContainer);
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsCephDialogSettings(CephDialogSettings *self, uint classId)
  {
    if(classId == cdy())
      return true;
    // Delegating gives the chain cdy, cxw, cya, cyb, bvb, which matches the five ids
    // SaveCephDialogSettings pushes.
    return IsCephDialogPanel((CephDialogPanel*)self, classId);
  }

  internal static unsafe void SaveCephDialogSettings(CephDialogSettings *self, ClassIdContainer *rContainer)
  {
    gdn(rContainer, cdy());
    gdn(rContainer, cxw());
    gdn(rContainer, cya());
    gdn(rContainer, cyb());
    gdn(rContainer, bvb());
    gdg((CJObjectBase*)self, rContainer);
  }

  internal static unsafe int RouteCephDialogSettingsMessage(CephDialogSettings *self, CJObjectBase *rMsg, uint uMsgMapLevel)
  {
    // Forwards to gce with uMsgMapLevel raised by one, like the generation handlers.
    return gce((CJObject*)self, rMsg, uMsgMapLevel + 1);
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsCephDialogPanel(CephDialogPanel *self, uint classId)
  {
    byte baseMatch;
    byte parentMatch;
    byte ancestorMatch;

    // The chain is cxw(), cya(), cyb(), bvb(), then gdf.
    if(classId == cxw())
      return true;
    if(classId == cya())
      ancestorMatch = 1;
    else
    {
      if(classId == cyb())
        parentMatch = 1;
      else
      {
        if(classId == bvb())
          baseMatch = 1;
        else
          baseMatch = (byte)(gdf((CJObjectBase*)self, classId) ? 1 : 0);
        parentMatch = baseMatch;
      }
      ancestorMatch = parentMatch;
    }
    return ancestorMatch != 0;
  }

  internal static unsafe void SaveCephDialogPanel(CephDialogPanel *self, ClassIdContainer *rContainer)
  {
    gdn(rContainer, cxw());
    gdn(rContainer, cya());
    gdn(rContainer, cyb());
    gdn(rContainer, bvb());
    gdg((CJObjectBase*)self, rContainer);
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsCephDialogOptions(CephDialogOptions *self, uint classId)
  {
    byte baseMatch;
    byte parentMatch;

    // The chain is cya(), then cyb(), then bvb().
    if(classId == cya())
      return true;
    if(classId == cyb())
      parentMatch = 1;
    else
    {
      if(classId == bvb())
        baseMatch = 1;
      else
        baseMatch = (byte)(gdf((CJObjectBase*)self, classId) ? 1 : 0);
      parentMatch = baseMatch;
    }
    return parentMatch != 0;
  }

  internal static unsafe void SaveCephDialogOptions(CephDialogOptions *self, ClassIdContainer *rContainer)
  {
    gdn(rContainer, cya());
    gdn(rContainer, cyb());
    gdn(rContainer, bvb());
    gdg((CJObjectBase*)self, rContainer);
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsCephDialogFinal(CephDialogFinal *self, uint classId)
  {
    byte baseMatch;

    // The chain is cyb(), then bvb(), then gdf.
    if(classId == cyb())
      return true;
    if(classId == bvb())
      baseMatch = 1;
    else
      baseMatch = (byte)(gdf((CJObjectBase*)self, classId) ? 1 : 0);
    return baseMatch != 0;
  }

  internal static unsafe void SaveCephDialogFinal(CephDialogFinal *self, ClassIdContainer *rContainer)
  {
    gdn(rContainer, cyb());
    gdn(rContainer, bvb());
    gdg((CJObjectBase*)self, rContainer);
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsCephTaskSettings(CephTaskSettings *self, uint classId)
  {
    byte baseMatch;
    byte parentMatch;
    byte ancestorMatch;

    // The chain is ces(), cyc(), cxl(), bvb(); the cxl() level is the same id the remote settings
    // chain uses.
    if(classId == ces())
      return true;
    if(classId == cyc())
      ancestorMatch = 1;
    else
    {
      if(classId == cxl())
        parentMatch = 1;
      else
      {
        if(classId == bvb())
          baseMatch = 1;
        else
          baseMatch = (byte)(gdf((CJObjectBase*)self, classId) ? 1 : 0);
        parentMatch = baseMatch;
      }
      ancestorMatch = parentMatch;
    }
    return ancestorMatch != 0;
  }

  internal static unsafe void SaveCephTaskSettings(CephTaskSettings *self, ClassIdContainer *rContainer)
  {
    // Pushes the four ids in the order IsCephTaskSettings tests them, then calls gdg.
    gdn(rContainer, ces());
    gdn(rContainer, cyc());
    gdn(rContainer, cxl());
    gdn(rContainer, bvb());
    gdg((CJObjectBase*)self, rContainer);
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsCephTaskPanel(CephTaskPanel *self, uint classId)
  {
    byte baseMatch;
    byte parentMatch;

    // The chain is cyc(), then cxl(), then bvb().
    if(classId == cyc())
      return true;
    if(classId == cxl())
      parentMatch = 1;
    else
    {
      if(classId == bvb())
        baseMatch = 1;
      else
        baseMatch = (byte)(gdf((CJObjectBase*)self, classId) ? 1 : 0);
      parentMatch = baseMatch;
    }
    return parentMatch != 0;
  }

  internal static unsafe void SaveCephTaskPanel(CephTaskPanel *self, ClassIdContainer *rContainer)
  {
    gdn(rContainer, cyc());
    gdn(rContainer, cxl());
    gdn(rContainer, bvb());
    gdg((CJObjectBase*)self, rContainer);
  }

  internal static unsafe uint GetCephExportSettingsClassId(CephExportSettings *self)
  {
    // The top export id is cyg(); the panel, options and final levels below it are cyh(), cyi()
    // and cyj().
    return cyg();
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsCephExportSettings(CephExportSettings *self, uint classId)
  {
    if(classId == cyg())
      return true;
    // Delegating gives the chain cyg, cyh, cyi, cyj, bvb, which matches SaveCephExportSettings.
    return IsCephExportPanel((CephExportPanel*)self, classId);
  }

  internal static unsafe void SaveCephExportSettings(CephExportSettings *self, ClassIdContainer *rContainer)
  {
    gdn(rContainer, cyg());
    gdn(rContainer, cyh());
    gdn(rContainer, cyi());
    gdn(rContainer, cyj());
    gdn(rContainer, bvb());
    gdg((CJObjectBase*)self, rContainer);
  }

  internal static unsafe uint GetCephExportPanelClassId(CephExportPanel *self)
  {
    return cyh();
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsCephExportPanel(CephExportPanel *self, uint classId)
  {
    byte baseMatch;
    byte parentMatch;
    byte ancestorMatch;

    // The chain is cyh(), cyi(), cyj(), bvb(), then gdf.
    if(classId == cyh())
      return true;
    if(classId == cyi())
      ancestorMatch = 1;
    else
    {
      if(classId == cyj())
        parentMatch = 1;
      else
      {
        if(classId == bvb())
          baseMatch = 1;
        else
          baseMatch = (byte)(gdf((CJObjectBase*)self, classId) ? 1 : 0);
        parentMatch = baseMatch;
      }
      ancestorMatch = parentMatch;
    }
    return ancestorMatch != 0;
  }

  internal static unsafe void SaveCephExportPanel(CephExportPanel *self, ClassIdContainer *rContainer)
  {
    gdn(rContainer, cyh());
    gdn(rContainer, cyi());
    gdn(rContainer, cyj());
    gdn(rContainer, bvb());
    gdg((CJObjectBase*)self, rContainer);
  }

  internal static unsafe uint GetCephExportOptionsClassId(CephExportOptions *self)
  {
    return cyi();
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsCephExportOptions(CephExportOptions *self, uint classId)
  {
    byte baseMatch;
    byte parentMatch;

    // The chain is cyi(), then cyj(), then bvb().
    if(classId == cyi())
      return true;
    if(classId == cyj())
      parentMatch = 1;
    else
    {
      if(classId == bvb())
        baseMatch = 1;
      else
        baseMatch = (byte)(gdf((CJObjectBase*)self, classId) ? 1 : 0);
      parentMatch = baseMatch;
    }
    return parentMatch != 0;
  }

  internal static unsafe void SaveCephExportOptions(CephExportOptions *self, ClassIdContainer *rContainer)
  {
    gdn(rContainer, cyi());
    gdn(rContainer, cyj());
    gdn(rContainer, bvb());
    gdg((CJObjectBase*)self, rContainer);
  }

  internal static unsafe uint GetCephExportFinalClassId(CephExportFinal *self)
  {
    return cyj();
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsCephExportFinal(CephExportFinal *self, uint classId)
  {
    byte baseMatch;

    // The chain is cyj(), then bvb(), then gdf.
    if(classId == cyj())
      return true;
    if(classId == bvb())
      baseMatch = 1;
    else
      baseMatch = (byte)(gdf((CJObjectBase*)self, classId) ? 1 : 0);
    return baseMatch != 0;
  }

  internal static unsafe void SaveCephExportFinal(CephExportFinal *self, ClassIdContainer *rContainer)
  {
    gdn(rContainer, cyj());
    gdn(rContainer, bvb());
    gdg((CJObjectBase*)self, rContainer);
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsCephImportSettings(CephImportSettings *self, uint classId)
  {
    if(classId == cfr())
      return true;
    // Delegating gives the chain cfr, cyk, cyo, cyp, bvb, which matches the five ids
    // SaveCephImportSettings pushes.
    return IsCephImportPanel((CephImportPanel*)self, classId);
  }

  internal static unsafe void SaveCephImportSettings(CephImportSettings *self, ClassIdContainer *rContainer)
  {
    gdn(rContainer, cfr());
    gdn(rContainer, cyk());
    gdn(rContainer, cyo());
    gdn(rContainer, cyp());
    gdn(rContainer, bvb());
    gdg((CJObjectBase*)self, rContainer);
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsCephImportPanel(CephImportPanel *self, uint classId)
  {
    byte baseMatch;
    byte parentMatch;
    byte ancestorMatch;

    // The chain is cyk(), cyo(), cyp(), bvb(), then gdf; each flag byte carries the first hit
    // outward, so gdf runs only when all four ids miss.
    if(classId == cyk())
      return true;
    if(classId == cyo())
      ancestorMatch = 1;
    else
    {
      if(classId == cyp())
        parentMatch = 1;
      else
      {
        if(classId == bvb())
          baseMatch = 1;
        else
          baseMatch = (byte)(gdf((CJObjectBase*)self, classId) ? 1 : 0);
        parentMatch = baseMatch;
      }
      ancestorMatch = parentMatch;
    }
    return ancestorMatch != 0;
  }
}
