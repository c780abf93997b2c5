/*
 * Provides runtime class identification, fixed-offset field access and small value-copy helpers
 * for native-layout structs reached through pointers. For each class type, GetClassId returns that
 * type's id. IsKindOf tests a requested id against the type's own id and its ancestor ids, then
 * most types defer to hfx on the CJObjectBase view. GetClassHierarchy passes the same ids to hgf,
 * most derived first, and then calls hfy. For each type, the IsKindOf comparisons and the hgf
 * calls must name the same ids, so a new ancestor has to be added to both. Field accessors read
 * and write at fixed byte offsets, so they depend on each struct's memory layout staying
 * unchanged.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// The offset counts doubles, not bytes: index 2 yields the address 16 bytes past self. The
	/// index is not range-checked, so it must lie within the vector's elements.
	/// </summary>
	internal static unsafe double* VectorElementAt(TordaDex.Geometry.bp* self, int index)
	{
		return (double*)self + index;
	}

	/// <summary>
	/// self is not read. The id comes from cby alone, so every instance returns the same value.
	/// </summary>
	internal static unsafe uint GetClassId(CJMsgGuardedPtrDeleting* self)
	{
		return cby();
	}

	/// <summary>
	/// The U1 marshalling sends the bool across the native boundary as a single byte. A match on
	/// the own id short-circuits, and any other id is decided by hfx on the base view.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsKindOf(CJMsgGuardedPtrDeleting* self, uint classId)
	{
		return classId == cby() || hfx((CJObjectBase*)self, classId);
	}

	/// <summary>
	/// The own id goes to hgf before hfy runs, so the container receives the most derived id first.
	/// </summary>
	internal static unsafe void GetClassHierarchy(CJMsgGuardedPtrDeleting* self, et* rContainer)
	{
		hgf(rContainer, cby());
		hfy((CJObjectBase*)self, rContainer);
	}

	/// <summary>
	/// Destruction is handed entirely to hfw through the CJObjectBase view. No fields of this type
	/// are touched here.
	/// </summary>
	internal static unsafe void Destroy(CJMsgGuardedPtrDeleting* self)
	{
		hfw((CJObjectBase*)self);
	}

	internal static unsafe uint GetClassId(CJMsgContainerObjectInserted* self)
	{
		return ccj();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsKindOf(CJMsgContainerObjectInserted* self, uint classId)
	{
		// This follows the same pattern as the guarded-pointer message: ccj is the only id
		// compared directly.
		return classId == ccj() || hfx((CJObjectBase*)self, classId);
	}

	internal static unsafe void GetClassHierarchy(CJMsgContainerObjectInserted* self, et* rContainer)
	{
		hgf(rContainer, ccj());
		hfy((CJObjectBase*)self, rContainer);
	}

	internal static unsafe void Destroy(CJMsgContainerObjectInserted* self)
	{
		hfw((CJObjectBase*)self);
	}

	internal static unsafe uint GetClassId(CJMsgContainerObjectRemoved* self)
	{
		return ccu();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsKindOf(CJMsgContainerObjectRemoved* self, uint classId)
	{
		return classId == ccu() || hfx((CJObjectBase*)self, classId);
	}

	internal static unsafe void GetClassHierarchy(CJMsgContainerObjectRemoved* self, et* rContainer)
	{
		hgf(rContainer, ccu());
		hfy((CJObjectBase*)self, rContainer);
	}

	internal static unsafe void Destroy(CJMsgContainerObjectRemoved* self)
	{
		hfw((CJObjectBase*)self);
	}

	/// <summary>
	/// cdk is the id this test uses for CJObject. It reappears as the last explicit id in most
	/// chains below, which is how those types answer true for CJObject without reaching hfx.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsKindOf(CJObject* self, uint classId)
	{
		return classId == cdk() || hfx((CJObjectBase*)self, classId);
	}

	internal static unsafe void GetClassHierarchy(CJObject* self, et* rContainer)
	{
		hgf(rContainer, cdk());
		hfy((CJObjectBase*)self, rContainer);
	}

	internal static unsafe uint GetClassId(CJException* self)
	{
		return cdu();
	}

	/// <summary>
	/// The own id comes first, then cdk, so a query for cdk() returns true on the second
	/// comparison.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsKindOf(CJException* self, uint classId)
	{
		return classId == cdu()
			|| classId == cdk()
			|| hfx((CJObjectBase*)self, classId);
	}

	internal static unsafe void GetClassHierarchy(CJException* self, et* rContainer)
	{
		hgf(rContainer, cdu());
		hgf(rContainer, cdk());
		hfy((CJObjectBase*)self, rContainer);
	}

	internal static unsafe uint GetClassId(CJMemException* self)
	{
		return cec();
	}

	/// <summary>
	/// There are three explicit levels. For example, IsKindOf(self, cdu()) fails the first
	/// comparison and returns true on the second.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsKindOf(CJMemException* self, uint classId)
	{
		return classId == cec()
			|| classId == cdu()
			|| classId == cdk()
			|| hfx((CJObjectBase*)self, classId);
	}

	/// <summary>
	/// The ids go out as cec, cdu, cdk, matching the comparison order in IsKindOf above.
	/// </summary>
	internal static unsafe void GetClassHierarchy(CJMemException* self, et* rContainer)
	{
		hgf(rContainer, cec());
		hgf(rContainer, cdu());
		hgf(rContainer, cdk());
		hfy((CJObjectBase*)self, rContainer);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsKindOf(CJPlugin* self, uint classId)
	{
		return classId == cek()
			|| classId == cdk()
			|| hfx((CJObjectBase*)self, classId);
	}

	internal static unsafe void GetClassHierarchy(CJPlugin* self, et* rContainer)
	{
		hgf(rContainer, cek());
		hgf(rContainer, cdk());
		hfy((CJObjectBase*)self, rContainer);
	}

	/// <summary>
	/// CJVisPlugin extends the CJPlugin chain (cek, cdk) by one id, cft.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsKindOf(CJVisPlugin* self, uint classId)
	{
		return classId == cft()
			|| classId == cek()
			|| classId == cdk()
			|| hfx((CJObjectBase*)self, classId);
	}

	internal static unsafe void GetClassHierarchy(CJVisPlugin* self, et* rContainer)
	{
		hgf(rContainer, cft());
		hgf(rContainer, cek());
		hgf(rContainer, cdk());
		hfy((CJObjectBase*)self, rContainer);
	}

	/// <summary>
	/// Copies three consecutive doubles. When self and other are the same address the copy is
	/// skipped. Returning self lets calls chain the way an assignment operator does.
	/// </summary>
	internal static unsafe TordaDex.Geometry.u* Assign(TordaDex.Geometry.u* self, TordaDex.Geometry.u* other)
	{
		if (self != other)
		{
			double* target = (double*)self;
			double* source = (double*)other;
			target[0] = source[0];
			target[1] = source[1];
			target[2] = source[2];
		}
		return self;
	}

	/// <summary>
	/// This is the two-double variant. If other holds (3.5, -1.0), self ends up holding (3.5, -1.0)
	/// and the same self pointer is returned.
	/// </summary>
	internal static unsafe TordaDex.Geometry.eu* Assign(TordaDex.Geometry.eu* self, TordaDex.Geometry.eu* other)
	{
		if (self != other)
		{
			double* target = (double*)self;
			double* source = (double*)other;
			target[0] = source[0];
			target[1] = source[1];
		}
		return self;
	}

	/// <summary>
	/// CJHiVis adds cgx on top of the CJVisPlugin chain of cft, cek and cdk.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsKindOf(CJHiVis* self, uint classId)
	{
		return classId == cgx()
			|| classId == cft()
			|| classId == cek()
			|| classId == cdk()
			|| hfx((CJObjectBase*)self, classId);
	}

	internal static unsafe void GetClassHierarchy(CJHiVis* self, et* rContainer)
	{
		hgf(rContainer, cgx());
		hgf(rContainer, cft());
		hgf(rContainer, cek());
		hgf(rContainer, cdk());
		hfy((CJObjectBase*)self, rContainer);
	}

	/// <summary>
	/// Zoom is stored as a double at byte offset 416. GetZoom reads the same slot, so the two
	/// offsets must change together.
	/// </summary>
	internal static unsafe void SetZoom(CJHiVis* self, double dZoom)
	{
		*(double*)((byte*)self + 416) = dZoom;
	}

	internal static unsafe double GetZoom(CJHiVis* self)
	{
		return *(double*)((byte*)self + 416);
	}

	/// <summary>
	/// The pan is the two doubles at byte offsets 424 and 432, directly after the zoom. If vPan
	/// already points at that storage, nothing is copied.
	/// </summary>
	internal static unsafe void SetPan(CJHiVis* self, TordaDex.Geometry.eu* vPan)
	{
		TordaDex.Geometry.eu* pan = (TordaDex.Geometry.eu*)((byte*)self + 424);
		if (pan != vPan)
		{
			double* target = (double*)pan;
			double* source = (double*)vPan;
			target[0] = source[0];
			target[1] = source[1];
		}
	}

	/// <summary>
	/// Fills the caller-supplied result from the stored pan and returns that same pointer, so
	/// result must have room for two doubles.
	/// </summary>
	internal static unsafe TordaDex.Geometry.eu* GetPan(CJHiVis* self, TordaDex.Geometry.eu* result)
	{
		double* target = (double*)result;
		target[0] = *(double*)((byte*)self + 424);
		target[1] = *(double*)((byte*)self + 432);
		return result;
	}

	internal static unsafe uint GetClassId(CJHiVisGL* self)
	{
		return chj();
	}

	/// <summary>
	/// Only chj and cgx are compared here. The CJVisPlugin test covers cft, cek, cdk and hfx.
	/// Together they give the same set as CJHiVis plus chj.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsKindOf(CJHiVisGL* self, uint classId)
	{
		return classId == chj()
			|| classId == cgx()
			|| IsKindOf((CJVisPlugin*)self, classId);
	}

	/// <summary>
	/// Adds chj first. The CJHiVis hierarchy then supplies cgx, cft, cek, cdk and the hfy call, in
	/// that order.
	/// </summary>
	internal static unsafe void GetClassHierarchy(CJHiVisGL* self, et* rContainer)
	{
		hgf(rContainer, chj());
		GetClassHierarchy((CJHiVis*)self, rContainer);
	}

	/// <summary>
	/// Gets the data plane by passing the address at byte offset 816 of the slice, viewed as jw, to
	/// fou.
	/// </summary>
	internal static unsafe VJDataPlane* GetDataPlane(CJHiVisGLSlice* self)
	{
		return fou((jw*)((byte*)self + 816));
	}

	internal static unsafe uint GetClassId(CJHiVisGLPerspective* self)
	{
		return cie();
	}

	/// <summary>
	/// cie and chj are compared here, and the CJHiVis test covers the remaining ancestors. For
	/// chj(), the second comparison returns true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsKindOf(CJHiVisGLPerspective* self, uint classId)
	{
		return classId == cie()
			|| classId == chj()
			|| IsKindOf((CJHiVis*)self, classId);
	}

	/// <summary>
	/// All six ids are spelled out here rather than delegated. They must stay in step with the ids
	/// IsKindOf above reaches through CJHiVis.
	/// </summary>
	internal static unsafe void GetClassHierarchy(CJHiVisGLPerspective* self, et* rContainer)
	{
		hgf(rContainer, cie());
		hgf(rContainer, chj());
		hgf(rContainer, cgx());
		hgf(rContainer, cft());
		hgf(rContainer, cek());
		hgf(rContainer, cdk());
		hfy((CJObjectBase*)self, rContainer);
	}

	internal static unsafe uint GetClassId(VJVisGLCommon* self)
	{
		return cip();
	}

	/// <summary>
	/// cip is compared before cie and chj. The CJHiVis test then handles cgx and below.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsKindOf(VJVisGLCommon* self, uint classId)
	{
		return classId == cip()
			|| classId == cie()
			|| classId == chj()
			|| IsKindOf((CJHiVis*)self, classId);
	}

	/// <summary>
	/// After cip, delegating to the perspective hierarchy supplies the other six ids and the hfy
	/// call.
	/// </summary>
	internal static unsafe void GetClassHierarchy(VJVisGLCommon* self, et* rContainer)
	{
		hgf(rContainer, cip());
		GetClassHierarchy((CJHiVisGLPerspective*)self, rContainer);
	}

	/// <summary>
	/// The render-data, overlay-button and hardware-volume messages below repeat the message
	/// pattern: one own id, with hfx, hgf, hfy and hfw on the CJObjectBase view.
	/// </summary>
	internal static unsafe uint GetClassId(CJMsgCommonGLVisBeginRenderData* self)
	{
		return cjd();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsKindOf(CJMsgCommonGLVisBeginRenderData* self, uint classId)
	{
		return classId == cjd() || hfx((CJObjectBase*)self, classId);
	}

	internal static unsafe void GetClassHierarchy(CJMsgCommonGLVisBeginRenderData* self, et* rContainer)
	{
		hgf(rContainer, cjd());
		hfy((CJObjectBase*)self, rContainer);
	}

	internal static unsafe void Destroy(CJMsgCommonGLVisBeginRenderData* self)
	{
		hfw((CJObjectBase*)self);
	}

	internal static unsafe uint GetClassId(CJMsgCommonGLVisEndRenderData* self)
	{
		return cjo();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsKindOf(CJMsgCommonGLVisEndRenderData* self, uint classId)
	{
		return classId == cjo() || hfx((CJObjectBase*)self, classId);
	}

	internal static unsafe void GetClassHierarchy(CJMsgCommonGLVisEndRenderData* self, et* rContainer)
	{
		hgf(rContainer, cjo());
		hfy((CJObjectBase*)self, rContainer);
	}

	internal static unsafe void Destroy(CJMsgCommonGLVisEndRenderData* self)
	{
		hfw((CJObjectBase*)self);
	}

	internal static unsafe uint GetClassId(CJMsgCommonGLVisRenderOverlayButtons* self)
	{
		return cjz();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsKindOf(CJMsgCommonGLVisRenderOverlayButtons* self, uint classId)
	{
		return classId == cjz() || hfx((CJObjectBase*)self, classId);
	}

	internal static unsafe void GetClassHierarchy(CJMsgCommonGLVisRenderOverlayButtons* self, et* rContainer)
	{
		hgf(rContainer, cjz());
		hfy((CJObjectBase*)self, rContainer);
	}

	internal static unsafe void Destroy(CJMsgCommonGLVisRenderOverlayButtons* self)
	{
		hfw((CJObjectBase*)self);
	}

	internal static unsafe uint GetClassId(CJMsgInitializeHardwareVolumeRendering* self)
	{
		return ckv();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsKindOf(CJMsgInitializeHardwareVolumeRendering* self, uint classId)
	{
		// ckv is the only id compared. Any other id, including cdk, is decided by hfx.
		return classId == ckv() || hfx((CJObjectBase*)self, classId);
	}

	internal static unsafe void GetClassHierarchy(CJMsgInitializeHardwareVolumeRendering* self, et* rContainer)
	{
		hgf(rContainer, ckv());
		hfy((CJObjectBase*)self, rContainer);
	}

	internal static unsafe void Destroy(CJMsgInitializeHardwareVolumeRendering* self)
	{
		hfw((CJObjectBase*)self);
	}

	internal static unsafe uint GetClassId(CJMsgDestroyHardwareVolumeRendering* self)
	{
		return clg();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsKindOf(CJMsgDestroyHardwareVolumeRendering* self, uint classId)
	{
		return classId == clg() || hfx((CJObjectBase*)self, classId);
	}

	internal static unsafe void GetClassHierarchy(CJMsgDestroyHardwareVolumeRendering* self, et* rContainer)
	{
		hgf(rContainer, clg());
		hfy((CJObjectBase*)self, rContainer);
	}

	internal static unsafe void Destroy(CJMsgDestroyHardwareVolumeRendering* self)
	{
		hfw((CJObjectBase*)self);
	}

	internal static unsafe uint GetClassId(VJHiVis3D* self)
	{
		return clr();
	}

	/// <summary>
	/// The chain runs clr, cip, cie, chj, and then CJHiVis covers cgx downward.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsKindOf(VJHiVis3D* self, uint classId)
	{
		return classId == clr()
			|| classId == cip()
			|| classId == cie()
			|| classId == chj()
			|| IsKindOf((CJHiVis*)self, classId);
	}

	internal static unsafe void GetClassHierarchy(VJHiVis3D* self, et* rContainer)
	{
		hgf(rContainer, clr());
		hgf(rContainer, cip());
		GetClassHierarchy((CJHiVisGLPerspective*)self, rContainer);
	}

	internal static unsafe uint GetClassId(CJHiVis3D* self)
	{
		return cme();
	}

	/// <summary>
	/// Only cme is compared here, and everything else goes through the VJHiVis3D test. A change to
	/// that chain therefore carries over to this type.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsKindOf(CJHiVis3D* self, uint classId)
	{
		return classId == cme() || IsKindOf((VJHiVis3D*)self, classId);
	}

	/// <summary>
	/// Lists cme, clr and cip, then reuses the perspective hierarchy for the remaining ids and hfy.
	/// </summary>
	internal static unsafe void GetClassHierarchy(CJHiVis3D* self, et* rContainer)
	{
		hgf(rContainer, cme());
		hgf(rContainer, clr());
		hgf(rContainer, cip());
		GetClassHierarchy((CJHiVisGLPerspective*)self, rContainer);
	}

	/// <summary>
	/// Forwards the message to hff through the CJHiVisGLPerspective view with the map level raised
	/// by one, so level 0 arrives as 1. hff's result is returned unchanged. In uint arithmetic,
	/// uint.MaxValue would wrap to 0.
	/// </summary>
	internal static unsafe int HandleMessage(CJHiVis3D* self, CJObjectBase* rMsg, uint uMsgMapLevel)
	{
		return hff((CJHiVisGLPerspective*)self, rMsg, uMsgMapLevel + 1u);
	}

	/// <summary>
	/// Works like the slice's GetDataPlane, but from byte offset 960.
	/// </summary>
	internal static unsafe VJDataPlane* GetDataPlane(CJHiVis3D* self)
	{
		return fou((jw*)((byte*)self + 960));
	}

	/// <summary>
	/// Stores the flag at byte offset 984. IsOffscreenRenderingActive reads this same byte.
	/// </summary>
	internal static unsafe void SetActive(CJHiVis3D* self, [MarshalAs(UnmanagedType.U1)] bool active)
	{
		*(bool*)((byte*)self + 984) = active;
	}

	/// <summary>
	/// hgj receives 0.0 as its fourth argument and the caller's result and pbOk pointers. The
	/// method hands back the same result pointer.
	/// </summary>
	internal static unsafe TordaDex.Geometry.u* WidgetToWorld(CJHiVis3D* self, TordaDex.Geometry.u* result, TordaDex.Geometry.eu* vPosWidget, bool* pbOk)
	{
		hgj((CJHiVisGL*)self, result, vPosWidget, 0d, pbOk);
		return result;
	}

	/// <summary>
	/// Mirrors WidgetToWorld through hgk, with 0 as the fourth argument.
	/// </summary>
	internal static unsafe TordaDex.Geometry.eu* WorldToWidget(CJHiVis3D* self, TordaDex.Geometry.eu* result, TordaDex.Geometry.u* vPosWorld, bool* pbOk)
	{
		hgk((CJHiVisGL*)self, result, vPosWorld, 0, pbOk);
		return result;
	}

	/// <summary>
	/// Float counterpart of the three-double Assign: it copies three consecutive floats, 12 bytes
	/// in all.
	/// </summary>
	internal static unsafe TordaDex.Geometry.ew* Assign(TordaDex.Geometry.ew* self, TordaDex.Geometry.ew* other)
	{
		if (self != other)
		{
			float* target = (float*)self;
			float* source = (float*)other;
			target[0] = source[0];
			target[1] = source[1];
			target[2] = source[2];
		}
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool UseSmallVolume(CJHiVis3D* self)
	{
		// The 32-bit int at byte offset 988 is turned into a GCHandle, and its target is cast to
		// FrameTimeQualityControl. A valid handle must already be stored there, and a target of
		// another type would throw InvalidCastException.
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)((byte*)self + 988)));
		return ((A10Proto.VisualizationCommon.FrameTimeQualityControl)handle.Target).UseSmallVolume;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsUpdatePending(CJHiVis3D* self)
	{
		// Any nonzero byte at offset 972 counts as pending.
		return *((byte*)self + 972) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsOffscreenRenderingActive(CJHiVis3D* self)
	{
		// Reads the same handle as UseSmallVolume. The result is true only when the controller's
		// OffscreenActive is true and the byte SetActive writes at 984 is zero.
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)((byte*)self + 988)));
		var qualityControl = (A10Proto.VisualizationCommon.FrameTimeQualityControl)handle.Target;
		return qualityControl.OffscreenActive && *((byte*)self + 984) == 0;
	}

	/// <summary>
	/// Clears the byte at offset 972, so IsUpdatePending returns false afterwards.
	/// </summary>
	internal static unsafe void ClearUpdatePending(CJHiVis3D* self, [MarshalAs(UnmanagedType.U1)] bool active)
	{
		*((byte*)self + 972) = 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsKindOf(fh* self, uint classId)
	{
		// fh adds cny on top of fi's chain, so fi's test covers dqf, dqj, dqk, cdk and hfx.
		return classId == cny() || IsKindOf((fi*)self, classId);
	}

	/// <summary>
	/// fi's four ids are written out here after cny instead of calling fi's GetClassHierarchy. Both
	/// lists must change together.
	/// </summary>
	internal static unsafe void GetClassHierarchy(fh* self, et* rContainer)
	{
		hgf(rContainer, cny());
		hgf(rContainer, dqf());
		hgf(rContainer, dqj());
		hgf(rContainer, dqk());
		hgf(rContainer, cdk());
		hfy((CJObjectBase*)self, rContainer);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsKindOf(fi* self, uint classId)
	{
		// fi, fj and fk nest: each later type drops the leading id of the one before, down to dqk
		// and cdk.
		return classId == dqf()
			|| classId == dqj()
			|| classId == dqk()
			|| classId == cdk()
			|| hfx((CJObjectBase*)self, classId);
	}

	internal static unsafe void GetClassHierarchy(fi* self, et* rContainer)
	{
		hgf(rContainer, dqf());
		hgf(rContainer, dqj());
		hgf(rContainer, dqk());
		hgf(rContainer, cdk());
		hfy((CJObjectBase*)self, rContainer);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsKindOf(fj* self, uint classId)
	{
		return classId == dqj()
			|| classId == dqk()
			|| classId == cdk()
			|| hfx((CJObjectBase*)self, classId);
	}

	internal static unsafe void GetClassHierarchy(fj* self, et* rContainer)
	{
		hgf(rContainer, dqj());
		hgf(rContainer, dqk());
		hgf(rContainer, cdk());
		hfy((CJObjectBase*)self, rContainer);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsKindOf(fk* self, uint classId)
	{
		return classId == dqk()
			|| classId == cdk()
			|| hfx((CJObjectBase*)self, classId);
	}

	internal static unsafe void GetClassHierarchy(fk* self, et* rContainer)
	{
		hgf(rContainer, dqk());
		hgf(rContainer, cdk());
		hfy((CJObjectBase*)self, rContainer);
	}

	internal static unsafe uint GetClassId(fl* self)
	{
		return dql();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsKindOf(fl* self, uint classId)
	{
		// fl, fm and fn nest the same way: fl's ids dql, dqm, dqn, cdk contain fm's, which contain
		// fn's.
		return classId == dql()
			|| classId == dqm()
			|| classId == dqn()
			|| classId == cdk()
			|| hfx((CJObjectBase*)self, classId);
	}

	internal static unsafe void GetClassHierarchy(fl* self, et* rContainer)
	{
		hgf(rContainer, dql());
		hgf(rContainer, dqm());
		hgf(rContainer, dqn());
		hgf(rContainer, cdk());
		hfy((CJObjectBase*)self, rContainer);
	}

	internal static unsafe uint GetClassId(fm* self)
	{
		return dqm();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsKindOf(fm* self, uint classId)
	{
		return classId == dqm()
			|| classId == dqn()
			|| classId == cdk()
			|| hfx((CJObjectBase*)self, classId);
	}

	internal static unsafe void GetClassHierarchy(fm* self, et* rContainer)
	{
		hgf(rContainer, dqm());
		hgf(rContainer, dqn());
		hgf(rContainer, cdk());
		hfy((CJObjectBase*)self, rContainer);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsKindOf(fn* self, uint classId)
	{
		return classId == dqn()
			|| classId == cdk()
			|| hfx((CJObjectBase*)self, classId);
	}

	internal static unsafe void GetClassHierarchy(fn* self, et* rContainer)
	{
		hgf(rContainer, dqn());
		hgf(rContainer, cdk());
		hfy((CJObjectBase*)self, rContainer);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsKindOf(fp* self, uint classId)
	{
		// fp compares cpa and dqo but not cdk, so a query for cdk() is left to hfx.
		return classId == cpa()
			|| classId == dqo()
			|| hfx((CJObjectBase*)self, classId);
	}

	internal static unsafe void GetClassHierarchy(fp* self, et* rContainer)
	{
		hgf(rContainer, cpa());
		hgf(rContainer, dqo());
		hfy((CJObjectBase*)self, rContainer);
	}

	internal static unsafe int HandleMessage(fp* self, CJObjectBase* rMsg, uint uMsgMapLevel)
	{
		// Forwards to hge through the CJObjectBase view with the map level plus one, and returns
		// hge's result.
		return hge((CJObjectBase*)self, rMsg, uMsgMapLevel + 1u);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsKindOf(fq* self, uint classId)
	{
		return classId == dqo() || hfx((CJObjectBase*)self, classId);
	}

	internal static unsafe void GetClassHierarchy(fq* self, et* rContainer)
	{
		hgf(rContainer, dqo());
		hfy((CJObjectBase*)self, rContainer);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsKindOf(fr* self, uint classId)
	{
		// fr adds cpo on top of fs's chain of dqs, dqw, dqx and cdk.
		return classId == cpo() || IsKindOf((fs*)self, classId);
	}

	internal static unsafe void GetClassHierarchy(fr* self, et* rContainer)
	{
		hgf(rContainer, cpo());
		hgf(rContainer, dqs());
		hgf(rContainer, dqw());
		hgf(rContainer, dqx());
		hgf(rContainer, cdk());
		hfy((CJObjectBase*)self, rContainer);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsKindOf(fs* self, uint classId)
	{
		return classId == dqs()
			|| classId == dqw()
			|| classId == dqx()
			|| classId == cdk()
			|| hfx((CJObjectBase*)self, classId);
	}

	internal static unsafe void GetClassHierarchy(fs* self, et* rContainer)
	{
		hgf(rContainer, dqs());
		hgf(rContainer, dqw());
		hgf(rContainer, dqx());
		hgf(rContainer, cdk());
		hfy((CJObjectBase*)self, rContainer);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsKindOf(ft* self, uint classId)
	{
		// ft and fu continue the fs chain, dropping dqs and then dqw.
		return classId == dqw()
			|| classId == dqx()
			|| classId == cdk()
			|| hfx((CJObjectBase*)self, classId);
	}

	internal static unsafe void GetClassHierarchy(ft* self, et* rContainer)
	{
		hgf(rContainer, dqw());
		hgf(rContainer, dqx());
		hgf(rContainer, cdk());
		hfy((CJObjectBase*)self, rContainer);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsKindOf(fu* self, uint classId)
	{
		return classId == dqx()
			|| classId == cdk()
			|| hfx((CJObjectBase*)self, classId);
	}

	internal static unsafe void GetClassHierarchy(fu* self, et* rContainer)
	{
		hgf(rContainer, dqx());
		hgf(rContainer, cdk());
		hfy((CJObjectBase*)self, rContainer);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsKindOf(fv* self, uint classId)
	{
		// fv, fw and fx nest: cqh, dqy, drc, cdk, with each later type dropping the first id.
		return classId == cqh()
			|| classId == dqy()
			|| classId == drc()
			|| classId == cdk()
			|| hfx((CJObjectBase*)self, classId);
	}

	internal static unsafe void GetClassHierarchy(fv* self, et* rContainer)
	{
		hgf(rContainer, cqh());
		hgf(rContainer, dqy());
		hgf(rContainer, drc());
		hgf(rContainer, cdk());
		hfy((CJObjectBase*)self, rContainer);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsKindOf(fw* self, uint classId)
	{
		return classId == dqy()
			|| classId == drc()
			|| classId == cdk()
			|| hfx((CJObjectBase*)self, classId);
	}

	internal static unsafe void GetClassHierarchy(fw* self, et* rContainer)
	{
		hgf(rContainer, dqy());
		hgf(rContainer, drc());
		hgf(rContainer, cdk());
		hfy((CJObjectBase*)self, rContainer);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsKindOf(fx* self, uint classId)
	{
		return classId == drc()
			|| classId == cdk()
			|| hfx((CJObjectBase*)self, classId);
	}

	internal static unsafe void GetClassHierarchy(fx* self, et* rContainer)
	{
		hgf(rContainer, drc());
		hgf(rContainer, cdk());
		hfy((CJObjectBase*)self, rContainer);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsKindOf(fy* self, uint classId)
	{
		// Only cqx is compared directly. The rest is decided by crj on the fz view of self.
		return classId == cqx() || crj((fz*)self, classId);
	}

	internal static unsafe void GetClassHierarchy(fy* self, et* rContainer)
	{
		// Lists cqx followed by drd, drh, dri and cdk before calling hfy.
		hgf(rContainer, cqx());
		hgf(rContainer, drd());
		hgf(rContainer, drh());
		hgf(rContainer, dri());
		hgf(rContainer, cdk());
		hfy((CJObjectBase*)self, rContainer);
	}

	internal static unsafe int HandleMessage(fy* self, CJObjectBase* rMsg, uint uMsgMapLevel)
	{
		// Passes the message to hfb through the CJObject view with the map level raised by one, so
		// level 2 arrives as 3.
		return hfb((CJObject*)self, rMsg, uMsgMapLevel + 1u);
	}
}
