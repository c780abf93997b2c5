/*
 * Gives a family of native object types a runtime identity test based on numeric class ids,
 * alongside a few helpers for native strings, reference-counted string data, COM result codes,
 * variants and flag bytes. For a type, the *ClassId function returns that type's static id
 * regardless of the instance. Is* answers whether an object matches a requested id: it first
 * compares the type's own id, then ancestor ids either inline or by delegating to another Is*
 * function, and finally asks ObjectBaseIsKindOf. Add* fills a ClassIdContainer with the same ids,
 * most specific first, ending with ObjectBaseAddClassIds. The Is* and Add* lists for a type must
 * be edited together, or the two views of its ancestry disagree.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using Microsoft.VisualC;


internal partial class Module1
{
    /// <summary>
    /// The value comes only from GuardedPtrDeletingMessageStaticClassId, so every instance of this
    /// message type reports the same id.
    /// </summary>
    internal static unsafe uint GuardedPtrDeletingMessageClassId(CJMsgGuardedPtrDeleting* n)
    {
        return Module1.GuardedPtrDeletingMessageStaticClassId();
    }

    /// <summary>
    /// Matches the message's own id directly and leaves any other id to ObjectBaseIsKindOf; no
    /// intermediate ancestor ids, not even the plain object id, are checked here. MarshalAs U1
    /// makes the bool cross to native callers as a single byte, which is why every Is* function
    /// carries it.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsGuardedPtrDeletingMessage(CJMsgGuardedPtrDeleting* n, uint classId)
    {
        bool result;
        // The exact-type comparison comes first so the common case never calls into the base
        // object.
        if (classId == Module1.GuardedPtrDeletingMessageStaticClassId())
        {
            result = true;
        }
        else
        {
            // The cast only reinterprets the same address as the base object pointer; the base
            // then decides whether classId is one of its own ids.
            result = Module1.ObjectBaseIsKindOf((CJObjectBase*)n, classId);
        }
        return result;
    }

    /// <summary>
    /// Adds exactly the ids IsGuardedPtrDeletingMessage can accept: its own id first, then whatever
    /// the base contributes, so the container is ordered from most to least specific.
    /// </summary>
    internal static unsafe void AddGuardedPtrDeletingMessageClassIds(CJMsgGuardedPtrDeleting* n, ClassIdContainer* rContainer)
    {
        Module1.AddClassId(rContainer, Module1.GuardedPtrDeletingMessageStaticClassId());
        Module1.ObjectBaseAddClassIds((CJObjectBase*)n, rContainer);
    }

    /// <summary>
    /// Release is handed wholly to ObjectBaseRelease on the same address; nothing specific to this
    /// message type is freed here.
    /// </summary>
    internal static unsafe void ReleaseGuardedPtrDeletingMessage(CJMsgGuardedPtrDeleting* n)
    {
        Module1.ObjectBaseRelease((CJObjectBase*)n);
    }

    /// <summary>
    /// Same shape as the guarded-pointer-deleting message: one static id shared by all instances of
    /// the inserted message.
    /// </summary>
    internal static unsafe uint ContainerObjectInsertedMessageClassId(CJMsgContainerObjectInserted* n)
    {
        return Module1.ContainerObjectInsertedMessageStaticClassId();
    }

    /// <summary>
    /// Accepts the inserted message's own id and otherwise defers to the base; there is no plain
    /// object step in this chain.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsContainerObjectInsertedMessage(CJMsgContainerObjectInserted* n, uint classId)
    {
        bool result;
        if (classId == Module1.ContainerObjectInsertedMessageStaticClassId())
        {
            result = true;
        }
        else
        {
            result = Module1.ObjectBaseIsKindOf((CJObjectBase*)n, classId);
        }
        return result;
    }

    /// <summary>
    /// Own id first, then the base ids, mirroring the two cases IsContainerObjectInsertedMessage
    /// accepts.
    /// </summary>
    internal static unsafe void AddContainerObjectInsertedMessageClassIds(CJMsgContainerObjectInserted* n, ClassIdContainer* rContainer)
    {
        Module1.AddClassId(rContainer, Module1.ContainerObjectInsertedMessageStaticClassId());
        Module1.ObjectBaseAddClassIds((CJObjectBase*)n, rContainer);
    }

    /// <summary>
    /// Release goes straight to ObjectBaseRelease, as for the other message types here.
    /// </summary>
    internal static unsafe void ReleaseContainerObjectInsertedMessage(CJMsgContainerObjectInserted* n)
    {
        Module1.ObjectBaseRelease((CJObjectBase*)n);
    }

    /// <summary>
    /// Static id for the removed message, independent of the instance passed.
    /// </summary>
    internal static unsafe uint ContainerObjectRemovedMessageClassId(CJMsgContainerObjectRemoved* n)
    {
        return Module1.ContainerObjectRemovedMessageStaticClassId();
    }

    /// <summary>
    /// Own id, else the base check; same two-step chain as the inserted and deleting messages.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsContainerObjectRemovedMessage(CJMsgContainerObjectRemoved* n, uint classId)
    {
        bool result;
        if (classId == Module1.ContainerObjectRemovedMessageStaticClassId())
        {
            result = true;
        }
        else
        {
            result = Module1.ObjectBaseIsKindOf((CJObjectBase*)n, classId);
        }
        return result;
    }

    /// <summary>
    /// Container order matches the check order in IsContainerObjectRemovedMessage: own id, then
    /// base ids.
    /// </summary>
    internal static unsafe void AddContainerObjectRemovedMessageClassIds(CJMsgContainerObjectRemoved* n, ClassIdContainer* rContainer)
    {
        Module1.AddClassId(rContainer, Module1.ContainerObjectRemovedMessageStaticClassId());
        Module1.ObjectBaseAddClassIds((CJObjectBase*)n, rContainer);
    }

    /// <summary>
    /// Delegates release to the base object on the same address.
    /// </summary>
    internal static unsafe void ReleaseContainerObjectRemovedMessage(CJMsgContainerObjectRemoved* n)
    {
        Module1.ObjectBaseRelease((CJObjectBase*)n);
    }

    /// <summary>
    /// The plain object id is the last inline step in most of the chains below before
    /// ObjectBaseIsKindOf, so this function shows the shortest chain that those build on: plain id,
    /// then base.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsPlainObject(CJObject* n, uint classId)
    {
        bool result;
        if (classId == Module1.PlainObjectStaticClassId())
        {
            result = true;
        }
        else
        {
            result = Module1.ObjectBaseIsKindOf((CJObjectBase*)n, classId);
        }
        return result;
    }

    /// <summary>
    /// Adds the plain id followed by the base ids; many Add* functions below repeat these two steps
    /// at their end.
    /// </summary>
    internal static unsafe void AddPlainObjectClassIds(CJObject* n, ClassIdContainer* rContainer)
    {
        Module1.AddClassId(rContainer, Module1.PlainObjectStaticClassId());
        Module1.ObjectBaseAddClassIds((CJObjectBase*)n, rContainer);
    }

    /// <summary>
    /// Static id of the exception type, the same for every instance.
    /// </summary>
    internal static unsafe uint ExceptionObjectClassId(CJException* n)
    {
        return Module1.ExceptionObjectStaticClassId();
    }

    /// <summary>
    /// Chain is exception, then plain object, then base.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsExceptionObject(CJException* n, uint classId)
    {
        bool result;
        if (classId == Module1.ExceptionObjectStaticClassId())
        {
            result = true;
        }
        else
        {
            // For example, IsExceptionObject(n, PlainObjectStaticClassId()) fails the first
            // comparison, matches here on the plain id and returns true without consulting the
            // base.
            result = (classId == Module1.PlainObjectStaticClassId() || Module1.ObjectBaseIsKindOf((CJObjectBase*)n, classId));
        }
        return result;
    }

    /// <summary>
    /// Three levels added in the same order IsExceptionObject tests them: exception, plain, then
    /// base ids.
    /// </summary>
    internal static unsafe void AddExceptionObjectClassIds(CJException* n, ClassIdContainer* rContainer)
    {
        Module1.AddClassId(rContainer, Module1.ExceptionObjectStaticClassId());
        Module1.AddClassId(rContainer, Module1.PlainObjectStaticClassId());
        Module1.ObjectBaseAddClassIds((CJObjectBase*)n, rContainer);
    }

    /// <summary>
    /// Static id of the memory exception type.
    /// </summary>
    internal static unsafe uint MemoryExceptionObjectClassId(CJMemException* n)
    {
        return Module1.MemoryExceptionObjectStaticClassId();
    }

    /// <summary>
    /// Chain is memory exception, exception, plain object, base.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsMemoryExceptionObject(CJMemException* n, uint classId)
    {
        bool result;
        if (classId == Module1.MemoryExceptionObjectStaticClassId())
        {
            result = true;
        }
        else
        {
            // The exception and plain ids are spelled out inline rather than by calling
            // IsExceptionObject, so a change to the exception chain must be repeated here and in
            // the plugin exception check.
            result = (classId == Module1.ExceptionObjectStaticClassId() || (classId == Module1.PlainObjectStaticClassId() || Module1.ObjectBaseIsKindOf((CJObjectBase*)n, classId)));
        }
        return result;
    }

    /// <summary>
    /// Four levels in the order IsMemoryExceptionObject tests them; keep both lists identical when
    /// ancestry changes.
    /// </summary>
    internal static unsafe void AddMemoryExceptionObjectClassIds(CJMemException* n, ClassIdContainer* rContainer)
    {
        Module1.AddClassId(rContainer, Module1.MemoryExceptionObjectStaticClassId());
        Module1.AddClassId(rContainer, Module1.ExceptionObjectStaticClassId());
        Module1.AddClassId(rContainer, Module1.PlainObjectStaticClassId());
        Module1.ObjectBaseAddClassIds((CJObjectBase*)n, rContainer);
    }

    /// <summary>
    /// Static id of the plugin exception type.
    /// </summary>
    internal static unsafe uint PluginExceptionObjectClassId(CJPluginException* n)
    {
        return Module1.PluginExceptionObjectStaticClassId();
    }

    /// <summary>
    /// Same chain as the memory exception, with the plugin exception id at the top: plugin
    /// exception, exception, plain, base.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsPluginExceptionObject(CJPluginException* n, uint classId)
    {
        bool result;
        if (classId == Module1.PluginExceptionObjectStaticClassId())
        {
            result = true;
        }
        else
        {
            result = (classId == Module1.ExceptionObjectStaticClassId() || (classId == Module1.PlainObjectStaticClassId() || Module1.ObjectBaseIsKindOf((CJObjectBase*)n, classId)));
        }
        return result;
    }

    /// <summary>
    /// Own id, exception id, plain id, then base ids; this must stay in step with
    /// IsPluginExceptionObject.
    /// </summary>
    internal static unsafe void AddPluginExceptionObjectClassIds(CJPluginException* n, ClassIdContainer* rContainer)
    {
        Module1.AddClassId(rContainer, Module1.PluginExceptionObjectStaticClassId());
        Module1.AddClassId(rContainer, Module1.ExceptionObjectStaticClassId());
        Module1.AddClassId(rContainer, Module1.PlainObjectStaticClassId());
        Module1.ObjectBaseAddClassIds((CJObjectBase*)n, rContainer);
    }

    /// <summary>
    /// Adds the plugin object's id, the plain id and the base ids. AddDataManagerClassIds calls
    /// this for its ancestors, so changing the list here also changes what a data manager reports.
    /// </summary>
    internal static unsafe void AddPluginObjectClassIds(CJPlugin* n, ClassIdContainer* rContainer)
    {
        Module1.AddClassId(rContainer, Module1.PluginObjectStaticClassId());
        Module1.AddClassId(rContainer, Module1.PlainObjectStaticClassId());
        Module1.ObjectBaseAddClassIds((CJObjectBase*)n, rContainer);
    }

    /// <summary>
    /// Returns what GetStdStringChars yields for the MessageString that sits 12 bytes past the
    /// start of the error object.
    /// </summary>
    internal static unsafe sbyte* GetLogicErrorMessage(std.logic_error* n)
    {
        return Module1.GetStdStringChars((std.MessageString*)((void*)((IntPtr)((void*)n) + 12)));
    }

    /// <summary>
    /// Uses the same 12-byte offset as GetLogicErrorMessage; if the layout of either error type
    /// changes, both constants have to be revisited.
    /// </summary>
    internal static unsafe sbyte* GetRuntimeErrorMessage(std.runtime_error* n)
    {
        return Module1.GetStdStringChars((std.MessageString*)((void*)((IntPtr)((void*)n) + 12)));
    }

    /// <summary>
    /// A negative HRESULT has its sign bit set and marks failure; zero and positive codes such as
    /// S_OK (0) and S_FALSE (1) return without any call.
    /// </summary>
    internal static void ThrowIfComFailed(int hr)
    {
        bool flag = hr < 0;
        if (flag)
        {
            _com_issue_error(hr);
        }
    }

    /// <summary>
    /// Copies the first 32-bit word of s into n, treating it as the address of the string's shared
    /// data block; when that word is non-zero, the count 8 bytes into the block is incremented so
    /// both wrappers refer to one block. If s holds zero, n becomes zero and no count is touched.
    /// Returns n so calls can be chained.
    /// </summary>
    internal unsafe static _bstr_t* AssignBstr(_bstr_t* n, _bstr_t* s)
    {
        int data_t = *(int*)s;
        *(int*)n = data_t;
        bool flag = data_t != 0;
        if (flag)
        {
            // The +8 offset is the same counter location that AddRefBstrData increments; the two
            // functions must agree on it.
            Module1.InterlockedIncrement(data_t + 8);
        }
        return n;
    }

    /// <summary>
    /// Same zero check and +8 counter as AssignBstr, but only adds a reference to the block n
    /// already holds, copying nothing.
    /// </summary>
    internal unsafe static void AddRefBstr(_bstr_t* n)
    {
        uint num = (uint)(*(int*)n);
        bool flag = num != 0U;
        if (flag)
        {
            Module1.InterlockedIncrement(num + 8U);
        }
    }

    /// <summary>
    /// Works on the data block itself rather than on the wrapper: increments the int 8 bytes in,
    /// then returns the count read back from that location.
    /// </summary>
    internal unsafe static uint AddRefBstrData(_bstr_t.Data_t* n)
    {
        _bstr_t.Data_t* ptr = (_bstr_t.Data_t*)((void*)((IntPtr)((void*)n) + 8));
        Module1.InterlockedIncrement((int*)ptr);
        return (uint)(*(int*)ptr);
    }

    /// <summary>
    /// VariantInit puts n into the empty state before VariantCopy, because VariantCopy clears its
    /// destination first and must not clear uninitialized memory. A failure code from the copy goes
    /// to _com_issue_error; otherwise n is returned for chaining.
    /// </summary>
    internal unsafe static _variant_t* AssignVariant(_variant_t* n, _variant_t* varSrc)
    {
        Module1.VariantInit((tagVARIANT*)n);
        int num = Module1.VariantCopy((tagVARIANT*)n, (tagVARIANT*)varSrc);
        bool flag = num < 0;
        if (flag)
        {
            _com_issue_error(num);
        }
        return n;
    }

    /// <summary>
    /// A null QString maps to a C# null, keeping it distinct from an empty one. For a non-null
    /// QString, Marshal.PtrToStringUni copies exactly GetQStringLength UTF-16 units from the buffer
    /// returned by GetQStringUnicode, so no terminator is needed; a length of 0 gives "".
    /// </summary>
    internal static unsafe string ConvertQStringToString(QString* szString)
    {
        bool flag = !Module1.IsQStringNull(szString);
        string result;
        if (flag)
        {
            QChar* value = Module1.GetQStringUnicode(szString);
            IntPtr ptr = new IntPtr((void*)value);
            result = Marshal.PtrToStringUni(ptr, (int)Module1.GetQStringLength(szString));
        }
        else
        {
            result = null;
        }
        return result;
    }

    /// <summary>
    /// Static id of the data manager type.
    /// </summary>
    internal static unsafe uint DataManagerClassId(VJHiDataManager* n)
    {
        return Module1.DataManagerStaticClassId();
    }

    /// <summary>
    /// Chain is data manager, plugin object, plain object, base, tested inline in that order.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsDataManager(VJHiDataManager* n, uint classId)
    {
        bool result;
        if (classId == Module1.DataManagerStaticClassId())
        {
            result = true;
        }
        else
        {
            result = (classId == Module1.PluginObjectStaticClassId() || (classId == Module1.PlainObjectStaticClassId() || Module1.ObjectBaseIsKindOf((CJObjectBase*)n, classId)));
        }
        return result;
    }

    /// <summary>
    /// Adds only its own id here and delegates the rest to AddPluginObjectClassIds. This matches
    /// the inline chain in IsDataManager only while that helper keeps adding plugin, plain and base
    /// ids.
    /// </summary>
    internal static unsafe void AddDataManagerClassIds(VJHiDataManager* n, ClassIdContainer* rContainer)
    {
        Module1.AddClassId(rContainer, Module1.DataManagerStaticClassId());
        Module1.AddPluginObjectClassIds((CJPlugin*)n, rContainer);
    }

    /// <summary>
    /// Static id of the recognition callback type.
    /// </summary>
    internal static unsafe uint DataManagerRecoCallbackClassId(VJHiDataManagerCBReco* n)
    {
        return Module1.DataManagerRecoCallbackStaticClassId();
    }

    /// <summary>
    /// Five-step chain: recognition callback, data manager, plugin object, plain object, base.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsDataManagerRecoCallback(VJHiDataManagerCBReco* n, uint classId)
    {
        bool result;
        if (classId == Module1.DataManagerRecoCallbackStaticClassId())
        {
            result = true;
        }
        else
        {
            // The data manager's ancestors are repeated here rather than obtained by calling
            // IsDataManager, so a change to either chain must be copied to the other.
            result = (classId == Module1.DataManagerStaticClassId() || (classId == Module1.PluginObjectStaticClassId() || (classId == Module1.PlainObjectStaticClassId() || Module1.ObjectBaseIsKindOf((CJObjectBase*)n, classId))));
        }
        return result;
    }

    /// <summary>
    /// Adds the same ids, in the same order, that IsDataManagerRecoCallback compares before
    /// reaching the base.
    /// </summary>
    internal static unsafe void AddDataManagerRecoCallbackClassIds(VJHiDataManagerCBReco* n, ClassIdContainer* rContainer)
    {
        Module1.AddClassId(rContainer, Module1.DataManagerRecoCallbackStaticClassId());
        Module1.AddClassId(rContainer, Module1.DataManagerStaticClassId());
        Module1.AddClassId(rContainer, Module1.PluginObjectStaticClassId());
        Module1.AddClassId(rContainer, Module1.PlainObjectStaticClassId());
        Module1.ObjectBaseAddClassIds((CJObjectBase*)n, rContainer);
    }

    /// <summary>
    /// After its own id, the whole question passes to IsDataManagerRecoCallback on the same
    /// address. For example, classId = PluginObjectStaticClassId() fails here, fails the callback
    /// and data manager comparisons there, then matches the plugin comparison and returns true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsDataManagerRecoObject(CJHiDataManagerCBReco* n, uint classId)
    {
        bool result;
        if (classId == Module1.DataManagerRecoObjectStaticClassId())
        {
            result = true;
        }
        else
        {
            result = Module1.IsDataManagerRecoCallback((VJHiDataManagerCBReco*)n, classId);
        }
        return result;
    }

    /// <summary>
    /// Lists all six levels inline, while the check reaches five of them through delegation; both
    /// must describe the same ancestry.
    /// </summary>
    internal static unsafe void AddDataManagerRecoObjectClassIds(CJHiDataManagerCBReco* n, ClassIdContainer* rContainer)
    {
        Module1.AddClassId(rContainer, Module1.DataManagerRecoObjectStaticClassId());
        Module1.AddClassId(rContainer, Module1.DataManagerRecoCallbackStaticClassId());
        Module1.AddClassId(rContainer, Module1.DataManagerStaticClassId());
        Module1.AddClassId(rContainer, Module1.PluginObjectStaticClassId());
        Module1.AddClassId(rContainer, Module1.PlainObjectStaticClassId());
        Module1.ObjectBaseAddClassIds((CJObjectBase*)n, rContainer);
    }

    /// <summary>
    /// Passes rMsg to ObjectDispatchMessage with the map level raised by one. Each forwarding step
    /// adds one, so a message routed through two such functions arrives with uMsgMapLevel + 2.
    /// </summary>
    internal static unsafe int DispatchDataManagerRecoObjectMessage(CJHiDataManagerCBReco* n, CJObjectBase* rMsg, uint uMsgMapLevel)
    {
        return Module1.ObjectDispatchMessage((CJObject*)n, rMsg, uMsgMapLevel + 1U);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CanExportLayout(CJHiDataManagerCBReco* n, VJHiDataManager.EExportSource exportSource, VJHiDataManager.EExportTarget exportTarget, QString* szExportName, QString* szLayout)
    {
        return true;
    }

    /// <summary>
    /// Adds a fixed amount for each of the two low bits of exportType; the result depends on
    /// nothing else. For example, exportType 1 gives 400, 2 gives 268435456, 3 gives 268435856 and
    /// 0 gives 0.
    /// </summary>
    internal static unsafe uint GetExportBufferSize(CJHiDataManagerCBReco* n, VJHiDataManagerCBReco.EContainerType exportType, VJHiDataManager* dataManagerSource, [MarshalAs(UnmanagedType.U1)] bool compress, [MarshalAs(UnmanagedType.U1)] bool crypto)
    {
        double num = 0.0;
        // Bit 0 and bit 1 are tested separately, so both can contribute at once.
        bool flag = ((int)exportType & 1) != 0;
        bool flag2 = ((int)exportType & 2) != 0;
        bool flag3 = flag;
        if (flag3)
        {
            num += 400.0;
        }
        bool flag4 = flag2;
        if (flag4)
        {
            num += 268435456.0;
        }
        // The double total is truncated to uint; the largest possible sum, 268435856, fits without
        // loss.
        return (uint)num;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CanLoadBitmapData(CJHiDataManagerCBReco* n, void* pData, int nSize, int lSizeX, int lSizeY, int lBitCount)
    {
        return false;
    }

    internal static unsafe void ApplyPropertyList(CJHiDataManagerCBReco* n, QStringList* propList)
    {
    }

    internal static unsafe VJHiDataManager.EImportTypes GetImportType(CJHiDataManagerCBReco* n)
    {
        return VJHiDataManager.EImportTypes.IMPORT_CEPH_ALLPOINTS_CK;
    }

    /// <summary>
    /// Writes the flag as a single byte, 1 or 0, at offset 52 of the object. The four setters below
    /// use bytes 52, 53, 54 and 55, so each owns one adjacent byte and none overwrites another; if
    /// the object's layout moves, all four offsets must move together.
    /// </summary>
    internal static unsafe void SetGeneratePan(CJHiDataManagerCBReco* n, [MarshalAs(UnmanagedType.U1)] bool bGeneratePan)
    {
        IntPtr ptr = (IntPtr)((void*)n);
        *(sbyte*)((void*)(ptr + 52)) = (sbyte)(bGeneratePan ? 1 : 0);
    }

    /// <summary>
    /// Same one-byte store as SetGeneratePan, at offset 53.
    /// </summary>
    internal static unsafe void SetGenerateCephAP(CJHiDataManagerCBReco* n, [MarshalAs(UnmanagedType.U1)] bool bGenerateCephAP)
    {
        IntPtr ptr = (IntPtr)((void*)n);
        *(sbyte*)((void*)(ptr + 53)) = (sbyte)(bGenerateCephAP ? 1 : 0);
    }

    /// <summary>
    /// Same one-byte store, at offset 54.
    /// </summary>
    internal static unsafe void SetGenerateCephLR(CJHiDataManagerCBReco* n, [MarshalAs(UnmanagedType.U1)] bool bGenerateCephLR)
    {
        IntPtr ptr = (IntPtr)((void*)n);
        *(sbyte*)((void*)(ptr + 54)) = (sbyte)(bGenerateCephLR ? 1 : 0);
    }

    /// <summary>
    /// Same one-byte store, at offset 55, the last of the four adjacent flag bytes.
    /// </summary>
    internal static unsafe void SetCheckDataVersion(CJHiDataManagerCBReco* n, [MarshalAs(UnmanagedType.U1)] bool bCheckDataVersion)
    {
        IntPtr ptr = (IntPtr)((void*)n);
        *(sbyte*)((void*)(ptr + 55)) = (sbyte)(bCheckDataVersion ? 1 : 0);
    }

    internal static unsafe void ResetState(CJHiDataManagerCBReco* n)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsRecognitionPending(CJHiDataManagerCBReco* n)
    {
        return false;
    }

    /// <summary>
    /// Checks its own id, then hands the rest to IsLevelTwoObject, inheriting that chain: two,
    /// three, four, plain, base.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsLevelOneObject(LevelOneObject* n, uint classId)
    {
        bool result;
        if (classId == Module1.LevelOneObjectStaticClassId())
        {
            result = true;
        }
        else
        {
            result = Module1.IsLevelTwoObject((FlagsHolderA*)n, classId);
        }
        return result;
    }

    /// <summary>
    /// Lists all five levels inline, matching the chain that IsLevelOneObject reaches through
    /// delegation.
    /// </summary>
    internal static unsafe void AddLevelOneObjectClassIds(LevelOneObject* n, ClassIdContainer* rContainer)
    {
        Module1.AddClassId(rContainer, Module1.LevelOneObjectStaticClassId());
        Module1.AddClassId(rContainer, Module1.LevelTwoObjectStaticClassId());
        Module1.AddClassId(rContainer, Module1.LevelThreeObjectStaticClassId());
        Module1.AddClassId(rContainer, Module1.LevelFourObjectStaticClassId());
        Module1.AddClassId(rContainer, Module1.PlainObjectStaticClassId());
        Module1.ObjectBaseAddClassIds((CJObjectBase*)n, rContainer);
    }

    /// <summary>
    /// Chain is two, three, four, plain, base; IsLevelOneObject relies on this function for
    /// everything above its own id.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsLevelTwoObject(FlagsHolderA* n, uint classId)
    {
        bool result;
        if (classId == Module1.LevelTwoObjectStaticClassId())
        {
            result = true;
        }
        else
        {
            result = (classId == Module1.LevelThreeObjectStaticClassId() || (classId == Module1.LevelFourObjectStaticClassId() || (classId == Module1.PlainObjectStaticClassId() || Module1.ObjectBaseIsKindOf((CJObjectBase*)n, classId))));
        }
        return result;
    }

    /// <summary>
    /// Same four ids in the same order as IsLevelTwoObject, then the base ids.
    /// </summary>
    internal static unsafe void AddLevelTwoObjectClassIds(FlagsHolderA* n, ClassIdContainer* rContainer)
    {
        Module1.AddClassId(rContainer, Module1.LevelTwoObjectStaticClassId());
        Module1.AddClassId(rContainer, Module1.LevelThreeObjectStaticClassId());
        Module1.AddClassId(rContainer, Module1.LevelFourObjectStaticClassId());
        Module1.AddClassId(rContainer, Module1.PlainObjectStaticClassId());
        Module1.ObjectBaseAddClassIds((CJObjectBase*)n, rContainer);
    }

    /// <summary>
    /// Chain is three, four, plain, base.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsLevelThreeObject(LevelThreeObject* n, uint classId)
    {
        bool result;
        if (classId == Module1.LevelThreeObjectStaticClassId())
        {
            result = true;
        }
        else
        {
            result = (classId == Module1.LevelFourObjectStaticClassId() || (classId == Module1.PlainObjectStaticClassId() || Module1.ObjectBaseIsKindOf((CJObjectBase*)n, classId)));
        }
        return result;
    }

    /// <summary>
    /// Mirrors IsLevelThreeObject: three, four, plain, then base ids.
    /// </summary>
    internal static unsafe void AddLevelThreeObjectClassIds(LevelThreeObject* n, ClassIdContainer* rContainer)
    {
        Module1.AddClassId(rContainer, Module1.LevelThreeObjectStaticClassId());
        Module1.AddClassId(rContainer, Module1.LevelFourObjectStaticClassId());
        Module1.AddClassId(rContainer, Module1.PlainObjectStaticClassId());
        Module1.ObjectBaseAddClassIds((CJObjectBase*)n, rContainer);
    }

    /// <summary>
    /// Shortest of this group: four, plain, base.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsLevelFourObject(LevelFourObject* n, uint classId)
    {
        bool result;
        if (classId == Module1.LevelFourObjectStaticClassId())
        {
            result = true;
        }
        else
        {
            result = (classId == Module1.PlainObjectStaticClassId() || Module1.ObjectBaseIsKindOf((CJObjectBase*)n, classId));
        }
        return result;
    }

    /// <summary>
    /// Own id, plain id, base ids.
    /// </summary>
    internal static unsafe void AddLevelFourObjectClassIds(LevelFourObject* n, ClassIdContainer* rContainer)
    {
        Module1.AddClassId(rContainer, Module1.LevelFourObjectStaticClassId());
        Module1.AddClassId(rContainer, Module1.PlainObjectStaticClassId());
        Module1.ObjectBaseAddClassIds((CJObjectBase*)n, rContainer);
    }

    /// <summary>
    /// Static id of the level-five type, the same for every instance.
    /// </summary>
    internal static unsafe uint LevelFiveObjectClassId(LevelFiveObject* n)
    {
        return Module1.LevelFiveObjectStaticClassId();
    }

    /// <summary>
    /// Chain is five, six, seven, plain, base; the six and seven ids are tested inline rather than
    /// by calling IsLevelSixObject.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsLevelFiveObject(LevelFiveObject* n, uint classId)
    {
        bool result;
        if (classId == Module1.LevelFiveObjectStaticClassId())
        {
            result = true;
        }
        else
        {
            result = (classId == Module1.LevelSixObjectStaticClassId() || (classId == Module1.LevelSevenObjectStaticClassId() || (classId == Module1.PlainObjectStaticClassId() || Module1.ObjectBaseIsKindOf((CJObjectBase*)n, classId))));
        }
        return result;
    }

    /// <summary>
    /// Same four ids in the order IsLevelFiveObject tests them, then base ids.
    /// </summary>
    internal static unsafe void AddLevelFiveObjectClassIds(LevelFiveObject* n, ClassIdContainer* rContainer)
    {
        Module1.AddClassId(rContainer, Module1.LevelFiveObjectStaticClassId());
        Module1.AddClassId(rContainer, Module1.LevelSixObjectStaticClassId());
        Module1.AddClassId(rContainer, Module1.LevelSevenObjectStaticClassId());
        Module1.AddClassId(rContainer, Module1.PlainObjectStaticClassId());
        Module1.ObjectBaseAddClassIds((CJObjectBase*)n, rContainer);
    }

    /// <summary>
    /// Static id of the level-six type.
    /// </summary>
    internal static unsafe uint LevelSixObjectClassId(LevelSixObject* n)
    {
        return Module1.LevelSixObjectStaticClassId();
    }

    /// <summary>
    /// Chain is six, seven, plain, base.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsLevelSixObject(LevelSixObject* n, uint classId)
    {
        bool result;
        if (classId == Module1.LevelSixObjectStaticClassId())
        {
            result = true;
        }
        else
        {
            result = (classId == Module1.LevelSevenObjectStaticClassId() || (classId == Module1.PlainObjectStaticClassId() || Module1.ObjectBaseIsKindOf((CJObjectBase*)n, classId)));
        }
        return result;
    }

    /// <summary>
    /// Mirrors IsLevelSixObject: six, seven, plain, then base ids.
    /// </summary>
    internal static unsafe void AddLevelSixObjectClassIds(LevelSixObject* n, ClassIdContainer* rContainer)
    {
        Module1.AddClassId(rContainer, Module1.LevelSixObjectStaticClassId());
        Module1.AddClassId(rContainer, Module1.LevelSevenObjectStaticClassId());
        Module1.AddClassId(rContainer, Module1.PlainObjectStaticClassId());
        Module1.ObjectBaseAddClassIds((CJObjectBase*)n, rContainer);
    }

    /// <summary>
    /// Chain is seven, plain, base. The level-five and level-seventeen chains both pass through
    /// this id.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsLevelSevenObject(LevelSevenObject* n, uint classId)
    {
        bool result;
        if (classId == Module1.LevelSevenObjectStaticClassId())
        {
            result = true;
        }
        else
        {
            result = (classId == Module1.PlainObjectStaticClassId() || Module1.ObjectBaseIsKindOf((CJObjectBase*)n, classId));
        }
        return result;
    }

    /// <summary>
    /// Own id, plain id, base ids.
    /// </summary>
    internal static unsafe void AddLevelSevenObjectClassIds(LevelSevenObject* n, ClassIdContainer* rContainer)
    {
        Module1.AddClassId(rContainer, Module1.LevelSevenObjectStaticClassId());
        Module1.AddClassId(rContainer, Module1.PlainObjectStaticClassId());
        Module1.ObjectBaseAddClassIds((CJObjectBase*)n, rContainer);
    }

    /// <summary>
    /// Chain is eight, nine, base, with no plain object step, so a plain id query succeeds only if
    /// ObjectBaseIsKindOf reports it.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsLevelEightObject(GuardedObjectPointer* n, uint classId)
    {
        bool result;
        if (classId == Module1.LevelEightObjectStaticClassId())
        {
            result = true;
        }
        else
        {
            result = (classId == Module1.LevelNineObjectStaticClassId() || Module1.ObjectBaseIsKindOf((CJObjectBase*)n, classId));
        }
        return result;
    }

    /// <summary>
    /// Own id, nine's id, then base ids, matching IsLevelEightObject.
    /// </summary>
    internal static unsafe void AddLevelEightObjectClassIds(GuardedObjectPointer* n, ClassIdContainer* rContainer)
    {
        Module1.AddClassId(rContainer, Module1.LevelEightObjectStaticClassId());
        Module1.AddClassId(rContainer, Module1.LevelNineObjectStaticClassId());
        Module1.ObjectBaseAddClassIds((CJObjectBase*)n, rContainer);
    }

    /// <summary>
    /// Forwards to ObjectBaseDispatchMessage with the level raised by one, unlike the recognition
    /// object and level-twenty-five dispatchers, which go through ObjectDispatchMessage.
    /// </summary>
    internal static unsafe int DispatchLevelEightObjectMessage(GuardedObjectPointer* n, CJObjectBase* rMsg, uint uMsgMapLevel)
    {
        return Module1.ObjectBaseDispatchMessage((CJObjectBase*)n, rMsg, uMsgMapLevel + 1U);
    }

    /// <summary>
    /// Own id, else the base; no other ancestors are checked.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsLevelNineObject(LevelNineObject* n, uint classId)
    {
        bool result;
        if (classId == Module1.LevelNineObjectStaticClassId())
        {
            result = true;
        }
        else
        {
            result = Module1.ObjectBaseIsKindOf((CJObjectBase*)n, classId);
        }
        return result;
    }

    internal static unsafe void AddLevelNineObjectClassIds(LevelNineObject* n, ClassIdContainer* rContainer)
    {
        Module1.AddClassId(rContainer, Module1.LevelNineObjectStaticClassId());
        Module1.ObjectBaseAddClassIds((CJObjectBase*)n, rContainer);
    }

    /// <summary>
    /// Checks its own id, then delegates to IsLevelElevenObject for eleven, twelve, thirteen, plain
    /// and base.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsLevelTenObject(LevelTenObject* n, uint classId)
    {
        bool result;
        if (classId == Module1.LevelTenObjectStaticClassId())
        {
            result = true;
        }
        else
        {
            result = Module1.IsLevelElevenObject((FlagsHolderB*)n, classId);
        }
        return result;
    }

    /// <summary>
    /// Lists all five levels inline, matching what IsLevelTenObject reaches through delegation.
    /// </summary>
    internal static unsafe void AddLevelTenObjectClassIds(LevelTenObject* n, ClassIdContainer* rContainer)
    {
        Module1.AddClassId(rContainer, Module1.LevelTenObjectStaticClassId());
        Module1.AddClassId(rContainer, Module1.LevelElevenObjectStaticClassId());
        Module1.AddClassId(rContainer, Module1.LevelTwelveObjectStaticClassId());
        Module1.AddClassId(rContainer, Module1.LevelThirteenObjectStaticClassId());
        Module1.AddClassId(rContainer, Module1.PlainObjectStaticClassId());
        Module1.ObjectBaseAddClassIds((CJObjectBase*)n, rContainer);
    }

    /// <summary>
    /// Chain is eleven, twelve, thirteen, plain, base; IsLevelTenObject depends on it.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsLevelElevenObject(FlagsHolderB* n, uint classId)
    {
        bool result;
        if (classId == Module1.LevelElevenObjectStaticClassId())
        {
            result = true;
        }
        else
        {
            result = (classId == Module1.LevelTwelveObjectStaticClassId() || (classId == Module1.LevelThirteenObjectStaticClassId() || (classId == Module1.PlainObjectStaticClassId() || Module1.ObjectBaseIsKindOf((CJObjectBase*)n, classId))));
        }
        return result;
    }

    /// <summary>
    /// Same ids in the same order as IsLevelElevenObject.
    /// </summary>
    internal static unsafe void AddLevelElevenObjectClassIds(FlagsHolderB* n, ClassIdContainer* rContainer)
    {
        Module1.AddClassId(rContainer, Module1.LevelElevenObjectStaticClassId());
        Module1.AddClassId(rContainer, Module1.LevelTwelveObjectStaticClassId());
        Module1.AddClassId(rContainer, Module1.LevelThirteenObjectStaticClassId());
        Module1.AddClassId(rContainer, Module1.PlainObjectStaticClassId());
        Module1.ObjectBaseAddClassIds((CJObjectBase*)n, rContainer);
    }

    /// <summary>
    /// Chain is twelve, thirteen, plain, base.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsLevelTwelveObject(LevelTwelveObject* n, uint classId)
    {
        bool result;
        if (classId == Module1.LevelTwelveObjectStaticClassId())
        {
            result = true;
        }
        else
        {
            result = (classId == Module1.LevelThirteenObjectStaticClassId() || (classId == Module1.PlainObjectStaticClassId() || Module1.ObjectBaseIsKindOf((CJObjectBase*)n, classId)));
        }
        return result;
    }

    /// <summary>
    /// Mirrors IsLevelTwelveObject, then base ids.
    /// </summary>
    internal static unsafe void AddLevelTwelveObjectClassIds(LevelTwelveObject* n, ClassIdContainer* rContainer)
    {
        Module1.AddClassId(rContainer, Module1.LevelTwelveObjectStaticClassId());
        Module1.AddClassId(rContainer, Module1.LevelThirteenObjectStaticClassId());
        Module1.AddClassId(rContainer, Module1.PlainObjectStaticClassId());
        Module1.ObjectBaseAddClassIds((CJObjectBase*)n, rContainer);
    }

    /// <summary>
    /// Chain is thirteen, plain, base.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsLevelThirteenObject(LevelThirteenObject* n, uint classId)
    {
        bool result;
        if (classId == Module1.LevelThirteenObjectStaticClassId())
        {
            result = true;
        }
        else
        {
            result = (classId == Module1.PlainObjectStaticClassId() || Module1.ObjectBaseIsKindOf((CJObjectBase*)n, classId));
        }
        return result;
    }

    /// <summary>
    /// Own id, plain id, base ids.
    /// </summary>
    internal static unsafe void AddLevelThirteenObjectClassIds(LevelThirteenObject* n, ClassIdContainer* rContainer)
    {
        Module1.AddClassId(rContainer, Module1.LevelThirteenObjectStaticClassId());
        Module1.AddClassId(rContainer, Module1.PlainObjectStaticClassId());
        Module1.ObjectBaseAddClassIds((CJObjectBase*)n, rContainer);
    }

    /// <summary>
    /// Chain is fourteen, fifteen, sixteen, plain, base, all tested inline.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsLevelFourteenObject(LevelFourteenObject* n, uint classId)
    {
        bool result;
        if (classId == Module1.LevelFourteenObjectStaticClassId())
        {
            result = true;
        }
        else
        {
            result = (classId == Module1.LevelFifteenObjectStaticClassId() || (classId == Module1.LevelSixteenObjectStaticClassId() || (classId == Module1.PlainObjectStaticClassId() || Module1.ObjectBaseIsKindOf((CJObjectBase*)n, classId))));
        }
        return result;
    }

    /// <summary>
    /// Same four ids in test order, then base ids.
    /// </summary>
    internal static unsafe void AddLevelFourteenObjectClassIds(LevelFourteenObject* n, ClassIdContainer* rContainer)
    {
        Module1.AddClassId(rContainer, Module1.LevelFourteenObjectStaticClassId());
        Module1.AddClassId(rContainer, Module1.LevelFifteenObjectStaticClassId());
        Module1.AddClassId(rContainer, Module1.LevelSixteenObjectStaticClassId());
        Module1.AddClassId(rContainer, Module1.PlainObjectStaticClassId());
        Module1.ObjectBaseAddClassIds((CJObjectBase*)n, rContainer);
    }

    /// <summary>
    /// Chain is fifteen, sixteen, plain, base.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsLevelFifteenObject(LevelFifteenObject* n, uint classId)
    {
        bool result;
        if (classId == Module1.LevelFifteenObjectStaticClassId())
        {
            result = true;
        }
        else
        {
            result = (classId == Module1.LevelSixteenObjectStaticClassId() || (classId == Module1.PlainObjectStaticClassId() || Module1.ObjectBaseIsKindOf((CJObjectBase*)n, classId)));
        }
        return result;
    }

    /// <summary>
    /// Mirrors IsLevelFifteenObject.
    /// </summary>
    internal static unsafe void AddLevelFifteenObjectClassIds(LevelFifteenObject* n, ClassIdContainer* rContainer)
    {
        Module1.AddClassId(rContainer, Module1.LevelFifteenObjectStaticClassId());
        Module1.AddClassId(rContainer, Module1.LevelSixteenObjectStaticClassId());
        Module1.AddClassId(rContainer, Module1.PlainObjectStaticClassId());
        Module1.ObjectBaseAddClassIds((CJObjectBase*)n, rContainer);
    }

    /// <summary>
    /// Chain is sixteen, plain, base.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsLevelSixteenObject(LevelSixteenObject* n, uint classId)
    {
        bool result;
        if (classId == Module1.LevelSixteenObjectStaticClassId())
        {
            result = true;
        }
        else
        {
            result = (classId == Module1.PlainObjectStaticClassId() || Module1.ObjectBaseIsKindOf((CJObjectBase*)n, classId));
        }
        return result;
    }

    /// <summary>
    /// Own id, plain id, base ids.
    /// </summary>
    internal static unsafe void AddLevelSixteenObjectClassIds(LevelSixteenObject* n, ClassIdContainer* rContainer)
    {
        Module1.AddClassId(rContainer, Module1.LevelSixteenObjectStaticClassId());
        Module1.AddClassId(rContainer, Module1.PlainObjectStaticClassId());
        Module1.ObjectBaseAddClassIds((CJObjectBase*)n, rContainer);
    }

    /// <summary>
    /// Chain is seventeen, eighteen, seven, plain, base. It joins the level-five chain at seven, so
    /// both IsLevelSeventeenObject and IsLevelFiveObject accept LevelSevenObjectStaticClassId().
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsLevelSeventeenObject(EmbeddedListFactory* n, uint classId)
    {
        bool result;
        if (classId == Module1.LevelSeventeenObjectStaticClassId())
        {
            result = true;
        }
        else
        {
            result = (classId == Module1.LevelEighteenObjectStaticClassId() || (classId == Module1.LevelSevenObjectStaticClassId() || (classId == Module1.PlainObjectStaticClassId() || Module1.ObjectBaseIsKindOf((CJObjectBase*)n, classId))));
        }
        return result;
    }

    /// <summary>
    /// Same ids in the order IsLevelSeventeenObject compares them, including the shared level-seven
    /// id.
    /// </summary>
    internal static unsafe void AddLevelSeventeenObjectClassIds(EmbeddedListFactory* n, ClassIdContainer* rContainer)
    {
        Module1.AddClassId(rContainer, Module1.LevelSeventeenObjectStaticClassId());
        Module1.AddClassId(rContainer, Module1.LevelEighteenObjectStaticClassId());
        Module1.AddClassId(rContainer, Module1.LevelSevenObjectStaticClassId());
        Module1.AddClassId(rContainer, Module1.PlainObjectStaticClassId());
        Module1.ObjectBaseAddClassIds((CJObjectBase*)n, rContainer);
    }

    /// <summary>
    /// Chain is eighteen, seven, plain, base.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsLevelEighteenObject(EmbeddedJwList* n, uint classId)
    {
        bool result;
        if (classId == Module1.LevelEighteenObjectStaticClassId())
        {
            result = true;
        }
        else
        {
            result = (classId == Module1.LevelSevenObjectStaticClassId() || (classId == Module1.PlainObjectStaticClassId() || Module1.ObjectBaseIsKindOf((CJObjectBase*)n, classId)));
        }
        return result;
    }

    /// <summary>
    /// Mirrors IsLevelEighteenObject: eighteen, seven, plain, then base ids.
    /// </summary>
    internal static unsafe void AddLevelEighteenObjectClassIds(EmbeddedJwList* n, ClassIdContainer* rContainer)
    {
        Module1.AddClassId(rContainer, Module1.LevelEighteenObjectStaticClassId());
        Module1.AddClassId(rContainer, Module1.LevelSevenObjectStaticClassId());
        Module1.AddClassId(rContainer, Module1.PlainObjectStaticClassId());
        Module1.ObjectBaseAddClassIds((CJObjectBase*)n, rContainer);
    }

    /// <summary>
    /// Static id of the level-nineteen type.
    /// </summary>
    internal static unsafe uint LevelNineteenObjectClassId(JwListFactory* n)
    {
        return Module1.LevelNineteenObjectStaticClassId();
    }

    /// <summary>
    /// Checks its own id, then delegates to IsLevelTwentyObject for twenty, twenty-one, twenty-two,
    /// plain and base.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsLevelNineteenObject(JwListFactory* n, uint classId)
    {
        bool result;
        if (classId == Module1.LevelNineteenObjectStaticClassId())
        {
            result = true;
        }
        else
        {
            result = Module1.IsLevelTwentyObject((LevelTwentyObject*)n, classId);
        }
        return result;
    }

    /// <summary>
    /// Lists all five levels inline; it must agree with the chain IsLevelNineteenObject reaches
    /// through delegation.
    /// </summary>
    internal static unsafe void AddLevelNineteenObjectClassIds(JwListFactory* n, ClassIdContainer* rContainer)
    {
        Module1.AddClassId(rContainer, Module1.LevelNineteenObjectStaticClassId());
        Module1.AddClassId(rContainer, Module1.LevelTwentyObjectStaticClassId());
        Module1.AddClassId(rContainer, Module1.LevelTwentyOneObjectStaticClassId());
        Module1.AddClassId(rContainer, Module1.LevelTwentyTwoObjectStaticClassId());
        Module1.AddClassId(rContainer, Module1.PlainObjectStaticClassId());
        Module1.ObjectBaseAddClassIds((CJObjectBase*)n, rContainer);
    }

    /// <summary>
    /// Static id of the level-twenty type.
    /// </summary>
    internal static unsafe uint LevelTwentyObjectClassId(LevelTwentyObject* n)
    {
        return Module1.LevelTwentyObjectStaticClassId();
    }

    /// <summary>
    /// Chain is twenty, twenty-one, twenty-two, plain, base; IsLevelNineteenObject depends on it.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsLevelTwentyObject(LevelTwentyObject* n, uint classId)
    {
        bool result;
        if (classId == Module1.LevelTwentyObjectStaticClassId())
        {
            result = true;
        }
        else
        {
            result = (classId == Module1.LevelTwentyOneObjectStaticClassId() || (classId == Module1.LevelTwentyTwoObjectStaticClassId() || (classId == Module1.PlainObjectStaticClassId() || Module1.ObjectBaseIsKindOf((CJObjectBase*)n, classId))));
        }
        return result;
    }

    /// <summary>
    /// Same ids in the same order as IsLevelTwentyObject.
    /// </summary>
    internal static unsafe void AddLevelTwentyObjectClassIds(LevelTwentyObject* n, ClassIdContainer* rContainer)
    {
        Module1.AddClassId(rContainer, Module1.LevelTwentyObjectStaticClassId());
        Module1.AddClassId(rContainer, Module1.LevelTwentyOneObjectStaticClassId());
        Module1.AddClassId(rContainer, Module1.LevelTwentyTwoObjectStaticClassId());
        Module1.AddClassId(rContainer, Module1.PlainObjectStaticClassId());
        Module1.ObjectBaseAddClassIds((CJObjectBase*)n, rContainer);
    }

    /// <summary>
    /// Static id of the level-twenty-one type.
    /// </summary>
    internal static unsafe uint LevelTwentyOneObjectClassId(JwListCore* n)
    {
        return Module1.LevelTwentyOneObjectStaticClassId();
    }

    /// <summary>
    /// Chain is twenty-one, twenty-two, plain, base.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsLevelTwentyOneObject(JwListCore* n, uint classId)
    {
        bool result;
        if (classId == Module1.LevelTwentyOneObjectStaticClassId())
        {
            result = true;
        }
        else
        {
            result = (classId == Module1.LevelTwentyTwoObjectStaticClassId() || (classId == Module1.PlainObjectStaticClassId() || Module1.ObjectBaseIsKindOf((CJObjectBase*)n, classId)));
        }
        return result;
    }

    /// <summary>
    /// Mirrors IsLevelTwentyOneObject, then base ids.
    /// </summary>
    internal static unsafe void AddLevelTwentyOneObjectClassIds(JwListCore* n, ClassIdContainer* rContainer)
    {
        Module1.AddClassId(rContainer, Module1.LevelTwentyOneObjectStaticClassId());
        Module1.AddClassId(rContainer, Module1.LevelTwentyTwoObjectStaticClassId());
        Module1.AddClassId(rContainer, Module1.PlainObjectStaticClassId());
        Module1.ObjectBaseAddClassIds((CJObjectBase*)n, rContainer);
    }

    /// <summary>
    /// Static id of the level-twenty-two type.
    /// </summary>
    internal static unsafe uint LevelTwentyTwoObjectClassId(JwList* n)
    {
        return Module1.LevelTwentyTwoObjectStaticClassId();
    }

    /// <summary>
    /// Chain is twenty-two, plain, base.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsLevelTwentyTwoObject(JwList* n, uint classId)
    {
        bool result;
        if (classId == Module1.LevelTwentyTwoObjectStaticClassId())
        {
            result = true;
        }
        else
        {
            result = (classId == Module1.PlainObjectStaticClassId() || Module1.ObjectBaseIsKindOf((CJObjectBase*)n, classId));
        }
        return result;
    }

    /// <summary>
    /// Own id, plain id, base ids.
    /// </summary>
    internal static unsafe void AddLevelTwentyTwoObjectClassIds(JwList* n, ClassIdContainer* rContainer)
    {
        Module1.AddClassId(rContainer, Module1.LevelTwentyTwoObjectStaticClassId());
        Module1.AddClassId(rContainer, Module1.PlainObjectStaticClassId());
        Module1.ObjectBaseAddClassIds((CJObjectBase*)n, rContainer);
    }

    /// <summary>
    /// Chain is twenty-three, twenty-four, base, with no plain object step, like the level-eight
    /// chain.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsLevelTwentyThreeObject(LevelTwentyThreeObject* n, uint classId)
    {
        bool result;
        if (classId == Module1.LevelTwentyThreeObjectStaticClassId())
        {
            result = true;
        }
        else
        {
            result = (classId == Module1.LevelTwentyFourObjectStaticClassId() || Module1.ObjectBaseIsKindOf((CJObjectBase*)n, classId));
        }
        return result;
    }

    /// <summary>
    /// Own id, twenty-four's id, then base ids.
    /// </summary>
    internal static unsafe void AddLevelTwentyThreeObjectClassIds(LevelTwentyThreeObject* n, ClassIdContainer* rContainer)
    {
        Module1.AddClassId(rContainer, Module1.LevelTwentyThreeObjectStaticClassId());
        Module1.AddClassId(rContainer, Module1.LevelTwentyFourObjectStaticClassId());
        Module1.ObjectBaseAddClassIds((CJObjectBase*)n, rContainer);
    }

    /// <summary>
    /// Forwards to ObjectBaseDispatchMessage with the level raised by one, the same route as the
    /// level-eight dispatcher.
    /// </summary>
    internal static unsafe int DispatchLevelTwentyThreeObjectMessage(LevelTwentyThreeObject* n, CJObjectBase* rMsg, uint uMsgMapLevel)
    {
        return Module1.ObjectBaseDispatchMessage((CJObjectBase*)n, rMsg, uMsgMapLevel + 1U);
    }

    /// <summary>
    /// Own id, else the base.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsLevelTwentyFourObject(LevelTwentyFourObject* n, uint classId)
    {
        bool result;
        if (classId == Module1.LevelTwentyFourObjectStaticClassId())
        {
            result = true;
        }
        else
        {
            result = Module1.ObjectBaseIsKindOf((CJObjectBase*)n, classId);
        }
        return result;
    }

    internal static unsafe void AddLevelTwentyFourObjectClassIds(LevelTwentyFourObject* n, ClassIdContainer* rContainer)
    {
        Module1.AddClassId(rContainer, Module1.LevelTwentyFourObjectStaticClassId());
        Module1.ObjectBaseAddClassIds((CJObjectBase*)n, rContainer);
    }

    /// <summary>
    /// Checks its own id, then delegates to IsLevelTwentySixObject for twenty-six, twenty-seven,
    /// twenty-eight, plain and base.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsLevelTwentyFiveObject(LevelTwentyFiveObject* n, uint classId)
    {
        bool result;
        if (classId == Module1.LevelTwentyFiveObjectStaticClassId())
        {
            result = true;
        }
        else
        {
            result = Module1.IsLevelTwentySixObject((FlagsHolderC*)n, classId);
        }
        return result;
    }

    /// <summary>
    /// Lists all five levels inline, matching the delegated chain in IsLevelTwentyFiveObject.
    /// </summary>
    internal static unsafe void AddLevelTwentyFiveObjectClassIds(LevelTwentyFiveObject* n, ClassIdContainer* rContainer)
    {
        Module1.AddClassId(rContainer, Module1.LevelTwentyFiveObjectStaticClassId());
        Module1.AddClassId(rContainer, Module1.LevelTwentySixObjectStaticClassId());
        Module1.AddClassId(rContainer, Module1.LevelTwentySevenObjectStaticClassId());
        Module1.AddClassId(rContainer, Module1.LevelTwentyEightObjectStaticClassId());
        Module1.AddClassId(rContainer, Module1.PlainObjectStaticClassId());
        Module1.ObjectBaseAddClassIds((CJObjectBase*)n, rContainer);
    }

    /// <summary>
    /// Passes rMsg to ObjectDispatchMessage with the level raised by one, the same route the
    /// recognition object uses.
    /// </summary>
    internal static unsafe int DispatchLevelTwentyFiveObjectMessage(LevelTwentyFiveObject* n, CJObjectBase* rMsg, uint uMsgMapLevel)
    {
        return Module1.ObjectDispatchMessage((CJObject*)n, rMsg, uMsgMapLevel + 1U);
    }

    /// <summary>
    /// Chain is twenty-six, twenty-seven, twenty-eight, plain, base; IsLevelTwentyFiveObject
    /// depends on it.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsLevelTwentySixObject(FlagsHolderC* n, uint classId)
    {
        bool result;
        if (classId == Module1.LevelTwentySixObjectStaticClassId())
        {
            result = true;
        }
        else
        {
            result = (classId == Module1.LevelTwentySevenObjectStaticClassId() || (classId == Module1.LevelTwentyEightObjectStaticClassId() || (classId == Module1.PlainObjectStaticClassId() || Module1.ObjectBaseIsKindOf((CJObjectBase*)n, classId))));
        }
        return result;
    }

    /// <summary>
    /// Same ids in the same order as IsLevelTwentySixObject, then base ids.
    /// </summary>
    internal static unsafe void AddLevelTwentySixObjectClassIds(FlagsHolderC* n, ClassIdContainer* rContainer)
    {
        Module1.AddClassId(rContainer, Module1.LevelTwentySixObjectStaticClassId());
        Module1.AddClassId(rContainer, Module1.LevelTwentySevenObjectStaticClassId());
        Module1.AddClassId(rContainer, Module1.LevelTwentyEightObjectStaticClassId());
        Module1.AddClassId(rContainer, Module1.PlainObjectStaticClassId());
        Module1.ObjectBaseAddClassIds((CJObjectBase*)n, rContainer);
    }
}
