/*
 * Provides static helpers that work on raw pointers to native-layout objects. Most come in
 * per-class groups. A Gmfaux method returns the class's own id from a parameterless function. An
 * Iaux method returns true when a given id matches that class's own id or any id in a fixed chain,
 * and otherwise defers to mgy. An Oaux method pushes the same ids, in the order the Iaux chain
 * tests them, into a bw container before passing the object to mgz. The other helpers copy
 * fixed-size double records, raise a counter held 8 bytes into a _bstr_t data block, copy
 * VARIANTs, send negative HRESULTs to _com_issue_error, and read or write fields at fixed byte
 * offsets.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Returns emk() without reading e. The same value is the first id that the Iaux and Oaux
	/// helpers below test and push for this class.
	/// </summary>
	internal static unsafe uint _Gmfaux_9CJMsgGuardedPtrDeleting_VCID(CJMsgGuardedPtrDeleting* e) => emk();

	/// <summary>
	/// U1 marshaling passes the bool to native code as one byte, 1 for true and 0 for false. Every
	/// Iaux helper here carries this attribute.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool _Iaux_9CJMsgGuardedPtrDeleting_VCID(CJMsgGuardedPtrDeleting* e, uint classId)
	{
		// An exact match on the class's own id returns true without calling mgy. Any other id, 0
		// included, is passed to mgy with the CJObjectBase* view of e.
		if (classId == emk())
		{
			return true;
		}
		return mgy((CJObjectBase*)e, classId);
	}

	internal static unsafe void _Oaux_9CJMsgGuardedPtrDeleting_VCID(CJMsgGuardedPtrDeleting* e, bw* rContainer)
	{
		// The own id enters the container before mgz runs, so it comes ahead of anything mgz adds.
		mhh(rContainer, emk());
		mgz((CJObjectBase*)e, rContainer);
	}

	internal static unsafe void _VCIDaux_9CJMsgGuardedPtrDeleting_10_10_10___E__(CJMsgGuardedPtrDeleting* e)
	{
		// Only forwards to mgx. The cast keeps the same address, so mgx reads the start of the
		// object as a CJObjectBase.
		mgx((CJObjectBase*)e);
	}

	/// <summary>
	/// Follows the same pattern as the CJMsgGuardedPtrDeleting group above, keyed on emv() instead
	/// of emk().
	/// </summary>
	internal static unsafe uint _Gmfaux_9CJMsgContainerObjectInserted_VCID(CJMsgContainerObjectInserted* e) => emv();

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool _Iaux_9CJMsgContainerObjectInserted_VCID(CJMsgContainerObjectInserted* e, uint classId)
	{
		if (classId == emv())
		{
			return true;
		}
		return mgy((CJObjectBase*)e, classId);
	}

	internal static unsafe void _Oaux_9CJMsgContainerObjectInserted_VCID(CJMsgContainerObjectInserted* e, bw* rContainer)
	{
		mhh(rContainer, emv());
		mgz((CJObjectBase*)e, rContainer);
	}

	internal static unsafe void _VCIDaux_9CJMsgContainerObjectInserted_28_28_28___E__(CJMsgContainerObjectInserted* e)
	{
		mgx((CJObjectBase*)e);
	}

	/// <summary>
	/// Follows the same pattern again, keyed on eng().
	/// </summary>
	internal static unsafe uint _Gmfaux_9CJMsgContainerObjectRemoved_VCID(CJMsgContainerObjectRemoved* e) => eng();

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool _Iaux_9CJMsgContainerObjectRemoved_VCID(CJMsgContainerObjectRemoved* e, uint classId)
	{
		if (classId == eng())
		{
			return true;
		}
		return mgy((CJObjectBase*)e, classId);
	}

	internal static unsafe void _Oaux_9CJMsgContainerObjectRemoved_VCID(CJMsgContainerObjectRemoved* e, bw* rContainer)
	{
		mhh(rContainer, eng());
		mgz((CJObjectBase*)e, rContainer);
	}

	internal static unsafe void _VCIDaux_9CJMsgContainerObjectRemoved_30_30_30___E__(CJMsgContainerObjectRemoved* e)
	{
		mgx((CJObjectBase*)e);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool _Iaux_8CJObject_VCID(CJObject* e, uint classId)
	{
		// enw() also closes the longer chains below, such as CJException's, as the last test
		// before the mgy fallback.
		if (classId == enw())
		{
			return true;
		}
		return mgy((CJObjectBase*)e, classId);
	}

	internal static unsafe void _Oaux_8CJObject_VCID(CJObject* e, bw* rContainer)
	{
		mhh(rContainer, enw());
		mgz((CJObjectBase*)e, rContainer);
	}

	internal static unsafe uint _Gmfaux_12CJException_VCID(CJException* e) => eog();

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool _Iaux_12CJException_VCID(CJException* e, uint classId)
	{
		if (classId == eog())
		{
			return true;
		}
		// The num flag gives the same result as an OR of the equality tests. If classId == enw(),
		// num is set to 1 and true is returned without calling mgy. An unrelated id reaches mgy,
		// and mgy's answer becomes the result.
		int num;
		if (classId == enw())
		{
			num = 1;
		}
		else
		{
			num = (mgy((CJObjectBase*)e, classId) ? 1 : 0);
		}
		return num != 0;
	}

	internal static unsafe void _Oaux_12CJException_VCID(CJException* e, bw* rContainer)
	{
		// Pushes eog() and then enw(), the same order the Iaux chain tests them, and only then
		// lets mgz add its part.
		mhh(rContainer, eog());
		mhh(rContainer, enw());
		mgz((CJObjectBase*)e, rContainer);
	}

	internal static unsafe uint _Gmfaux_15CJMemException_VCID(CJMemException* e) => eoo();

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool _Iaux_15CJMemException_VCID(CJMemException* e, uint classId)
	{
		if (classId == eoo())
		{
			return true;
		}
		// Three ids are accepted before mgy: eoo(), eog() and enw(). Tracing classId == eog(): the
		// first test fails, the second sets num to 1, and the method returns true without entering
		// the num2 branch.
		int num;
		if (classId == eog())
		{
			num = 1;
		}
		else
		{
			int num2;
			if (classId == enw())
			{
				num2 = 1;
			}
			else
			{
				num2 = (mgy((CJObjectBase*)e, classId) ? 1 : 0);
			}
			num = num2;
		}
		return num != 0;
	}

	internal static unsafe void _Oaux_15CJMemException_VCID(CJMemException* e, bw* rContainer)
	{
		// Pushes one id for each level of the chain, so the container gains three entries before
		// mgz runs.
		mhh(rContainer, eoo());
		mhh(rContainer, eog());
		mhh(rContainer, enw());
		mgz((CJObjectBase*)e, rContainer);
	}

	/// <summary>
	/// _Oaux_16VJHiPlanApplication_VCID calls this after pushing fhr(). A VJHiPlanApplication
	/// container therefore receives fhr(), eow() and enw() in that order.
	/// </summary>
	internal static unsafe void _Oaux_8CJPlugin_VCID(CJPlugin* e, bw* rContainer)
	{
		mhh(rContainer, eow());
		mhh(rContainer, enw());
		mgz((CJObjectBase*)e, rContainer);
	}

	/// <summary>
	/// Passes the address 12 bytes into the error object, viewed as std.cc*, to mem and returns
	/// mem's result unchanged.
	/// </summary>
	internal static unsafe sbyte* _What_6logic_error(std.logic_error* e) => mem((std.cc*)((nint)e + 12));

	/// <summary>
	/// Uses the same 12-byte offset and the same mem call as the logic_error helper, so both error
	/// types are read the same way.
	/// </summary>
	internal static unsafe sbyte* _What_13runtime_error(std.runtime_error* e) => mem((std.cc*)((nint)e + 12));

	/// <summary>
	/// Copies 16 bytes from i into e: the doubles at offsets 0 and 8.
	/// </summary>
	internal static unsafe TordaDex.Geometry.cm* _op_Assign_2cm(TordaDex.Geometry.cm* e, TordaDex.Geometry.cm* i)
	{
		// When e and i are the same address, nothing is copied. In both cases e is returned, so
		// the result can be the target of a further assignment.
		if ((nint)e != (nint)i)
		{
			*(double*)e = *(double*)i;
			*(double*)((nint)e + 8) = *(double*)((nint)i + 8);
		}
		return e;
	}

	/// <summary>
	/// Same approach as the cm assignment but with three doubles at offsets 0, 8 and 16, which is
	/// 24 bytes.
	/// </summary>
	internal static unsafe TordaDex.Geometry.co* _op_Assign_2co(TordaDex.Geometry.co* e, TordaDex.Geometry.co* i)
	{
		if ((nint)e != (nint)i)
		{
			*(double*)e = *(double*)i;
			*(double*)((nint)e + 8) = *(double*)((nint)i + 8);
			*(double*)((nint)e + 16) = *(double*)((nint)i + 16);
		}
		return e;
	}

	internal static void _com_check_error(int hr)
	{
		// Under the COM convention a negative HRESULT means failure, and that value goes to
		// _com_issue_error. Zero and positive codes, such as 0 for S_OK and 1 for S_FALSE, return
		// with no effect.
		if (hr < 0)
		{
			_com_issue_error(hr);
		}
	}

	[global::System.Runtime.CompilerServices.SpecialName]
	internal static unsafe _bstr_t* _op_Assign_6_bstr(_bstr_t* e, _bstr_t* s)
	{
		// The first four bytes of a _bstr_t hold its data block reference as a 32-bit value. That
		// value is copied into e as is.
		int data = *(int*)s;
		*(int*)e = data;
		// Both objects now refer to the same block, so the counter 8 bytes into it is raised once.
		// A zero reference is copied without touching any counter.
		if (data != 0)
		{
			InterlockedIncrement(data + 8);
		}
		return e;
	}

	internal static unsafe void _copy_6_bstr(_bstr_t* s2)
	{
		// Reads the same 32-bit reference that _op_Assign_6_bstr copies. When it is nonzero, this
		// method performs the same increment 8 bytes in, and it writes nothing into any _bstr_t.
		uint num = (uint)(*(int*)s2);
		if (num != 0)
		{
			InterlockedIncrement(num + 8u);
		}
	}

	internal static unsafe uint _ref_7Data_t(_bstr_t.Data_t* _ref)
	{
		// Offset 8 of Data_t is the counter that the two _bstr_t helpers above increment.
		_bstr_t.Data_t* num = (_bstr_t.Data_t*)((nint)_ref + 8);
		InterlockedIncrement((int*)num);
		// The value is read back after the increment. For example, a counter at 1 returns 2.
		return (uint)(*(int*)num);
	}

	[global::System.Runtime.CompilerServices.SpecialName]
	internal static unsafe _variant_t* _op_Assign_9_variant_t(_variant_t* e, _variant_t* varSrc)
	{
		// VariantCopy clears the destination before copying, so its old contents are released.
		// Self-assignment is skipped because clearing would also clear the source.
		if ((nint)e == (nint)varSrc)
		{
			return e;
		}
		// A failing VariantCopy HRESULT goes to _com_issue_error, the same rule _com_check_error
		// applies. Otherwise e is returned as the assigned-to object.
		int hr = VariantCopy((tagVARIANT*)e, (tagVARIANT*)varSrc);
		if (hr < 0)
		{
			_com_issue_error(hr);
		}
		return e;
	}

	/// <summary>
	/// Returns the address of the member 336 bytes into e rather than reading a value from it, so
	/// the pointer is meaningful only while e is.
	/// </summary>
	internal static unsafe CJHiVisInteraction* _Ginteraction_HiVis(CJHiVis* e) => (CJHiVisInteraction*)((nint)e + 336);

	/// <summary>
	/// Passes the address 816 bytes into the slice to jgk and returns what jgk gives back, typed as
	/// VJDataPlane*.
	/// </summary>
	internal static unsafe VJDataPlane* _Gsecond_HiVisGLSlice(CJHiVisGLSlice* e) => jgk((jq*)((nint)e + 816));

	/// <summary>
	/// Uses the same embedded-member pattern as _Ginteraction_HiVis, at offset 852 of the
	/// projection type.
	/// </summary>
	internal static unsafe CJHiVisInteraction* _Ginteraction_HiVisGLProjection(CJHiVisGLProjection* e) => (CJHiVisInteraction*)((nint)e + 852);

	/// <summary>
	/// Returns the address 44 bytes into the view manager, not a copy of what is stored there.
	/// </summary>
	internal static unsafe CJDataPluginList* _Gplugins(CJHiViewManager* e) => (CJDataPluginList*)((nint)e + 44);

	/// <summary>
	/// Offset 188 is the same region that _HandleDataPluginAdded and _HandleDataPluginRemoved pass
	/// to mgk and mgl, so all three work on one field.
	/// </summary>
	internal static unsafe cw* _Gview_HW_REGION(CJHiViewManager* e) => (cw*)((nint)e + 188);

	/// <summary>
	/// Unlike the getters above, this one dereferences: it reads the pointer stored at offset 244
	/// and returns that pointer.
	/// </summary>
	internal static unsafe norvaLin.DataController.DataControllerBase* _Gmedcon(CJHiViewManager* e) => *(norvaLin.DataController.DataControllerBase**)((nint)e + 244);

	/// <summary>
	/// Passes the address of the member at offset 208 and the volume, cast to CJObject*, to jpc.
	/// The setter writes no field itself.
	/// </summary>
	internal static unsafe void _Ssigma0HiInteractorDensityMeasurement(CJHiInteractorDensityMeasurement* e, VJDataSlicedVolume* pVolume) => jpc((kz*)((nint)e + 208), (CJObject*)pVolume);

	/// <summary>
	/// Stores pInteractor at offset 296 of the projection interactor. The next setter writes the
	/// opposite link at offset 296 of the IW type. Each setter changes only its own object, so a
	/// two-way link needs both calls.
	/// </summary>
	internal static unsafe void _Sparent_HiInteractorImplantPanoramaProj(CJHiInteractorImplantPanoramaProj* e, CJHiInteractorImplantPanoramaIW* pInteractor) => *(CJHiInteractorImplantPanoramaIW**)((nint)e + 296) = pInteractor;

	internal static unsafe void _Sparent_HiInteractorImplantPanoramaIW(CJHiInteractorImplantPanoramaIW* e, CJHiInteractorImplantPanoramaProj* pInteractor) => *(CJHiInteractorImplantPanoramaProj**)((nint)e + 296) = pInteractor;

	/// <summary>
	/// Writes the partner pointer at offset 256 of e only. pPartnerInteractor is not set to point
	/// back.
	/// </summary>
	internal static unsafe void _SpartnerInteractors_6HiADCS_10HiInteractorNerveCanalPanoramaBase(CJHiInteractorNerveCanalPanoramaBase* e, CJHiInteractorNerveCanalPanoramaBase* pPartnerInteractor) => *(CJHiInteractorNerveCanalPanoramaBase**)((nint)e + 256) = pPartnerInteractor;

	internal static unsafe uint _Gmfaux_16VJHiPlanApplication_VCID(VJHiPlanApplication* e) => fhr();

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool _Iaux_16VJHiPlanApplication_VCID(VJHiPlanApplication* e, uint classId)
	{
		// The accepted ids are fhr(), eow() and enw(), in that order. The eow() and enw() tail
		// matches the CJPlugin chain that this class's Oaux helper reuses.
		if (classId == fhr())
		{
			return true;
		}
		int num;
		if (classId == eow())
		{
			num = 1;
		}
		else
		{
			int num2;
			if (classId == enw())
			{
				num2 = 1;
			}
			else
			{
				num2 = (mgy((CJObjectBase*)e, classId) ? 1 : 0);
			}
			num = num2;
		}
		return num != 0;
	}

	internal static unsafe void _Oaux_16VJHiPlanApplication_VCID(VJHiPlanApplication* e, bw* rContainer)
	{
		mhh(rContainer, fhr());
		// Delegating keeps the eow() and enw() tail identical to the CJPlugin helper, and mgz is
		// reached through that helper.
		_Oaux_8CJPlugin_VCID((CJPlugin*)e, rContainer);
	}

	internal static unsafe uint _Gmfaux_17CJHiPlanApplication_VCID(CJHiPlanApplication* e) => fie();

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool _Iaux_17CJHiPlanApplication_VCID(CJHiPlanApplication* e, uint classId)
	{
		if (classId == fie())
		{
			return true;
		}
		// Four ids are accepted: fie(), fhr(), eow() and enw(). Tracing classId == eow(): the
		// fie() and fhr() tests fail, num2 is set to 1, and true is returned. Only an id outside
		// all four reaches mgy.
		int num;
		if (classId == fhr())
		{
			num = 1;
		}
		else
		{
			int num2;
			if (classId == eow())
			{
				num2 = 1;
			}
			else
			{
				int num3;
				if (classId == enw())
				{
					num3 = 1;
				}
				else
				{
					num3 = (mgy((CJObjectBase*)e, classId) ? 1 : 0);
				}
				num2 = num3;
			}
			num = num2;
		}
		return num != 0;
	}

	internal static unsafe void _Oaux_17CJHiPlanApplication_VCID(CJHiPlanApplication* e, bw* rContainer)
	{
		// Pushes all four ids directly rather than calling the VJHiPlanApplication helper, which
		// produces the same order before mgz.
		mhh(rContainer, fie());
		mhh(rContainer, fhr());
		mhh(rContainer, eow());
		mhh(rContainer, enw());
		mgz((CJObjectBase*)e, rContainer);
	}

	/// <summary>
	/// Forwards the message to mfz with the map level raised by one, so level 0 becomes 1. In C#'s
	/// default unchecked arithmetic, uint.MaxValue would wrap to 0.
	/// </summary>
	internal static unsafe int _EI_Handler_17CJHiPlanApplication(CJHiPlanApplication* e, CJObjectBase* rMsg, uint uMsgMapLevel) => mfz((CJObject*)e, rMsg, uMsgMapLevel + 1u);

	internal static unsafe void _VCIDaux_17CJHiPlanApplication_41_41_41_1___E__(CJHiPlanApplication* e)
	{
	}

	internal static unsafe void _HandleDataPluginAdded_17CJHiPlanApplication(CJHiPlanApplication* e, CJDataPlugin* dataPlugin, CJHiViewManager* viewManager, bool* bAddIt)
	{
		// Passes the plugin and the view manager's region at offset 188 to mgk. It then writes 1
		// into the byte behind bAddIt, so the flag is set on every call. e is not read.
		mgk(dataPlugin, (cw*)((nint)viewManager + 188));
		*(sbyte*)bAddIt = 1;
	}

	internal static unsafe void _HandleDataPluginRemoved_17CJHiPlanApplication(CJHiPlanApplication* e, CJDataPlugin* dataPlugin, CJHiViewManager* viewManager, bool* bRemoveIt)
	{
		// Mirrors the add handler: mgl is called on the same region, then bRemoveIt is set to 1 on
		// every call.
		mgl(dataPlugin, (cw*)((nint)viewManager + 188));
		*(sbyte*)bRemoveIt = 1;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool _Iaux_15CJHiApplication_VCID(dg* e, uint classId)
	{
		if (classId == fjv())
		{
			return true;
		}
		// Any id other than fjv() goes to the dh* overload. That overload's chain, gtd(), gth(),
		// gti() and enw(), is the order _Oaux_15CJHiApplication_VCID pushes after fjv().
		return _Iaux_17CJHiApplicationNT_VCID((dh*)e, classId);
	}

	internal static unsafe void _Oaux_15CJHiApplication_VCID(dg* e, bw* rContainer)
	{
		mhh(rContainer, fjv());
		mhh(rContainer, gtd());
		mhh(rContainer, gth());
		mhh(rContainer, gti());
		mhh(rContainer, enw());
		mgz((CJObjectBase*)e, rContainer);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool _Iaux_17CJHiApplicationNT_VCID(dh* e, uint classId)
	{
		// The overload taking dz* shares this method's name but tests a different chain. The
		// pointer type at the call site decides which one runs.
		if (classId == gtd())
		{
			return true;
		}
		int num;
		if (classId == gth())
		{
			num = 1;
		}
		else
		{
			int num2;
			if (classId == gti())
			{
				num2 = 1;
			}
			else
			{
				int num3;
				if (classId == enw())
				{
					num3 = 1;
				}
				else
				{
					num3 = (mgy((CJObjectBase*)e, classId) ? 1 : 0);
				}
				num2 = num3;
			}
			num = num2;
		}
		return num != 0;
	}

	internal static unsafe void _Oaux_17CJHiApplicationNT_VCID(dh* e, bw* rContainer)
	{
		mhh(rContainer, gtd());
		mhh(rContainer, gth());
		mhh(rContainer, gti());
		mhh(rContainer, enw());
		mgz((CJObjectBase*)e, rContainer);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool _Iaux_10CJPlatform_VCID(di* e, uint classId)
	{
		// The ds* overload of the same name tests gtq(), gtu() and gtv() instead. Passing the
		// wrong pointer type would select the other chain.
		if (classId == gth())
		{
			return true;
		}
		int num;
		if (classId == gti())
		{
			num = 1;
		}
		else
		{
			int num2;
			if (classId == enw())
			{
				num2 = 1;
			}
			else
			{
				num2 = (mgy((CJObjectBase*)e, classId) ? 1 : 0);
			}
			num = num2;
		}
		return num != 0;
	}

	internal static unsafe void _Oaux_10CJPlatform_VCID(di* e, bw* rContainer)
	{
		mhh(rContainer, gth());
		mhh(rContainer, gti());
		mhh(rContainer, enw());
		mgz((CJObjectBase*)e, rContainer);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool _Iaux_21CJStandAloneApplication_VCID(dj* e, uint classId)
	{
		// gti() and enw() form the tail of the di* CJPlatform chain above, so this class's ids are
		// a subset of that one's.
		if (classId == gti())
		{
			return true;
		}
		int num;
		if (classId == enw())
		{
			num = 1;
		}
		else
		{
			num = (mgy((CJObjectBase*)e, classId) ? 1 : 0);
		}
		return num != 0;
	}

	internal static unsafe void _Oaux_21CJStandAloneApplication_VCID(dj* e, bw* rContainer)
	{
		mhh(rContainer, gti());
		mhh(rContainer, enw());
		mgz((CJObjectBase*)e, rContainer);
	}

	internal static unsafe uint _Gmfaux_19CJCommandLineHandler_VCID(dk* e) => gtj();

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool _Iaux_19CJCommandLineHandler_VCID(dk* e, uint classId)
	{
		// The chain is gtj(), gtk(), gtl(), enw(). Each of the next two classes accepts a shorter
		// tail of this list.
		if (classId == gtj())
		{
			return true;
		}
		int num;
		if (classId == gtk())
		{
			num = 1;
		}
		else
		{
			int num2;
			if (classId == gtl())
			{
				num2 = 1;
			}
			else
			{
				int num3;
				if (classId == enw())
				{
					num3 = 1;
				}
				else
				{
					num3 = (mgy((CJObjectBase*)e, classId) ? 1 : 0);
				}
				num2 = num3;
			}
			num = num2;
		}
		return num != 0;
	}

	internal static unsafe void _Oaux_19CJCommandLineHandler_VCID(dk* e, bw* rContainer)
	{
		mhh(rContainer, gtj());
		mhh(rContainer, gtk());
		mhh(rContainer, gtl());
		mhh(rContainer, enw());
		mgz((CJObjectBase*)e, rContainer);
	}

	internal static unsafe uint _Gmfaux_14CJArgumentList_VCID(dl* e) => gtk();

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool _Iaux_14CJArgumentList_VCID(dl* e, uint classId)
	{
		if (classId == gtk())
		{
			return true;
		}
		// gtk() is the own id, matching what _Gmfaux_14CJArgumentList_VCID returns.
		int num;
		if (classId == gtl())
		{
			num = 1;
		}
		else
		{
			int num2;
			if (classId == enw())
			{
				num2 = 1;
			}
			else
			{
				num2 = (mgy((CJObjectBase*)e, classId) ? 1 : 0);
			}
			num = num2;
		}
		return num != 0;
	}

	internal static unsafe void _Oaux_14CJArgumentList_VCID(dl* e, bw* rContainer)
	{
		mhh(rContainer, gtk());
		mhh(rContainer, gtl());
		mhh(rContainer, enw());
		mgz((CJObjectBase*)e, rContainer);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool _Iaux_9CJObjNID_VCID(dm* e, uint classId)
	{
		// gtl() also appears in the dv* and dw* chains further down, each time placed just before
		// enw().
		if (classId == gtl())
		{
			return true;
		}
		int num;
		if (classId == enw())
		{
			num = 1;
		}
		else
		{
			num = (mgy((CJObjectBase*)e, classId) ? 1 : 0);
		}
		return num != 0;
	}

	internal static unsafe void _Oaux_9CJObjNID_VCID(dm* e, bw* rContainer)
	{
		mhh(rContainer, gtl());
		mhh(rContainer, enw());
		mgz((CJObjectBase*)e, rContainer);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool _Iaux_15CJHiApplication_VCID(dp* e, uint classId)
	{
		// This dp* overload accepts only fkx() and gtm() before mgy. enw() is not in its chain,
		// unlike the dg* overload of the same name.
		if (classId == fkx())
		{
			return true;
		}
		int num;
		if (classId == gtm())
		{
			num = 1;
		}
		else
		{
			num = (mgy((CJObjectBase*)e, classId) ? 1 : 0);
		}
		return num != 0;
	}

	internal static unsafe void _Oaux_15CJHiApplication_VCID(dp* e, bw* rContainer)
	{
		mhh(rContainer, fkx());
		mhh(rContainer, gtm());
		mgz((CJObjectBase*)e, rContainer);
	}

	/// <summary>
	/// Passes the message to mhg, not mfz, with the map level raised by one. It uses the same
	/// unchecked addition as the CJHiPlanApplication handler.
	/// </summary>
	internal static unsafe int _EI_Handler_21CJStandAlonePlatform(dp* e, CJObjectBase* rMsg, uint uMsgMapLevel) => mhg((CJObjectBase*)e, rMsg, uMsgMapLevel + 1u);

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool _Iaux_13CJLanguagePack_VCID(dq* e, uint classId)
	{
		// gtm() is also the second id in the dp* chain above, and this chain has nothing else
		// before mgy.
		if (classId == gtm())
		{
			return true;
		}
		return mgy((CJObjectBase*)e, classId);
	}

	internal static unsafe void _Oaux_13CJLanguagePack_VCID(dq* e, bw* rContainer)
	{
		mhh(rContainer, gtm());
		mgz((CJObjectBase*)e, rContainer);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool _Iaux_13CJLangSupport_VCID(dr* e, uint classId)
	{
		if (classId == fll())
		{
			return true;
		}
		// Any id other than fll() goes to the ds* overload of _Iaux_10CJPlatform_VCID.
		return _Iaux_10CJPlatform_VCID((ds*)e, classId);
	}

	internal static unsafe void _Oaux_13CJLangSupport_VCID(dr* e, bw* rContainer)
	{
		// Pushes five ids, fll() and then the ds* chain, which is the same order the Iaux path
		// tests.
		mhh(rContainer, fll());
		mhh(rContainer, gtq());
		mhh(rContainer, gtu());
		mhh(rContainer, gtv());
		mhh(rContainer, enw());
		mgz((CJObjectBase*)e, rContainer);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool _Iaux_10CJPlatform_VCID(ds* e, uint classId)
	{
		if (classId == gtq())
		{
			return true;
		}
		int num;
		if (classId == gtu())
		{
			num = 1;
		}
		else
		{
			int num2;
			if (classId == gtv())
			{
				num2 = 1;
			}
			else
			{
				int num3;
				if (classId == enw())
				{
					num3 = 1;
				}
				else
				{
					num3 = (mgy((CJObjectBase*)e, classId) ? 1 : 0);
				}
				num2 = num3;
			}
			num = num2;
		}
		return num != 0;
	}

	internal static unsafe void _Oaux_10CJPlatform_VCID(ds* e, bw* rContainer)
	{
		mhh(rContainer, gtq());
		mhh(rContainer, gtu());
		mhh(rContainer, gtv());
		mhh(rContainer, enw());
		mgz((CJObjectBase*)e, rContainer);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool _Iaux_13CJFrameLoader_VCID(dt* e, uint classId)
	{
		if (classId == gtu())
		{
			return true;
		}
		int num;
		if (classId == gtv())
		{
			num = 1;
		}
		else
		{
			int num2;
			if (classId == enw())
			{
				num2 = 1;
			}
			else
			{
				num2 = (mgy((CJObjectBase*)e, classId) ? 1 : 0);
			}
			num = num2;
		}
		return num != 0;
	}

	internal static unsafe void _Oaux_13CJFrameLoader_VCID(dt* e, bw* rContainer)
	{
		mhh(rContainer, gtu());
		mhh(rContainer, gtv());
		mhh(rContainer, enw());
		mgz((CJObjectBase*)e, rContainer);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool _Iaux_16CJTableOfContents_VCID(du* e, uint classId)
	{
		if (classId == gtv())
		{
			return true;
		}
		int num;
		if (classId == enw())
		{
			num = 1;
		}
		else
		{
			num = (mgy((CJObjectBase*)e, classId) ? 1 : 0);
		}
		return num != 0;
	}

	internal static unsafe void _Oaux_16CJTableOfContents_VCID(du* e, bw* rContainer)
	{
		mhh(rContainer, gtv());
		mhh(rContainer, enw());
		mgz((CJObjectBase*)e, rContainer);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool _Iaux_16CJHiApplication_VCID(dv* e, uint classId)
	{
		// The chain ends gtw(), gtl(), enw(), the full chain of _Iaux_17CJDashBoardCommand_VCID.
		if (classId == fme())
		{
			return true;
		}
		int num;
		if (classId == gtw())
		{
			num = 1;
		}
		else
		{
			int num2;
			if (classId == gtl())
			{
				num2 = 1;
			}
			else
			{
				int num3;
				if (classId == enw())
				{
					num3 = 1;
				}
				else
				{
					num3 = (mgy((CJObjectBase*)e, classId) ? 1 : 0);
				}
				num2 = num3;
			}
			num = num2;
		}
		return num != 0;
	}

	internal static unsafe void _Oaux_16CJHiApplication_VCID(dv* e, bw* rContainer)
	{
		mhh(rContainer, fme());
		mhh(rContainer, gtw());
		mhh(rContainer, gtl());
		mhh(rContainer, enw());
		mgz((CJObjectBase*)e, rContainer);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool _Iaux_17CJDashBoardCommand_VCID(dw* e, uint classId)
	{
		if (classId == gtw())
		{
			return true;
		}
		int num;
		if (classId == gtl())
		{
			num = 1;
		}
		else
		{
			int num2;
			if (classId == enw())
			{
				num2 = 1;
			}
			else
			{
				num2 = (mgy((CJObjectBase*)e, classId) ? 1 : 0);
			}
			num = num2;
		}
		return num != 0;
	}

	internal static unsafe void _Oaux_17CJDashBoardCommand_VCID(dw* e, bw* rContainer)
	{
		mhh(rContainer, gtw());
		mhh(rContainer, gtl());
		mhh(rContainer, enw());
		mgz((CJObjectBase*)e, rContainer);
	}

	internal static unsafe uint _Gmfaux_16CJHiApplicationNT_VCID(dx* e) => gua();

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool _Iaux_16CJHiApplicationNT_VCID(dx* e, uint classId)
	{
		if (classId == gua())
		{
			return true;
		}
		// Delegating to the dy* helper means an id matching gub(), guc(), gud() or enw() also
		// returns true here.
		return _Iaux_19CJStandAloneApplication_VCID((dy*)e, classId);
	}

	internal static unsafe void _Oaux_16CJHiApplicationNT_VCID(dx* e, bw* rContainer)
	{
		mhh(rContainer, gua());
		mhh(rContainer, gub());
		mhh(rContainer, guc());
		mhh(rContainer, gud());
		mhh(rContainer, enw());
		mgz((CJObjectBase*)e, rContainer);
	}

	internal static unsafe uint _Gmfaux_19CJStandAloneApplication_VCID(dy* e) => gub();

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool _Iaux_19CJStandAloneApplication_VCID(dy* e, uint classId)
	{
		// Each of the dz* and ea* helpers below accepts a shorter tail of this gub(), guc(),
		// gud(), enw() chain.
		if (classId == gub())
		{
			return true;
		}
		int num;
		if (classId == guc())
		{
			num = 1;
		}
		else
		{
			int num2;
			if (classId == gud())
			{
				num2 = 1;
			}
			else
			{
				int num3;
				if (classId == enw())
				{
					num3 = 1;
				}
				else
				{
					num3 = (mgy((CJObjectBase*)e, classId) ? 1 : 0);
				}
				num2 = num3;
			}
			num = num2;
		}
		return num != 0;
	}

	internal static unsafe void _Oaux_19CJStandAloneApplication_VCID(dy* e, bw* rContainer)
	{
		mhh(rContainer, gub());
		mhh(rContainer, guc());
		mhh(rContainer, gud());
		mhh(rContainer, enw());
		mgz((CJObjectBase*)e, rContainer);
	}

	internal static unsafe uint _Gmfaux_17CJHiApplicationNT_VCID(dz* e) => guc();

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool _Iaux_17CJHiApplicationNT_VCID(dz* e, uint classId)
	{
		if (classId == guc())
		{
			return true;
		}
		int num;
		if (classId == gud())
		{
			num = 1;
		}
		else
		{
			int num2;
			if (classId == enw())
			{
				num2 = 1;
			}
			else
			{
				num2 = (mgy((CJObjectBase*)e, classId) ? 1 : 0);
			}
			num = num2;
		}
		return num != 0;
	}

	internal static unsafe void _Oaux_17CJHiApplicationNT_VCID(dz* e, bw* rContainer)
	{
		mhh(rContainer, guc());
		mhh(rContainer, gud());
		mhh(rContainer, enw());
		mgz((CJObjectBase*)e, rContainer);
	}

	/// <summary>
	/// gud() is both this class's own id and the third id in the dy* chain.
	/// </summary>
	internal static unsafe uint _Gmfaux_18CJHiReaderProduct_VCID(ea* e) => gud();

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool _Iaux_18CJHiReaderProduct_VCID(ea* e, uint classId)
	{
		if (classId == gud())
		{
			return true;
		}
		int num;
		if (classId == enw())
		{
			num = 1;
		}
		else
		{
			num = (mgy((CJObjectBase*)e, classId) ? 1 : 0);
		}
		return num != 0;
	}

	internal static unsafe void _Oaux_18CJHiReaderProduct_VCID(ea* e, bw* rContainer)
	{
		mhh(rContainer, gud());
		mhh(rContainer, enw());
		mgz((CJObjectBase*)e, rContainer);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool _Iaux_15CJPreFilterList_VCID(eb* e, uint classId)
	{
		if (classId == fnd())
		{
			return true;
		}
		// Any id other than fnd() goes to the ec* helper, whose gue(), gui(), guj(), enw() order
		// matches the pushes that follow fnd().
		return _Iaux_12CJHiDICOMTable_VCID((ec*)e, classId);
	}

	internal static unsafe void _Oaux_15CJPreFilterList_VCID(eb* e, bw* rContainer)
	{
		mhh(rContainer, fnd());
		mhh(rContainer, gue());
		mhh(rContainer, gui());
		mhh(rContainer, guj());
		mhh(rContainer, enw());
		mgz((CJObjectBase*)e, rContainer);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool _Iaux_12CJHiDICOMTable_VCID(ec* e, uint classId)
	{
		if (classId == gue())
		{
			return true;
		}
		int num;
		if (classId == gui())
		{
			num = 1;
		}
		else
		{
			int num2;
			if (classId == guj())
			{
				num2 = 1;
			}
			else
			{
				int num3;
				if (classId == enw())
				{
					num3 = 1;
				}
				else
				{
					num3 = (mgy((CJObjectBase*)e, classId) ? 1 : 0);
				}
				num2 = num3;
			}
			num = num2;
		}
		return num != 0;
	}

	internal static unsafe void _Oaux_12CJHiDICOMTable_VCID(ec* e, bw* rContainer)
	{
		mhh(rContainer, gue());
		mhh(rContainer, gui());
		mhh(rContainer, guj());
		mhh(rContainer, enw());
		mgz((CJObjectBase*)e, rContainer);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool _Iaux_14CJHiLogBookFile_VCID(ed* e, uint classId)
	{
		// Accepts gui(), guj() and enw(), which is the ec* chain without its first id.
		if (classId == gui())
		{
			return true;
		}
		int num;
		if (classId == guj())
		{
			num = 1;
		}
		else
		{
			int num2;
			if (classId == enw())
			{
				num2 = 1;
			}
			else
			{
				num2 = (mgy((CJObjectBase*)e, classId) ? 1 : 0);
			}
			num = num2;
		}
		return num != 0;
	}

	internal static unsafe void _Oaux_14CJHiLogBookFile_VCID(ed* e, bw* rContainer)
	{
		mhh(rContainer, gui());
		mhh(rContainer, guj());
		mhh(rContainer, enw());
		mgz((CJObjectBase*)e, rContainer);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool _Iaux_9CJHiTable_VCID(ee* e, uint classId)
	{
		if (classId == guj())
		{
			return true;
		}
		int num;
		if (classId == enw())
		{
			num = 1;
		}
		else
		{
			num = (mgy((CJObjectBase*)e, classId) ? 1 : 0);
		}
		return num != 0;
	}

	internal static unsafe void _Oaux_9CJHiTable_VCID(ee* e, bw* rContainer)
	{
		mhh(rContainer, guj());
		mhh(rContainer, enw());
		mgz((CJObjectBase*)e, rContainer);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool _Iaux_13CJHiComAppImpl_VCID(ef* e, uint classId)
	{
		// The chain runs fnw(), guk(), guo(), enw(). The eg* and bw* helpers below accept
		// successively shorter tails of it.
		if (classId == fnw())
		{
			return true;
		}
		int num;
		if (classId == guk())
		{
			num = 1;
		}
		else
		{
			int num2;
			if (classId == guo())
			{
				num2 = 1;
			}
			else
			{
				int num3;
				if (classId == enw())
				{
					num3 = 1;
				}
				else
				{
					num3 = (mgy((CJObjectBase*)e, classId) ? 1 : 0);
				}
				num2 = num3;
			}
			num = num2;
		}
		return num != 0;
	}

	internal static unsafe void _Oaux_13CJHiComAppImpl_VCID(ef* e, bw* rContainer)
	{
		mhh(rContainer, fnw());
		mhh(rContainer, guk());
		mhh(rContainer, guo());
		mhh(rContainer, enw());
		mgz((CJObjectBase*)e, rContainer);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool _Iaux_19CJInteractionManager_VCID(eg* e, uint classId)
	{
		if (classId == guk())
		{
			return true;
		}
		int num;
		if (classId == guo())
		{
			num = 1;
		}
		else
		{
			int num2;
			if (classId == enw())
			{
				num2 = 1;
			}
			else
			{
				num2 = (mgy((CJObjectBase*)e, classId) ? 1 : 0);
			}
			num = num2;
		}
		return num != 0;
	}

	internal static unsafe void _Oaux_19CJInteractionManager_VCID(eg* e, bw* rContainer)
	{
		mhh(rContainer, guk());
		mhh(rContainer, guo());
		mhh(rContainer, enw());
		mgz((CJObjectBase*)e, rContainer);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool _Iaux_10CJResource_VCID(bw* e, uint classId)
	{
		if (classId == guo())
		{
			return true;
		}
		int num;
		if (classId == enw())
		{
			num = 1;
		}
		else
		{
			num = (mgy((CJObjectBase*)e, classId) ? 1 : 0);
		}
		return num != 0;
	}

	internal static unsafe void _Oaux_10CJResource_VCID(bw* e, bw* rContainer)
	{
		mhh(rContainer, guo());
		mhh(rContainer, enw());
		mgz((CJObjectBase*)e, rContainer);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool _Iaux_23CJHiGlobalResetScreens_VCID(eh* e, uint classId)
	{
		// The chain runs fom(), gup(), gut(), enw(). The logger and journal helpers below accept
		// its shorter tails.
		if (classId == fom())
		{
			return true;
		}
		int num;
		if (classId == gup())
		{
			num = 1;
		}
		else
		{
			int num2;
			if (classId == gut())
			{
				num2 = 1;
			}
			else
			{
				int num3;
				if (classId == enw())
				{
					num3 = 1;
				}
				else
				{
					num3 = (mgy((CJObjectBase*)e, classId) ? 1 : 0);
				}
				num2 = num3;
			}
			num = num2;
		}
		return num != 0;
	}

	internal static unsafe void _Oaux_23CJHiGlobalResetScreens_VCID(eh* e, bw* rContainer)
	{
		mhh(rContainer, fom());
		mhh(rContainer, gup());
		mhh(rContainer, gut());
		mhh(rContainer, enw());
		mgz((CJObjectBase*)e, rContainer);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool _Iaux_10CgHiLogger_VCID(ei* e, uint classId)
	{
		// Accepts gup(), gut() and enw(), which is the reset-screens chain without fom().
		if (classId == gup())
		{
			return true;
		}
		int num;
		if (classId == gut())
		{
			num = 1;
		}
		else
		{
			int num2;
			if (classId == enw())
			{
				num2 = 1;
			}
			else
			{
				num2 = (mgy((CJObjectBase*)e, classId) ? 1 : 0);
			}
			num = num2;
		}
		return num != 0;
	}

	internal static unsafe void _Oaux_10CgHiLogger_VCID(ei* e, bw* rContainer)
	{
		mhh(rContainer, gup());
		mhh(rContainer, gut());
		mhh(rContainer, enw());
		mgz((CJObjectBase*)e, rContainer);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool _Iaux_12CJLogJournal_VCID(ej* e, uint classId)
	{
		// Only gut() and enw() are accepted before mgy, the last two ids of the logger chain.
		if (classId == gut())
		{
			return true;
		}
		int num;
		if (classId == enw())
		{
			num = 1;
		}
		else
		{
			num = (mgy((CJObjectBase*)e, classId) ? 1 : 0);
		}
		return num != 0;
	}
}
