internal partial class Module1
{
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool fkv(iu* b, CJHiContextMenuHandler** rElement1, CJHiContextMenuHandler** rElement2)
    {
        // Two elements count as equal when their stored pointers are the same 32-bit value, so
        // only identity is tested, never the contents of the objects. The first argument is not
        // read. Throughout this class, pointers are read and written as 32-bit ints, so every
        // field offset used here assumes 4-byte pointers.
        return (byte)(*(int*)rElement1 == *(int*)rElement2 ? 1 : 0) != 0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool fkw(iu* b, CJHiContextMenuHandler** rElement1, CJHiContextMenuHandler** rElement2)
    {
        // Both pointers are compared as unsigned 32-bit values. For example, 0x00000010 orders
        // before 0xF0000000, whereas a signed comparison would treat the second value as negative
        // and put it first.
        return (byte)((uint)(*(int*)rElement1) < (uint)(*(int*)rElement2) ? 1 : 0) != 0;
    }

    /// <summary>
    /// Saves pContainer as a 32-bit value at offset 32 of b, the same slot that fpm and frh write
    /// for their own element types.
    /// </summary>
    internal static unsafe void fla(jb* b, jb* pContainer)
    {
        *(int*)((nint)b + 32) = (int)pContainer;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool flb(jb* b, CJHiVis** rElement1, CJHiVis** rElement2)
    {
        return false;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool flc(jb* b, CJHiVis** rElement1, CJHiVis** rElement2)
    {
        return false;
    }

    internal static unsafe void fld(jb* b, CJHiVis** pData, void* posStart, uint uCount)
    {
    }

    internal static unsafe void fle(jb* b, CJHiVis** pData, void* posStartOld, uint uCount)
    {
    }

    internal static unsafe void flf(jb* b, CJHiVis** rData)
    {
    }

    internal static unsafe void flg(jb* b, CJHiVis** pDestData, CJHiVis** pSrcData, uint uCount, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bReverse)
    {
    }

    /// <summary>
    /// Reads the 32-bit field at offset 44 and returns it as unsigned. fpu and frp read the same
    /// offset for their element types.
    /// </summary>
    internal static unsafe uint fli(ja* b)
    {
        return (uint)(*(int*)((nint)b + 44));
    }

    /// <summary>
    /// flk and fll return the raw position values stored at offsets 36 and 40. The returned
    /// positions are what the position-based wrappers below take through rPos.
    /// </summary>
    internal static unsafe void* flk(ja* b)
    {
        return (void*)*(int*)((nint)b + 36);
    }

    internal static unsafe void* fll(ja* b)
    {
        return (void*)*(int*)((nint)b + 40);
    }

    /// <summary>
    /// This wrapper and the ones up to flu only forward their arguments unchanged to the matching
    /// gl* routine. Any rule on positions or elements is enforced by that routine.
    /// </summary>
    internal static unsafe void* flo(ja* b, void** rPos, CJHiVis** rElement)
    {
        return glw(b, rPos, rElement);
    }

    internal static unsafe CJHiVis** flp(ja* b, void** rPos)
    {
        return glr(b, rPos);
    }

    internal static unsafe CJHiVis* flq(ja* b, void** rPos)
    {
        return gls(b, rPos);
    }

    internal static unsafe void flr(ja* b, CJHiVis** rElemen)
    {
        glq(b, rElemen);
    }

    internal static unsafe void flu(ja* b, void** rPos1, void** rPos2)
    {
        glv(b, rPos1, rPos2);
    }

    internal static unsafe void flv(ja* b, CJHiVis** pDestData, CJHiVis** pSrcData, uint uCount, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bReverse)
    {
        *(int*)pDestData = *(int*)pSrcData;
    }

    /// <summary>
    /// Allocates a 52-byte block and builds an iy in it through fly. The constructed flag is set
    /// only after fly returns, so if fly throws, the finally block frees the raw memory and the
    /// exception propagates without a leak.
    /// </summary>
    internal static unsafe jb* fmi(iy* b)
    {
        iy* memory = (iy*)@new(52u);
        bool constructed = false;
        iy* result;
        try
        {
            // When the allocation returns null, fly is skipped and null is returned. Callers must
            // therefore handle a null result.
            result = memory != null ? fly(memory) : null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)memory);
            }
        }
        // The new object is handed back typed as jb*. The same cast pattern is used in fqu and
        // fsp.
        return (jb*)result;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool fmm(iy* b, CJHiVis** rElement1, CJHiVis** rElement2)
    {
        // This is the CJHiVis counterpart of fkv. It tests identity through the 32-bit pointer
        // value only.
        return (byte)(*(int*)rElement1 == *(int*)rElement2 ? 1 : 0) != 0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool fmn(iy* b, CJHiVis** rElement1, CJHiVis** rElement2)
    {
        // This is the unsigned pointer ordering of fkw, applied to CJHiVis elements.
        return (byte)((uint)(*(int*)rElement1) < (uint)(*(int*)rElement2) ? 1 : 0) != 0;
    }

    internal static unsafe void fmq(jd* b)
    {
    }

    internal static unsafe void fmr(jd* b)
    {
    }

    /// <summary>
    /// Each fmu overload stores an object pointer into b through gmm and returns b so assignments
    /// can be chained. The first two overloads take the raw pointer out of the source holder with
    /// gml, while the third stores pObject directly.
    /// </summary>
    internal static unsafe jc* fmu(jc* b, jc* rSmartPtr)
    {
        gmm((jd*)b, (CJObjectBase*)gml((jd*)rSmartPtr));
        return b;
    }

    internal static unsafe jc* fmu(jc* b, jd* rObjectPtr)
    {
        gmm((jd*)b, (CJObjectBase*)gml(rObjectPtr));
        return b;
    }

    internal static unsafe jc* fmu(jc* b, CJObject* pObject)
    {
        gmm((jd*)b, (CJObjectBase*)pObject);
        return b;
    }

    /// <summary>
    /// fmv and fmw act only when the held pointer is non-zero, so an empty holder is a no-op. fmv
    /// passes the object to hfa, and fmw passes it to hez.
    /// </summary>
    internal static unsafe void fmv(jc* b)
    {
        CJPlugin** ppObject = gmn((jd*)b);
        if (*(int*)ppObject != 0)
        {
            hfa(*(int*)ppObject);
        }
    }

    internal static unsafe void fmw(jc* b)
    {
        CJPlugin** ppObject = gmn((jd*)b);
        if (*(int*)ppObject != 0)
        {
            hez(*(int*)ppObject);
        }
    }

    /// <summary>
    /// This has the same shape as fmu for je holders. ggt extracts the pointer from the source and
    /// ggu stores it into b.
    /// </summary>
    internal static unsafe je* fmz(je* b, je* rSmartPtr)
    {
        ggu((hn*)b, (CJObjectBase*)ggt((hn*)rSmartPtr));
        return b;
    }

    internal static unsafe je* fmz(je* b, hn* rObjectPtr)
    {
        ggu((hn*)b, (CJObjectBase*)ggt(rObjectPtr));
        return b;
    }

    internal static unsafe je* fmz(je* b, CJObject* pObject)
    {
        ggu((hn*)b, (CJObjectBase*)pObject);
        return b;
    }

    /// <summary>
    /// This has the same null check as fmv: hfa runs only when ggv yields a non-zero CJVisPlugin
    /// pointer. fnb uses hez under the same condition.
    /// </summary>
    internal static unsafe void fna(je* b)
    {
        CJVisPlugin** ppObject = ggv((hn*)b);
        if (*(int*)ppObject != 0)
        {
            hfa(*(int*)ppObject);
        }
    }

    internal static unsafe void fnb(je* b)
    {
        CJVisPlugin** ppObject = ggv((hn*)b);
        if (*(int*)ppObject != 0)
        {
            hez(*(int*)ppObject);
        }
    }

    internal static unsafe void fnd(jg* b)
    {
    }

    internal static unsafe void fne(jg* b)
    {
    }

    /// <summary>
    /// The jf holder keeps an object pointer at offset 8. fni and fnj hand that value, not b
    /// itself, to hew and hex, passing bMultiplyTest through unchanged.
    /// </summary>
    internal static unsafe void fni(jf* b, CJObject* pObject, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bMultiplyTest)
    {
        hew(*(int*)((nint)b + 8), pObject, bMultiplyTest);
    }

    internal static unsafe void fnj(jf* b, CJObject* pObject)
    {
        hex(*(int*)((nint)b + 8), pObject);
    }

    /// <summary>
    /// Returns whatever hey reports for the object stored at offset 8 of b.
    /// </summary>
    internal static unsafe kw* fnk(jf* b)
    {
        return hey(*(int*)((nint)b + 8));
    }

    /// <summary>
    /// The fnl overloads store into b through gmq. For the holder overloads, the source pointer is
    /// first taken out with gmp.
    /// </summary>
    internal static unsafe jf* fnl(jf* b, jf* rGuardedPtr)
    {
        gmq((jg*)b, (CJObjectBase*)gmp((jg*)rGuardedPtr));
        return b;
    }

    internal static unsafe jf* fnl(jf* b, jg* rObjectPtr)
    {
        gmq((jg*)b, (CJObjectBase*)gmp(rObjectPtr));
        return b;
    }

    internal static unsafe jf* fnl(jf* b, CJObject* pObject)
    {
        gmq((jg*)b, (CJObjectBase*)pObject);
        return b;
    }

    /// <summary>
    /// Runs only when gmr finds a non-null CJHiVis. That object goes first and the value at offset
    /// 8 of b goes second into hex, the reverse of the argument order used in fnj.
    /// </summary>
    internal static unsafe void fno(jf* b)
    {
        CJHiVis** ppObject = gmr((jg*)b);
        if (*(int*)ppObject != 0)
        {
            hex(*(int*)ppObject, *(int*)((nint)b + 8));
        }
    }

    /// <summary>
    /// This is the counterpart of fno. Under the same non-null check it calls hew on the held
    /// object, always with true as the third argument.
    /// </summary>
    internal static unsafe void fnp(jf* b)
    {
        CJHiVis** ppObject = gmr((jg*)b);
        if (*(int*)ppObject != 0)
        {
            hew(*(int*)ppObject, *(int*)((nint)b + 8), true);
        }
    }

    internal static unsafe void fnr(ji* b)
    {
    }
    internal static unsafe void fns(ji* b)
    {
    }

    /// <summary>
    /// These are the jh versions of fni, fnj and fnk. They use the same offset-8 field and the same
    /// forwarding.
    /// </summary>
    internal static unsafe void fnw(jh* b, CJObject* pObject, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bMultiplyTest)
    {
        hew(*(int*)((nint)b + 8), pObject, bMultiplyTest);
    }

    internal static unsafe void fnx(jh* b, CJObject* pObject)
    {
        hex(*(int*)((nint)b + 8), pObject);
    }

    internal static unsafe kw* fny(jh* b)
    {
        return hey(*(int*)((nint)b + 8));
    }

    /// <summary>
    /// The fnz overloads assign through gmu, with gmt extracting the source pointer for the holder
    /// overloads.
    /// </summary>
    internal static unsafe jh* fnz(jh* b, jh* rGuardedPtr)
    {
        gmu((ji*)b, (CJObjectBase*)gmt((ji*)rGuardedPtr));
        return b;
    }

    internal static unsafe jh* fnz(jh* b, ji* rObjectPtr)
    {
        gmu((ji*)b, (CJObjectBase*)gmt(rObjectPtr));
        return b;
    }

    internal static unsafe jh* fnz(jh* b, CJObject* pObject)
    {
        gmu((ji*)b, (CJObjectBase*)pObject);
        return b;
    }

    /// <summary>
    /// foc and fod mirror fno and fnp for a held CJHiDataViewSync. hex or hew (with true) is called
    /// only when the held pointer is non-null.
    /// </summary>
    internal static unsafe void foc(jh* b)
    {
        CJHiDataViewSync** ppObject = gmv((ji*)b);
        if (*(int*)ppObject != 0)
        {
            hex(*(int*)ppObject, *(int*)((nint)b + 8));
        }
    }

    internal static unsafe void fod(jh* b)
    {
        CJHiDataViewSync** ppObject = gmv((ji*)b);
        if (*(int*)ppObject != 0)
        {
            hew(*(int*)ppObject, *(int*)((nint)b + 8), true);
        }
    }

    internal static unsafe void fof(jl* b)
    {
    }

    internal static unsafe void fog(jl* b)
    {
    }

    /// <summary>
    /// These are the jk versions of the offset-8 forwarding helpers.
    /// </summary>
    internal static unsafe void fok(jk* b, CJObject* pObject, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bMultiplyTest)
    {
        hew(*(int*)((nint)b + 8), pObject, bMultiplyTest);
    }

    internal static unsafe void fol(jk* b, CJObject* pObject)
    {
        hex(*(int*)((nint)b + 8), pObject);
    }

    internal static unsafe kw* fom(jk* b)
    {
        return hey(*(int*)((nint)b + 8));
    }

    /// <summary>
    /// The fon overloads assign through gmy, with gmx extracting the source pointer where a holder
    /// is passed.
    /// </summary>
    internal static unsafe jk* fon(jk* b, jk* rGuardedPtr)
    {
        gmy((jl*)b, (CJObjectBase*)gmx((jl*)rGuardedPtr));
        return b;
    }

    internal static unsafe jk* fon(jk* b, jl* rObjectPtr)
    {
        gmy((jl*)b, (CJObjectBase*)gmx(rObjectPtr));
        return b;
    }

    internal static unsafe jk* fon(jk* b, CJObject* pObject)
    {
        gmy((jl*)b, (CJObjectBase*)pObject);
        return b;
    }

    /// <summary>
    /// foq and fos mirror fno and fnp for a held VJView. Nothing is called when the pointer is
    /// null.
    /// </summary>
    internal static unsafe void foq(jk* b)
    {
        VJView** ppObject = gmz((jl*)b);
        if (*(int*)ppObject != 0)
        {
            hex(*(int*)ppObject, *(int*)((nint)b + 8));
        }
    }

    internal static unsafe void fos(jk* b)
    {
        VJView** ppObject = gmz((jl*)b);
        if (*(int*)ppObject != 0)
        {
            hew(*(int*)ppObject, *(int*)((nint)b + 8), true);
        }
    }

    /// <summary>
    /// The VJDataPlane pointer sits at offset 4 of the jw holder and is returned as is, possibly
    /// null.
    /// </summary>
    internal static unsafe VJDataPlane* fou(jw* b)
    {
        return (VJDataPlane*)*(int*)((nint)b + 4);
    }

    internal static unsafe void fov(jw* b)
    {
    }

    internal static unsafe void fow(jw* b)
    {
    }

    /// <summary>
    /// The foz overloads assign through gnc, with gnb extracting the source pointer where a holder
    /// is passed.
    /// </summary>
    internal static unsafe jv* foz(jv* b, jv* rSmartPtr)
    {
        gnc((jw*)b, (CJObjectBase*)gnb((jw*)rSmartPtr));
        return b;
    }

    internal static unsafe jv* foz(jv* b, jw* rObjectPtr)
    {
        gnc((jw*)b, (CJObjectBase*)gnb(rObjectPtr));
        return b;
    }

    internal static unsafe jv* foz(jv* b, CJObject* pObject)
    {
        gnc((jw*)b, (CJObjectBase*)pObject);
        return b;
    }

    /// <summary>
    /// hfa (in fpa) or hez (in fpb) runs only when gnd yields a non-zero VJDataPlane pointer.
    /// </summary>
    internal static unsafe void fpa(jv* b)
    {
        VJDataPlane** ppObject = gnd((jw*)b);
        if (*(int*)ppObject != 0)
        {
            hfa(*(int*)ppObject);
        }
    }

    internal static unsafe void fpb(jv* b)
    {
        VJDataPlane** ppObject = gnd((jw*)b);
        if (*(int*)ppObject != 0)
        {
            hez(*(int*)ppObject);
        }
    }

    internal static unsafe void fpd(jy* b)
    {
    }

    internal static unsafe void fpe(jy* b)
    {
    }

    /// <summary>
    /// The fph overloads assign through gng, with gnf extracting the pointer from a holder
    /// argument.
    /// </summary>
    internal static unsafe jx* fph(jx* b, jx* rSmartPtr)
    {
        gng((jy*)b, (CJObjectBase*)gnf((jy*)rSmartPtr));
        return b;
    }

    internal static unsafe jx* fph(jx* b, jy* rObjectPtr)
    {
        gng((jy*)b, (CJObjectBase*)gnf(rObjectPtr));
        return b;
    }

    internal static unsafe jx* fph(jx* b, CJObject* pObject)
    {
        gng((jy*)b, (CJObjectBase*)pObject);
        return b;
    }

    /// <summary>
    /// This has the same null-guarded hfa/hez pair as fpa and fpb, here for a held CJMatrix4x4.
    /// </summary>
    internal static unsafe void fpi(jx* b)
    {
        CJMatrix4x4** ppObject = gnh((jy*)b);
        if (*(int*)ppObject != 0)
        {
            hfa(*(int*)ppObject);
        }
    }

    internal static unsafe void fpj(jx* b)
    {
        CJMatrix4x4** ppObject = gnh((jy*)b);
        if (*(int*)ppObject != 0)
        {
            hez(*(int*)ppObject);
        }
    }

    /// <summary>
    /// Saves pContainer at offset 32 of b, the same layout that fla uses for jb.
    /// </summary>
    internal static unsafe void fpm(kc* b, kc* pContainer)
    {
        *(int*)((nint)b + 32) = (int)pContainer;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool fpn(kc* b, VJDataGeometricSlice** rElement1, VJDataGeometricSlice** rElement2)
    {
        return false;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool fpo(kc* b, VJDataGeometricSlice** rElement1, VJDataGeometricSlice** rElement2)
    {
        return false;
    }

    internal static unsafe void fpp(kc* b, VJDataGeometricSlice** pData, void* posStart, uint uCount)
    {
    }

    internal static unsafe void fpq(kc* b, VJDataGeometricSlice** pData, void* posStartOld, uint uCount)
    {
    }

    internal static unsafe void fpr(kc* b, VJDataGeometricSlice** rData)
    {
    }

    internal static unsafe void fps(kc* b, VJDataGeometricSlice** pDestData, VJDataGeometricSlice** pSrcData, uint uCount, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bReverse)
    {
    }

    /// <summary>
    /// These have the same offsets as fli, flk and fll: 44 for the unsigned field, and 36 and 40
    /// for the two positions.
    /// </summary>
    internal static unsafe uint fpu(kb* b)
    {
        return (uint)(*(int*)((nint)b + 44));
    }

    internal static unsafe void* fpw(kb* b)
    {
        return (void*)*(int*)((nint)b + 36);
    }

    internal static unsafe void* fpx(kb* b)
    {
        return (void*)*(int*)((nint)b + 40);
    }

    /// <summary>
    /// fqa through fqg forward unchanged to the gn* routines.
    /// </summary>
    internal static unsafe void* fqa(kb* b, void** rPos, VJDataGeometricSlice** rElement)
    {
        return gno(b, rPos, rElement);
    }

    internal static unsafe VJDataGeometricSlice** fqb(kb* b, void** rPos)
    {
        return gnj(b, rPos);
    }

    internal static unsafe VJDataGeometricSlice* fqc(kb* b, void** rPos)
    {
        return gnk(b, rPos);
    }

    internal static unsafe void fqd(kb* b, VJDataGeometricSlice** rElemen)
    {
        gni(b, rElemen);
    }

    internal static unsafe void fqg(kb* b, void** rPos1, void** rPos2)
    {
        gnn(b, rPos1, rPos2);
    }

    internal static unsafe void fqh(kb* b, VJDataGeometricSlice** pDestData, VJDataGeometricSlice** pSrcData, uint uCount, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bReverse)
    {
        *(int*)pDestData = *(int*)pSrcData;
    }

    /// <summary>
    /// Uses the same guarded construction as fmi. The 52-byte block is built by fqk and freed only
    /// if fqk throws.
    /// </summary>
    internal static unsafe kc* fqu(jz* b)
    {
        jz* memory = (jz*)@new(52u);
        bool constructed = false;
        jz* result;
        try
        {
            result = memory != null ? fqk(memory) : null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)memory);
            }
        }
        return (kc*)result;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool fqy(jz* b, VJDataGeometricSlice** rElement1, VJDataGeometricSlice** rElement2)
    {
        // Identity and unsigned ordering of VJDataGeometricSlice pointers, as in fkv and fkw.
        return (byte)(*(int*)rElement1 == *(int*)rElement2 ? 1 : 0) != 0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool fqz(jz* b, VJDataGeometricSlice** rElement1, VJDataGeometricSlice** rElement2)
    {
        return (byte)((uint)(*(int*)rElement1) < (uint)(*(int*)rElement2) ? 1 : 0) != 0;
    }

    /// <summary>
    /// Assigns other's shared data pointer into b. hct is applied to other's pointer before
    /// anything is released. When hcu on b's current pointer returns true, the old data is torn
    /// down with dwx and freed. Only after that does b take other's pointer.
    /// </summary>
    internal static unsafe kd* frb(kd* b, kd* other)
    {
        hct(*(int*)other);
        if (hcu(*(int*)b))
        {
            ln* oldData = (ln*)*(int*)b;
            // A null old pointer is skipped, so an empty b can be assigned into without calling
            // dwx.
            if (oldData != null)
            {
                dwx(oldData);
                delete((void*)oldData);
            }
        }
        *(int*)b = *(int*)other;
        // Returns b for chaining, as the smart-pointer assignment helpers above do.
        return b;
    }

    /// <summary>
    /// Replaces b's data pointer with a new 12-byte object built by fvs from the current pointer.
    /// </summary>
    internal static unsafe void fre(kd* b)
    {
        // The result of hcu is not used here, unlike in frb, which acts on it.
        hcu(*(int*)b);
        ln* memory = (ln*)@new(12u);
        bool constructed = false;
        ln* result;
        try
        {
            // If @new returns null, fvs is skipped and null is stored into b. If fvs throws, the
            // block is freed and b keeps its old pointer, because the store happens after the try
            // block.
            result = memory != null ? fvs(memory, *(int*)b) : null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)memory);
            }
        }
        *(int*)b = (int)result;
    }

