/*
 * Gives a family of native object types their class-id checks, plus COM, string and export-handler
 * helpers, all as static functions that take the object pointer as self. Most type groups pair a
 * Get function that returns one id, an Is function that compares a requested id with a fixed list
 * before falling back to dqu on the CJObjectBase view, and a Collect function that appends the
 * same list through drc and then calls dqv. The export handler's fields are read at fixed byte
 * offsets from self, and managed code is reached through a GCHandle stored at offset 40. The only
 * static state is the plugin pointer that SetPlugin writes.
 */
using System;
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
	/// <summary>
	/// self is never read, so any pointer, null included, yields the same bbp() result.
	/// </summary>
	internal static uint GetGuardedPtrDeletingClassId(CJMsgGuardedPtrDeleting* self)
	{
		return bbp();
	}

	/// <summary>
	/// The U1 attribute marshals the bool as one byte instead of the default four-byte Win32 BOOL.
	/// Because || short-circuits, dqu on the CJObjectBase view runs only when classId is not bbp().
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsGuardedPtrDeleting(CJMsgGuardedPtrDeleting* self, uint classId)
	{
		return classId == bbp() || dqu((CJObjectBase*)self, classId);
	}

	/// <summary>
	/// Appends exactly the id that IsGuardedPtrDeleting accepts before deferring to dqv. When an id
	/// is added to either function of a pair like this, add it to the other as well so the two
	/// lists stay in step.
	/// </summary>
	internal static void CollectGuardedPtrDeletingClassIds(CJMsgGuardedPtrDeleting* self, ClassIdContainer* rContainer)
	{
		drc(rContainer, bbp());
		dqv((CJObjectBase*)self, rContainer);
	}

	/// <summary>
	/// All teardown is delegated to dqt on the base view, and no field of the message is touched
	/// here.
	/// </summary>
	internal static void DestroyGuardedPtrDeleting(CJMsgGuardedPtrDeleting* self)
	{
		dqt((CJObjectBase*)self);
	}

	internal static uint GetContainerObjectInsertedClassId(CJMsgContainerObjectInserted* self)
	{
		return bca();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsContainerObjectInserted(CJMsgContainerObjectInserted* self, uint classId)
	{
		return classId == bca() || dqu((CJObjectBase*)self, classId);
	}

	internal static void CollectContainerObjectInsertedClassIds(CJMsgContainerObjectInserted* self, ClassIdContainer* rContainer)
	{
		drc(rContainer, bca());
		dqv((CJObjectBase*)self, rContainer);
	}

	internal static void DestroyContainerObjectInserted(CJMsgContainerObjectInserted* self)
	{
		dqt((CJObjectBase*)self);
	}

	internal static uint GetContainerObjectRemovedClassId(CJMsgContainerObjectRemoved* self)
	{
		return bcl();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsContainerObjectRemoved(CJMsgContainerObjectRemoved* self, uint classId)
	{
		return classId == bcl() || dqu((CJObjectBase*)self, classId);
	}

	internal static void CollectContainerObjectRemovedClassIds(CJMsgContainerObjectRemoved* self, ClassIdContainer* rContainer)
	{
		drc(rContainer, bcl());
		dqv((CJObjectBase*)self, rContainer);
	}

	internal static void DestroyContainerObjectRemoved(CJMsgContainerObjectRemoved* self)
	{
		dqt((CJObjectBase*)self);
	}

	/// <summary>
	/// bcw closes most of the id chains below, so a query for bcw succeeds directly on nearly every
	/// type in this file without reaching dqu.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsCoreObject(CJObject* self, uint classId)
	{
		return classId == bcw() || dqu((CJObjectBase*)self, classId);
	}

	internal static void CollectCoreObjectClassIds(CJObject* self, ClassIdContainer* rContainer)
	{
		drc(rContainer, bcw());
		dqv((CJObjectBase*)self, rContainer);
	}

	internal static uint GetExceptionObjectClassId(CJException* self)
	{
		return bdk();
	}

	/// <summary>
	/// Two ids match before dqu is consulted. A query for bcw fails the first comparison, succeeds
	/// on the second, and returns true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsExceptionObject(CJException* self, uint classId)
	{
		return classId == bdk()
			|| classId == bcw()
			|| dqu((CJObjectBase*)self, classId);
	}

	internal static void CollectExceptionObjectClassIds(CJException* self, ClassIdContainer* rContainer)
	{
		drc(rContainer, bdk());
		drc(rContainer, bcw());
		dqv((CJObjectBase*)self, rContainer);
	}

	internal static uint GetMemoryExceptionObjectClassId(CJMemException* self)
	{
		return bds();
	}

	/// <summary>
	/// The chain is bds, bdk, bcw, in the same order the collector below appends them. For example,
	/// a query for bdk is settled by the second comparison.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsMemoryExceptionObject(CJMemException* self, uint classId)
	{
		return classId == bds()
			|| classId == bdk()
			|| classId == bcw()
			|| dqu((CJObjectBase*)self, classId);
	}

	internal static void CollectMemoryExceptionObjectClassIds(CJMemException* self, ClassIdContainer* rContainer)
	{
		drc(rContainer, bds());
		drc(rContainer, bdk());
		drc(rContainer, bcw());
		dqv((CJObjectBase*)self, rContainer);
	}

	/// <summary>
	/// Clears only the first 32-bit word of the iterator base and returns self, so the call can be
	/// chained.
	/// </summary>
	internal static std._Iterator_base* ResetIteratorBase(std._Iterator_base* self)
	{
		*(int*)self = 0;
		return self;
	}

	/// <summary>
	/// Placement form: size is ignored and where is returned unchanged. No memory is obtained here,
	/// and the caller keeps ownership of the storage.
	/// </summary>
	internal static void* PlacementAllocate(uint size, void* where)
	{
		return where;
	}

	/// <summary>
	/// Matching no-op for the placement form; nothing is freed because PlacementAllocate never
	/// allocated anything.
	/// </summary>
	internal static void delete(void* memory, void* where)
	{
	}

	/// <summary>
	/// Both error types keep their message object at byte offset 12, so this function and
	/// GetRuntimeErrorMessage read the same field through dpf.
	/// </summary>
	internal static sbyte* GetLogicErrorMessage(std.logic_error* self)
	{
		return dpf((std.cn*)((nint)self + 12));
	}

	internal static sbyte* GetRuntimeErrorMessage(std.runtime_error* self)
	{
		return dpf((std.cn*)((nint)self + 12));
	}

	/// <summary>
	/// Appends bez, then bcw, then calls dqv. CollectExportActionHandlerClassIds calls this
	/// function, so any change here also changes that handler's list.
	/// </summary>
	internal static void CollectHiActionHandlerClassIds(CJHiActionHandler* self, ClassIdContainer* rContainer)
	{
		drc(rContainer, bez());
		drc(rContainer, bcw());
		dqv((CJObjectBase*)self, rContainer);
	}

	/// <summary>
	/// The four action hooks from here on are empty; every argument is accepted and ignored.
	/// </summary>
	internal static void OnUiActionStarted(CJHiActionHandler* self, VJUIAction* pAction)
	{
	}

	internal static void OnUiActionFinished(CJHiActionHandler* self, VJUIAction* pAction)
	{
	}

	internal static void OnHiActionStarted(CJHiActionHandler* self)
	{
	}

	internal static void OnHiActionStopped(CJHiActionHandler* self)
	{
	}

	/// <summary>
	/// An HRESULT is negative exactly when its severity bit is set, so only failure codes reach
	/// _com_issue_error, which throws. Success codes such as 0 or 1 return normally.
	/// </summary>
	internal static void ThrowIfComError(int hr)
	{
		if (hr < 0)
		{
			_com_issue_error(hr);
		}
	}

	/// <summary>
	/// The string data is shared, not copied. The data pointer in source's first word is stored
	/// into self, and the count at offset 8 of that data is raised atomically. A zero data pointer
	/// is copied without any increment.
	/// </summary>
	internal static _bstr_t* AssignBstr(_bstr_t* self, _bstr_t* source)
	{
		int data = *(int*)source;
		*(int*)self = data;
		if (data != 0)
		{
			InterlockedIncrement(data + 8);
		}
		return self;
	}

	/// <summary>
	/// Performs the same increment as AssignBstr, but for the data self already holds. A zero
	/// pointer leaves nothing to count.
	/// </summary>
	internal static void AddRefBstr(_bstr_t* self)
	{
		uint data = (uint)(*(int*)self);
		if (data != 0u)
		{
			InterlockedIncrement(data + 8u);
		}
	}

	/// <summary>
	/// The count lives at byte offset 8 of the data block. The value returned is read back after
	/// the interlocked increment, so a count of 1 becomes 2 and 2 is returned.
	/// </summary>
	internal static uint AddRefBstrData(_bstr_t.Data_t* self)
	{
		int* refCount = (int*)((nint)self + 8);
		InterlockedIncrement(refCount);
		return (uint)(*refCount);
	}

	/// <summary>
	/// VariantInit first puts self into the empty state. VariantCopy clears its destination before
	/// copying, and without the init it would try to release whatever bytes self held. A failing
	/// copy throws through _com_issue_error; on success self is returned for chaining.
	/// </summary>
	internal static _variant_t* AssignVariant(_variant_t* self, _variant_t* varSrc)
	{
		VariantInit((tagVARIANT*)self);
		int hr = VariantCopy((tagVARIANT*)self, (tagVARIANT*)varSrc);
		if (hr < 0)
		{
			_com_issue_error(hr);
		}
		return self;
	}

	/// <summary>
	/// Returns null, not an empty string, when dow(szString) is true. Otherwise the dox count goes
	/// to PtrToStringUni, which copies exactly that many UTF-16 units from the dos pointer. The
	/// text therefore needs no null terminator, and any embedded null characters are kept.
	/// </summary>
	internal static string ConvertQStringToString(QString* szString)
	{
		if (dow(szString))
		{
			return null;
		}
		QChar* chars = dos(szString);
		IntPtr buffer = new IntPtr((void*)chars);
		return Marshal.PtrToStringUni(buffer, (int)dox(szString));
	}

	internal static uint GetExportDialogInfoMessageClassId(CJMsgHiGetInformationForWGExportDialog* self)
	{
		return bhc();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsExportDialogInfoMessage(CJMsgHiGetInformationForWGExportDialog* self, uint classId)
	{
		return classId == bhc() || dqu((CJObjectBase*)self, classId);
	}

	internal static void CollectExportDialogInfoMessageClassIds(CJMsgHiGetInformationForWGExportDialog* self, ClassIdContainer* rContainer)
	{
		drc(rContainer, bhc());
		dqv((CJObjectBase*)self, rContainer);
	}

	internal static void DestroyExportDialogInfoMessage(CJMsgHiGetInformationForWGExportDialog* self)
	{
		dqt((CJObjectBase*)self);
	}

	internal static uint GetExportActionHandlerClassId(CJHiActionHandlerWGExport* self)
	{
		return bhn();
	}

	/// <summary>
	/// bhn is this handler's own id. bez and bcw are the ids that CollectHiActionHandlerClassIds
	/// appends after bhn.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsExportActionHandler(CJHiActionHandlerWGExport* self, uint classId)
	{
		return classId == bhn()
			|| classId == bez()
			|| classId == bcw()
			|| dqu((CJObjectBase*)self, classId);
	}

	/// <summary>
	/// Appends only bhn and reuses the base handler's collector for the rest, so bez, bcw and the
	/// dqv call all come from there.
	/// </summary>
	internal static void CollectExportActionHandlerClassIds(CJHiActionHandlerWGExport* self, ClassIdContainer* rContainer)
	{
		drc(rContainer, bhn());
		CollectHiActionHandlerClassIds((CJHiActionHandler*)self, rContainer);
	}

	/// <summary>
	/// Forwards to dqe one message-map level deeper than the level it was given; a call at level 0
	/// passes 1.
	/// </summary>
	internal static int DispatchExportActionMessage(CJHiActionHandlerWGExport* self, CJObjectBase* rMsg, uint uMsgMapLevel)
	{
		return dqe((CJObject*)self, rMsg, uMsgMapLevel + 1u);
	}

	/// <summary>
	/// Writes the static aqp that every caller shares. Each call overwrites the previous value, and
	/// a null argument is stored as given.
	/// </summary>
	internal static void SetPlugin(CJPlugin* pPlugin)
	{
		aqp = pPlugin;
	}

	/// <summary>
	/// The 32-bit word at self+40 holds a GCHandle in IntPtr form. FromIntPtr throws if that word
	/// is zero, and the cast throws if Target is not a WGExportHandlerWrapper. The float at rMsg+4
	/// is passed on as the progress value, and the function returns false in every case that
	/// completes.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool OnCorrectionSavingProgress(CJHiActionHandlerWGExport* self, CJHiMsgSavingCorrCBRecoProgress* rMsg)
	{
		IntPtr handlePtr = new IntPtr(*(int*)((nint)self + 40));
		GCHandle handle = GCHandle.FromIntPtr(handlePtr);
		((WGExportHandlerWrapper)handle.Target).FireProgressOfCurrentExportStep(*(float*)((nint)rMsg + 4));
		return false;
	}

	/// <summary>
	/// Takes the same path as OnCorrectionSavingProgress and reads the same two offsets, but from a
	/// different message type.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool OnVolumeSavingProgress(CJHiActionHandlerWGExport* self, CJHiMsgSavingVolCBRecoProgress* rMsg)
	{
		IntPtr handlePtr = new IntPtr(*(int*)((nint)self + 40));
		GCHandle handle = GCHandle.FromIntPtr(handlePtr);
		((WGExportHandlerWrapper)handle.Target).FireProgressOfCurrentExportStep(*(float*)((nint)rMsg + 4));
		return false;
	}

	/// <summary>
	/// Returns an interior pointer, not a copy. Offset 12 is the same address that
	/// RegisterExportHandler treats as a QGList, so both views share one storage area.
	/// </summary>
	internal static ExportSubobject* GetExportSubobject(CJHiActionHandlerWGExport* self)
	{
		return (ExportSubobject*)((nint)self + 12);
	}

	/// <summary>
	/// dpr is called only when dpu returns 0 for this handler pointer; any nonzero dpu result skips
	/// it.
	/// </summary>
	internal static void RegisterExportHandler(CJHiActionHandlerWGExport* self, JHiWGExportHandler* handler)
	{
		QGList* handlers = (QGList*)((nint)self + 12);
		if (dpu(handlers, (void*)handler) == 0u)
		{
			dpr(handlers, (void*)handler);
		}
	}

	/// <summary>
	/// Returns a pointer into the handler at offset 44, so an assignment through the result changes
	/// the handler's own string.
	/// </summary>
	internal static QString* GetExportFileName(CJHiActionHandlerWGExport* self)
	{
		return (QString*)((nint)self + 44);
	}

	/// <summary>
	/// Returns an interior pointer to the byte at offset 48. A write through it is seen by any code
	/// that later reads that field of the same handler.
	/// </summary>
	internal static bool* GetExportCancelFlag(CJHiActionHandlerWGExport* self)
	{
		return (bool*)((nint)self + 48);
	}

	/// <summary>
	/// Multiplies by 0.0009765625 (1/1024) twice after the long is promoted to double. For example,
	/// 1048576 gives 1.0 and 1572864 gives 1.5.
	/// </summary>
	internal static double BytesToMegabytes(long bytes)
	{
		return bytes * 0.0009765625 * 0.0009765625;
	}

	internal static uint GetExportStateObjectClassId(ExportStateObject* self)
	{
		return bty();
	}

	/// <summary>
	/// The four ids here are bty followed by ExportStateResult's chain of btz, bua, bcw. Unlike the
	/// job, package, batch, writer and reader objects, this function does not delegate to the
	/// smaller check, so both lists are maintained by hand.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsExportStateObject(ExportStateObject* self, uint classId)
	{
		return classId == bty()
			|| classId == btz()
			|| classId == bua()
			|| classId == bcw()
			|| dqu((CJObjectBase*)self, classId);
	}

	internal static void CollectExportStateObjectClassIds(ExportStateObject* self, ClassIdContainer* rContainer)
	{
		drc(rContainer, bty());
		drc(rContainer, btz());
		drc(rContainer, bua());
		drc(rContainer, bcw());
		dqv((CJObjectBase*)self, rContainer);
	}

	internal static uint GetExportStateResultClassId(ExportStateResult* self)
	{
		return btz();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsExportStateResult(ExportStateResult* self, uint classId)
	{
		return classId == btz()
			|| classId == bua()
			|| classId == bcw()
			|| dqu((CJObjectBase*)self, classId);
	}

	internal static void CollectExportStateResultClassIds(ExportStateResult* self, ClassIdContainer* rContainer)
	{
		drc(rContainer, btz());
		drc(rContainer, bua());
		drc(rContainer, bcw());
		dqv((CJObjectBase*)self, rContainer);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsExportStateInfo(ExportStateInfo* self, uint classId)
	{
		return classId == bua()
			|| classId == bcw()
			|| dqu((CJObjectBase*)self, classId);
	}

	internal static void CollectExportStateInfoClassIds(ExportStateInfo* self, ClassIdContainer* rContainer)
	{
		drc(rContainer, bua());
		drc(rContainer, bcw());
		dqv((CJObjectBase*)self, rContainer);
	}

	/// <summary>
	/// bjb comes ahead of the ExportStateRecord chain (bub, bua, bcw), in the same order the
	/// collector below appends them.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsExportStateEvent(ExportStateEvent* self, uint classId)
	{
		return classId == bjb()
			|| classId == bub()
			|| classId == bua()
			|| classId == bcw()
			|| dqu((CJObjectBase*)self, classId);
	}

	internal static void CollectExportStateEventClassIds(ExportStateEvent* self, ClassIdContainer* rContainer)
	{
		drc(rContainer, bjb());
		drc(rContainer, bub());
		drc(rContainer, bua());
		drc(rContainer, bcw());
		dqv((CJObjectBase*)self, rContainer);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsExportStateRecord(ExportStateRecord* self, uint classId)
	{
		return classId == bub()
			|| classId == bua()
			|| classId == bcw()
			|| dqu((CJObjectBase*)self, classId);
	}

	internal static void CollectExportStateRecordClassIds(ExportStateRecord* self, ClassIdContainer* rContainer)
	{
		drc(rContainer, bub());
		drc(rContainer, bua());
		drc(rContainer, bcw());
		dqv((CJObjectBase*)self, rContainer);
	}

	internal static uint GetExportJobObjectClassId(ExportJobObject* self)
	{
		return buf();
	}

	/// <summary>
	/// Delegating to IsExportJobInfo makes the accepted set buf, bug, buh, bui, bcw plus dqu. That
	/// matches the five ids the collector appends, but the collector spells them out itself, so
	/// both functions must be edited together.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsExportJobObject(ExportJobObject* self, uint classId)
	{
		return classId == buf() || IsExportJobInfo((ExportJobInfo*)self, classId);
	}

	internal static void CollectExportJobObjectClassIds(ExportJobObject* self, ClassIdContainer* rContainer)
	{
		drc(rContainer, buf());
		drc(rContainer, bug());
		drc(rContainer, buh());
		drc(rContainer, bui());
		drc(rContainer, bcw());
		dqv((CJObjectBase*)self, rContainer);
	}

	internal static uint GetExportJobInfoClassId(ExportJobInfo* self)
	{
		return bug();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsExportJobInfo(ExportJobInfo* self, uint classId)
	{
		return classId == bug()
			|| classId == buh()
			|| classId == bui()
			|| classId == bcw()
			|| dqu((CJObjectBase*)self, classId);
	}

	internal static void CollectExportJobInfoClassIds(ExportJobInfo* self, ClassIdContainer* rContainer)
	{
		drc(rContainer, bug());
		drc(rContainer, buh());
		drc(rContainer, bui());
		drc(rContainer, bcw());
		dqv((CJObjectBase*)self, rContainer);
	}

	internal static uint GetExportJobRecordClassId(ExportJobRecord* self)
	{
		return buh();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsExportJobRecord(ExportJobRecord* self, uint classId)
	{
		return classId == buh()
			|| classId == bui()
			|| classId == bcw()
			|| dqu((CJObjectBase*)self, classId);
	}

	internal static void CollectExportJobRecordClassIds(ExportJobRecord* self, ClassIdContainer* rContainer)
	{
		drc(rContainer, buh());
		drc(rContainer, bui());
		drc(rContainer, bcw());
		dqv((CJObjectBase*)self, rContainer);
	}

	internal static uint GetExportJobSummaryClassId(ExportJobSummary* self)
	{
		return bui();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsExportJobSummary(ExportJobSummary* self, uint classId)
	{
		return classId == bui()
			|| classId == bcw()
			|| dqu((CJObjectBase*)self, classId);
	}

	internal static void CollectExportJobSummaryClassIds(ExportJobSummary* self, ClassIdContainer* rContainer)
	{
		drc(rContainer, bui());
		drc(rContainer, bcw());
		dqv((CJObjectBase*)self, rContainer);
	}

	/// <summary>
	/// Uses the same delegation pattern as the job object: bka first, then the whole
	/// ExportPackageInfo chain.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsExportPackageObject(ExportPackageObject* self, uint classId)
	{
		return classId == bka() || IsExportPackageInfo((ExportPackageInfo*)self, classId);
	}

	internal static void CollectExportPackageObjectClassIds(ExportPackageObject* self, ClassIdContainer* rContainer)
	{
		drc(rContainer, bka());
		drc(rContainer, buj());
		drc(rContainer, bun());
		drc(rContainer, buo());
		drc(rContainer, bcw());
		dqv((CJObjectBase*)self, rContainer);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsExportPackageInfo(ExportPackageInfo* self, uint classId)
	{
		return classId == buj()
			|| classId == bun()
			|| classId == buo()
			|| classId == bcw()
			|| dqu((CJObjectBase*)self, classId);
	}

	internal static void CollectExportPackageInfoClassIds(ExportPackageInfo* self, ClassIdContainer* rContainer)
	{
		drc(rContainer, buj());
		drc(rContainer, bun());
		drc(rContainer, buo());
		drc(rContainer, bcw());
		dqv((CJObjectBase*)self, rContainer);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsExportPackageRecord(ExportPackageRecord* self, uint classId)
	{
		return classId == bun()
			|| classId == buo()
			|| classId == bcw()
			|| dqu((CJObjectBase*)self, classId);
	}

	internal static void CollectExportPackageRecordClassIds(ExportPackageRecord* self, ClassIdContainer* rContainer)
	{
		drc(rContainer, bun());
		drc(rContainer, buo());
		drc(rContainer, bcw());
		dqv((CJObjectBase*)self, rContainer);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsExportPackageSummary(ExportPackageSummary* self, uint classId)
	{
		return classId == buo()
			|| classId == bcw()
			|| dqu((CJObjectBase*)self, classId);
	}

	internal static void CollectExportPackageSummaryClassIds(ExportPackageSummary* self, ClassIdContainer* rContainer)
	{
		drc(rContainer, buo());
		drc(rContainer, bcw());
		dqv((CJObjectBase*)self, rContainer);
	}

	/// <summary>
	/// The task chains end in but and bcw, the same tail that ClassIdContainer answers to.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsExportTaskObject(ExportTaskObject* self, uint classId)
	{
		return classId == bkt()
			|| classId == bup()
			|| classId == but()
			|| classId == bcw()
			|| dqu((CJObjectBase*)self, classId);
	}

	internal static void CollectExportTaskObjectClassIds(ExportTaskObject* self, ClassIdContainer* rContainer)
	{
		drc(rContainer, bkt());
		drc(rContainer, bup());
		drc(rContainer, but());
		drc(rContainer, bcw());
		dqv((CJObjectBase*)self, rContainer);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsExportTaskInfo(ExportTaskInfo* self, uint classId)
	{
		return classId == bup()
			|| classId == but()
			|| classId == bcw()
			|| dqu((CJObjectBase*)self, classId);
	}

	internal static void CollectExportTaskInfoClassIds(ExportTaskInfo* self, ClassIdContainer* rContainer)
	{
		drc(rContainer, bup());
		drc(rContainer, but());
		drc(rContainer, bcw());
		dqv((CJObjectBase*)self, rContainer);
	}

	/// <summary>
	/// rContainer in the collector below is a separate parameter, so a container can gather ids for
	/// itself or for a different container.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsClassIdContainer(ClassIdContainer* self, uint classId)
	{
		return classId == but()
			|| classId == bcw()
			|| dqu((CJObjectBase*)self, classId);
	}

	internal static void CollectClassIdContainerClassIds(ClassIdContainer* self, ClassIdContainer* rContainer)
	{
		drc(rContainer, but());
		drc(rContainer, bcw());
		dqv((CJObjectBase*)self, rContainer);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsExportBatchObject(ExportBatchObject* self, uint classId)
	{
		// bblj is checked first, and then IsExportBatchInfo supplies buu, buy, buz, bcw and the
		// dqu fallback.
		return classId == blj() || IsExportBatchInfo((ExportBatchInfo*)self, classId);
	}

	internal static void CollectExportBatchObjectClassIds(ExportBatchObject* self, ClassIdContainer* rContainer)
	{
		drc(rContainer, blj());
		drc(rContainer, buu());
		drc(rContainer, buy());
		drc(rContainer, buz());
		drc(rContainer, bcw());
		dqv((CJObjectBase*)self, rContainer);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsExportBatchInfo(ExportBatchInfo* self, uint classId)
	{
		return classId == buu()
			|| classId == buy()
			|| classId == buz()
			|| classId == bcw()
			|| dqu((CJObjectBase*)self, classId);
	}

	internal static void CollectExportBatchInfoClassIds(ExportBatchInfo* self, ClassIdContainer* rContainer)
	{
		drc(rContainer, buu());
		drc(rContainer, buy());
		drc(rContainer, buz());
		drc(rContainer, bcw());
		dqv((CJObjectBase*)self, rContainer);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsExportBatchRecord(ExportBatchRecord* self, uint classId)
	{
		return classId == buy()
			|| classId == buz()
			|| classId == bcw()
			|| dqu((CJObjectBase*)self, classId);
	}

	internal static void CollectExportBatchRecordClassIds(ExportBatchRecord* self, ClassIdContainer* rContainer)
	{
		drc(rContainer, buy());
		drc(rContainer, buz());
		drc(rContainer, bcw());
		dqv((CJObjectBase*)self, rContainer);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsExportBatchSummary(ExportBatchSummary* self, uint classId)
	{
		return classId == buz()
			|| classId == bcw()
			|| dqu((CJObjectBase*)self, classId);
	}

	internal static void CollectExportBatchSummaryClassIds(ExportBatchSummary* self, ClassIdContainer* rContainer)
	{
		drc(rContainer, buz());
		drc(rContainer, bcw());
		dqv((CJObjectBase*)self, rContainer);
	}

	/// <summary>
	/// Unlike most chains here, neither session function includes bcw. The object accepts bmc and
	/// bva, and the info type accepts only bva.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsExportSessionObject(ExportSessionObject* self, uint classId)
	{
		return classId == bmc()
			|| classId == bva()
			|| dqu((CJObjectBase*)self, classId);
	}

	internal static void CollectExportSessionObjectClassIds(ExportSessionObject* self, ClassIdContainer* rContainer)
	{
		drc(rContainer, bmc());
		drc(rContainer, bva());
		dqv((CJObjectBase*)self, rContainer);
	}

	/// <summary>
	/// Raises the level by one in the same way as the other dispatchers, but forwards to drb
	/// instead of dqe.
	/// </summary>
	internal static int DispatchExportSessionObjectMessage(ExportSessionObject* self, CJObjectBase* rMsg, uint uMsgMapLevel)
	{
		return drb((CJObjectBase*)self, rMsg, uMsgMapLevel + 1u);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsExportSessionInfo(ExportSessionInfo* self, uint classId)
	{
		return classId == bva() || dqu((CJObjectBase*)self, classId);
	}

	internal static void CollectExportSessionInfoClassIds(ExportSessionInfo* self, ClassIdContainer* rContainer)
	{
		drc(rContainer, bva());
		dqv((CJObjectBase*)self, rContainer);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsExportWriterObject(ExportWriterObject* self, uint classId)
	{
		// Mirrors the batch object: bmq first, then bve, bvi, bvj and bcw through
		// IsExportWriterInfo.
		return classId == bmq() || IsExportWriterInfo((ExportWriterInfo*)self, classId);
	}

	internal static void CollectExportWriterObjectClassIds(ExportWriterObject* self, ClassIdContainer* rContainer)
	{
		drc(rContainer, bmq());
		drc(rContainer, bve());
		drc(rContainer, bvi());
		drc(rContainer, bvj());
		drc(rContainer, bcw());
		dqv((CJObjectBase*)self, rContainer);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsExportWriterInfo(ExportWriterInfo* self, uint classId)
	{
		return classId == bve()
			|| classId == bvi()
			|| classId == bvj()
			|| classId == bcw()
			|| dqu((CJObjectBase*)self, classId);
	}

	internal static void CollectExportWriterInfoClassIds(ExportWriterInfo* self, ClassIdContainer* rContainer)
	{
		drc(rContainer, bve());
		drc(rContainer, bvi());
		drc(rContainer, bvj());
		drc(rContainer, bcw());
		dqv((CJObjectBase*)self, rContainer);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsExportWriterRecord(ExportWriterRecord* self, uint classId)
	{
		return classId == bvi()
			|| classId == bvj()
			|| classId == bcw()
			|| dqu((CJObjectBase*)self, classId);
	}

	internal static void CollectExportWriterRecordClassIds(ExportWriterRecord* self, ClassIdContainer* rContainer)
	{
		drc(rContainer, bvi());
		drc(rContainer, bvj());
		drc(rContainer, bcw());
		dqv((CJObjectBase*)self, rContainer);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsExportWriterSummary(ExportWriterSummary* self, uint classId)
	{
		return classId == bvj()
			|| classId == bcw()
			|| dqu((CJObjectBase*)self, classId);
	}

	internal static void CollectExportWriterSummaryClassIds(ExportWriterSummary* self, ClassIdContainer* rContainer)
	{
		drc(rContainer, bvj());
		drc(rContainer, bcw());
		dqv((CJObjectBase*)self, rContainer);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsExportReaderObject(ExportReaderObject* self, uint classId)
	{
		// bnj is checked first, and IsExportReaderInfo decides every other id, including the dqu
		// fallback.
		return classId == bnj() || IsExportReaderInfo((ExportReaderInfo*)self, classId);
	}

	internal static void CollectExportReaderObjectClassIds(ExportReaderObject* self, ClassIdContainer* rContainer)
	{
		drc(rContainer, bnj());
		drc(rContainer, bvk());
		drc(rContainer, bvo());
		drc(rContainer, bvp());
		drc(rContainer, bcw());
		dqv((CJObjectBase*)self, rContainer);
	}

	/// <summary>
	/// Uses the same level-plus-one forwarding to dqe as DispatchExportActionMessage; level 5
	/// becomes 6.
	/// </summary>
	internal static int DispatchExportReaderObjectMessage(ExportReaderObject* self, CJObjectBase* rMsg, uint uMsgMapLevel)
	{
		return dqe((CJObject*)self, rMsg, uMsgMapLevel + 1u);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsExportReaderInfo(ExportReaderInfo* self, uint classId)
	{
		return classId == bvk()
			|| classId == bvo()
			|| classId == bvp()
			|| classId == bcw()
			|| dqu((CJObjectBase*)self, classId);
	}

	internal static void CollectExportReaderInfoClassIds(ExportReaderInfo* self, ClassIdContainer* rContainer)
	{
		drc(rContainer, bvk());
		drc(rContainer, bvo());
		drc(rContainer, bvp());
		drc(rContainer, bcw());
		dqv((CJObjectBase*)self, rContainer);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsExportReaderRecord(ExportReaderRecord* self, uint classId)
	{
		return classId == bvo()
			|| classId == bvp()
			|| classId == bcw()
			|| dqu((CJObjectBase*)self, classId);
	}

	/// <summary>
	/// Appends the last three ids that CollectExportReaderObjectClassIds appends (bvo, bvp, bcw),
	/// in the same order, before calling dqv.
	/// </summary>
	internal static void CollectExportReaderRecordClassIds(ExportReaderRecord* self, ClassIdContainer* rContainer)
	{
		drc(rContainer, bvo());
		drc(rContainer, bvp());
		drc(rContainer, bcw());
		dqv((CJObjectBase*)self, rContainer);
	}
}
