/*
 * Low-level helpers that read and write fields of native objects at fixed byte offsets, plus the
 * startup and shutdown logic for a mixed managed and native module. Many accessors come in pairs
 * on one field at offset 4: the "…Pointer" form returns the slot's address so callers can
 * overwrite it, and the plain form reads the pointer stored there. The list helpers share one
 * layout, with begin, end and count at offsets 36, 40 and 44. LoadNativeModule increments
 * ModuleUseCount, runs InitializeModule and unwinds through CleanupAfterFailure if that fails;
 * domain exit decrements the same count and shuts native code down when it reaches zero. A GC
 * handle in each LanguageSupport slot carries the failure text reported on error, and a
 * reference-counted lock object must exist before the exit-callback lists are allocated.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Threading;
using CrtImplementationDetails;
using TordaDex.Geometry;
using std;

internal partial class Module1
{
	/// <summary>
	/// The four range and element hooks for the slice list have empty bodies, so moving, shifting,
	/// releasing or copying elements through them leaves memory unchanged.
	/// </summary>
	internal unsafe static void MoveRange(ListNode* self, CJHiVisGLSlice** pData, void* posStart, uint uCount)
	{
	}

	internal unsafe static void ShiftRange(ListNode* self, CJHiVisGLSlice** pData, void* posStartOld, uint uCount)
	{
	}

	internal unsafe static void ReleaseElement(ListNode* self, CJHiVisGLSlice** rData)
	{
	}

	internal unsafe static void CopyRange(ListNode* self, CJHiVisGLSlice** pDestData, CJHiVisGLSlice** pSrcData, uint uCount, [MarshalAs(UnmanagedType.U1)] bool bReverse)
	{
	}

	/// <summary>
	/// Count is a 32-bit value at offset 44; GetBeginPosition and GetEndPosition read offsets 36
	/// and 40, and ResetRangeSelf zeroes all three together.
	/// </summary>
	internal unsafe static uint GetCount(ListContainer* self)
	{
		return *(uint*)((ulong)self + (ulong)44L);
	}

	internal unsafe static void* GetBeginPosition(ListContainer* self)
	{
		return *(void**)((ulong)self + (ulong)36L);
	}

	internal unsafe static void* GetEndPosition(ListContainer* self)
	{
		return *(void**)((ulong)self + (ulong)40L);
	}

	/// <summary>
	/// Delegates the step to AdvanceToNext and returns its result unchanged; rPos and rElement are
	/// passed through as given.
	/// </summary>
	internal unsafe static void* NextElement(ListContainer* self, void** rPos, CJHiVisGLSlice** rElement)
	{
		return AdvanceToNext(self, rPos, rElement);
	}

	/// <summary>
	/// GetElementPointer resolves the slot through GetElementFromPosition, which dereferences rPos
	/// and does not read self.
	/// </summary>
	internal unsafe static CJHiVisGLSlice** GetElementPointer(ListContainer* self, void** rPos)
	{
		return GetElementFromPosition(self, rPos);
	}

	internal unsafe static CJHiVisGLSlice* GetElement(ListContainer* self, void** rPos)
	{
		return ReadElementAt(self, rPos);
	}

	internal unsafe static void EraseElement(ListContainer* self, CJHiVisGLSlice** rElemen)
	{
		RemoveElementAt(self, rElemen);
	}

	internal unsafe static void SwapPositions(ListContainer* self, void** rPos1, void** rPos2)
	{
		SwapElementsAt(self, rPos1, rPos2);
	}

	/// <summary>
	/// Copies a single 32-bit value from source to destination; uCount and bReverse are not read,
	/// so one element is moved whatever count is given.
	/// </summary>
	internal unsafe static void AssignElement(ListContainer* self, CJHiVisGLSlice** pDestData, CJHiVisGLSlice** pSrcData, uint uCount, [MarshalAs(UnmanagedType.U1)] bool bReverse)
	{
		*(int*)pDestData = *(int*)pSrcData;
	}

	/// <summary>
	/// Allocates a 52-byte block and builds it with ConstructContainer. flag is set on both normal
	/// paths, so the finally block frees the block only when ConstructContainer throws, and the
	/// allocation is not leaked. A null allocation yields a null result.
	/// </summary>
	internal unsafe static ListNode* CreateContainer(ClassLevel39* self)
	{
		ClassLevel39* ptr = (ClassLevel39*)@new(52u);
		bool flag = false;
		ClassLevel39* result;
		try
		{
			if (ptr != null)
			{
				result = ConstructContainer(ptr);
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
				delete((void*)ptr);
			}
		}
		return (ListNode*)result;
	}

	/// <summary>
	/// Equality compares the first 32 bits of each element as signed integers; ElementLessThan
	/// below compares the same bits as unsigned.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ElementsEqual(ClassLevel39* self, CJHiVisGLSlice** rElement1, CJHiVisGLSlice** rElement2)
	{
		return *(int*)rElement1 == *(int*)rElement2;
	}

	/// <summary>
	/// Unsigned order: a stored -1 (0xFFFFFFFF) compares greater than 1, whereas a signed compare
	/// would put it first.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ElementLessThan(ClassLevel39* self, CJHiVisGLSlice** rElement1, CJHiVisGLSlice** rElement2)
	{
		return (uint)(*(int*)rElement1) < (uint)(*(int*)rElement2);
	}

	/// <summary>
	/// Reports every position as enumerable; position is not read.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CanEnumerate(ListEnumerator* self, void* position)
	{
		return true;
	}

	internal unsafe static void* GetHeadPointer(ListEnumerator* self)
	{
		return GetBeginPointer(self);
	}

	internal unsafe static CJHiVisGLSlice* GetCurrentElement(ListEnumerator* self)
	{
		return GetIteratorCurrent(self);
	}

	/// <summary>
	/// GetRegion, GetActiveRegion and GetRegionAt all read the same pointer at offset 4;
	/// GetRegionPointer returns that slot's address.
	/// </summary>
	internal unsafe static VJHiDataDetailVolumeRegion* GetRegion(RegionHolder* self)
	{
		return *(VJHiDataDetailVolumeRegion**)((ulong)self + (ulong)4L);
	}

	internal unsafe static VJHiDataDetailVolumeRegion* GetActiveRegion(RegionHolder* self)
	{
		return *(VJHiDataDetailVolumeRegion**)((ulong)self + (ulong)4L);
	}

	internal unsafe static void ReleaseRegion(RegionHolder* self)
	{
	}

	internal unsafe static void ResetRegion(RegionHolder* self)
	{
	}

	/// <summary>
	/// Reads the region slot at offset 4 through GetRegionPointer and passes a non-null region to
	/// ReleaseDetailRegion; a null slot makes the call do nothing. The RegionOwner is read as a
	/// RegionHolder, so the two share this layout.
	/// </summary>
	internal unsafe static void DisposeRegion(RegionOwner* self)
	{
		if (*GetRegionPointer((RegionHolder*)self) != null)
		{
			ReleaseDetailRegion(*GetRegionPointer((RegionHolder*)self));
		}
	}

	/// <summary>
	/// Same null check as DisposeRegion, but the slot is read once through ptr and the region goes
	/// to DestroyDetailRegion.
	/// </summary>
	internal unsafe static void DisposeRegionHandle(RegionOwner* self)
	{
		VJHiDataDetailVolumeRegion** ptr = GetRegionPointer((RegionHolder*)self);
		if (*ptr != null)
		{
			DestroyDetailRegion(*ptr);
		}
	}

	internal unsafe static void DestroyRange(Point3D* _First, Point3D* _Last, PointAllocator* _Al)
	{
	}

	/// <summary>
	/// Deleting-destructor pattern: the destroy routine runs on every call, and bit 0 of flags
	/// decides whether the memory is also freed. For flags 1 or 3 the block is deleted; for 0 or 2
	/// only the destroy runs. self is returned either way, so after a freeing call it must not be
	/// dereferenced.
	/// </summary>
	internal unsafe static void* DestructAndFree(ClassLevel05* self, uint flags)
	{
		DestroyClassLevel05(self);
		if ((flags & 1u) != 0u)
		{
			delete((void*)self);
		}
		return (void*)self;
	}

	/// <summary>
	/// Same destroy-then-conditional-free rule as DestructAndFree, using DestroyClassLevel07.
	/// </summary>
	internal unsafe static void* DestructAndFreeFrame(ClassLevel07* self, uint flags)
	{
		DestroyClassLevel07(self);
		if ((flags & 1u) != 0u)
		{
			delete((void*)self);
		}
		return (void*)self;
	}

	/// <summary>
	/// Same rule again, using DestroyClassLevel09 before the bit 0 check.
	/// </summary>
	internal unsafe static void* DestructAndFreeHandle(ClassLevel09* self, uint flags)
	{
		DestroyClassLevel09(self);
		if ((flags & 1u) != 0u)
		{
			delete((void*)self);
		}
		return (void*)self;
	}

	/// <summary>
	/// Same rule again, using DestroyClassLevel41 before the bit 0 check.
	/// </summary>
	internal unsafe static void* DestructAndFreeSlot(ClassLevel41* self, uint flags)
	{
		DestroyClassLevel41(self);
		if ((flags & 1u) != 0u)
		{
			delete((void*)self);
		}
		return (void*)self;
	}

	/// <summary>
	/// Returns the address of the i-th double at offset i*8, so i=2 points 16 bytes past self. No
	/// bounds are checked.
	/// </summary>
	internal unsafe static double* GetValueAt(VectorData* self, int i)
	{
		return (double*)((ulong)i * (ulong)8L + (ulong)self);
	}

	/// <summary>
	/// Returns the address of the slot at offset 4, not the pointer inside it, so a caller can
	/// replace the stored settings pointer.
	/// </summary>
	internal unsafe static CJSettings.CJSettingsPriv** GetSettingsPointer(SettingsHolder* self)
	{
		return (CJSettings.CJSettingsPriv**)((ulong)self + (ulong)4L);
	}

	/// <summary>
	/// Rows are 32 bytes apart, four doubles each, so iRow=3 yields self+96 and that row's elements
	/// follow in 8-byte steps.
	/// </summary>
	internal unsafe static double* GetRowAt(MatrixData* self, int iRow)
	{
		return (double*)((ulong)iRow * (ulong)32L + (ulong)self);
	}

	internal unsafe static VJUICollection** GetCollectionPointer(CollectionHolder* self)
	{
		return (VJUICollection**)((ulong)self + (ulong)4L);
	}

	internal unsafe static VJHiPlan3DViewManager** GetManagerPointer(ViewManagerHolder* self)
	{
		return (VJHiPlan3DViewManager**)((ulong)self + (ulong)4L);
	}

	/// <summary>
	/// The plain form reads the pointer at offset 4; the …Pointer form right after it returns that
	/// slot's address for writing.
	/// </summary>
	internal unsafe static VJDataSlicedVolume* GetSlicedVolume(ClassLevel02* self)
	{
		return *(VJDataSlicedVolume**)((ulong)self + (ulong)4L);
	}

	internal unsafe static VJDataSlicedVolume** GetSlicedVolumePointer(ClassLevel02* self)
	{
		return (VJDataSlicedVolume**)((ulong)self + (ulong)4L);
	}

	internal unsafe static CJHiCgVolumeRendererManager* GetRendererManager(ClassLevel04* self)
	{
		return *(CJHiCgVolumeRendererManager**)((ulong)self + (ulong)4L);
	}

	internal unsafe static CJHiCgVolumeRendererManager** GetRendererManagerPointer(ClassLevel04* self)
	{
		return (CJHiCgVolumeRendererManager**)((ulong)self + (ulong)4L);
	}

	internal unsafe static VJDataPlane* GetDataPlane(ClassLevel06* self)
	{
		return *(VJDataPlane**)((ulong)self + (ulong)4L);
	}

	internal unsafe static VJDataPlane** GetDataPlanePointer(ClassLevel06* self)
	{
		return (VJDataPlane**)((ulong)self + (ulong)4L);
	}

	internal unsafe static CJMatrix4x4* GetMatrix(ClassLevel08* self)
	{
		return *(CJMatrix4x4**)((ulong)self + (ulong)4L);
	}

	internal unsafe static CJMatrix4x4** GetMatrixPointer(ClassLevel08* self)
	{
		return (CJMatrix4x4**)((ulong)self + (ulong)4L);
	}

	/// <summary>
	/// self is not read; rPos holds a pointer to the element slot, and one dereference yields that
	/// slot.
	/// </summary>
	internal unsafe static VJDataGeometricSlice** GetGeometricSlice(ClassLevel11* self, void** rPos)
	{
		return *(VJDataGeometricSlice***)rPos;
	}

	/// <summary>
	/// ClassLevel10 keeps four one-byte flags at offsets 48 to 51; any non-zero byte counts as set.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsFirstFlagSet(ClassLevel10* self)
	{
		return *(byte*)((ulong)self + (ulong)48L) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsSecondFlagSet(ClassLevel10* self)
	{
		return *(byte*)((ulong)self + (ulong)49L) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsThirdFlagSet(ClassLevel10* self)
	{
		return *(byte*)((ulong)self + (ulong)50L) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsFourthFlagSet(ClassLevel10* self)
	{
		return *(byte*)((ulong)self + (ulong)51L) != 0;
	}

	/// <summary>
	/// Copies the four flag bytes first, then copies the shared ClassLevel11 part through
	/// CopyRangeFrom, with both objects read as that type.
	/// </summary>
	internal unsafe static void CopyFlags(ClassLevel10* self, ClassLevel10* ptrList)
	{
		*(byte*)((ulong)self + (ulong)48L) = *(byte*)((ulong)ptrList + (ulong)48L);
		*(byte*)((ulong)self + (ulong)49L) = *(byte*)((ulong)ptrList + (ulong)49L);
		*(byte*)((ulong)self + (ulong)50L) = *(byte*)((ulong)ptrList + (ulong)50L);
		*(byte*)((ulong)self + (ulong)51L) = *(byte*)((ulong)ptrList + (ulong)51L);
		CopyRangeFrom((ClassLevel11*)self, (ClassLevel11*)ptrList);
	}

	internal unsafe static VJHiVis3D* GetVis3D(ClassLevel14* self)
	{
		return *(VJHiVis3D**)((ulong)self + (ulong)4L);
	}

	internal unsafe static VJHiVis3D** GetVis3DPointer(ClassLevel14* self)
	{
		return (VJHiVis3D**)((ulong)self + (ulong)4L);
	}

	internal unsafe static VJHiVisProjectControl** GetProjectControlPointer(ClassLevel21* self)
	{
		return (VJHiVisProjectControl**)((ulong)self + (ulong)4L);
	}

	internal unsafe static VJHiDataViewSyncVOI** GetViewSyncVoiPointer(ClassLevel24* self)
	{
		return (VJHiDataViewSyncVOI**)((ulong)self + (ulong)4L);
	}

	internal unsafe static VJHiDataViewSyncImplant** GetViewSyncImplantPointer(ClassLevel26* self)
	{
		return (VJHiDataViewSyncImplant**)((ulong)self + (ulong)4L);
	}

	internal unsafe static VJHiDataPanoramaRegion* GetPanoramaRegion(ClassLevel28* self)
	{
		return *(VJHiDataPanoramaRegion**)((ulong)self + (ulong)4L);
	}

	internal unsafe static VJHiDataPanoramaRegion** GetPanoramaRegionPointer(ClassLevel28* self)
	{
		return (VJHiDataPanoramaRegion**)((ulong)self + (ulong)4L);
	}

	internal unsafe static VJHiDataViewSyncWorld* GetViewSyncWorld(ClassLevel31* self)
	{
		return *(VJHiDataViewSyncWorld**)((ulong)self + (ulong)4L);
	}

	internal unsafe static VJHiDataViewSyncWorld** GetViewSyncWorldPointer(ClassLevel31* self)
	{
		return (VJHiDataViewSyncWorld**)((ulong)self + (ulong)4L);
	}

	internal unsafe static CJHiVisGLSlice* GetGLSlice(ClassLevel34* self)
	{
		return *(CJHiVisGLSlice**)((ulong)self + (ulong)4L);
	}

	internal unsafe static CJHiVisGLSlice** GetGLSlicePointer(ClassLevel34* self)
	{
		return (CJHiVisGLSlice**)((ulong)self + (ulong)4L);
	}

	internal unsafe static CJHiPlan3DViewManager** GetPlan3DManagerPointer(ClassLevel36* self)
	{
		return (CJHiPlan3DViewManager**)((ulong)self + (ulong)4L);
	}

	/// <summary>
	/// Like GetGeometricSlice, this ignores self and dereferences the position once to reach the
	/// element slot.
	/// </summary>
	internal unsafe static CJHiVisGLSlice** GetElementFromPosition(ListContainer* self, void** rPos)
	{
		return *(CJHiVisGLSlice***)rPos;
	}

	/// <summary>
	/// ClassLevel40 uses the same byte offsets, 50 and 51, for flags as ClassLevel10; any non-zero
	/// byte reads as true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsFlagSetAt50(ClassLevel40* self)
	{
		return *(byte*)((ulong)self + (ulong)50L) != 0;
	}

	/// <summary>
	/// Reads offset 36, the same begin field that GetBeginPosition reads on ListContainer.
	/// </summary>
	internal unsafe static void* GetBeginPointer(ListEnumerator* self)
	{
		return *(void**)((ulong)self + (ulong)36L);
	}

	internal unsafe static VJHiDataDetailVolumeRegion* GetRegionAt(RegionHolder* self)
	{
		return *(VJHiDataDetailVolumeRegion**)((ulong)self + (ulong)4L);
	}

	internal unsafe static VJHiDataDetailVolumeRegion** GetRegionPointer(RegionHolder* self)
	{
		return (VJHiDataDetailVolumeRegion**)((ulong)self + (ulong)4L);
	}

	/// <summary>
	/// The arguments are not read; the result is the default tag value.
	/// </summary>
	internal unsafe static _Nonscalar_ptr_iterator_tag MakeIteratorTag(Point3D** first, Point3D** last)
	{
		return default(_Nonscalar_ptr_iterator_tag);
	}

	internal unsafe static void DestroyRangeTagged(Point3D* _First, Point3D* _Last, PointAllocator* _Al, _Nonscalar_ptr_iterator_tag tag)
	{
	}

	/// <summary>
	/// Copies the three doubles at offsets 0, 8 and 16 from _Val into the storage at _Ptr. A null
	/// _Ptr returns without writing. flag is set on both exit paths, so the finally block frees the
	/// storage only if a read or write throws partway.
	/// </summary>
	internal unsafe static void ConstructElement(PointAllocator* self, Point3D* _Ptr, Point3D* _Val)
	{
		void* ptr = (void*)_Ptr;
		bool flag = false;
		try
		{
			if (_Ptr == null)
			{
				flag = true;
				return;
			}
			*(double*)_Ptr = *(double*)_Val;
			*(double*)((ulong)_Ptr + (ulong)8L) = *(double*)((ulong)_Val + (ulong)8L);
			*(double*)((ulong)_Ptr + (ulong)16L) = *(double*)((ulong)_Val + (ulong)16L);
			flag = true;
		}
		finally
		{
			if (!flag)
			{
				delete((void*)_Ptr, ptr);
			}
		}
	}

	/// <summary>
	/// Empty body; the three doubles need no teardown.
	/// </summary>
	internal unsafe static void DestroyElement(PointAllocator* self, Point3D* _Ptr)
	{
	}

	/// <summary>
	/// Zeroes the 32-bit fields at offsets 4 and 8, leaves offset 0 untouched, and returns self so
	/// the call can be chained.
	/// </summary>
	internal unsafe static CounterPair* ResetFields(CounterPair* self)
	{
		*(int*)((ulong)self + (ulong)4L) = 0;
		*(int*)((ulong)self + (ulong)8L) = 0;
		return self;
	}

	/// <summary>
	/// GetOwner and GetParent read the same pointer at offset 32, as do GetFirstChild and
	/// GetFirstSibling on ListNode.
	/// </summary>
	internal unsafe static ClassLevel12* GetOwner(ClassLevel12* self)
	{
		return *(ClassLevel12**)((ulong)self + (ulong)32L);
	}

	internal unsafe static ClassLevel12* GetParent(ClassLevel12* self)
	{
		return *(ClassLevel12**)((ulong)self + (ulong)32L);
	}

	/// <summary>
	/// Same reset as ResetFields on a different type: offsets 4 and 8 become 0 and self is
	/// returned.
	/// </summary>
	internal unsafe static ResettablePair* ResetPair(ResettablePair* self)
	{
		*(int*)((ulong)self + (ulong)4L) = 0;
		*(int*)((ulong)self + (ulong)8L) = 0;
		return self;
	}

	internal unsafe static ListNode* GetFirstChild(ListNode* self)
	{
		return *(ListNode**)((ulong)self + (ulong)32L);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsFlagSetAt51(ClassLevel40* self)
	{
		return *(byte*)((ulong)self + (ulong)51L) != 0;
	}

	/// <summary>
	/// Iterators hold the current point pointer at offset 4; GetIteratorValue and
	/// GetIteratorPointer read that same field.
	/// </summary>
	internal unsafe static Point3D* GetIteratorElement(PointIterator* _It)
	{
		return *(Point3D**)((ulong)_It + (ulong)4L);
	}

	internal unsafe static _Nonscalar_ptr_iterator_tag MakeIteratorTagFor(PointIterator* iterator, Point3D** pointer)
	{
		return default(_Nonscalar_ptr_iterator_tag);
	}

	/// <summary>
	/// Free-standing twin of ConstructElement: the three doubles are copied, a null destination is
	/// skipped, and the storage is freed only if the copy throws.
	/// </summary>
	internal unsafe static void ConstructElementAt(Point3D* _Ptr, Point3D* _Val)
	{
		void* ptr = (void*)_Ptr;
		bool flag = false;
		try
		{
			if (_Ptr == null)
			{
				flag = true;
				return;
			}
			*(double*)_Ptr = *(double*)_Val;
			*(double*)((ulong)_Ptr + (ulong)8L) = *(double*)((ulong)_Val + (ulong)8L);
			*(double*)((ulong)_Ptr + (ulong)16L) = *(double*)((ulong)_Val + (ulong)16L);
			flag = true;
		}
		finally
		{
			if (!flag)
			{
				delete((void*)_Ptr, ptr);
			}
		}
	}

	internal unsafe static void DestroyElementAt(Point3D* _Ptr)
	{
	}

	/// <summary>
	/// Runs no destroy step; it frees the point only when bit 0 of flags is set, then returns the
	/// pointer.
	/// </summary>
	internal unsafe static void* ScalarDeleteElement(Point3D* point, uint flags)
	{
		if ((flags & 1u) != 0u)
		{
			delete((void*)point);
		}
		return (void*)point;
	}

	/// <summary>
	/// Zeroes the begin, end and count fields at offsets 36, 40 and 44; ResetRangeSelf does the
	/// same on ListContainer, after which GetCount reads 0.
	/// </summary>
	internal unsafe static void ResetRange(ClassLevel11* self)
	{
		*(int*)((ulong)self + (ulong)36L) = 0;
		*(int*)((ulong)self + (ulong)40L) = 0;
		*(int*)((ulong)self + (ulong)44L) = 0;
	}

	internal unsafe static void ResetRangeSelf(ListContainer* self)
	{
		*(int*)((ulong)self + (ulong)36L) = 0;
		*(int*)((ulong)self + (ulong)40L) = 0;
		*(int*)((ulong)self + (ulong)44L) = 0;
	}

	internal unsafe static ListNode* GetFirstSibling(ListNode* self)
	{
		return *(ListNode**)((ulong)self + (ulong)32L);
	}

	/// <summary>
	/// tag is not read; the result matches GetIteratorElement.
	/// </summary>
	internal unsafe static Point3D* GetIteratorValue(PointIterator* _It, _Different_checked_iterator_base_type_tag tag)
	{
		return *(Point3D**)((ulong)_It + (ulong)4L);
	}

	/// <summary>
	/// Same flag rule as ScalarDeleteElement: bit 0 set frees the object, with no destroy step
	/// first.
	/// </summary>
	internal unsafe static void* DeleteWithFlag(GeometryObject* self, uint flags)
	{
		if ((flags & 1u) != 0u)
		{
			delete((void*)self);
		}
		return (void*)self;
	}

	internal unsafe static Point3D* GetIteratorPointer(PointIterator* self)
	{
		return *(Point3D**)((ulong)self + (ulong)4L);
	}

	/// <summary>
	/// uint.MaxValue marks the DllMain reason as unset; 1 and 0 are the process-attach and
	/// process-detach reasons tested below.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsDllMainReasonSet()
	{
		return __native_dllmain_reason != uint.MaxValue;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsProcessAttach()
	{
		return __native_dllmain_reason == 1;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsProcessDetach()
	{
		return __native_dllmain_reason == 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsVcclritReasonSet()
	{
		return __native_vcclrit_reason != uint.MaxValue;
	}

	/// <summary>
	/// True when no DllMain reason is recorded, when a vcclrit reason is recorded, or when the
	/// DllMain reason is neither attach nor detach. For example, reason 1 with no vcclrit reason
	/// gives false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool CanInitializeNative()
	{
		if (__native_dllmain_reason == uint.MaxValue)
		{
			return true;
		}
		if (__native_vcclrit_reason != uint.MaxValue)
		{
			return true;
		}
		return __native_dllmain_reason != 1 && __native_dllmain_reason != 0;
	}

	/// <summary>
	/// Keeps a boxed constant alive and returns 0; cookie is not read.
	/// </summary>
	internal unsafe static int NativeExitCallback(void* cookie)
	{
		GC.KeepAlive(int.MaxValue);
		return 0;
	}

	/// <summary>
	/// True when an exit callback exists and is not already running, or when native exit exists, is
	/// not running and the startup state is uninitialized.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool NeedsNativeShutdown()
	{
		return (HasExitCallback() && !ExitCallbackActive) || (HasNativeExit() && !NativeExitActive && __native_startup_state == __enative_startup_state.__uninitialized);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNativeInitialized()
	{
		return NativeInitialized;
	}

	/// <summary>
	/// Zeroing RetryCount makes OnAppDomainExit skip its work, since that handler acts only while
	/// RetryCount is non-zero.
	/// </summary>
	internal static void ResetAppExitRequested()
	{
		RetryCount = 0;
	}

	/// <summary>
	/// ProgressStep is the once-only guard that OnAppDomainExit sets to 1; clearing it lets the
	/// next domain-exit event run the handler body again.
	/// </summary>
	internal static void ResetExitCalled()
	{
		ProgressStep = 0;
	}

	internal static void ClearExitDispatched()
	{
		ExitDispatched = false;
	}

	internal static void ResetLoadProgress()
	{
		FinalProgress = Progress.State.NotRun;
	}

	internal static void ResetUnloadProgress()
	{
		PendingProgress = Progress.State.NotRun;
	}

	internal static void ResetSaveProgress()
	{
		CancelProgress = Progress.State.NotRun;
	}

	internal static void ResetInitProgress()
	{
		CurrentProgress = Progress.State.NotRun;
	}

	/// <summary>
	/// Writes the failure text into the GC handle held at support, then calls
	/// OnInitializationFailure; LoadNativeModule reports whatever text the slot holds when it
	/// builds its load exception.
	/// </summary>
	internal unsafe static void OnAppDomainInitFailed(LanguageSupport* support)
	{
		SetHandleTarget((GcHandleSlot*)support, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		OnInitializationFailure();
	}

	/// <summary>
	/// The failure text for this step is written first, then OnAppDomainExit is registered through
	/// RegisterDomainUnload.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static void OnUnloadRegistrationFailed(LanguageSupport* support)
	{
		SetHandleTarget((GcHandleSlot*)support, "The C++ module failed to load during registration for the unload events.\n");
		RegisterDomainUnload(new EventHandler(OnAppDomainExit));
	}

	internal static void RunAppExitCallback()
	{
		_app_exit_callback();
	}

	/// <summary>
	/// Runs the exit callback and clears ExitCallbackActive. The C runtime exit runs only while
	/// NeedsCExit is set; clearing that flag and marking startup uninitialized means a second call
	/// skips _cexit. NativeExitActive is cleared last and 0 is returned.
	/// </summary>
	internal unsafe static int NativeExitHandler(void* cookie)
	{
		_exit_callback();
		ExitCallbackActive = false;
		if (NeedsCExit)
		{
			_cexit();
			__native_startup_state = __enative_startup_state.__uninitialized;
			NeedsCExit = false;
		}
		NativeExitActive = false;
		return 0;
	}

	/// <summary>
	/// Runs at most once per ProgressStep reset: Interlocked.Exchange lets only the caller that
	/// swaps 0 to 1 proceed, even when events arrive on several threads, and nothing happens while
	/// RetryCount is 0. ModuleUseCount is decremented before the app exit callback, but native
	/// shutdown runs only when that decrement reached zero; with a count of 2, the first exit
	/// leaves 1 and skips RunNativeShutdown.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[PrePrepareMethod]
	internal static void OnAppDomainExit(object source, EventArgs arguments)
	{
		if (RetryCount != 0 && Interlocked.Exchange(ref ProgressStep, 1) == 0)
		{
			bool flag = Interlocked.Decrement(ref ModuleUseCount) == 0;
			_app_exit_callback();
			if (flag)
			{
				RunNativeShutdown();
			}
		}
	}

	/// <summary>
	/// Undoes the use-count increment made by LoadNativeModule, runs the app exit callback, and
	/// shuts native code down when the count reaches zero. A failure here is rethrown through
	/// ThrowModuleUnloadException with both the original load exception and the cleanup one; a
	/// non-Exception throw passes null for the second.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[DebuggerStepThrough]
	internal unsafe static void CleanupAfterFailure(LanguageSupport* support, Exception innerException)
	{
		try
		{
			bool flag = Interlocked.Decrement(ref ModuleUseCount) == 0;
			RunAppExitCallback();
			if (flag)
			{
				RunNativeShutdown();
			}
		}
		catch (Exception innerException2)
		{
			ThrowModuleUnloadException(innerException, innerException2);
		}
		catch
		{
			ThrowModuleUnloadException(innerException, null);
		}
	}

	/// <summary>
	/// The ModuleUseCount increment and the setting of flag sit in a finally block after an empty
	/// try, so inside the constrained region an asynchronous abort cannot split them. If
	/// InitializeModule fails, cleanup runs only when the increment happened, and the load
	/// exception carries the text currently in the handle slot, which the failure helpers above may
	/// have replaced.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[DebuggerStepThrough]
	internal unsafe static void LoadNativeModule(LanguageSupport* support)
	{
		bool flag = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			SetHandleTarget((GcHandleSlot*)support, "The C++ module failed to load.\n");
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				Interlocked.Increment(ref ModuleUseCount);
				flag = true;
			}
			InitializeModule(support);
		}
		catch (Exception innerException)
		{
			if (flag)
			{
				CleanupAfterFailure(support, innerException);
			}
			ThrowModuleLoadException(GetHandleTarget((GcHandleSlot*)support), innerException);
		}
		catch
		{
			if (flag)
			{
				CleanupAfterFailure(support, null);
			}
			ThrowModuleLoadException(GetHandleTarget((GcHandleSlot*)support), null);
		}
	}

	/// <summary>
	/// Allocates a GC handle into the slot at the start of support and returns support; this must
	/// come before any SetHandleTarget or GetHandleTarget call on it.
	/// </summary>
	internal unsafe static LanguageSupport* InitializeLanguageSupport(LanguageSupport* support)
	{
		AllocateHandle((GcHandleSlot*)support);
		return support;
	}

	/// <summary>
	/// Frees that handle and nulls the slot, so the support must be initialized again before reuse.
	/// </summary>
	internal unsafe static void ShutdownLanguageSupport(LanguageSupport* support)
	{
		FreeHandle((GcHandleSlot*)support);
	}

	/// <summary>
	/// GCHandle.Alloc(null) creates a normal handle with no target yet; the raw handle value goes
	/// into the slot's first pointer-sized field.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static GcHandleSlot* AllocateHandle(GcHandleSlot* slot)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
		*(void**)slot = intPtr.ToPointer();
		return slot;
	}

	/// <summary>
	/// Frees the handle and nulls the slot, so the slot no longer holds the freed handle's value.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static void FreeHandle(GcHandleSlot* slot)
	{
		IntPtr intPtr = new IntPtr(*(void**)slot);
		GCHandle handle = (GCHandle)intPtr;
		handle.Free();
		*(void**)slot = null;
	}

	/// <summary>
	/// Replaces the handle's target with text; the slot keeps the same handle value, so readers see
	/// the newest message.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static GcHandleSlot* SetHandleTarget(GcHandleSlot* slot, string text)
	{
		IntPtr intPtr = new IntPtr(*(void**)slot);
		GCHandle handle = (GCHandle)intPtr;
		handle.Target = text;
		return slot;
	}

	/// <summary>
	/// Casts the target back to string: a null target returns null, and a non-string target throws
	/// InvalidCastException.
	/// </summary>
	internal unsafe static string GetHandleTarget(GcHandleSlot* slot)
	{
		IntPtr intPtr = new IntPtr(*(void**)slot);
		GCHandle handle = (GCHandle)intPtr;
		return (string)handle.Target;
	}

	/// <summary>
	/// Returns the boxed GCHandle itself for SavedHandle, not its target, or null when nothing is
	/// saved.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static ValueType GetStoredValue()
	{
		if (SavedHandle != null)
		{
			IntPtr intPtr = new IntPtr(SavedHandle);
			return (ValueType)GCHandle.FromIntPtr(intPtr);
		}
		return null;
	}

	[DebuggerStepThrough]
	internal unsafe static void SetStoredValue(object value)
	{
		SavedHandle = null;
		StoreObject(value);
	}

	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsLockInitialized()
	{
		return GetStoredObject() != null;
	}

	/// <summary>
	/// Creates the lock object on first use and starts its count at 0; every call then adds one, so
	/// two calls leave SavedFlags at 2 and need two releases.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static void EnsureLockObject()
	{
		if (!IsLockInitialized())
		{
			object o = new object();
			SavedHandle = null;
			StoreObject(o);
			SavedFlags = 0;
		}
		SavedFlags++;
	}

	/// <summary>
	/// Drops one reference and releases the stored object when the count reaches zero;
	/// DecrementLockCount below has the same body.
	/// </summary>
	[DebuggerStepThrough]
	internal static void ReleaseLockRef()
	{
		SavedFlags--;
		if (SavedFlags == 0)
		{
			ReleaseStoredObject();
		}
	}

	/// <summary>
	/// EnterLock and ExitLock lock on the stored object and must be paired on one thread;
	/// Monitor.Exit throws SynchronizationLockException when the calling thread does not hold the
	/// lock.
	/// </summary>
	[DebuggerStepThrough]
	internal static void EnterLock()
	{
		Monitor.Enter(GetStoredObject());
	}

	[DebuggerStepThrough]
	internal static void ExitLock()
	{
		Monitor.Exit(GetStoredObject());
	}

	/// <summary>
	/// Enters only if the lock object exists and returns whether it did, so a caller knows whether
	/// a matching exit is needed.
	/// </summary>
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryEnterLockIfInitialized()
	{
		bool entered = false;
		if (IsLockInitialized())
		{
			Monitor.Enter(GetStoredObject());
			entered = true;
		}
		return entered;
	}

	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryExitLockIfInitialized()
	{
		bool exited = false;
		if (IsLockInitialized())
		{
			Monitor.Exit(GetStoredObject());
			exited = true;
		}
		return exited;
	}

	/// <summary>
	/// Adds a lock reference and reports whether the lock object is now present.
	/// </summary>
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool EnsureAndCheckLock()
	{
		EnsureLockObject();
		return IsLockInitialized();
	}

	[DebuggerStepThrough]
	internal static void DecrementLockCount()
	{
		SavedFlags--;
		if (SavedFlags == 0)
		{
			ReleaseStoredObject();
		}
	}

	/// <summary>
	/// Once the lock exists, allocates 128 bytes for an exit list of size 32, which is four bytes
	/// per slot. The begin pointer is stored encoded and end starts equal to begin, so the list
	/// starts empty. Returns 1 on success and 0 when the lock is missing; AllocHGlobal throws
	/// OutOfMemoryException rather than returning null.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static int _initatexit_m()
	{
		bool flag = true;
		int result = 0;
		if (EnsureAndCheckLock() == flag)
		{
			IntPtr intPtr = Marshal.AllocHGlobal(128);
			ExitListBegin = (delegate*<void>*)_encode_pointer(intPtr.ToPointer());
			ExitListEnd = ExitListBegin;
			ExitListSize = 32u;
			result = 1;
		}
		return result;
	}

	/// <summary>
	/// Same allocation for the app-domain exit list, except that 1 is returned even when the lock
	/// check fails.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static int _initatexit_app_domain()
	{
		bool flag = true;
		if (EnsureAndCheckLock() == flag)
		{
			IntPtr intPtr = Marshal.AllocHGlobal(128);
			__onexitbegin_app_domain = (delegate*<void>*)_encode_pointer(intPtr.ToPointer());
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = 32u;
		}
		return 1;
	}

	/// <summary>
	/// Returns the handle of the module that defines ThisModule; ResolveFunctionPointer resolves
	/// tokens against it.
	/// </summary>
	[DebuggerStepThrough]
	internal static ModuleHandle GetThisModuleHandle()
	{
		return typeof(ThisModule).Module.ModuleHandle;
	}

	/// <summary>
	/// Reads the passed value as a metadata method token, resolves it in this module, and returns
	/// that method's native entry point as a function pointer.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static delegate*<void*> ResolveFunctionPointer(delegate*<void*> methodToken)
	{
		IntPtr functionPointer = GetThisModuleHandle().ResolveMethodHandle((int)(void*)methodToken).GetFunctionPointer();
		return (delegate*<void*>)functionPointer.ToPointer();
	}
}