    /// <summary>
    /// This is the container back-pointer at offset 32, here for the CJHiStandardInteractor list
    /// type.
    /// </summary>
    internal static unsafe void frh(kk* b, kk* pContainer)
    {
        *(int*)((nint)b + 32) = (int)pContainer;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool fri(kk* b, CJHiStandardInteractor** rElement1, CJHiStandardInteractor** rElement2)
    {
        return false;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool frj(kk* b, CJHiStandardInteractor** rElement1, CJHiStandardInteractor** rElement2)
    {
        return false;
    }

    internal static unsafe void frk(kk* b, CJHiStandardInteractor** pData, void* posStart, uint uCount)
    {
    }

    internal static unsafe void frl(kk* b, CJHiStandardInteractor** pData, void* posStartOld, uint uCount)
    {
    }

    internal static unsafe void frm(kk* b, CJHiStandardInteractor** rData)
    {
    }

    internal static unsafe void frn(kk* b, CJHiStandardInteractor** pDestData, CJHiStandardInteractor** pSrcData, uint uCount, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bReverse)
    {
    }

    /// <summary>
    /// These use the same offsets 44, 36 and 40 as the other list types in this class.
    /// </summary>
    internal static unsafe uint frp(kj* b)
    {
        return (uint)(*(int*)((nint)b + 44));
    }

    internal static unsafe void* frr(kj* b)
    {
        return (void*)*(int*)((nint)b + 36);
    }

    internal static unsafe void* frs(kj* b)
    {
        return (void*)*(int*)((nint)b + 40);
    }

    /// <summary>
    /// frv through fsb forward unchanged to the go* routines.
    /// </summary>
    internal static unsafe void* frv(kj* b, void** rPos, CJHiStandardInteractor** rElement)
    {
        return goj(b, rPos, rElement);
    }

    internal static unsafe CJHiStandardInteractor** frw(kj* b, void** rPos)
    {
        return goe(b, rPos);
    }

    internal static unsafe CJHiStandardInteractor* frx(kj* b, void** rPos)
    {
        return gof(b, rPos);
    }

    internal static unsafe void fry(kj* b, CJHiStandardInteractor** rElemen)
    {
        god(b, rElemen);
    }

    internal static unsafe void fsb(kj* b, void** rPos1, void** rPos2)
    {
        goi(b, rPos1, rPos2);
    }

    internal static unsafe void fsc(kj* b, CJHiStandardInteractor** pDestData, CJHiStandardInteractor** pSrcData, uint uCount, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bReverse)
    {
        *(int*)pDestData = *(int*)pSrcData;
    }

    /// <summary>
    /// Uses the same guarded 52-byte construction as fmi, with fsf as the constructor.
    /// </summary>
    internal static unsafe kk* fsp(kh* b)
    {
        kh* memory = (kh*)@new(52u);
        bool constructed = false;
        kh* result;
        try
        {
            result = memory != null ? fsf(memory) : null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)memory);
            }
        }
        return (kk*)result;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool fst(kh* b, CJHiStandardInteractor** rElement1, CJHiStandardInteractor** rElement2)
    {
        // Identity and unsigned ordering of CJHiStandardInteractor pointers.
        return (byte)(*(int*)rElement1 == *(int*)rElement2 ? 1 : 0) != 0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool fsu(kh* b, CJHiStandardInteractor** rElement1, CJHiStandardInteractor** rElement2)
    {
        return (byte)((uint)(*(int*)rElement1) < (uint)(*(int*)rElement2) ? 1 : 0) != 0;
    }

    /// <summary>
    /// The fsy overloads reuse the jg helpers gmq and gmp, so kl shares its storage layout with jg.
    /// </summary>
    internal static unsafe kl* fsy(kl* b, kl* rSmartPtr)
    {
        gmq((jg*)b, (CJObjectBase*)gmp((jg*)rSmartPtr));
        return b;
    }

    internal static unsafe kl* fsy(kl* b, jg* rObjectPtr)
    {
        gmq((jg*)b, (CJObjectBase*)gmp(rObjectPtr));
        return b;
    }

    internal static unsafe kl* fsy(kl* b, CJObject* pObject)
    {
        gmq((jg*)b, (CJObjectBase*)pObject);
        return b;
    }

    /// <summary>
    /// fsz and fta run hfa or hez only when gmr finds a non-null CJHiVis.
    /// </summary>
    internal static unsafe void fsz(kl* b)
    {
        CJHiVis** ppObject = gmr((jg*)b);
        if (*(int*)ppObject != 0)
        {
            hfa(*(int*)ppObject);
        }
    }

    internal static unsafe void fta(kl* b)
    {
        CJHiVis** ppObject = gmr((jg*)b);
        if (*(int*)ppObject != 0)
        {
            hez(*(int*)ppObject);
        }
    }

    /// <summary>
    /// The matrix is 16 contiguous doubles, 4 rows of 4. Every entry is cleared first. Only when
    /// type is 2 is the diagonal then set to 1, giving the identity, while any other type leaves an
    /// all-zero matrix.
    /// </summary>
    internal static unsafe TordaDex.Geometry.ev* ftb(TordaDex.Geometry.ev* b, TordaDex.Geometry.ev.Matrix4x4Type type)
    {
        int row;
        int index = 0;
        do
        {
            *(double*)(index * 8 + (nint)b) = 0d;
            index = index + 1;
        }
        while (index < 16);
        if (type == (TordaDex.Geometry.ev.Matrix4x4Type)2)
        {
            // Row r's pointer from ftc, indexed by r, sets entry (r, r). For r = 2, for example,
            // the write lands at byte 2*32 + 2*8 = 80.
            row = 0;
            do
            {
                *(double*)(row * 8 + (nint)ftc(b, row)) = 1d;
                row = row + 1;
            }
            while (row < 4);
        }
        return b;
    }
    /// <summary>
    /// Each row spans 32 bytes (4 doubles), so row iRow starts iRow*32 bytes into b. No range check
    /// is made, so iRow must be 0 to 3.
    /// </summary>
    internal static unsafe double* ftc(TordaDex.Geometry.ev* b, int iRow)
    {
        return (double*)(iRow * 32 + (nint)b);
    }

    /// <summary>
    /// Multiplies the upper-left 3x3 part of the matrix by the three-component vector V. result is
    /// zeroed first because the loop only accumulates into it.
    /// </summary>
    internal static unsafe TordaDex.Geometry.u* ftd(TordaDex.Geometry.ev* b, TordaDex.Geometry.u* result, TordaDex.Geometry.u* V)
    {
        *(double*)result = 0d;
        *(double*)((nint)result + 8) = 0d;
        *(double*)((nint)result + 16) = 0d;
        TordaDex.Geometry.u* element, target;
        int row = 0;
        target = result;
        do
        {
            element = V;
            uint count;
            // offset is the distance from V to the current row returned by hjr. Adding it to
            // element, which walks V, reaches the matching column of that row, so one pointer
            // serves both operands.
            int offset = (int)((nint)hjr(b, row) - (nint)V);
            // Each row sums three products. For example, a row of 1, 2, 3 with V of 4, 5, 6 gives
            // 4 + 10 + 18 = 32.
            count = 3u;
            do
            {
                *(double*)target = *(double*)(offset + (nint)element) * *(double*)element + *(double*)target;
                element = (TordaDex.Geometry.u*)((nint)element + 8);
                count = count - 1u;
            }
            while (count > 0u);
            row = row + 1;
            // target moves one double forward per row, so rows 0, 1 and 2 fill the result's x, y
            // and z.
            target = (TordaDex.Geometry.u*)((nint)target + 8);
        }
        while (row < 3);
        return result;
    }

    /// <summary>
    /// Stores pObject through gnc, the same store used by the foz overloads.
    /// </summary>
    internal static unsafe ku* fth(ku* b, CJObject* pObject)
    {
        gnc((jw*)b, (CJObjectBase*)pObject);
        return b;
    }
    /// <summary>
    /// fti and ftj are the guarded-pointer pair for VJDataPlane. hex, or hew with true, receives
    /// the held object and the value at offset 8 of b, and only when the held object is non-null.
    /// </summary>
    internal static unsafe void fti(ku* b)
    {
        VJDataPlane** ppObject = gnd((jw*)b);
        if (*(int*)ppObject != 0)
        {
            hex(*(int*)ppObject, *(int*)((nint)b + 8));
        }
    }

    internal static unsafe void ftj(ku* b)
    {
        VJDataPlane** ppObject = gnd((jw*)b);
        if (*(int*)ppObject != 0)
        {
            hew(*(int*)ppObject, *(int*)((nint)b + 8), true);
        }
    }

    /// <summary>
    /// Starts from the identity and fills the 2x2 block at rows and columns 1 and 2 with cos, -sin
    /// / sin, cos. This rotates in the plane of the second and third coordinates, leaving the first
    /// fixed. For tAngle = π/2 the block becomes 0, -1 / 1, 0.
    /// </summary>
    internal static unsafe TordaDex.Geometry.ev* ftk(TordaDex.Geometry.ev* b, double tAngle)
    {
        ftb(b, (TordaDex.Geometry.ev.Matrix4x4Type)2);
        double* secondRow, firstRow;
        double cos;
        double sin = System.Math.Sin(tAngle);
        cos = System.Math.Cos(tAngle);
        firstRow = ftc(b, 1);
        *(double*)((nint)firstRow + 8) = cos;
        *(double*)((nint)firstRow + 16) = -sin;
        secondRow = ftc(b, 2);
        *(double*)((nint)secondRow + 8) = sin;
        *(double*)((nint)secondRow + 16) = cos;
        return b;
    }
    
    /// <summary>
    /// Same as ftk, but the block sits at rows and columns 0 and 1, so the third coordinate is left
    /// unchanged. With tAngle = 0 the block is 1, 0 / 0, 1 and the identity is returned.
    /// </summary>
    internal static unsafe TordaDex.Geometry.ev* ftl(TordaDex.Geometry.ev* b, double tAngle)
    {
        ftb(b, (TordaDex.Geometry.ev.Matrix4x4Type)2);
        double* secondRow, firstRow;
        double cos;
        double sin = System.Math.Sin(tAngle);
        cos = System.Math.Cos(tAngle);
        firstRow = ftc(b, 0);
        *firstRow = cos;
        *(double*)((nint)firstRow + 8) = -sin;
        secondRow = ftc(b, 1);
        *secondRow = sin;
        *(double*)((nint)secondRow + 8) = cos;
        return b;
    }

    /// <summary>
    /// The product work is done by gox, called with M1, then b, then M2. b is returned so the call
    /// can be used in an expression.
    /// </summary>
    internal static unsafe TordaDex.Geometry.ev* ftm(TordaDex.Geometry.ev* b, TordaDex.Geometry.ev* M1, TordaDex.Geometry.ev* M2)
    {
        gox(M1, b, M2);
        return b;
    }

    /// <summary>
    /// Forwards to cyj with V first, then b, then tVal, and returns b.
    /// </summary>
    internal static unsafe TordaDex.Geometry.bp* ftn(TordaDex.Geometry.bp* b, double* tVal, TordaDex.Geometry.bp* V)
    {
        cyj(V, b, tVal);
        return b;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ftu(lb* b, void* pos)
    {
        return true;
    }

    /// <summary>
    /// ftx and fty each run one step on the lb view of b and then call gcy. gcy runs after the
    /// step, never before it.
    /// </summary>
    internal static unsafe void ftx(la* b)
    {
        ftp((lb*)b);
        gcy(b);
    }

    internal static unsafe void fty(la* b)
    {
        ftq((lb*)b);
        gcy(b);
    }

    /// <summary>
    /// Takes the gda path when gpa rejects the pair from gpc and gpd, and the ftr path otherwise.
    /// Separately, gcz is called whenever gpd is non-null, whichever branch ran.
    /// </summary>
    internal static unsafe void ftz(la* b)
    {
        if (!gpa(gpc((lb*)b), gpd((lb*)b)))
        {
            gda(b);
        }
        else
        {
            ftr((lb*)b);
        }
        if (gpd((lb*)b) != null)
        {
            gcz(b);
        }
    }

    /// <summary>
    /// This has the same shape as ftz, with gdb replacing gda and fts replacing ftr.
    /// </summary>
    internal static unsafe void fua(la* b)
    {
        if (!gpa(gpc((lb*)b), gpd((lb*)b)))
        {
            gdb(b);
        }
        else
        {
            fts((lb*)b);
        }
        if (gpd((lb*)b) != null)
        {
            gcz(b);
        }
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool fub(la* b, void* pos)
    {
        // ftt's answer is captured before gcy runs, so the returned value reflects ftt and not any
        // change made by gcy.
        bool result = ftt((lb*)b, pos);
        gcy(b);
        return result;
    }

    /// <summary>
    /// The VJDataGeometric pointer is read from offset 4, the same slot that the other holders here
    /// use.
    /// </summary>
    internal static unsafe VJDataGeometric* fud(ld* b)
    {
        return (VJDataGeometric*)*(int*)((nint)b + 4);
    }

    internal static unsafe void fue(ld* b)
    {
    }

    internal static unsafe void fuf(ld* b)
    {
    }

    /// <summary>
    /// Narrows the three doubles of V to floats. The zero writes are immediately overwritten.
    /// Values beyond float range become infinity, and precision beyond about seven digits is lost.
    /// </summary>
    internal static unsafe TordaDex.Geometry.ew* fui(TordaDex.Geometry.ew* b, TordaDex.Geometry.u* V)
    {
        *(float*)b = 0f;
        *(float*)((nint)b + 4) = 0f;
        *(float*)((nint)b + 8) = 0f;
        *(float*)b = (float)(*(double*)V);
        *(float*)((nint)b + 4) = (float)(*(double*)((nint)V + 8));
        *(float*)((nint)b + 8) = (float)(*(double*)((nint)V + 16));
        return b;
    }

    /// <summary>
    /// fuk and ful both read the pointer at offset 4 and return it without any check.
    /// </summary>
    internal static unsafe CJHiVisGLSlice* fuk(lg* b)
    {
        return (CJHiVisGLSlice*)*(int*)((nint)b + 4);
    }
    internal static unsafe CJHiVisGLSlice* ful(lg* b)
    {
        return (CJHiVisGLSlice*)*(int*)((nint)b + 4);
    }


    internal static unsafe void fum(lg* b)
    {
    }

    internal static unsafe void fun(lg* b)
    {
    }

    /// <summary>
    /// This has the same null guard as fur, but reads the held pointer twice through gpl instead of
    /// caching it.
    /// </summary>
    internal static unsafe void fuq(lf* b)
    {
        if (*(int*)gpl((lg*)b) != 0)
        {
            hfa(*(int*)gpl((lg*)b));
        }
    }

    internal static unsafe void fur(lf* b)
    {
        CJHiVisGLSlice** ppObject = gpl((lg*)b);
        if (*(int*)ppObject != 0)
        {
            hez(*(int*)ppObject);
        }
    }

    /// <summary>
    /// fuv and fuw both return the VJRendererRaycast pointer at offset 4.
    /// </summary>
    internal static unsafe VJRendererRaycast* fuv(lj* b)
    {
        return (VJRendererRaycast*)*(int*)((nint)b + 4);
    }
    internal static unsafe VJRendererRaycast* fuw(lj* b)
    {
        return (VJRendererRaycast*)*(int*)((nint)b + 4);
    }

    internal static unsafe void fux(lj* b)
    {
    }

    internal static unsafe void fuy(lj* b)
    {
    }

    /// <summary>
    /// Calls hex with the held object and the value at offset 8 of b, only when gpp yields a
    /// non-zero pointer. fvd calls hew with true under the same guard.
    /// </summary>
    internal static unsafe void fvc(li* b)
    {
        if (*(int*)gpp((lj*)b) != 0)
        {
            hex(*(int*)gpp((lj*)b), *(int*)((nint)b + 8));
        }
    }

    internal static unsafe void fvd(li* b)
    {
        VJRendererRaycast** ppObject = gpp((lj*)b);
        if (*(int*)ppObject != 0)
        {
            hew(*(int*)ppObject, *(int*)((nint)b + 8), true);
        }
    }

    /// <summary>
    /// Widens three 32-bit ints to doubles. The conversion is exact, so (3, -7, 12) becomes (3.0,
    /// -7.0, 12.0).
    /// </summary>
    internal static unsafe TordaDex.Geometry.u* fvg(TordaDex.Geometry.u* b, TordaDex.Geometry.km* V)
    {
        *(double*)b = 0d;
        *(double*)((nint)b + 8) = 0d;
        *(double*)((nint)b + 16) = 0d;
        *(double*)b = *(int*)V;
        *(double*)((nint)b + 8) = *(int*)((nint)V + 4);
        *(double*)((nint)b + 16) = *(int*)((nint)V + 8);
        return b;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool fvo(lm* b, void* pos)
    {
        return true;
    }

    /// <summary>
    /// fvp and fvr forward to gpu and gpt.
    /// </summary>
    internal static unsafe void* fvp(lm* b)
    {
        return gpu(b);
    }

    internal static unsafe CJRendererPlugin* fvr(lm* b)
    {
        return gpt(b);
    }

    /// <summary>
    /// Advances the node pointer held in b to its in-order successor in the map's node tree. Each
    /// node holds its left child at offset 0, its right child at offset 4 and its parent at offset
    /// 8.
    /// </summary>
    internal static unsafe int fvv(kf* b)
    {
        QMapNodeBase* node = (QMapNodeBase*)*(int*)b;
        QMapNodeBase* parent;
        uint child;
        uint right = (uint)(*(int*)((nint)node + 4));
        // With a right subtree present, the successor is that subtree's leftmost node. The loop
        // follows left links until one is zero.
        if (right != 0u)
        {
            node = (QMapNodeBase*)right;
            child = (uint)(*(int*)node);
            if (child != 0u)
            {
                do
                {
                    node = (QMapNodeBase*)child;
                    child = (uint)(*(int*)node);
                }
                while (child != 0u);
            }
        }
        else
        {
            // Without a right subtree, the walk climbs while the current node is its parent's
            // right child. The first ancestor reached from a left side is the successor.
            parent = (QMapNodeBase*)(nint)(uint)(*(int*)((nint)node + 8));
            if ((nint)node == (nint)(uint)(*(int*)((nint)parent + 4)))
            {
                do
                {
                    node = parent;
                    parent = (QMapNodeBase*)(nint)(uint)(*(int*)((nint)parent + 8));
                }
                while ((nint)node == *(int*)((nint)parent + 4));
            }
            // For example, take root 5 with left child 3, where 3 has right child 4. Starting at
            // 4, the climb moves to 3 and stops because 3 is 5's left child. Since 3's right link
            // is not 5, the node becomes 5. The node is kept only when its right link already
            // equals parent.
            if (*(int*)((nint)node + 4) != (nint)parent)
            {
                node = parent;
            }
        }
        *(int*)b = (int)node;
        // The new position is written back into b, and 0 is returned on every path.
        return 0;
    }

    /// <summary>
    /// Rebuilds b's data as a new 16-byte object made by fvx from the current pointer. hcu is given
    /// the current pointer value plus 4, and its result is not used.
    /// </summary>
    internal static unsafe void fvw(kg* b)
    {
        hcu(*(int*)b + 4);
        lx* memory = (lx*)@new(16u);
        bool constructed = false;
        lx* result;
        try
        {
            // A null allocation stores null into b. If fvx throws, the block is freed and b is
            // left unchanged.
            result = memory != null ? fvx(memory, *(int*)b) : null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)memory);
            }
        }
        *(int*)b = (int)result;
    }

    /// <summary>
    /// Runs emk to tear b down, then frees b's memory only when bit 0 of flags is set. With flags
    /// 0, only the cleanup runs and the memory stays allocated.
    /// </summary>
    internal static unsafe void* fwd(fh* b, uint flags)
    {
        emk(b);
        if ((flags & 1u) != 0u)
        {
            delete((void*)b); 
        }
        // b is returned even when bit 0 caused it to be freed, so callers must not use the result
        // after passing flags with bit 0 set.
        return (void*)b;
    }

    /// <summary>
    /// fwj and fws follow the same flag rule as fwd, using enw and epf for the cleanup.
    /// </summary>
    internal static unsafe void* fwj(fp* b, uint flags)
    {
        enw(b);
        if ((flags & 1u) != 0u)
        {
            delete((void*)b); 
        }
        return (void*)b;
    }

    internal static unsafe void* fws(fr* b, uint flags)
    {
        epf(b);
        if ((flags & 1u) != 0u)
        {
            delete((void*)b); 
        }
        return (void*)b;
    }

    internal static unsafe void* fwu(SJOCSMsgItem* b, uint flags)
    {
        // Only the fp part embedded at offset 4 is cleaned through enw. When bit 0 of flags is
        // set, the whole message item is freed, starting from b itself.
        enw((fp*)((nint)b + 4));
        if ((flags & 1u) != 0u)
        {
            delete((void*)b); 
        }
        return (void*)b;
    }
}
