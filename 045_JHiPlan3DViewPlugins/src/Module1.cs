/*
 * Provides per-type helpers for a set of native-layout types handled through raw pointers. For
 * each type there is one function that returns its class id, one that tests whether a given class
 * id belongs to that type's id chain, and one that passes the chain to a StandardContainer. A test
 * compares classId against the type's own id first and then against each further id of its chain.
 * Only when none match does it fall back to jbr, called on the same pointer viewed as
 * CJObjectBase. A container helper calls jbz once per id in the same order and then calls jbs
 * once, so each test and its container helper must list the same ids in the same order. A few
 * functions forward a message to jax or jby one map level deeper, and three read or write flag
 * bytes at fixed offsets inside a CJHiCgVolumeRendererManager.
 */
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Returns dcn's value cast to uint as the class id for CJMsgGuardedPtrDeleting; the chain for
	/// this type holds only that one id ahead of the jbr fallback.
	/// </summary>
	internal static unsafe uint dco(CJMsgGuardedPtrDeleting* a)
	{
		return (uint)dcn();
	}

	/// <summary>
	/// U1 marshalling makes the bool cross to native callers as a single byte. The result is true
	/// as soon as classId equals dcn, and jbr is not called then; any other id is left entirely to
	/// jbr on the CJObjectBase view.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dcr(CJMsgGuardedPtrDeleting* a, uint classId)
	{
		if (classId == dcn())
		{
			return true;
		}

		return jbr((CJObjectBase*)a, classId);
	}

	internal static unsafe void dcs(CJMsgGuardedPtrDeleting* a, StandardContainer* rContainer)
	{
		// The type's own id is handed to jbz before jbs runs on the base view, so the container
		// receives this id ahead of anything jbs contributes.
		jbz(rContainer, (uint)dcn());
		jbs((CJObjectBase*)a, rContainer);
	}

	internal static unsafe void dcx(CJMsgGuardedPtrDeleting* a)
	{
		jbq((CJObjectBase*)a);
	}

	/// <summary>
	/// Same three-helper pattern as above, keyed on dcy for CJMsgContainerObjectInserted.
	/// </summary>
	internal static unsafe uint dcz(CJMsgContainerObjectInserted* a)
	{
		return (uint)dcy();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ddc(CJMsgContainerObjectInserted* a, uint classId)
	{
		if (classId == dcy())
		{
			return true;
		}

		return jbr((CJObjectBase*)a, classId);
	}

	internal static unsafe void ddd(CJMsgContainerObjectInserted* a, StandardContainer* rContainer)
	{
		// The order matches ddc: dcy first, then whatever jbs adds for the base view.
		jbz(rContainer, (uint)dcy());
		jbs((CJObjectBase*)a, rContainer);
	}

	internal static unsafe void ddi(CJMsgContainerObjectInserted* a)
	{
		jbq((CJObjectBase*)a);
	}

	/// <summary>
	/// Same three-helper pattern again, keyed on ddj for CJMsgContainerObjectRemoved.
	/// </summary>
	internal static unsafe uint ddk(CJMsgContainerObjectRemoved* a)
	{
		return (uint)ddj();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ddn(CJMsgContainerObjectRemoved* a, uint classId)
	{
		if (classId == ddj())
		{
			return true;
		}

		return jbr((CJObjectBase*)a, classId);
	}

	internal static unsafe void ddo(CJMsgContainerObjectRemoved* a, StandardContainer* rContainer)
	{
		jbz(rContainer, (uint)ddj());
		jbs((CJObjectBase*)a, rContainer);
	}

	internal static unsafe void ddt(CJMsgContainerObjectRemoved* a)
	{
		jbq((CJObjectBase*)a);
	}

	/// <summary>
	/// CJObject's test checks only ddu, the id that ends most of the longer chains in this file,
	/// and then defers to jbr.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ddy(CJObject* a, uint classId)
	{
		if (classId == ddu())
		{
			return true;
		}

		return jbr((CJObjectBase*)a, classId);
	}

	/// <summary>
	/// Pushes ddu and then calls jbs, the same order ddy uses when testing.
	/// </summary>
	internal static unsafe void dea(CJObject* a, StandardContainer* rContainer)
	{
		jbz(rContainer, (uint)ddu());
		jbs((CJObjectBase*)a, rContainer);
	}

	/// <summary>
	/// CJException's chain is dee followed by ddu.
	/// </summary>
	internal static unsafe uint def(CJException* a)
	{
		return (uint)dee();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dei(CJException* a, uint classId)
	{
		if (classId == dee())
		{
			return true;
		}

		// The byte flag holds 1 when classId matches ddu; otherwise it holds jbr's result as 0 or
		// 1, and the method returns whether the flag is nonzero. For example, when classId equals
		// ddu() the flag becomes 1 and jbr is never reached.
		byte _;
		if (classId == ddu())
		{
			_ = 1;
		}
		else
		{
			_ = (byte)(jbr((CJObjectBase*)a, classId) ? 1 : 0);
		}

		return _ != 0;
	}

	/// <summary>
	/// Pushes dee and then ddu, the same order dei tests them, before the single jbs call.
	/// </summary>
	internal static unsafe void dej(CJException* a, StandardContainer* rContainer)
	{
		jbz(rContainer, (uint)dee());
		jbz(rContainer, (uint)ddu());
		jbs((CJObjectBase*)a, rContainer);
	}

	/// <summary>
	/// CJMemException extends the CJException chain by one id at the front, giving dem, dee, ddu.
	/// </summary>
	internal static unsafe uint den(CJMemException* a)
	{
		return (uint)dem();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool deq(CJMemException* a, uint classId)
	{
		if (classId == dem())
		{
			return true;
		}

		// The nested flags form an OR chain: the first matching id wins, and every later
		// comparison, including jbr, is skipped. jbr runs only when classId matches none of dem,
		// dee or ddu.
		byte _;
		if (classId == dee())
		{
			_ = 1;
		}
		else
		{
			byte _2;
			if (classId == ddu())
			{
				_2 = 1;
			}
			else
			{
				_2 = (byte)(jbr((CJObjectBase*)a, classId) ? 1 : 0);
			}
			_ = _2;
		}

		return _ != 0;
	}

	/// <summary>
	/// Pushes the three ids in the same order deq tests them, then calls jbs.
	/// </summary>
	internal static unsafe void der(CJMemException* a, StandardContainer* rContainer)
	{
		jbz(rContainer, (uint)dem());
		jbz(rContainer, (uint)dee());
		jbz(rContainer, (uint)ddu());
		jbs((CJObjectBase*)a, rContainer);
	}

	/// <summary>
	/// This is the container helper for CJPlugin, pushing deu and then ddu. dfx also calls it, so
	/// changing this list also changes what VJHiCgVolumeRendererManager reports.
	/// </summary>
	internal static unsafe void dey(CJPlugin* a, StandardContainer* rContainer)
	{
		jbz(rContainer, (uint)deu());
		jbz(rContainer, (uint)ddu());
		jbs((CJObjectBase*)a, rContainer);
	}

	/// <summary>
	/// VJHiCgVolumeRendererManager's chain is dfs, deu, ddu.
	/// </summary>
	internal static unsafe uint dft(VJHiCgVolumeRendererManager* a)
	{
		return (uint)dfs();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dfw(VJHiCgVolumeRendererManager* a, uint classId)
	{
		if (classId == dfs())
		{
			return true;
		}

		// For example, a classId equal to deu fails the dfs test, sets the flag to 1 and returns
		// true without calling jbr.
		byte _;
		if (classId == deu())
		{
			_ = 1;
		}
		else
		{
			byte _2;
			if (classId == ddu())
			{
				_2 = 1;
			}
			else
			{
				_2 = (byte)(jbr((CJObjectBase*)a, classId) ? 1 : 0);
			}
			_ = _2;
		}

		return _ != 0;
	}

	/// <summary>
	/// Adds dfs itself and reuses dey for deu and ddu. The result is dfs, deu, ddu, the same order
	/// dfw tests them, with the one jbs call made inside dey.
	/// </summary>
	internal static unsafe void dfx(VJHiCgVolumeRendererManager* a, StandardContainer* rContainer)
	{
		jbz(rContainer, (uint)dfs());
		dey((CJPlugin*)a, rContainer);
	}

	/// <summary>
	/// CJHiCgVolumeRendererManager has the deepest four-id chain in this group: dgf, dfs, deu, ddu.
	/// </summary>
	internal static unsafe uint dgg(CJHiCgVolumeRendererManager* a)
	{
		return (uint)dgf();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dgj(CJHiCgVolumeRendererManager* a, uint classId)
	{
		if (classId == dgf())
		{
			return true;
		}

		// A classId equal to deu passes the dgf and dfs tests without a match, sets _2 to 1 and
		// returns true without reaching jbr.
		byte _;
		if (classId == dfs())
		{
			_ = 1;
		}
		else
		{
			byte _2;
			if (classId == deu())
			{
				_2 = 1;
			}
			else
			{
				byte _3;
				if (classId == ddu())
				{
					_3 = 1;
				}
				else
				{
					_3 = (byte)(jbr((CJObjectBase*)a, classId) ? 1 : 0);
				}
				_2 = _3;
			}
			_ = _2;
		}

		return _ != 0;
	}

	/// <summary>
	/// Lists all four ids directly rather than calling dfx, so it must be kept in step with dgj by
	/// hand if the chain changes.
	/// </summary>
	internal static unsafe void dgk(CJHiCgVolumeRendererManager* a, StandardContainer* rContainer)
	{
		jbz(rContainer, (uint)dgf());
		jbz(rContainer, (uint)dfs());
		jbz(rContainer, (uint)deu());
		jbz(rContainer, (uint)ddu());
		jbs((CJObjectBase*)a, rContainer);
	}

	/// <summary>
	/// Forwards rMsg to jax on the CJObject view with the map level raised by one. In C#'s default
	/// unchecked context, a level of uint.MaxValue would wrap to 0.
	/// </summary>
	internal static unsafe int dgm(CJHiCgVolumeRendererManager* a, CJObjectBase* rMsg, uint uMsgMapLevel)
	{
		return jax((CJObject*)a, rMsg, uMsgMapLevel + 1u);
	}

	/// <summary>
	/// The byte at offset 53 gates the write. When that byte is zero the call has no effect, and
	/// the byte at offset 52 keeps its old value for dhc. For example, with offset 53 set to 1,
	/// dgz(a, false) stores 0 at offset 52 and dhc then returns false.
	/// </summary>
	internal static unsafe void dgz(CJHiCgVolumeRendererManager* a, [MarshalAs(UnmanagedType.U1)] bool active)
	{
		if (*(byte*)((IntPtr)a + 53) != 0)
		{
			*(bool*)((IntPtr)a + 52) = active;
		}
	}

	/// <summary>
	/// Reports whether the byte at offset 54 is nonzero; none of the functions here writes that
	/// byte.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dhb(CJHiCgVolumeRendererManager* a)
	{
		return *(byte*)((IntPtr)a + 54) != 0;
	}

	/// <summary>
	/// Reads back the byte at offset 52 that dgz may set; any nonzero value counts as true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dhc(CJHiCgVolumeRendererManager* a)
	{
		return *(byte*)((IntPtr)a + 52) != 0;
	}

	/// <summary>
	/// This map type adds only dhd to the chain; every other id is tested by dho on the same
	/// pointer viewed as t_msg_map.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dhh(t_hicg_volume_renderer_manager_msg_map* a, uint classId)
	{
		if (classId == dhd())
		{
			return true;
		}

		return dho((t_msg_map*)a, classId);
	}

	/// <summary>
	/// Pushes dhd followed by the full t_msg_map chain of ebk, ebo, ebp and ddu, which is the order
	/// in which dhh reaches these ids through dho.
	/// </summary>
	internal static unsafe void dhk(t_hicg_volume_renderer_manager_msg_map* a, StandardContainer* rContainer)
	{
		jbz(rContainer, (uint)dhd());
		jbz(rContainer, (uint)ebk());
		jbz(rContainer, (uint)ebo());
		jbz(rContainer, (uint)ebp());
		jbz(rContainer, (uint)ddu());
		jbs((CJObjectBase*)a, rContainer);
	}

	/// <summary>
	/// The t_msg_map chain is ebk, ebo, ebp, ddu, tested in that order before jbr.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dho(t_msg_map* a, uint classId)
	{
		if (classId == ebk())
		{
			return true;
		}

		byte _;
		if (classId == ebo())
		{
			_ = 1;
		}
		else
		{
			byte _2;
			if (classId == ebp())
			{
				_2 = 1;
			}
			else
			{
				byte _3;
				if (classId == ddu())
				{
					_3 = 1;
				}
				else
				{
					_3 = (byte)(jbr((CJObjectBase*)a, classId) ? 1 : 0);
				}
				_2 = _3;
			}
			_ = _2;
		}

		return _ != 0;
	}

	internal static unsafe void dhp(t_msg_map* a, StandardContainer* rContainer)
	{
		jbz(rContainer, (uint)ebk());
		jbz(rContainer, (uint)ebo());
		jbz(rContainer, (uint)ebp());
		jbz(rContainer, (uint)ddu());
		jbs((CJObjectBase*)a, rContainer);
	}

	/// <summary>
	/// c_msg_map's chain is the t_msg_map chain without its first id: ebo, ebp, ddu.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dhr(c_msg_map* a, uint classId)
	{
		if (classId == ebo())
		{
			return true;
		}

		byte _;
		if (classId == ebp())
		{
			_ = 1;
		}
		else
		{
			byte _2;
			if (classId == ddu())
			{
				_2 = 1;
			}
			else
			{
				_2 = (byte)(jbr((CJObjectBase*)a, classId) ? 1 : 0);
			}
			_ = _2;
		}

		return _ != 0;
	}

	internal static unsafe void dhs(c_msg_map* a, StandardContainer* rContainer)
	{
		jbz(rContainer, (uint)ebo());
		jbz(rContainer, (uint)ebp());
		jbz(rContainer, (uint)ddu());
		jbs((CJObjectBase*)a, rContainer);
	}

	/// <summary>
	/// c_msg_map_static is shorter again: ebp, then ddu.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dhu(c_msg_map_static* a, uint classId)
	{
		if (classId == ebp())
		{
			return true;
		}

		byte _;
		if (classId == ddu())
		{
			_ = 1;
		}
		else
		{
			_ = (byte)(jbr((CJObjectBase*)a, classId) ? 1 : 0);
		}

		return _ != 0;
	}

	internal static unsafe void dhv(c_msg_map_static* a, StandardContainer* rContainer)
	{
		jbz(rContainer, (uint)ebp());
		jbz(rContainer, (uint)ddu());
		jbs((CJObjectBase*)a, rContainer);
	}

	/// <summary>
	/// The chain of hicg_volume_renderer_manager_msg_map is ebq, ebr, ebs, ddu. Its ebr and ebs
	/// tails match the static and msg_map_base helpers that follow.
	/// </summary>
	internal static unsafe uint dhw(hicg_volume_renderer_manager_msg_map* a)
	{
		return (uint)ebq();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dhx(hicg_volume_renderer_manager_msg_map* a, uint classId)
	{
		if (classId == ebq())
		{
			return true;
		}

		byte _;
		if (classId == ebr())
		{
			_ = 1;
		}
		else
		{
			byte _2;
			if (classId == ebs())
			{
				_2 = 1;
			}
			else
			{
				byte _3;
				if (classId == ddu())
				{
					_3 = 1;
				}
				else
				{
					_3 = (byte)(jbr((CJObjectBase*)a, classId) ? 1 : 0);
				}
				_2 = _3;
			}
			_ = _2;
		}

		return _ != 0;
	}

	internal static unsafe void dhy(hicg_volume_renderer_manager_msg_map* a, StandardContainer* rContainer)
	{
		jbz(rContainer, (uint)ebq());
		jbz(rContainer, (uint)ebr());
		jbz(rContainer, (uint)ebs());
		jbz(rContainer, (uint)ddu());
		jbs((CJObjectBase*)a, rContainer);
	}

	/// <summary>
	/// Returns ebr; the static variant's chain is ebr, ebs, ddu.
	/// </summary>
	internal static unsafe uint dhz(hicg_volume_renderer_manager_msg_map_static* a)
	{
		return (uint)ebr();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dia(hicg_volume_renderer_manager_msg_map_static* a, uint classId)
	{
		if (classId == ebr())
		{
			return true;
		}

		byte _;
		if (classId == ebs())
		{
			_ = 1;
		}
		else
		{
			byte _2;
			if (classId == ddu())
			{
				_2 = 1;
			}
			else
			{
				_2 = (byte)(jbr((CJObjectBase*)a, classId) ? 1 : 0);
			}
			_ = _2;
		}

		return _ != 0;
	}

	internal static unsafe void dib(hicg_volume_renderer_manager_msg_map_static* a, StandardContainer* rContainer)
	{
		jbz(rContainer, (uint)ebr());
		jbz(rContainer, (uint)ebs());
		jbz(rContainer, (uint)ddu());
		jbs((CJObjectBase*)a, rContainer);
	}

	/// <summary>
	/// msg_map_base tests ebs and then ddu. ebs also appears in both
	/// hicg_volume_renderer_manager_msg_map_entry chains further down.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool did(msg_map_base* a, uint classId)
	{
		if (classId == ebs())
		{
			return true;
		}

		byte _;
		if (classId == ddu())
		{
			_ = 1;
		}
		else
		{
			_ = (byte)(jbr((CJObjectBase*)a, classId) ? 1 : 0);
		}

		return _ != 0;
	}

	internal static unsafe void die(msg_map_base* a, StandardContainer* rContainer)
	{
		jbz(rContainer, (uint)ebs());
		jbz(rContainer, (uint)ddu());
		jbs((CJObjectBase*)a, rContainer);
	}

	/// <summary>
	/// MsgEvent's chain is dif followed by ebt, and unlike most chains here it does not include ddu
	/// before the jbr fallback.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dij(MsgEvent* a, uint classId)
	{
		if (classId == dif())
		{
			return true;
		}

		byte _;
		if (classId == ebt())
		{
			_ = 1;
		}
		else
		{
			_ = (byte)(jbr((CJObjectBase*)a, classId) ? 1 : 0);
		}

		return _ != 0;
	}

	/// <summary>
	/// Pushes dif and then ebt, matching the order used in dij, then calls jbs.
	/// </summary>
	internal static unsafe void dim(MsgEvent* a, StandardContainer* rContainer)
	{
		jbz(rContainer, (uint)dif());
		jbz(rContainer, (uint)ebt());
		jbs((CJObjectBase*)a, rContainer);
	}

	/// <summary>
	/// Unlike the jax forwarders in this file, this one hands the message to jby on the
	/// CJObjectBase view; the map level is still raised by one.
	/// </summary>
	internal static unsafe int dip(MsgEvent* a, CJObjectBase* rMsg, uint uMsgMapLevel)
	{
		return jby((CJObjectBase*)a, rMsg, uMsgMapLevel + 1u);
	}

	/// <summary>
	/// MsgEvent_object tests only ebt before jbr, which is the same tail that MsgEvent's chain ends
	/// with.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dir(MsgEvent_object* a, uint classId)
	{
		if (classId == ebt())
		{
			return true;
		}

		return jbr((CJObjectBase*)a, classId);
	}

	internal static unsafe void dis(MsgEvent_object* a, StandardContainer* rContainer)
	{
		jbz(rContainer, (uint)ebt());
		jbs((CJObjectBase*)a, rContainer);
	}

	/// <summary>
	/// The container type adds dit and delegates the remaining ids to dje through the access view:
	/// ebx, ecb, ecc, ddu.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dix(t_msg_map_entry2_container* a, uint classId)
	{
		if (classId == dit())
		{
			return true;
		}

		return dje((t_msg_map_entry2_access*)a, classId);
	}

	/// <summary>
	/// The five ids are pushed in the order dix and dje test them together.
	/// </summary>
	internal static unsafe void dja(t_msg_map_entry2_container* a, StandardContainer* rContainer)
	{
		jbz(rContainer, (uint)dit());
		jbz(rContainer, (uint)ebx());
		jbz(rContainer, (uint)ecb());
		jbz(rContainer, (uint)ecc());
		jbz(rContainer, (uint)ddu());
		jbs((CJObjectBase*)a, rContainer);
	}

	/// <summary>
	/// t_msg_map_entry2_access's chain is ebx, ecb, ecc, ddu.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dje(t_msg_map_entry2_access* a, uint classId)
	{
		if (classId == ebx())
		{
			return true;
		}

		byte _;
		if (classId == ecb())
		{
			_ = 1;
		}
		else
		{
			byte _2;
			if (classId == ecc())
			{
				_2 = 1;
			}
			else
			{
				byte _3;
				if (classId == ddu())
				{
					_3 = 1;
				}
				else
				{
					_3 = (byte)(jbr((CJObjectBase*)a, classId) ? 1 : 0);
				}
				_2 = _3;
			}
			_ = _2;
		}

		return _ != 0;
	}

	internal static unsafe void djf(t_msg_map_entry2_access* a, StandardContainer* rContainer)
	{
		jbz(rContainer, (uint)ebx());
		jbz(rContainer, (uint)ecb());
		jbz(rContainer, (uint)ecc());
		jbz(rContainer, (uint)ddu());
		jbs((CJObjectBase*)a, rContainer);
	}

	/// <summary>
	/// t_msg_map_entry2's chain is ecb, ecc, ddu, the access chain without ebx.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool djh(t_msg_map_entry2* a, uint classId)
	{
		if (classId == ecb())
		{
			return true;
		}

		byte _;
		if (classId == ecc())
		{
			_ = 1;
		}
		else
		{
			byte _2;
			if (classId == ddu())
			{
				_2 = 1;
			}
			else
			{
				_2 = (byte)(jbr((CJObjectBase*)a, classId) ? 1 : 0);
			}
			_ = _2;
		}

		return _ != 0;
	}

	internal static unsafe void dji(t_msg_map_entry2* a, StandardContainer* rContainer)
	{
		jbz(rContainer, (uint)ecb());
		jbz(rContainer, (uint)ecc());
		jbz(rContainer, (uint)ddu());
		jbs((CJObjectBase*)a, rContainer);
	}

	/// <summary>
	/// The static entry2 type tests ecc and then ddu.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool djk(t_msg_map_entry2_static* a, uint classId)
	{
		if (classId == ecc())
		{
			return true;
		}

		byte _;
		if (classId == ddu())
		{
			_ = 1;
		}
		else
		{
			_ = (byte)(jbr((CJObjectBase*)a, classId) ? 1 : 0);
		}

		return _ != 0;
	}

	internal static unsafe void djl(t_msg_map_entry2_static* a, StandardContainer* rContainer)
	{
		jbz(rContainer, (uint)ecc());
		jbz(rContainer, (uint)ddu());
		jbs((CJObjectBase*)a, rContainer);
	}

	/// <summary>
	/// This group parallels the entry2 group: djq adds djm, then djy tests ecd, ech, eci and ddu.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool djq(t_msg_map_entry_container* a, uint classId)
	{
		if (classId == djm())
		{
			return true;
		}

		return djy((t_msg_map_entry_access*)a, classId);
	}

	internal static unsafe void djt(t_msg_map_entry_container* a, StandardContainer* rContainer)
	{
		jbz(rContainer, (uint)djm());
		jbz(rContainer, (uint)ecd());
		jbz(rContainer, (uint)ech());
		jbz(rContainer, (uint)eci());
		jbz(rContainer, (uint)ddu());
		jbs((CJObjectBase*)a, rContainer);
	}

	/// <summary>
	/// Uses the same level-plus-one forwarding to jax as dgm, on the CJObject view.
	/// </summary>
	internal static unsafe int djw(t_msg_map_entry_container* a, CJObjectBase* rMsg, uint uMsgMapLevel)
	{
		return jax((CJObject*)a, rMsg, uMsgMapLevel + 1u);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool djy(t_msg_map_entry_access* a, uint classId)
	{
		if (classId == ecd())
		{
			return true;
		}

		byte _;
		if (classId == ech())
		{
			_ = 1;
		}
		else
		{
			byte _2;
			if (classId == eci())
			{
				_2 = 1;
			}
			else
			{
				byte _3;
				if (classId == ddu())
				{
					_3 = 1;
				}
				else
				{
					_3 = (byte)(jbr((CJObjectBase*)a, classId) ? 1 : 0);
				}
				_2 = _3;
			}
			_ = _2;
		}

		return _ != 0;
	}

	internal static unsafe void djz(t_msg_map_entry_access* a, StandardContainer* rContainer)
	{
		jbz(rContainer, (uint)ecd());
		jbz(rContainer, (uint)ech());
		jbz(rContainer, (uint)eci());
		jbz(rContainer, (uint)ddu());
		jbs((CJObjectBase*)a, rContainer);
	}

	/// <summary>
	/// t_msg_map_entry's chain is ech, eci, ddu.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dkb(t_msg_map_entry* a, uint classId)
	{
		if (classId == ech())
		{
			return true;
		}

		byte _;
		if (classId == eci())
		{
			_ = 1;
		}
		else
		{
			byte _2;
			if (classId == ddu())
			{
				_2 = 1;
			}
			else
			{
				_2 = (byte)(jbr((CJObjectBase*)a, classId) ? 1 : 0);
			}
			_ = _2;
		}

		return _ != 0;
	}

	internal static unsafe void dkc(t_msg_map_entry* a, StandardContainer* rContainer)
	{
		jbz(rContainer, (uint)ech());
		jbz(rContainer, (uint)eci());
		jbz(rContainer, (uint)ddu());
		jbs((CJObjectBase*)a, rContainer);
	}

	/// <summary>
	/// The static entry tests eci and then ddu.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dke(t_msg_map_entry_static* a, uint classId)
	{
		if (classId == eci())
		{
			return true;
		}

		byte _;
		if (classId == ddu())
		{
			_ = 1;
		}
		else
		{
			_ = (byte)(jbr((CJObjectBase*)a, classId) ? 1 : 0);
		}

		return _ != 0;
	}

	internal static unsafe void dkf(t_msg_map_entry_static* a, StandardContainer* rContainer)
	{
		jbz(rContainer, (uint)eci());
		jbz(rContainer, (uint)ddu());
		jbs((CJObjectBase*)a, rContainer);
	}

	/// <summary>
	/// The chain is dkg, ecj, ebs, ddu, sharing its ebs and ddu tail with msg_map_base.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dkk(hicg_volume_renderer_manager_msg_map_entry* a, uint classId)
	{
		if (classId == dkg())
		{
			return true;
		}

		byte _;
		if (classId == ecj())
		{
			_ = 1;
		}
		else
		{
			byte _2;
			if (classId == ebs())
			{
				_2 = 1;
			}
			else
			{
				byte _3;
				if (classId == ddu())
				{
					_3 = 1;
				}
				else
				{
					_3 = (byte)(jbr((CJObjectBase*)a, classId) ? 1 : 0);
				}
				_2 = _3;
			}
			_ = _2;
		}

		return _ != 0;
	}

	internal static unsafe void dkn(hicg_volume_renderer_manager_msg_map_entry* a, StandardContainer* rContainer)
	{
		jbz(rContainer, (uint)dkg());
		jbz(rContainer, (uint)ecj());
		jbz(rContainer, (uint)ebs());
		jbz(rContainer, (uint)ddu());
		jbs((CJObjectBase*)a, rContainer);
	}

	/// <summary>
	/// The static entry's chain is ecj, ebs, ddu, the chain above without dkg.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dkr(hicg_volume_renderer_manager_msg_map_entry_static* a, uint classId)
	{
		if (classId == ecj())
		{
			return true;
		}

		byte _;
		if (classId == ebs())
		{
			_ = 1;
		}
		else
		{
			byte _2;
			if (classId == ddu())
			{
				_2 = 1;
			}
			else
			{
				_2 = (byte)(jbr((CJObjectBase*)a, classId) ? 1 : 0);
			}
			_ = _2;
		}

		return _ != 0;
	}

	internal static unsafe void dks(hicg_volume_renderer_manager_msg_map_entry_static* a, StandardContainer* rContainer)
	{
		jbz(rContainer, (uint)ecj());
		jbz(rContainer, (uint)ebs());
		jbz(rContainer, (uint)ddu());
		jbs((CJObjectBase*)a, rContainer);
	}

	/// <summary>
	/// Returns ecn. The matching test dku adds only ecn and delegates eco, ecp, ecq and ddu to dkx.
	/// </summary>
	internal static unsafe uint dkt(t_hicg_volume_renderer_manager_msg_map_static* a)
	{
		return (uint)ecn();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dku(t_hicg_volume_renderer_manager_msg_map_static* a, uint classId)
	{
		if (classId == ecn())
		{
			return true;
		}

		return dkx((t_msg_map_static*)a, classId);
	}

	/// <summary>
	/// Pushes ecn followed by the whole t_msg_map_static chain, in the order dku and dkx test them.
	/// </summary>
	internal static unsafe void dkv(t_hicg_volume_renderer_manager_msg_map_static* a, StandardContainer* rContainer)
	{
		jbz(rContainer, (uint)ecn());
		jbz(rContainer, (uint)eco());
		jbz(rContainer, (uint)ecp());
		jbz(rContainer, (uint)ecq());
		jbz(rContainer, (uint)ddu());
		jbs((CJObjectBase*)a, rContainer);
	}

	/// <summary>
	/// Returns eco; t_msg_map_static's chain is eco, ecp, ecq, ddu.
	/// </summary>
	internal static unsafe uint dkw(t_msg_map_static* a)
	{
		return (uint)eco();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dkx(t_msg_map_static* a, uint classId)
	{
		if (classId == eco())
		{
			return true;
		}

		byte _;
		if (classId == ecp())
		{
			_ = 1;
		}
		else
		{
			byte _2;
			if (classId == ecq())
			{
				_2 = 1;
			}
			else
			{
				byte _3;
				if (classId == ddu())
				{
					_3 = 1;
				}
				else
				{
					_3 = (byte)(jbr((CJObjectBase*)a, classId) ? 1 : 0);
				}
				_2 = _3;
			}
			_ = _2;
		}

		return _ != 0;
	}

	internal static unsafe void dky(t_msg_map_static* a, StandardContainer* rContainer)
	{
		jbz(rContainer, (uint)eco());
		jbz(rContainer, (uint)ecp());
		jbz(rContainer, (uint)ecq());
		jbz(rContainer, (uint)ddu());
		jbs((CJObjectBase*)a, rContainer);
	}

	/// <summary>
	/// Returns ecp; msg_map_entry_static's chain is ecp, ecq, ddu.
	/// </summary>
	internal static unsafe uint dkz(msg_map_entry_static* a)
	{
		return (uint)ecp();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dla(msg_map_entry_static* a, uint classId)
	{
		if (classId == ecp())
		{
			return true;
		}

		byte _;
		if (classId == ecq())
		{
			_ = 1;
		}
		else
		{
			byte _2;
			if (classId == ddu())
			{
				_2 = 1;
			}
			else
			{
				_2 = (byte)(jbr((CJObjectBase*)a, classId) ? 1 : 0);
			}
			_ = _2;
		}

		return _ != 0;
	}

	internal static unsafe void dlb(msg_map_entry_static* a, StandardContainer* rContainer)
	{
		jbz(rContainer, (uint)ecp());
		jbz(rContainer, (uint)ecq());
		jbz(rContainer, (uint)ddu());
		jbs((CJObjectBase*)a, rContainer);
	}

	/// <summary>
	/// Returns ecq; Msg_object_static's chain is ecq, then ddu.
	/// </summary>
	internal static unsafe uint dlc(Msg_object_static* a)
	{
		return (uint)ecq();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dld(Msg_object_static* a, uint classId)
	{
		if (classId == ecq())
		{
			return true;
		}

		byte _;
		if (classId == ddu())
		{
			_ = 1;
		}
		else
		{
			_ = (byte)(jbr((CJObjectBase*)a, classId) ? 1 : 0);
		}

		return _ != 0;
	}

	internal static unsafe void dle(Msg_object_static* a, StandardContainer* rContainer)
	{
		jbz(rContainer, (uint)ecq());
		jbz(rContainer, (uint)ddu());
		jbs((CJObjectBase*)a, rContainer);
	}

	/// <summary>
	/// The container adds dlf, then dlq tests ecr, ecv, ecw and ddu on the access view.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dlj(t_hicg_volume_renderer_manager_msg_map_container* a, uint classId)
	{
		if (classId == dlf())
		{
			return true;
		}

		return dlq((t_hicg_volume_renderer_manager_msg_map_access*)a, classId);
	}

	internal static unsafe void dlm(t_hicg_volume_renderer_manager_msg_map_container* a, StandardContainer* rContainer)
	{
		jbz(rContainer, (uint)dlf());
		jbz(rContainer, (uint)ecr());
		jbz(rContainer, (uint)ecv());
		jbz(rContainer, (uint)ecw());
		jbz(rContainer, (uint)ddu());
		jbs((CJObjectBase*)a, rContainer);
	}

	/// <summary>
	/// The chain here is ecr, ecv, ecw, ddu; a match on any one of them skips jbr.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dlq(t_hicg_volume_renderer_manager_msg_map_access* a, uint classId)
	{
		if (classId == ecr())
		{
			return true;
		}

		byte _;
		if (classId == ecv())
		{
			_ = 1;
		}
		else
		{
			byte _2;
			if (classId == ecw())
			{
				_2 = 1;
			}
			else
			{
				byte _3;
				if (classId == ddu())
				{
					_3 = 1;
				}
				else
				{
					_3 = (byte)(jbr((CJObjectBase*)a, classId) ? 1 : 0);
				}
				_2 = _3;
			}
			_ = _2;
		}

		return _ != 0;
	}

	internal static unsafe void dlr(t_hicg_volume_renderer_manager_msg_map_access* a, StandardContainer* rContainer)
	{
		jbz(rContainer, (uint)ecr());
		jbz(rContainer, (uint)ecv());
		jbz(rContainer, (uint)ecw());
		jbz(rContainer, (uint)ddu());
		jbs((CJObjectBase*)a, rContainer);
	}

	/// <summary>
	/// c_msg_map_container's chain is ecv, ecw, ddu.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dlt(c_msg_map_container* a, uint classId)
	{
		if (classId == ecv())
		{
			return true;
		}

		byte _;
		if (classId == ecw())
		{
			_ = 1;
		}
		else
		{
			byte _2;
			if (classId == ddu())
			{
				_2 = 1;
			}
			else
			{
				_2 = (byte)(jbr((CJObjectBase*)a, classId) ? 1 : 0);
			}
			_ = _2;
		}

		return _ != 0;
	}

	internal static unsafe void dlu(c_msg_map_container* a, StandardContainer* rContainer)
	{
		jbz(rContainer, (uint)ecv());
		jbz(rContainer, (uint)ecw());
		jbz(rContainer, (uint)ddu());
		jbs((CJObjectBase*)a, rContainer);
	}

	/// <summary>
	/// The static container tests ecw and then ddu.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dlw(c_msg_map_container_static* a, uint classId)
	{
		if (classId == ecw())
		{
			return true;
		}

		byte _;
		if (classId == ddu())
		{
			_ = 1;
		}
		else
		{
			_ = (byte)(jbr((CJObjectBase*)a, classId) ? 1 : 0);
		}

		return _ != 0;
	}

	internal static unsafe void dlx(c_msg_map_container_static* a, StandardContainer* rContainer)
	{
		jbz(rContainer, (uint)ecw());
		jbz(rContainer, (uint)ddu());
		jbs((CJObjectBase*)a, rContainer);
	}

	/// <summary>
	/// All four ids (dly, ecx, edb, ddu) are tested inline here rather than through a delegate.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dmc(hicg_volume_renderer_manager_msg_map_container* a, uint classId)
	{
		if (classId == dly())
		{
			return true;
		}

		byte _;
		if (classId == ecx())
		{
			_ = 1;
		}
		else
		{
			byte _2;
			if (classId == edb())
			{
				_2 = 1;
			}
			else
			{
				byte _3;
				if (classId == ddu())
				{
					_3 = 1;
				}
				else
				{
					_3 = (byte)(jbr((CJObjectBase*)a, classId) ? 1 : 0);
				}
				_2 = _3;
			}
			_ = _2;
		}

		return _ != 0;
	}

	internal static unsafe void dmf(hicg_volume_renderer_manager_msg_map_container* a, StandardContainer* rContainer)
	{
		jbz(rContainer, (uint)dly());
		jbz(rContainer, (uint)ecx());
		jbz(rContainer, (uint)edb());
		jbz(rContainer, (uint)ddu());
		jbs((CJObjectBase*)a, rContainer);
	}

	/// <summary>
	/// c_standard_container's chain is ecx, edb, ddu.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dmj(c_standard_container* a, uint classId)
	{
		if (classId == ecx())
		{
			return true;
		}

		byte _;
		if (classId == edb())
		{
			_ = 1;
		}
		else
		{
			byte _2;
			if (classId == ddu())
			{
				_2 = 1;
			}
			else
			{
				_2 = (byte)(jbr((CJObjectBase*)a, classId) ? 1 : 0);
			}
			_ = _2;
		}

		return _ != 0;
	}

	internal static unsafe void dmk(c_standard_container* a, StandardContainer* rContainer)
	{
		jbz(rContainer, (uint)ecx());
		jbz(rContainer, (uint)edb());
		jbz(rContainer, (uint)ddu());
		jbs((CJObjectBase*)a, rContainer);
	}

	/// <summary>
	/// StandardContainer's own chain is edb and then ddu.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dmm(StandardContainer* a, uint classId)
	{
		if (classId == edb())
		{
			return true;
		}

		byte _;
		if (classId == ddu())
		{
			_ = 1;
		}
		else
		{
			_ = (byte)(jbr((CJObjectBase*)a, classId) ? 1 : 0);
		}

		return _ != 0;
	}

	/// <summary>
	/// Both the object and the target are StandardContainer pointers here; edb and ddu go to
	/// rContainer before jbs runs on a.
	/// </summary>
	internal static unsafe void dmn(StandardContainer* a, StandardContainer* rContainer)
	{
		jbz(rContainer, (uint)edb());
		jbz(rContainer, (uint)ddu());
		jbs((CJObjectBase*)a, rContainer);
	}

	/// <summary>
	/// Adds dmo, then delegates to dna through the t_MsgEvent_object view, which tests edc, edg,
	/// edh and ddu.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dms(t_MsgEvent_object_container* a, uint classId)
	{
		if (classId == dmo())
		{
			return true;
		}

		return dna((t_MsgEvent_object* )a, classId);
	}

	internal static unsafe void dmv(t_MsgEvent_object_container* a, StandardContainer* rContainer)
	{
		jbz(rContainer, (uint)dmo());
		jbz(rContainer, (uint)edc());
		jbz(rContainer, (uint)edg());
		jbz(rContainer, (uint)edh());
		jbz(rContainer, (uint)ddu());
		jbs((CJObjectBase*)a, rContainer);
	}

	/// <summary>
	/// Forwards to jax one map level deeper, like dgm and djw.
	/// </summary>
	internal static unsafe int dmy(t_MsgEvent_object_container* a, CJObjectBase* rMsg, uint uMsgMapLevel)
	{
		return jax((CJObject*)a, rMsg, uMsgMapLevel + 1u);
	}

	/// <summary>
	/// t_MsgEvent_object's chain is edc, edg, edh, ddu.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dna(t_MsgEvent_object* a, uint classId)
	{
		if (classId == edc())
		{
			return true;
		}

		byte _;
		if (classId == edg())
		{
			_ = 1;
		}
		else
		{
			byte _2;
			if (classId == edh())
			{
				_2 = 1;
			}
			else
			{
				byte _3;
				if (classId == ddu())
				{
					_3 = 1;
				}
				else
				{
					_3 = (byte)(jbr((CJObjectBase*)a, classId) ? 1 : 0);
				}
				_2 = _3;
			}
			_ = _2;
		}

		return _ != 0;
	}

	internal static unsafe void dnb(t_MsgEvent_object* a, StandardContainer* rContainer)
	{
		jbz(rContainer, (uint)edc());
		jbz(rContainer, (uint)edg());
		jbz(rContainer, (uint)edh());
		jbz(rContainer, (uint)ddu());
		jbs((CJObjectBase*)a, rContainer);
	}

	/// <summary>
	/// The static variant's chain is edg, edh, ddu.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dnd(MsgEvent_object_static* a, uint classId)
	{
		if (classId == edg())
		{
			return true;
		}

		byte _;
		if (classId == edh())
		{
			_ = 1;
		}
		else
		{
			byte _2;
			if (classId == ddu())
			{
				_2 = 1;
			}
			else
			{
				_2 = (byte)(jbr((CJObjectBase*)a, classId) ? 1 : 0);
			}
			_ = _2;
		}

		return _ != 0;
	}

	/// <summary>
	/// Pushes edg, edh and ddu in the order dnd tests them, then calls jbs.
	/// </summary>
	internal static unsafe void dne(MsgEvent_object_static* a, StandardContainer* rContainer)
	{
		jbz(rContainer, (uint)edg());
		jbz(rContainer, (uint)edh());
		jbz(rContainer, (uint)ddu());
		jbs((CJObjectBase*)a, rContainer);
	}
}
