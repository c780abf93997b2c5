internal partial class Module1
{
	/// <summary>
	/// Calls eqj on b, then releases b's storage with delete only when bit 0 of i is set; for
	/// example i = 1 or 3 frees it, while i = 0 or 2 leaves it allocated. b is returned either way,
	/// so when bit 0 was set the caller gets back an address it must no longer dereference.
	/// </summary>
	internal static unsafe void* fwx(fv* b, uint i)
	{
		eqj(b);
		if ((i & 1u) != 0u)
		{
			delete((void*)b);
		}
		return (void*)b;
	}

	/// <summary>
	/// Same pattern as fwx, with ero run on the fy first and delete applied only when bit 0 of i is
	/// 1; the pointer is returned unchanged in both cases.
	/// </summary>
	internal static unsafe void* fxc(fy* b, uint i)
	{
		ero(b);
		if ((i & 1u) != 0u)
		{
			delete((void*)b);
		}
		return (void*)b;
	}

	/// <summary>
	/// Same pattern as fwx for gc: ety always runs first, and the storage is freed only when the
	/// low bit of i is set.
	/// </summary>
	internal static unsafe void* fxj(gc* b, uint i)
	{
		ety(b);
		if ((i & 1u) != 0u)
		{
			delete((void*)b);
		}
		return (void*)b;
	}

	/// <summary>
	/// Runs evb on b, then frees b only for odd i; an even i such as 2 still runs evb but leaves
	/// the memory in place.
	/// </summary>
	internal static unsafe void* fxo(gi* b, uint i)
	{
		evb(b);
		if ((i & 1u) != 0u)
		{
			delete((void*)b);
		}
		return (void*)b;
	}

	/// <summary>
	/// Same pattern as fwx: ewf runs on b, delete follows only when bit 0 of i is set, and b is
	/// returned.
	/// </summary>
	internal static unsafe void* fxs(gm* b, uint i)
	{
		ewf(b);
		if ((i & 1u) != 0u)
		{
			delete((void*)b);
		}
		return (void*)b;
	}

	/// <summary>
	/// Same pattern as fwx for go, with exk as the call made before the optional delete.
	/// </summary>
	internal static unsafe void* fxx(go* b, uint i)
	{
		exk(b);
		if ((i & 1u) != 0u)
		{
			delete((void*)b);
		}
		return (void*)b;
	}

	/// <summary>
	/// Same pattern as fwx for hg, with eza as the call made before the optional delete.
	/// </summary>
	internal static unsafe void* fyc(hg* b, uint i)
	{
		eza(b);
		if ((i & 1u) != 0u)
		{
			delete((void*)b);
		}
		return (void*)b;
	}

	/// <summary>
	/// Same pattern as fwx for hk, with ezk as the call made before the optional delete.
	/// </summary>
	internal static unsafe void* fyf(hk* b, uint i)
	{
		ezk(b);
		if ((i & 1u) != 0u)
		{
			delete((void*)b);
		}
		return (void*)b;
	}

	/// <summary>
	/// Same pattern as fwx for hm, with ezy as the call made before the optional delete.
	/// </summary>
	internal static unsafe void* fyi(hm* b, uint i)
	{
		ezy(b);
		if ((i & 1u) != 0u)
		{
			delete((void*)b);
		}
		return (void*)b;
	}

	/// <summary>
	/// Same pattern as fwx for ho, with fbi as the call made before the optional delete.
	/// </summary>
	internal static unsafe void* fyn(ho* b, uint i)
	{
		fbi(b);
		if ((i & 1u) != 0u)
		{
			delete((void*)b);
		}
		return (void*)b;
	}

	/// <summary>
	/// Same pattern as fwx for hs, with fcz as the call made before the optional delete.
	/// </summary>
	internal static unsafe void* fys(hs* b, uint i)
	{
		fcz(b);
		if ((i & 1u) != 0u)
		{
			delete((void*)b);
		}
		return (void*)b;
	}

	/// <summary>
	/// Same pattern as fwx for hy, with feq as the call made before the optional delete.
	/// </summary>
	internal static unsafe void* fyx(hy* b, uint i)
	{
		feq(b);
		if ((i & 1u) != 0u)
		{
			delete((void*)b);
		}
		return (void*)b;
	}

	/// <summary>
	/// Same pattern as fwx for ic, with ffh as the call made before the optional delete.
	/// </summary>
	internal static unsafe void* fyz(ic* b, uint i)
	{
		ffh(b);
		if ((i & 1u) != 0u)
		{
			delete((void*)b);
		}
		return (void*)b;
	}

	/// <summary>
	/// Same pattern as fwx for ih, with fgm as the call made before the optional delete.
	/// </summary>
	internal static unsafe void* fze(ih* b, uint i)
	{
		fgm(b);
		if ((i & 1u) != 0u)
		{
			delete((void*)b);
		}
		return (void*)b;
	}

	/// <summary>
	/// Same pattern as fwx for il, with fid as the call made before the optional delete.
	/// </summary>
	internal static unsafe void* fzj(il* b, uint i)
	{
		fid(b);
		if ((i & 1u) != 0u)
		{
			delete((void*)b);
		}
		return (void*)b;
	}

	/// <summary>
	/// Same pattern as fwx for iq, with fiy as the call made before the optional delete.
	/// </summary>
	internal static unsafe void* fzm(iq* b, uint i)
	{
		fiy(b);
		if ((i & 1u) != 0u)
		{
			delete((void*)b);
		}
		return (void*)b;
	}

	/// <summary>
	/// Same pattern as fwx for iu, with fki as the call made before the optional delete.
	/// </summary>
	internal static unsafe void* fzr(iu* b, uint i)
	{
		fki(b);
		if ((i & 1u) != 0u)
		{
			delete((void*)b);
		}
		return (void*)b;
	}

	/// <summary>
	/// Same pattern as fwx for iy, with flz as the call made before the optional delete.
	/// </summary>
	internal static unsafe void* fzw(iy* b, uint i)
	{
		flz(b);
		if ((i & 1u) != 0u)
		{
			delete((void*)b);
		}
		return (void*)b;
	}

	/// <summary>
	/// Same pattern as fwx for jc, with fmt as the call made before the optional delete.
	/// </summary>
	internal static unsafe void* fzz(jc* b, uint i)
	{
		fmt(b);
		if ((i & 1u) != 0u)
		{
			delete((void*)b);
		}
		return (void*)b;
	}

	/// <summary>
	/// Same pattern as fwx for je, with fmy as the call made before the optional delete.
	/// </summary>
	internal static unsafe void* gab(je* b, uint i)
	{
		fmy(b);
		if ((i & 1u) != 0u)
		{
			delete((void*)b);
		}
		return (void*)b;
	}

	/// <summary>
	/// Same pattern as fwx for jf, with fnh as the call made before the optional delete.
	/// </summary>
	internal static unsafe void* gae(jf* b, uint i)
	{
		fnh(b);
		if ((i & 1u) != 0u)
		{
			delete((void*)b);
		}
		return (void*)b;
	}

	/// <summary>
	/// Same pattern as fwx for jh, with fnv as the call made before the optional delete.
	/// </summary>
	internal static unsafe void* gah(jh* b, uint i)
	{
		fnv(b);
		if ((i & 1u) != 0u)
		{
			delete((void*)b);
		}
		return (void*)b;
	}

	/// <summary>
	/// Same pattern as fwx for jk, with foj as the call made before the optional delete.
	/// </summary>
	internal static unsafe void* gak(jk* b, uint i)
	{
		foj(b);
		if ((i & 1u) != 0u)
		{
			delete((void*)b);
		}
		return (void*)b;
	}

	/// <summary>
	/// Same pattern as fwx for jv, with foy as the call made before the optional delete.
	/// </summary>
	internal static unsafe void* gan(jv* b, uint i)
	{
		foy(b);
		if ((i & 1u) != 0u)
		{
			delete((void*)b);
		}
		return (void*)b;
	}

	/// <summary>
	/// Same pattern as fwx for jx, with fpg as the call made before the optional delete.
	/// </summary>
	internal static unsafe void* gaq(jx* b, uint i)
	{
		fpg(b);
		if ((i & 1u) != 0u)
		{
			delete((void*)b);
		}
		return (void*)b;
	}

	/// <summary>
	/// Same pattern as fwx for jz, with fql as the call made before the optional delete.
	/// </summary>
	internal static unsafe void* gav(jz* b, uint i)
	{
		fql(b);
		if ((i & 1u) != 0u)
		{
			delete((void*)b);
		}
		return (void*)b;
	}

	/// <summary>
	/// Same pattern as fwx for kh, with fsg as the call made before the optional delete.
	/// </summary>
	internal static unsafe void* gba(kh* b, uint i)
	{
		fsg(b);
		if ((i & 1u) != 0u)
		{
			delete((void*)b);
		}
		return (void*)b;
	}

	/// <summary>
	/// Same pattern as fwx for kl, with fsx as the call made before the optional delete.
	/// </summary>
	internal static unsafe void* gbc(kl* b, uint i)
	{
		fsx(b);
		if ((i & 1u) != 0u)
		{
			delete((void*)b);
		}
		return (void*)b;
	}

	/// <summary>
	/// Passes enw the address 4 bytes past the start of the item, reinterpreted as an fp; the first
	/// 4 bytes are skipped and left untouched.
	/// </summary>
	internal static unsafe void gbv(SJOCSMsgItem* b)
	{
		enw((fp*)((nint)b + 4));
	}

	/// <summary>
	/// Returns the address of the i-th 4-byte int counted from b, so i = 3 yields b + 12; no bounds
	/// are checked, and a negative i points before b.
	/// </summary>
	internal static unsafe int* gbw(TordaDex.Geometry.lp* b, int i)
	{
		return (int*)(i * 4 + (nint)b);
	}

	/// <summary>
	/// The ln argument is ignored; the result is simply the node address plus 20, exposed as a uint
	/// slot the caller may read or write.
	/// </summary>
	internal static unsafe uint* gbx(ln* i, QMapNodeBase* b)
	{
		return (uint*)((nint)b + 20);
	}

	/// <summary>
	/// Two ke values are unequal when their leading 32-bit ints differ; gpz is the matching
	/// equality test on the same field.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool gby(ke* b, ke* it)
	{
		return (byte)((*(int*)b != *(int*)it) ? 1u : 0u) != 0;
	}

	/// <summary>
	/// Takes the int stored at the start of b as a base address and returns base + 16 as a QString;
	/// a stored 0x1000 gives 0x1010.
	/// </summary>
	internal static unsafe QString* gbz(ke* b)
	{
		return (QString*)(*(int*)b + 16);
	}

	/// <summary>
	/// Runs hcx on the QString that sits 16 bytes into b and returns b itself, so calls can be
	/// chained.
	/// </summary>
	internal static unsafe lr* gca(lr* b)
	{
		hcx((QString*)((nint)b + 16));
		return b;
	}

	/// <summary>
	/// Fills b from two sources: the int from t1 goes to offset 0 and a single byte from t2 goes to
	/// offset 4; b is returned for chaining.
	/// </summary>
	internal static unsafe md* gcb(md* b, ke* t1, bool* t2)
	{
		*(int*)b = *(int*)t1;
		*(byte*)((nint)b + 4) = *(byte*)t2;
		return b;
	}

	/// <summary>
	/// The list b is not consulted; the int stored at rPos is reinterpreted as the address of a
	/// CJObjectBase pointer slot.
	/// </summary>
	internal static unsafe CJObjectBase** gcg(fj* b, void** rPos)
	{
		return (CJObjectBase**)(*(int*)rPos);
	}

	/// <summary>
	/// Copies the four single-byte flags at offsets 48 to 51 from ptrList into b one by one, and
	/// only then hands both objects to gqi as fj, so gqi already sees the copied flags.
	/// </summary>
	internal static unsafe void gcm(fi* b, fi* ptrList)
	{
		*(byte*)((nint)b + 48) = *(byte*)((nint)ptrList + 48);
		*(byte*)((nint)b + 49) = *(byte*)((nint)ptrList + 49);
		*(byte*)((nint)b + 50) = *(byte*)((nint)ptrList + 50);
		*(byte*)((nint)b + 51) = *(byte*)((nint)ptrList + 51);
		gqi((fj*)b, (fj*)ptrList);
	}

	/// <summary>
	/// Same position lookup as gcg, yielding an untyped pointer slot from the int at rPos.
	/// </summary>
	internal static unsafe void** gco(fm* b, void** rPos)
	{
		return (void**)(*(int*)rPos);
	}

	/// <summary>
	/// Reads the CJObject pointer stored at offset 4; gcx returns the address of that same slot so
	/// a caller can replace it.
	/// </summary>
	internal static unsafe CJObject* gcv(fq* b)
	{
		return *(CJObject**)((nint)b + 4);
	}

	internal static unsafe CJObject** gcx(fq* b)
	{
		return (CJObject**)((nint)b + 4);
	}

	/// <summary>
	/// Same position lookup as gcg, typed for SJOCSMsgItem pointer slots.
	/// </summary>
	internal static unsafe SJOCSMsgItem** gdd(ft* b, void** rPos)
	{
		return (SJOCSMsgItem**)(*(int*)rPos);
	}

	/// <summary>
	/// Same flag copy as gcm for fs: bytes 48 to 51 are transferred before gqy runs on both objects
	/// cast to ft.
	/// </summary>
	internal static unsafe void gdj(fs* b, fs* ptrList)
	{
		*(byte*)((nint)b + 48) = *(byte*)((nint)ptrList + 48);
		*(byte*)((nint)b + 49) = *(byte*)((nint)ptrList + 49);
		*(byte*)((nint)b + 50) = *(byte*)((nint)ptrList + 50);
		*(byte*)((nint)b + 51) = *(byte*)((nint)ptrList + 51);
		gqy((ft*)b, (ft*)ptrList);
	}

	/// <summary>
	/// Same position lookup as gcg, but the int at rPos is taken as the QString's own address
	/// rather than a pointer slot.
	/// </summary>
	internal static unsafe QString* gdm(fw* b, void** rPos)
	{
		return (QString*)(*(int*)rPos);
	}

	/// <summary>
	/// Same position lookup as gcg, typed for CJPluginFactory pointer slots.
	/// </summary>
	internal static unsafe CJPluginFactory** gdt(ga* b, void** rPos)
	{
		return (CJPluginFactory**)(*(int*)rPos);
	}

	/// <summary>
	/// Each of the four fz flag readers tests one byte, here offset 48; any nonzero value counts as
	/// true, so 2 and 255 both read as set.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool geb(fz* b)
	{
		return *(byte*)((nint)b + 48) != 0;
	}

	/// <summary>
	/// Reads the flag byte at offset 49 of the fz; any nonzero value is true.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool gec(fz* b)
	{
		return *(byte*)((nint)b + 49) != 0;
	}

	/// <summary>
	/// Reads the flag byte at offset 50 of the fz; any nonzero value is true.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool ged(fz* b)
	{
		return *(byte*)((nint)b + 50) != 0;
	}

	/// <summary>
	/// Reads the flag byte at offset 51 of the fz; any nonzero value is true.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool gee(fz* b)
	{
		return *(byte*)((nint)b + 51) != 0;
	}

	/// <summary>
	/// Copies the flag bytes read by geb through gee (offsets 48 to 51) from ptrList into b, then
	/// calls grn with both objects cast to ga.
	/// </summary>
	internal static unsafe void gef(fz* b, fz* ptrList)
	{
		*(byte*)((nint)b + 48) = *(byte*)((nint)ptrList + 48);
		*(byte*)((nint)b + 49) = *(byte*)((nint)ptrList + 49);
		*(byte*)((nint)b + 50) = *(byte*)((nint)ptrList + 50);
		*(byte*)((nint)b + 51) = *(byte*)((nint)ptrList + 51);
		grn((ga*)b, (ga*)ptrList);
	}

	/// <summary>
	/// Same position lookup as gcg, typed for lz pointer slots.
	/// </summary>
	internal static unsafe lz** gen(gg* b, void** rPos)
	{
		return (lz**)(*(int*)rPos);
	}

	/// <summary>
	/// Same position lookup as gcg, typed for gc pointer slots.
	/// </summary>
	internal static unsafe gc** gex(gk* b, void** rPos)
	{
		return (gc**)(*(int*)rPos);
	}

	/// <summary>
	/// Same flag copy as gcm for gj, followed by gsd on both objects cast to gk.
	/// </summary>
	internal static unsafe void gfd(gj* b, gj* ptrList)
	{
		*(byte*)((nint)b + 48) = *(byte*)((nint)ptrList + 48);
		*(byte*)((nint)b + 49) = *(byte*)((nint)ptrList + 49);
		*(byte*)((nint)b + 50) = *(byte*)((nint)ptrList + 50);
		*(byte*)((nint)b + 51) = *(byte*)((nint)ptrList + 51);
		gsd((gk*)b, (gk*)ptrList);
	}

	/// <summary>
	/// Same position lookup as gcg, but the int at rPos is used as the address of a uint value.
	/// </summary>
	internal static unsafe uint* gfg(gn* b, void** rPos)
	{
		return (uint*)(*(int*)rPos);
	}

	/// <summary>
	/// Same position lookup as gcg, typed for CJPlugin pointer slots.
	/// </summary>
	internal static unsafe CJPlugin** gfn(gq* b, void** rPos)
	{
		return (CJPlugin**)(*(int*)rPos);
	}

	/// <summary>
	/// Flag reader for gp at byte 48; gfw, gfx and gfy read bytes 49, 50 and 51 in the same way.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool gfv(gp* b)
	{
		return *(byte*)((nint)b + 48) != 0;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool gfw(gp* b)
	{
		return *(byte*)((nint)b + 49) != 0;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool gfx(gp* b)
	{
		return *(byte*)((nint)b + 50) != 0;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool gfy(gp* b)
	{
		return *(byte*)((nint)b + 51) != 0;
	}

	/// <summary>
	/// Copies gp's flag bytes 48 to 51 from ptrList, then calls gss with both objects cast to gq.
	/// </summary>
	internal static unsafe void gfz(gp* b, gp* ptrList)
	{
		*(byte*)((nint)b + 48) = *(byte*)((nint)ptrList + 48);
		*(byte*)((nint)b + 49) = *(byte*)((nint)ptrList + 49);
		*(byte*)((nint)b + 50) = *(byte*)((nint)ptrList + 50);
		*(byte*)((nint)b + 51) = *(byte*)((nint)ptrList + 51);
		gss((gq*)b, (gq*)ptrList);
	}

	/// <summary>
	/// Same position lookup as gcg, typed for QTranslator pointer slots.
	/// </summary>
	internal static unsafe QTranslator** ggh(hi* b, void** rPos)
	{
		return (QTranslator**)(*(int*)rPos);
	}

	/// <summary>
	/// Same flag copy as gcm for hh, followed by gtb on both objects cast to hi.
	/// </summary>
	internal static unsafe void ggn(hh* b, hh* ptrList)
	{
		*(byte*)((nint)b + 48) = *(byte*)((nint)ptrList + 48);
		*(byte*)((nint)b + 49) = *(byte*)((nint)ptrList + 49);
		*(byte*)((nint)b + 50) = *(byte*)((nint)ptrList + 50);
		*(byte*)((nint)b + 51) = *(byte*)((nint)ptrList + 51);
		gtb((hi*)b, (hi*)ptrList);
	}

	/// <summary>
	/// Reads the CJDataPlugin pointer at offset 4; ggr gives that slot's address for writing.
	/// </summary>
	internal static unsafe CJDataPlugin* ggp(hl* b)
	{
		return *(CJDataPlugin**)((nint)b + 4);
	}

	internal static unsafe CJDataPlugin** ggr(hl* b)
	{
		return (CJDataPlugin**)((nint)b + 4);
	}

	/// <summary>
	/// Reads the CJVisPlugin pointer at offset 4; ggv gives that slot's address for writing.
	/// </summary>
	internal static unsafe CJVisPlugin* ggt(hn* b)
	{
		return *(CJVisPlugin**)((nint)b + 4);
	}

	internal static unsafe CJVisPlugin** ggv(hn* b)
	{
		return (CJVisPlugin**)((nint)b + 4);
	}

	/// <summary>
	/// Same position lookup as gcg, typed for CJRendererPlugin pointer slots.
	/// </summary>
	internal static unsafe CJRendererPlugin** ggx(hq* b, void** rPos)
	{
		return (CJRendererPlugin**)(*(int*)rPos);
	}

	/// <summary>
	/// Flag reader for hp at byte 48; ghg, ghh and ghi cover bytes 49, 50 and 51.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool ghf(hp* b)
	{
		return *(byte*)((nint)b + 48) != 0;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool ghg(hp* b)
	{
		return *(byte*)((nint)b + 49) != 0;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool ghh(hp* b)
	{
		return *(byte*)((nint)b + 50) != 0;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool ghi(hp* b)
	{
		return *(byte*)((nint)b + 51) != 0;
	}

	/// <summary>
	/// Same flag copy as gcm for hp, followed by gti on both objects cast to hq.
	/// </summary>
	internal static unsafe void ghj(hp* b, hp* ptrList)
	{
		*(byte*)((nint)b + 48) = *(byte*)((nint)ptrList + 48);
		*(byte*)((nint)b + 49) = *(byte*)((nint)ptrList + 49);
		*(byte*)((nint)b + 50) = *(byte*)((nint)ptrList + 50);
		*(byte*)((nint)b + 51) = *(byte*)((nint)ptrList + 51);
		gti((hq*)b, (hq*)ptrList);
	}

	/// <summary>
	/// Same position lookup as gcg, typed for CJVisPlugin pointer slots.
	/// </summary>
	internal static unsafe CJVisPlugin** ghr(hu* b, void** rPos)
	{
		return (CJVisPlugin**)(*(int*)rPos);
	}

	/// <summary>
	/// Flag reader for ht at byte 48; gia, gib and gic cover bytes 49, 50 and 51.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool ghz(ht* b)
	{
		return *(byte*)((nint)b + 48) != 0;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool gia(ht* b)
	{
		return *(byte*)((nint)b + 49) != 0;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool gib(ht* b)
	{
		return *(byte*)((nint)b + 50) != 0;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool gic(ht* b)
	{
		return *(byte*)((nint)b + 51) != 0;
	}

	/// <summary>
	/// Same flag copy as gcm for ht, followed by gtr on both objects cast to hu.
	/// </summary>
	internal static unsafe void gid(ht* b, ht* ptrList)
	{
		*(byte*)((nint)b + 48) = *(byte*)((nint)ptrList + 48);
		*(byte*)((nint)b + 49) = *(byte*)((nint)ptrList + 49);
		*(byte*)((nint)b + 50) = *(byte*)((nint)ptrList + 50);
		*(byte*)((nint)b + 51) = *(byte*)((nint)ptrList + 51);
		gtr((hu*)b, (hu*)ptrList);
	}

	/// <summary>
	/// Same position lookup as gcg, typed for CJHiActionHandler pointer slots.
	/// </summary>
	internal static unsafe CJHiActionHandler** gil(ia* b, void** rPos)
	{
		return (CJHiActionHandler**)(*(int*)rPos);
	}

	/// <summary>
	/// Flag reader for hz at byte 48; giu, giv and giw cover bytes 49, 50 and 51.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool git(hz* b)
	{
		return *(byte*)((nint)b + 48) != 0;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool giu(hz* b)
	{
		return *(byte*)((nint)b + 49) != 0;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool giv(hz* b)
	{
		return *(byte*)((nint)b + 50) != 0;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool giw(hz* b)
	{
		return *(byte*)((nint)b + 51) != 0;
	}

	/// <summary>
	/// Same flag copy as gcm for hz, followed by gua on both objects cast to ia.
	/// </summary>
	internal static unsafe void gix(hz* b, hz* ptrList)
	{
		*(byte*)((nint)b + 48) = *(byte*)((nint)ptrList + 48);
		*(byte*)((nint)b + 49) = *(byte*)((nint)ptrList + 49);
		*(byte*)((nint)b + 50) = *(byte*)((nint)ptrList + 50);
		*(byte*)((nint)b + 51) = *(byte*)((nint)ptrList + 51);
		gua((ia*)b, (ia*)ptrList);
	}

	/// <summary>
	/// Same position lookup as gcg, typed for CJHiActionHandlerInteraction pointer slots.
	/// </summary>
	internal static unsafe CJHiActionHandlerInteraction** gjf(ij* b, void** rPos)
	{
		return (CJHiActionHandlerInteraction**)(*(int*)rPos);
	}

	/// <summary>
	/// Flag reader for ii at byte 48; gjo, gjp and gjq cover bytes 49, 50 and 51.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool gjn(ii* b)
	{
		return *(byte*)((nint)b + 48) != 0;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool gjo(ii* b)
	{
		return *(byte*)((nint)b + 49) != 0;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool gjp(ii* b)
	{
		return *(byte*)((nint)b + 50) != 0;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool gjq(ii* b)
	{
		return *(byte*)((nint)b + 51) != 0;
	}

	/// <summary>
	/// Same flag copy as gcm for ii, followed by guj on both objects cast to ij.
	/// </summary>
	internal static unsafe void gjr(ii* b, ii* ptrList)
	{
		*(byte*)((nint)b + 48) = *(byte*)((nint)ptrList + 48);
		*(byte*)((nint)b + 49) = *(byte*)((nint)ptrList + 49);
		*(byte*)((nint)b + 50) = *(byte*)((nint)ptrList + 50);
		*(byte*)((nint)b + 51) = *(byte*)((nint)ptrList + 51);
		guj((ij*)b, (ij*)ptrList);
	}

	/// <summary>
	/// Same position lookup as gcg, typed for CJHiInteractor pointer slots.
	/// </summary>
	internal static unsafe CJHiInteractor** gjz(io* b, void** rPos)
	{
		return (CJHiInteractor**)(*(int*)rPos);
	}

	/// <summary>
	/// Flag reader for im at byte 48; gki, gkj and gkk cover bytes 49, 50 and 51.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool gkh(im* b)
	{
		return *(byte*)((nint)b + 48) != 0;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool gki(im* b)
	{
		return *(byte*)((nint)b + 49) != 0;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool gkj(im* b)
	{
		return *(byte*)((nint)b + 50) != 0;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool gkk(im* b)
	{
		return *(byte*)((nint)b + 51) != 0;
	}

	/// <summary>
	/// Same flag copy as gcm for im, followed by gus on both objects cast to io.
	/// </summary>
	internal static unsafe void gkl(im* b, im* ptrList)
	{
		*(byte*)((nint)b + 48) = *(byte*)((nint)ptrList + 48);
		*(byte*)((nint)b + 49) = *(byte*)((nint)ptrList + 49);
		*(byte*)((nint)b + 50) = *(byte*)((nint)ptrList + 50);
		*(byte*)((nint)b + 51) = *(byte*)((nint)ptrList + 51);
		gus((io*)b, (io*)ptrList);
	}

	/// <summary>
	/// Reads the CJHiInteractor pointer at offset 4; gkv gives that slot's address for writing.
	/// </summary>
	internal static unsafe CJHiInteractor* gkt(ir* b)
	{
		return *(CJHiInteractor**)((nint)b + 4);
	}

	internal static unsafe CJHiInteractor** gkv(ir* b)
	{
		return (CJHiInteractor**)((nint)b + 4);
	}

	/// <summary>
	/// Same position lookup as gcg, typed for CJHiContextMenuHandler pointer slots.
	/// </summary>
	internal static unsafe CJHiContextMenuHandler** gkx(iw* b, void** rPos)
	{
		return (CJHiContextMenuHandler**)(*(int*)rPos);
	}

	/// <summary>
	/// Flag reader for iv at byte 48; glg, glh and gli cover bytes 49, 50 and 51.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool glf(iv* b)
	{
		return *(byte*)((nint)b + 48) != 0;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool glg(iv* b)
	{
		return *(byte*)((nint)b + 49) != 0;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool glh(iv* b)
	{
		return *(byte*)((nint)b + 50) != 0;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool gli(iv* b)
	{
		return *(byte*)((nint)b + 51) != 0;
	}

	/// <summary>
	/// Same flag copy as gcm for iv, followed by gvb on both objects cast to iw.
	/// </summary>
	internal static unsafe void glj(iv* b, iv* ptrList)
	{
		*(byte*)((nint)b + 48) = *(byte*)((nint)ptrList + 48);
		*(byte*)((nint)b + 49) = *(byte*)((nint)ptrList + 49);
		*(byte*)((nint)b + 50) = *(byte*)((nint)ptrList + 50);
		*(byte*)((nint)b + 51) = *(byte*)((nint)ptrList + 51);
		gvb((iw*)b, (iw*)ptrList);
	}

	/// <summary>
	/// Same position lookup as gcg, typed for CJHiVis pointer slots.
	/// </summary>
	internal static unsafe CJHiVis** glr(ja* b, void** rPos)
	{
		return (CJHiVis**)(*(int*)rPos);
	}

	/// <summary>
	/// Flag reader for iz at byte 48; gma, gmb and gmc cover bytes 49, 50 and 51.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool glz(iz* b)
	{
		return *(byte*)((nint)b + 48) != 0;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool gma(iz* b)
	{
		return *(byte*)((nint)b + 49) != 0;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool gmb(iz* b)
	{
		return *(byte*)((nint)b + 50) != 0;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool gmc(iz* b)
	{
		return *(byte*)((nint)b + 51) != 0;
	}

	/// <summary>
	/// Same flag copy as gcm for iz, followed by gvk on both objects cast to ja.
	/// </summary>
	internal static unsafe void gmd(iz* b, iz* ptrList)
	{
		*(byte*)((nint)b + 48) = *(byte*)((nint)ptrList + 48);
		*(byte*)((nint)b + 49) = *(byte*)((nint)ptrList + 49);
		*(byte*)((nint)b + 50) = *(byte*)((nint)ptrList + 50);
		*(byte*)((nint)b + 51) = *(byte*)((nint)ptrList + 51);
		gvk((ja*)b, (ja*)ptrList);
	}

	/// <summary>
	/// Each getter and slot pair from here through gnh follows gcv and gcx: the getter reads the
	/// pointer at offset 4, and its partner returns the slot's address.
	/// </summary>
	internal static unsafe CJPlugin* gml(jd* b)
	{
		return *(CJPlugin**)((nint)b + 4);
	}

	internal static unsafe CJPlugin** gmn(jd* b)
	{
		return (CJPlugin**)((nint)b + 4);
	}

	internal static unsafe CJHiVis* gmp(jg* b)
	{
		return *(CJHiVis**)((nint)b + 4);
	}

	internal static unsafe CJHiVis** gmr(jg* b)
	{
		return (CJHiVis**)((nint)b + 4);
	}

	internal static unsafe CJHiDataViewSync* gmt(ji* b)
	{
		return *(CJHiDataViewSync**)((nint)b + 4);
	}

	internal static unsafe CJHiDataViewSync** gmv(ji* b)
	{
		return (CJHiDataViewSync**)((nint)b + 4);
	}

	internal static unsafe VJView* gmx(jl* b)
	{
		return *(VJView**)((nint)b + 4);
	}

	internal static unsafe VJView** gmz(jl* b)
	{
		return (VJView**)((nint)b + 4);
	}

	internal static unsafe VJDataPlane* gnb(jw* b)
	{
		return *(VJDataPlane**)((nint)b + 4);
	}

	internal static unsafe VJDataPlane** gnd(jw* b)
	{
		return (VJDataPlane**)((nint)b + 4);
	}

	internal static unsafe CJMatrix4x4* gnf(jy* b)
	{
		return *(CJMatrix4x4**)((nint)b + 4);
	}

	internal static unsafe CJMatrix4x4** gnh(jy* b)
	{
		return (CJMatrix4x4**)((nint)b + 4);
	}

	/// <summary>
	/// Same position lookup as gcg, typed for VJDataGeometricSlice pointer slots.
	/// </summary>
	internal static unsafe VJDataGeometricSlice** gnj(kb* b, void** rPos)
	{
		return (VJDataGeometricSlice**)(*(int*)rPos);
	}

	/// <summary>
	/// Flag reader for ka at byte 48; gns, gnt and gnu cover bytes 49, 50 and 51.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool gnr(ka* b)
	{
		return *(byte*)((nint)b + 48) != 0;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool gns(ka* b)
	{
		return *(byte*)((nint)b + 49) != 0;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool gnt(ka* b)
	{
		return *(byte*)((nint)b + 50) != 0;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool gnu(ka* b)
	{
		return *(byte*)((nint)b + 51) != 0;
	}

	/// <summary>
	/// Same flag copy as gcm for ka, followed by gvt on both objects cast to kb.
	/// </summary>
	internal static unsafe void gnv(ka* b, ka* ptrList)
	{
		*(byte*)((nint)b + 48) = *(byte*)((nint)ptrList + 48);
		*(byte*)((nint)b + 49) = *(byte*)((nint)ptrList + 49);
		*(byte*)((nint)b + 50) = *(byte*)((nint)ptrList + 50);
		*(byte*)((nint)b + 51) = *(byte*)((nint)ptrList + 51);
		gvt((kb*)b, (kb*)ptrList);
	}

	/// <summary>
	/// Frees a tree of lr nodes. It recurses into the child linked at offset 4 and walks the chain
	/// linked at offset 0 in a loop, so stack depth grows only along offset-4 links. A null p
	/// returns at once, and b is passed through unchanged.
	/// </summary>
	internal static unsafe void fvt(ln* b, lr* p)
	{
		if (p != null)
		{
			do
			{
				// The offset-4 subtree is fully released before this node is touched.
				fvt(b, *(lr**)((nint)p + 4));
				// The offset-0 link has to be saved here, because the node's memory is gone once
				// delete runs.
				lr* next = *(lr**)p;
				// hcy is applied to the QString stored 16 bytes into the node before the node
				// itself is freed.
				hcy((QString*)((nint)p + 16));
				delete(p);
				p = next;
			}
			while (p != null);
		}
	}

	/// <summary>
	/// Same position lookup as gcg, typed for CJHiStandardInteractor pointer slots.
	/// </summary>
	internal static unsafe CJHiStandardInteractor** goe(kj* b, void** rPos)
	{
		return (CJHiStandardInteractor**)(*(int*)rPos);
	}

	/// <summary>
	/// Flag reader for ki at byte 48; gon, goo and gop cover bytes 49, 50 and 51.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool gom(ki* b)
	{
		return *(byte*)((nint)b + 48) != 0;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool gon(ki* b)
	{
		return *(byte*)((nint)b + 49) != 0;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool goo(ki* b)
	{
		return *(byte*)((nint)b + 50) != 0;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool gop(ki* b)
	{
		return *(byte*)((nint)b + 51) != 0;
	}

	/// <summary>
	/// Same flag copy as gcm for ki, followed by gwf on both objects cast to kj.
	/// </summary>
	internal static unsafe void goq(ki* b, ki* ptrList)
	{
		*(byte*)((nint)b + 48) = *(byte*)((nint)ptrList + 48);
		*(byte*)((nint)b + 49) = *(byte*)((nint)ptrList + 49);
		*(byte*)((nint)b + 50) = *(byte*)((nint)ptrList + 50);
		*(byte*)((nint)b + 51) = *(byte*)((nint)ptrList + 51);
		gwf((kj*)b, (kj*)ptrList);
	}

	/// <summary>
	/// Rows are 32 bytes, four doubles each, so row iRow starts at b + iRow * 32; row 2 begins at b
	/// + 64, and no range check is made.
	/// </summary>
	internal static unsafe double* hjr(TordaDex.Geometry.ev* b, int iRow)
	{
		return (double*)(iRow * 32 + (nint)b);
	}

	/// <summary>
	/// Multiplies b by M row by row and writes the product into i, which is returned. Entry (row,
	/// col) becomes the sum over k of b[row][k] * M[k][col]. For example, result[1][2] =
	/// b[1][0]*M[0][2] + b[1][1]*M[1][2] + b[1][2]*M[2][2] + b[1][3]*M[3][2].
	/// </summary>
	internal static unsafe TordaDex.Geometry.ev* gox(TordaDex.Geometry.ev* b, TordaDex.Geometry.ev* i, TordaDex.Geometry.ev* M)
	{
		// This runs before any row is filled. Because the loop below adds onto the current
		// contents of the result rows, the product is correct only if the rows ftc returns hold
		// zeros at this point.
		ftb(i, TordaDex.Geometry.ev.Matrix4x4Type.Transformation);
		for (int row = 0; row < 4; row++)
		{
			double* resultRow = ftc(i, row);
			double* sourceRow = hjr(b, row);
			// j is a byte offset that steps one double at a time, so j = 0, 8, 16, 24 selects
			// columns 0 to 3.
			for (int j = 0; j < 32; j += 8)
			{
				for (int k = 0; k < 4; k++)
				{
					*(double*)((nint)resultRow + j) = *(double*)((nint)hjr(M, k) + j) * sourceRow[k] + *(double*)((nint)resultRow + j);
				}
			}
		}
		return i;
	}

	/// <summary>
	/// Reads the kz pointer stored at offset 32 of the lb.
	/// </summary>
	internal static unsafe kz* gpc(lb* b)
	{
		return *(kz**)((nint)b + 32);
	}

	/// <summary>
	/// Reads the untyped pointer stored at offset 36 of the lb.
	/// </summary>
	internal static unsafe void* gpd(lb* b)
	{
		return *(void**)((nint)b + 36);
	}

	/// <summary>
	/// Reads the CJHiVisGLSlice pointer at offset 4; gpl gives that slot's address for writing.
	/// </summary>
	internal static unsafe CJHiVisGLSlice* gpj(lg* b)
	{
		return *(CJHiVisGLSlice**)((nint)b + 4);
	}

	internal static unsafe CJHiVisGLSlice** gpl(lg* b)
	{
		return (CJHiVisGLSlice**)((nint)b + 4);
	}

	/// <summary>
	/// Reads the VJRendererRaycast pointer at offset 4; gpp gives that slot's address for writing.
	/// </summary>
	internal static unsafe VJRendererRaycast* gpn(lj* b)
	{
		return *(VJRendererRaycast**)((nint)b + 4);
	}

	internal static unsafe VJRendererRaycast** gpp(lj* b)
	{
		return (VJRendererRaycast**)((nint)b + 4);
	}

	/// <summary>
	/// Reads the untyped pointer at offset 36 of the lm, the same offset gpd uses for lb.
	/// </summary>
	internal static unsafe void* gpu(lm* b)
	{
		return *(void**)((nint)b + 36);
	}

	/// <summary>
	/// Same pattern as fwx, but the call made first is hcy on the object viewed as a QString; gpy
	/// does the same without ever freeing.
	/// </summary>
	internal static unsafe void* gpx(mk* b, uint i)
	{
		hcy((QString*)b);
		if ((i & 1u) != 0u)
		{
			delete((void*)b);
		}
		return (void*)b;
	}

	internal static unsafe void gpy(mk* b)
	{
		hcy((QString*)b);
	}

	/// <summary>
	/// True when the leading 32-bit ints of the two ke values match; it is the exact opposite of
	/// gby.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool gpz(ke* b, ke* it)
	{
		return (byte)((*(int*)b == *(int*)it) ? 1u : 0u) != 0;
	}

	/// <summary>
	/// Calls gwa on the ke in place and returns the same pointer, so the call can be chained.
	/// </summary>
	internal static unsafe ke* gqa(ke* b)
	{
		gwa(b);
		return b;
	}

	/// <summary>
	/// Two ls values are unequal when their leading 32-bit ints differ.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool gqb(ls* b, ls* it)
	{
		return (byte)((*(int*)b != *(int*)it) ? 1u : 0u) != 0;
	}

	/// <summary>
	/// Takes the int stored at the start of b as a base address and returns base + 12 as a uint
	/// pointer.
	/// </summary>
	internal static unsafe uint* gqc(ls* b)
	{
		return (uint*)(*(int*)b + 12);
	}

	/// <summary>
	/// Zeroes the ints at offsets 4 and 8 but leaves offset 0 as it was; gqq and gqz do the same
	/// for mm and mn.
	/// </summary>
	internal static unsafe ml* gqj(ml* b)
	{
		*(int*)((nint)b + 4) = 0;
		*(int*)((nint)b + 8) = 0;
		return b;
	}

	/// <summary>
	/// Reads the fk pointer at offset 32, a link to another fk; gqs and gra read the same offset
	/// for fn and fu.
	/// </summary>
	internal static unsafe fk* gqk(fk* b)
	{
		return *(fk**)((nint)b + 32);
	}

	internal static unsafe mm* gqq(mm* b)
	{
		*(int*)((nint)b + 4) = 0;
		*(int*)((nint)b + 8) = 0;
		return b;
	}

	internal static unsafe fn* gqs(fn* b)
	{
		return *(fn**)((nint)b + 32);
	}

	internal static unsafe mn* gqz(mn* b)
	{
		*(int*)((nint)b + 4) = 0;
		*(int*)((nint)b + 8) = 0;
		return b;
	}

	internal static unsafe fu* gra(fu* b)
	{
		return *(fu**)((nint)b + 32);
	}

	/// <summary>
	/// Zeroes the three consecutive ints at offsets 36, 40 and 44 of the fw; all other bytes,
	/// including the first 36, are left as they were.
	/// </summary>
	internal static unsafe void grf(fw* b)
	{
		*(int*)((nint)b + 36) = 0;
		*(int*)((nint)b + 40) = 0;
		*(int*)((nint)b + 44) = 0;
	}
}
