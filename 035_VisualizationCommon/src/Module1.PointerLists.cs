/*
 * Unsafe helpers over native list structures and guarded-pointer holders whose elements are
 * pointers to plugin, translator, action handler, interactor and context menu handler objects;
 * several of them address fields by fixed byte offsets in a 32-bit layout. A recurring set appears
 * per element type: forwarders that hand a position or element straight to another Module1
 * routine, a single-slot pointer copy, an identity test and an address ordering test. Readers of
 * the words at offsets 36, 40 and 44 and a writer of the word at offset 32 recur too. Factory
 * methods allocate 52 bytes, run an initializer on the block and free it only if that initializer
 * throws. Guarded-pointer helpers read an object from a source, store it into the target and
 * return the target, while attach and detach helpers pair the word at offset 8 with an object and
 * pass both to hew, hex or hey.
 */
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Passes the structure and element slot to gfm unchanged, so any handling of a null slot is
    /// entirely gfm's.
    /// </summary>
    internal static unsafe void exc(gq* b, CJPlugin** rElemen)
    {
        gfm(b, rElemen);
    }
    /// <summary>
    /// Hands both position slots to gfr as given; nothing here checks that they are non-null or
    /// that they belong to b.
    /// </summary>
    internal static unsafe void exf(gq* b, void** rPos1, void** rPos2)
    {
        gfr(b, rPos1, rPos2);
    }
    /// <summary>
    /// Assigns the pointer in the first source slot to the first destination slot; both slots then
    /// refer to the same CJPlugin object, which is not duplicated.
    /// </summary>
    internal static unsafe void exg(gq* b, CJPlugin** pDestData, CJPlugin** pSrcData, uint uCount, [MarshalAs(UnmanagedType.U1)] bool bReverse)
    {
        *pDestData = *pSrcData;
    }
    /// <summary>
    /// Allocates a block on the native heap, runs exj on it and returns the address exj yields,
    /// reinterpreted as gr*, or null when the allocation comes back zero.
    /// </summary>
    internal static unsafe gr* ext(go* b)
    {
        // Reserves 52 bytes for the structure exj initializes; if that structure's layout grows,
        // this size has to grow with it, since nothing here checks the fit.
        go* memory = (go*)Module1.@new(52U);
        // Stays false until exj returns, which lets the finally block tell an exception thrown by
        // exj apart from a normal exit.
        bool constructed = false;
        go* list;
        try
        {
            // A zero block skips exj entirely, so exj is never run on a null address.
            if ((IntPtr)memory != (IntPtr)0)
            {
                list = Module1.exj(memory);
                constructed = true;
            }
            else
            {
                // A zero allocation is reported as a null result instead of an exception; the flag
                // is still set so the finally block does not hand the zero block to delete.
                list = null;
                constructed = true;
            }
        }
        finally
        {
            // The flag is false here only when exj threw; the block is then released and the
            // exception keeps propagating, so a partly initialized block is not left allocated.
            if (!constructed)
            {
                Module1.delete((void*)memory);
            }
        }
        go* result = list;
        // Only the pointer type changes; the address is the one exj returned.
        return (gr*)result;
    }
    /// <summary>
    /// Tests the two stored CJPlugin pointers for identity: the same address in both slots gives
    /// true, while two distinct objects give false whatever their contents.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool exx(go* b, CJPlugin** rElement1, CJPlugin** rElement2)
    {
        bool @bool = *rElement1 == *rElement2 ? true : false;
        return @bool;
    }
    /// <summary>
    /// Orders elements by address: each slot's pointer is read as an unsigned 32-bit value and
    /// compared with &lt;. With 0x00001000 in the first slot and 0x80000010 in the second the
    /// result is true, where a signed comparison would read the second as negative and return
    /// false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool exy(go* b, CJPlugin** rElement1, CJPlugin** rElement2)
    {
        bool @bool = *(uint*)rElement1 < *(uint*)rElement2 ? true : false;
        return @bool;
    }
    /// <summary>
    /// Stores the container address in the 32-bit word at byte offset 32 of b; the cast to int
    /// keeps only 4 bytes, matching the 4-byte fields this file reads at offsets 36, 40 and 44.
    /// </summary>
    internal static unsafe void eyc(hj* b, hj* pContainer)
    {
        *(int*)((IntPtr)b + 32) = (int)pContainer;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool eyd(hj* b, QTranslator** rElement1, QTranslator** rElement2)
    {
        return false;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool eye(hj* b, QTranslator** rElement1, QTranslator** rElement2)
    {
        return false;
    }
    internal static unsafe void eyf(hj* b, QTranslator** pData, void* posStart, uint uCount)
    {
    }
    internal static unsafe void eyg(hj* b, QTranslator** pData, void* posStartOld, uint uCount)
    {
    }
    internal static unsafe void eyh(hj* b, QTranslator** rData)
    {
    }
    internal static unsafe void eyi(hj* b, QTranslator** pDestData, QTranslator** pSrcData, uint uCount, [MarshalAs(UnmanagedType.U1)] bool bReverse)
    {
    }
    /// <summary>
    /// Returns the unsigned 32-bit word at byte offset 44, read straight from memory without
    /// calling another routine.
    /// </summary>
    internal static unsafe uint eyk(hi* b)
    {
        return *(uint*)((IntPtr)b + 44);
    }
    /// <summary>
    /// Widens the 32-bit word at byte offset 36 back to a pointer; eyn does the same for offset 40.
    /// </summary>
    internal static unsafe void* eym(hi* b)
    {
        return (void*)*(int*)((IntPtr)b + 36);
    }
    internal static unsafe void* eyn(hi* b)
    {
        return (void*)*(int*)((IntPtr)b + 40);
    }
    /// <summary>
    /// Forwards to ggl and returns its result unchanged; rPos is the caller's own position slot,
    /// not a copy, so ggl works on the caller's variable.
    /// </summary>
    internal static unsafe void* eyq(hi* b, void** rPos, QTranslator** rElement)
    {
        return Module1.ggl(b, rPos, rElement);
    }
    internal static unsafe QTranslator** eyr(hi* b, void** rPos)
    {
        return Module1.ggh(b, rPos);
    }
    internal static unsafe QTranslator* eys(hi* b, void** rPos)
    {
        return Module1.ggi(b, rPos);
    }
    internal static unsafe void eyt(hi* b, QTranslator** rElemen)
    {
        Module1.ggg(b, rElemen);
    }
    internal static unsafe void eyw(hi* b, void** rPos1, void** rPos2)
    {
        Module1.ggk(b, rPos1, rPos2);
    }
    /// <summary>
    /// QTranslator form of the single-slot copy: the destination slot receives the source pointer
    /// and both then share one object.
    /// </summary>
    internal static unsafe void eyx(hi* b, QTranslator** pDestData, QTranslator** pSrcData, uint uCount, [MarshalAs(UnmanagedType.U1)] bool bReverse)
    {
        *pDestData = *pSrcData;
    }
    /// <summary>
    /// Same allocate, initialize and free-on-throw sequence as ext, with eyz as the initializer for
    /// hg and the result returned as hj*.
    /// </summary>
    internal static unsafe hj* ezb(hg* b)
    {
        hg* memory = (hg*)Module1.@new(52U);
        bool constructed = false;
        hg* list;
        try
        {
            if ((IntPtr)memory != (IntPtr)0)
            {
                list = Module1.eyz(memory);
                constructed = true;
            }
            else
            {
                list = null;
                constructed = true;
            }
        }
        finally
        {
            if (!constructed)
            {
                Module1.delete((void*)memory);
            }
        }
        hg* result = list;
        return (hj*)result;
    }
    /// <summary>
    /// Identity test on QTranslator pointers: equal only when both slots hold the same address.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ezd(hg* b, QTranslator** rElement1, QTranslator** rElement2)
    {
        bool @bool = *rElement1 == *rElement2 ? true : false;
        return @bool;
    }
    /// <summary>
    /// Strict unsigned address ordering: two slots holding the same address give false, so an
    /// element never sorts before itself.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool eze(hg* b, QTranslator** rElement1, QTranslator** rElement2)
    {
        bool @bool = *(uint*)rElement1 < *(uint*)rElement2 ? true : false;
        return @bool;
    }
    internal static unsafe void ezg(hl* b)
    {
    }
    internal static unsafe void ezh(hl* b)
    {
    }
    /// <summary>
    /// Passes the 32-bit word at byte offset 8 of b to hew as its first argument, followed by the
    /// object and flag exactly as the caller gave them.
    /// </summary>
    internal static unsafe void ezl(hk* b, CJObject* pObject, [MarshalAs(UnmanagedType.U1)] bool bMultiplyTest)
    {
        Module1.hew(*(int*)((IntPtr)b + 8), pObject, bMultiplyTest);
    }
    internal static unsafe void ezm(hk* b, CJObject* pObject)
    {
        Module1.hex(*(int*)((IntPtr)b + 8), pObject);
    }
    /// <summary>
    /// Returns whatever hey yields for the word at offset 8; the kw* result comes back unchanged.
    /// </summary>
    internal static unsafe kw* ezn(hk* b)
    {
        return Module1.hey(*(int*)((IntPtr)b + 8));
    }
    /// <summary>
    /// Assignment-style overload: the object read from the source by ggp is stored into b by ggq,
    /// and b is returned so calls can be chained. Both hk pointers are used through hl* casts, so
    /// hk has to be usable wherever hl is expected.
    /// </summary>
    internal static unsafe hk* ezo(hk* b, hk* rGuardedPtr)
    {
        Module1.ggq((hl*)b, (CJObjectBase*)Module1.ggp((hl*)rGuardedPtr));
        return b;
    }
    /// <summary>
    /// Same as the overload above, except the source is already an hl and needs no cast before ggp.
    /// </summary>
    internal static unsafe hk* ezo(hk* b, hl* rObjectPtr)
    {
        Module1.ggq((hl*)b, (CJObjectBase*)Module1.ggp(rObjectPtr));
        return b;
    }
    /// <summary>
    /// Stores a raw object directly without going through ggp; the CJObject pointer is cast to
    /// CJObjectBase* to match ggq's parameter.
    /// </summary>
    internal static unsafe hk* ezo(hk* b, CJObject* pObject)
    {
        Module1.ggq((hl*)b, (CJObjectBase*)pObject);
        return b;
    }
    /// <summary>
    /// Fetches the data plugin slot through ggr and, when it holds a nonzero pointer, calls hex
    /// with that plugin first and the word at offset 8 second. The argument roles are the reverse
    /// of ezm, where the offset 8 word comes first and the object second.
    /// </summary>
    internal static unsafe void ezr(hk* b)
    {
        CJDataPlugin** cJDataPluginPtr = Module1.ggr((hl*)b);
        // Reading the slot as an int tests the stored pointer for zero, so a guarded pointer
        // holding nothing makes the call a no-op.
        if (*(int*)cJDataPluginPtr != 0)
        {
            Module1.hex(*(int*)cJDataPluginPtr, *(int*)((IntPtr)b + 8));
        }
    }
    /// <summary>
    /// Counterpart of ezr built on hew, with the final flag fixed to true rather than taken from a
    /// caller.
    /// </summary>
    internal static unsafe void ezs(hk* b)
    {
        CJDataPlugin** cJDataPluginPtr = Module1.ggr((hl*)b);
        if (*(int*)cJDataPluginPtr != 0)
        {
            Module1.hew(*(int*)cJDataPluginPtr, *(int*)((IntPtr)b + 8), true);
        }
    }
    internal static unsafe void ezu(hn* b)
    {
    }
    internal static unsafe void ezv(hn* b)
    {
    }
    /// <summary>
    /// hm form of ezl: the word at offset 8 of b leads, then the object and flag as given.
    /// </summary>
    internal static unsafe void ezz(hm* b, CJObject* pObject, [MarshalAs(UnmanagedType.U1)] bool bMultiplyTest)
    {
        Module1.hew(*(int*)((IntPtr)b + 8), pObject, bMultiplyTest);
    }
    internal static unsafe void faa(hm* b, CJObject* pObject)
    {
        Module1.hex(*(int*)((IntPtr)b + 8), pObject);
    }
    internal static unsafe kw* fab(hm* b)
    {
        return Module1.hey(*(int*)((IntPtr)b + 8));
    }
    /// <summary>
    /// hm and hn form of ezo: ggt reads the source's object, ggu stores it into b, and b is
    /// returned.
    /// </summary>
    internal static unsafe hm* fac(hm* b, hm* rGuardedPtr)
    {
        Module1.ggu((hn*)b, (CJObjectBase*)Module1.ggt((hn*)rGuardedPtr));
        return b;
    }
    internal static unsafe hm* fac(hm* b, hn* rObjectPtr)
    {
        Module1.ggu((hn*)b, (CJObjectBase*)Module1.ggt(rObjectPtr));
        return b;
    }
    internal static unsafe hm* fac(hm* b, CJObject* pObject)
    {
        Module1.ggu((hn*)b, (CJObjectBase*)pObject);
        return b;
    }
    /// <summary>
    /// Like ezr, but the slot is a CJVisPlugin pointer found through ggv; a zero slot skips the hex
    /// call.
    /// </summary>
    internal static unsafe void faf(hm* b)
    {
        CJVisPlugin** cJVisPluginPtr = Module1.ggv((hn*)b);
        if (*(int*)cJVisPluginPtr != 0)
        {
            Module1.hex(*(int*)cJVisPluginPtr, *(int*)((IntPtr)b + 8));
        }
    }
    /// <summary>
    /// Calls hew with the stored visualization plugin, the offset 8 word and true, only when ggv's
    /// slot is nonzero.
    /// </summary>
    internal static unsafe void fag(hm* b)
    {
        CJVisPlugin** cJVisPluginPtr = Module1.ggv((hn*)b);
        if (*(int*)cJVisPluginPtr != 0)
        {
            Module1.hew(*(int*)cJVisPluginPtr, *(int*)((IntPtr)b + 8), true);
        }
    }
    /// <summary>
    /// Writes the container address into offset 32 of b, the same position eyc, fca, fdr, ffn, fhe
    /// and fjj use for their own structures.
    /// </summary>
    internal static unsafe void faj(hr* b, hr* pContainer)
    {
        *(int*)((IntPtr)b + 32) = (int)pContainer;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool fak(hr* b, CJRendererPlugin** rElement1, CJRendererPlugin** rElement2)
    {
        return false;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool fal(hr* b, CJRendererPlugin** rElement1, CJRendererPlugin** rElement2)
    {
        return false;
    }
    internal static unsafe void fam(hr* b, CJRendererPlugin** pData, void* posStart, uint uCount)
    {
    }
    internal static unsafe void fan(hr* b, CJRendererPlugin** pData, void* posStartOld, uint uCount)
    {
    }
    internal static unsafe void fao(hr* b, CJRendererPlugin** rData)
    {
    }
    internal static unsafe void fap(hr* b, CJRendererPlugin** pDestData, CJRendererPlugin** pSrcData, uint uCount, [MarshalAs(UnmanagedType.U1)] bool bReverse)
    {
    }
    /// <summary>
    /// Same fixed-offset reads as eyk, eym and eyn, applied to hq: offset 44 here as an unsigned
    /// value, and offsets 36 and 40 in the two readers that follow.
    /// </summary>
    internal static unsafe uint far(hq* b)
    {
        return *(uint*)((IntPtr)b + 44);
    }
    internal static unsafe void* fat(hq* b)
    {
        return (void*)*(int*)((IntPtr)b + 36);
    }
    internal static unsafe void* fau(hq* b)
    {
        return (void*)*(int*)((IntPtr)b + 40);
    }
    /// <summary>
    /// Forwards to ghc with the caller's own position slot, returning ghc's result as is.
    /// </summary>
    internal static unsafe void* fax(hq* b, void** rPos, CJRendererPlugin** rElement)
    {
        return Module1.ghc(b, rPos, rElement);
    }
    internal static unsafe CJRendererPlugin** fay(hq* b, void** rPos)
    {
        return Module1.ggx(b, rPos);
    }
    internal static unsafe CJRendererPlugin* faz(hq* b, void** rPos)
    {
        return Module1.ggy(b, rPos);
    }
    internal static unsafe void fba(hq* b, CJRendererPlugin** rElemen)
    {
        Module1.ggw(b, rElemen);
    }
    internal static unsafe void fbd(hq* b, void** rPos1, void** rPos2)
    {
        Module1.ghb(b, rPos1, rPos2);
    }
    /// <summary>
    /// Single-slot copy for renderer plugins; afterwards the destination slot refers to the same
    /// object as the source slot.
    /// </summary>
    internal static unsafe void fbe(hq* b, CJRendererPlugin** pDestData, CJRendererPlugin** pSrcData, uint uCount, [MarshalAs(UnmanagedType.U1)] bool bReverse)
    {
        *pDestData = *pSrcData;
    }
    /// <summary>
    /// Allocation sequence of ext with fbh as initializer: a zero block yields null, and if fbh
    /// throws the 52-byte block goes to delete before the exception leaves.
    /// </summary>
    internal static unsafe hr* fbr(ho* b)
    {
        ho* memory = (ho*)Module1.@new(52U);
        bool constructed = false;
        ho* list;
        try
        {
            if ((IntPtr)memory != (IntPtr)0)
            {
                list = Module1.fbh(memory);
                constructed = true;
            }
            else
            {
                list = null;
                constructed = true;
            }
        }
        finally
        {
            if (!constructed)
            {
                Module1.delete((void*)memory);
            }
        }
        ho* result = list;
        return (hr*)result;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool fbv(ho* b, CJRendererPlugin** rElement1, CJRendererPlugin** rElement2)
    {
        bool @bool = *rElement1 == *rElement2 ? true : false;
        return @bool;
    }
    /// <summary>
    /// Unsigned address ordering for renderer plugins: slots holding 0x2000 and 0x1000 give false,
    /// and swapping them gives true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool fbw(ho* b, CJRendererPlugin** rElement1, CJRendererPlugin** rElement2)
    {
        bool @bool = *(uint*)rElement1 < *(uint*)rElement2 ? true : false;
        return @bool;
    }
    /// <summary>
    /// Container write for hv at offset 32, truncating the address to 32 bits like the other
    /// writers.
    /// </summary>
    internal static unsafe void fca(hv* b, hv* pContainer)
    {
        *(int*)((IntPtr)b + 32) = (int)pContainer;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool fcb(hv* b, CJVisPlugin** rElement1, CJVisPlugin** rElement2)
    {
        return false;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool fcc(hv* b, CJVisPlugin** rElement1, CJVisPlugin** rElement2)
    {
        return false;
    }
    internal static unsafe void fcd(hv* b, CJVisPlugin** pData, void* posStart, uint uCount)
    {
    }
    internal static unsafe void fce(hv* b, CJVisPlugin** pData, void* posStartOld, uint uCount)
    {
    }
    internal static unsafe void fcf(hv* b, CJVisPlugin** rData)
    {
    }
    internal static unsafe void fcg(hv* b, CJVisPlugin** pDestData, CJVisPlugin** pSrcData, uint uCount, [MarshalAs(UnmanagedType.U1)] bool bReverse)
    {
    }
    /// <summary>
    /// hu readers follow the same layout: unsigned word at offset 44 here, pointer words at 36 and
    /// 40 below.
    /// </summary>
    internal static unsafe uint fci(hu* b)
    {
        return *(uint*)((IntPtr)b + 44);
    }
    internal static unsafe void* fck(hu* b)
    {
        return (void*)*(int*)((IntPtr)b + 36);
    }
    internal static unsafe void* fcl(hu* b)
    {
        return (void*)*(int*)((IntPtr)b + 40);
    }
    /// <summary>
    /// Forwards to ghw; position and element slots are passed by address, so ghw sees the caller's
    /// variables directly.
    /// </summary>
    internal static unsafe void* fco(hu* b, void** rPos, CJVisPlugin** rElement)
    {
        return Module1.ghw(b, rPos, rElement);
    }
    internal static unsafe CJVisPlugin** fcp(hu* b, void** rPos)
    {
        return Module1.ghr(b, rPos);
    }
    internal static unsafe CJVisPlugin* fcq(hu* b, void** rPos)
    {
        return Module1.ghs(b, rPos);
    }
    internal static unsafe void fcr(hu* b, CJVisPlugin** rElemen)
    {
        Module1.ghq(b, rElemen);
    }
    internal static unsafe void fcu(hu* b, void** rPos1, void** rPos2)
    {
        Module1.ghv(b, rPos1, rPos2);
    }
    internal static unsafe void fcv(hu* b, CJVisPlugin** pDestData, CJVisPlugin** pSrcData, uint uCount, [MarshalAs(UnmanagedType.U1)] bool bReverse)
    {
        *pDestData = *pSrcData;
    }
    /// <summary>
    /// Allocates 52 bytes, runs fcy on them and returns the result as hv*; the block is released
    /// only when fcy throws.
    /// </summary>
    internal static unsafe hv* fdi(hs* b)
    {
        hs* memory = (hs*)Module1.@new(52U);
        bool constructed = false;
        hs* list;
        try
        {
            if ((IntPtr)memory != (IntPtr)0)
            {
                list = Module1.fcy(memory);
                constructed = true;
            }
            else
            {
                list = null;
                constructed = true;
            }
        }
        finally
        {
            if (!constructed)
            {
                Module1.delete((void*)memory);
            }
        }
        hs* result = list;
        return (hv*)result;
    }
    /// <summary>
    /// Identity test on visualization plugin pointers, true only for the same address in both
    /// slots.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool fdm(hs* b, CJVisPlugin** rElement1, CJVisPlugin** rElement2)
    {
        bool @bool = *rElement1 == *rElement2 ? true : false;
        return @bool;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool fdn(hs* b, CJVisPlugin** rElement1, CJVisPlugin** rElement2)
    {
        bool @bool = *(uint*)rElement1 < *(uint*)rElement2 ? true : false;
        return @bool;
    }
    /// <summary>
    /// Container write for ib: the address goes into the 4-byte word at offset 32 of b.
    /// </summary>
    internal static unsafe void fdr(ib* b, ib* pContainer)
    {
        *(int*)((IntPtr)b + 32) = (int)pContainer;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool fds(ib* b, CJHiActionHandler** rElement1, CJHiActionHandler** rElement2)
    {
        return false;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool fdt(ib* b, CJHiActionHandler** rElement1, CJHiActionHandler** rElement2)
    {
        return false;
    }
    internal static unsafe void fdu(ib* b, CJHiActionHandler** pData, void* posStart, uint uCount)
    {
    }
    internal static unsafe void fdv(ib* b, CJHiActionHandler** pData, void* posStartOld, uint uCount)
    {
    }
    internal static unsafe void fdw(ib* b, CJHiActionHandler** rData)
    {
    }
    internal static unsafe void fdx(ib* b, CJHiActionHandler** pDestData, CJHiActionHandler** pSrcData, uint uCount, [MarshalAs(UnmanagedType.U1)] bool bReverse)
    {
    }
    /// <summary>
    /// ia readers use the same offsets as the other lists: 44 for this unsigned value, 36 and 40
    /// for the pointer words that follow.
    /// </summary>
    internal static unsafe uint fdz(ia* b)
    {
        return *(uint*)((IntPtr)b + 44);
    }
    internal static unsafe void* feb(ia* b)
    {
        return (void*)*(int*)((IntPtr)b + 36);
    }
    internal static unsafe void* fec(ia* b)
    {
        return (void*)*(int*)((IntPtr)b + 40);
    }
    internal static unsafe void* fef(ia* b, void** rPos, CJHiActionHandler** rElement)
    {
        return Module1.giq(b, rPos, rElement);
    }
    internal static unsafe CJHiActionHandler** feg(ia* b, void** rPos)
    {
        return Module1.gil(b, rPos);
    }
    internal static unsafe CJHiActionHandler* feh(ia* b, void** rPos)
    {
        return Module1.gim(b, rPos);
    }
    internal static unsafe void fei(ia* b, CJHiActionHandler** rElemen)
    {
        Module1.gik(b, rElemen);
    }
    internal static unsafe void fel(ia* b, void** rPos1, void** rPos2)
    {
        Module1.gip(b, rPos1, rPos2);
    }
    /// <summary>
    /// Action handler form of the single-slot copy; only the pointer is copied, never the handler
    /// object.
    /// </summary>
    internal static unsafe void fem(ia* b, CJHiActionHandler** pDestData, CJHiActionHandler** pSrcData, uint uCount, [MarshalAs(UnmanagedType.U1)] bool bReverse)
    {
        *pDestData = *pSrcData;
    }
    /// <summary>
    /// Same allocate, initialize with fep and free-on-throw sequence, returning the hy result
    /// reinterpreted as ib*.
    /// </summary>
    internal static unsafe ib* fez(hy* b)
    {
        hy* memory = (hy*)Module1.@new(52U);
        bool constructed = false;
        hy* list;
        try
        {
            if ((IntPtr)memory != (IntPtr)0)
            {
                list = Module1.fep(memory);
                constructed = true;
            }
            else
            {
                list = null;
                constructed = true;
            }
        }
        finally
        {
            if (!constructed)
            {
                Module1.delete((void*)memory);
            }
        }
        hy* result = list;
        return (ib*)result;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ffd(hy* b, CJHiActionHandler** rElement1, CJHiActionHandler** rElement2)
    {
        bool @bool = *rElement1 == *rElement2 ? true : false;
        return @bool;
    }
    /// <summary>
    /// Action handlers are ordered by their unsigned 32-bit addresses, so the order depends on
    /// where the objects sit in memory, not on their contents.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ffe(hy* b, CJHiActionHandler** rElement1, CJHiActionHandler** rElement2)
    {
        bool @bool = *(uint*)rElement1 < *(uint*)rElement2 ? true : false;
        return @bool;
    }
    /// <summary>
    /// Assigns into the smart pointer at b: gcv reads the object held by the source, gcw stores it
    /// into b, and b is returned for chaining; ic is used only through fq* casts here.
    /// </summary>
    internal static unsafe ic* ffi(ic* b, ic* rSmartPtr)
    {
        Module1.gcw((fq*)b, (CJObjectBase*)Module1.gcv((fq*)rSmartPtr));
        return b;
    }
    internal static unsafe ic* ffi(ic* b, fq* rObjectPtr)
    {
        Module1.gcw((fq*)b, (CJObjectBase*)Module1.gcv(rObjectPtr));
        return b;
    }
    internal static unsafe ic* ffi(ic* b, CJObject* pObject)
    {
        Module1.gcw((fq*)b, (CJObjectBase*)pObject);
        return b;
    }
    /// <summary>
    /// Reads the object pointer from the slot gcx returns and calls hfa on it only when that
    /// pointer is nonzero; b itself is not passed on.
    /// </summary>
    internal static unsafe void ffj(ic* b)
    {
        CJObject** ptr = Module1.gcx((fq*)b);
        if (*(int*)ptr != 0)
        {
            Module1.hfa(*(int*)ptr);
        }
    }
    /// <summary>
    /// Same zero guard as ffj, but calls hez on the held object instead of hfa.
    /// </summary>
    internal static unsafe void ffk(ic* b)
    {
        CJObject** ptr = Module1.gcx((fq*)b);
        if (*(int*)ptr != 0)
        {
            Module1.hez(*(int*)ptr);
        }
    }
    /// <summary>
    /// Container write for ik at offset 32, stored as a 32-bit value.
    /// </summary>
    internal static unsafe void ffn(ik* b, ik* pContainer)
    {
        *(int*)((IntPtr)b + 32) = (int)pContainer;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ffo(ik* b, CJHiActionHandlerInteraction** rElement1, CJHiActionHandlerInteraction** rElement2)
    {
        return false;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ffp(ik* b, CJHiActionHandlerInteraction** rElement1, CJHiActionHandlerInteraction** rElement2)
    {
        return false;
    }
    internal static unsafe void ffq(ik* b, CJHiActionHandlerInteraction** pData, void* posStart, uint uCount)
    {
    }
    internal static unsafe void ffr(ik* b, CJHiActionHandlerInteraction** pData, void* posStartOld, uint uCount)
    {
    }
    internal static unsafe void ffs(ik* b, CJHiActionHandlerInteraction** rData)
    {
    }
    internal static unsafe void fft(ik* b, CJHiActionHandlerInteraction** pDestData, CJHiActionHandlerInteraction** pSrcData, uint uCount, [MarshalAs(UnmanagedType.U1)] bool bReverse)
    {
    }
    /// <summary>
    /// ij readers: unsigned word at offset 44 here, pointer words at offsets 36 and 40 in the next
    /// two methods.
    /// </summary>
    internal static unsafe uint ffv(ij* b)
    {
        return *(uint*)((IntPtr)b + 44);
    }
    internal static unsafe void* ffx(ij* b)
    {
        return (void*)*(int*)((IntPtr)b + 36);
    }
    internal static unsafe void* ffy(ij* b)
    {
        return (void*)*(int*)((IntPtr)b + 40);
    }
    /// <summary>
    /// Forwards to gjk with the caller's position and element slots, returning gjk's result
    /// unchanged.
    /// </summary>
    internal static unsafe void* fgb(ij* b, void** rPos, CJHiActionHandlerInteraction** rElement)
    {
        return Module1.gjk(b, rPos, rElement);
    }
    internal static unsafe CJHiActionHandlerInteraction** fgc(ij* b, void** rPos)
    {
        return Module1.gjf(b, rPos);
    }
    internal static unsafe CJHiActionHandlerInteraction* fgd(ij* b, void** rPos)
    {
        return Module1.gjg(b, rPos);
    }
    internal static unsafe void fge(ij* b, CJHiActionHandlerInteraction** rElemen)
    {
        Module1.gje(b, rElemen);
    }
    internal static unsafe void fgh(ij* b, void** rPos1, void** rPos2)
    {
        Module1.gjj(b, rPos1, rPos2);
    }
    internal static unsafe void fgi(ij* b, CJHiActionHandlerInteraction** pDestData, CJHiActionHandlerInteraction** pSrcData, uint uCount, [MarshalAs(UnmanagedType.U1)] bool bReverse)
    {
        *pDestData = *pSrcData;
    }
    /// <summary>
    /// Allocates 52 bytes, initializes them with fgl and returns the result as ik*; a zero
    /// allocation returns null, and an exception from fgl frees the block first.
    /// </summary>
    internal static unsafe ik* fgv(ih* b)
    {
        ih* memory = (ih*)Module1.@new(52U);
        bool constructed = false;
        ih* list;
        try
        {
            if ((IntPtr)memory != (IntPtr)0)
            {
                list = Module1.fgl(memory);
                constructed = true;
            }
            else
            {
                list = null;
                constructed = true;
            }
        }
        finally
        {
            if (!constructed)
            {
                Module1.delete((void*)memory);
            }
        }
        ih* result = list;
        return (ik*)result;
    }
    /// <summary>
    /// Identity test on interaction handler pointers: the same address in both slots is the only
    /// case that gives true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool fgz(ih* b, CJHiActionHandlerInteraction** rElement1, CJHiActionHandlerInteraction** rElement2)
    {
        bool @bool = *rElement1 == *rElement2 ? true : false;
        return @bool;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool fha(ih* b, CJHiActionHandlerInteraction** rElement1, CJHiActionHandlerInteraction** rElement2)
    {
        bool @bool = *(uint*)rElement1 < *(uint*)rElement2 ? true : false;
        return @bool;
    }
    /// <summary>
    /// Container write for ip: the address is truncated to 32 bits and stored at offset 32.
    /// </summary>
    internal static unsafe void fhe(ip* b, ip* pContainer)
    {
        *(int*)((IntPtr)b + 32) = (int)pContainer;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool fhf(ip* b, CJHiInteractor** rElement1, CJHiInteractor** rElement2)
    {
        return false;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool fhg(ip* b, CJHiInteractor** rElement1, CJHiInteractor** rElement2)
    {
        return false;
    }
    internal static unsafe void fhh(ip* b, CJHiInteractor** pData, void* posStart, uint uCount)
    {
    }
    internal static unsafe void fhi(ip* b, CJHiInteractor** pData, void* posStartOld, uint uCount)
    {
    }
    internal static unsafe void fhj(ip* b, CJHiInteractor** rData)
    {
    }
    internal static unsafe void fhk(ip* b, CJHiInteractor** pDestData, CJHiInteractor** pSrcData, uint uCount, [MarshalAs(UnmanagedType.U1)] bool bReverse)
    {
    }
    /// <summary>
    /// io readers: unsigned word at offset 44 here, pointer words at offsets 36 and 40 below.
    /// </summary>
    internal static unsafe uint fhm(io* b)
    {
        return *(uint*)((IntPtr)b + 44);
    }
    internal static unsafe void* fho(io* b)
    {
        return (void*)*(int*)((IntPtr)b + 36);
    }
    internal static unsafe void* fhp(io* b)
    {
        return (void*)*(int*)((IntPtr)b + 40);
    }
    internal static unsafe void* fhs(io* b, void** rPos, CJHiInteractor** rElement)
    {
        return Module1.gke(b, rPos, rElement);
    }
    internal static unsafe CJHiInteractor** fht(io* b, void** rPos)
    {
        return Module1.gjz(b, rPos);
    }
    internal static unsafe CJHiInteractor* fhu(io* b, void** rPos)
    {
        return Module1.gka(b, rPos);
    }
    internal static unsafe void fhv(io* b, CJHiInteractor** rElemen)
    {
        Module1.gjy(b, rElemen);
    }
    internal static unsafe void fhy(io* b, void** rPos1, void** rPos2)
    {
        Module1.gkd(b, rPos1, rPos2);
    }
    internal static unsafe void fhz(io* b, CJHiInteractor** pDestData, CJHiInteractor** pSrcData, uint uCount, [MarshalAs(UnmanagedType.U1)] bool bReverse)
    {
        *pDestData = *pSrcData;
    }
    /// <summary>
    /// Allocation sequence with fic as initializer for il, returning the result as ip*; delete runs
    /// only when fic throws.
    /// </summary>
    internal static unsafe ip* fim(il* b)
    {
        il* memory = (il*)Module1.@new(52U);
        bool constructed = false;
        il* list;
        try
        {
            if ((IntPtr)memory != (IntPtr)0)
            {
                list = Module1.fic(memory);
                constructed = true;
            }
            else
            {
                list = null;
                constructed = true;
            }
        }
        finally
        {
            if (!constructed)
            {
                Module1.delete((void*)memory);
            }
        }
        il* result = list;
        return (ip*)result;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool fiq(il* b, CJHiInteractor** rElement1, CJHiInteractor** rElement2)
    {
        bool @bool = *rElement1 == *rElement2 ? true : false;
        return @bool;
    }
    /// <summary>
    /// Unsigned address ordering for interactors: equal addresses give false, and 0x10 before 0x20
    /// gives true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool fir(il* b, CJHiInteractor** rElement1, CJHiInteractor** rElement2)
    {
        bool @bool = *(uint*)rElement1 < *(uint*)rElement2 ? true : false;
        return @bool;
    }
    internal static unsafe void fiu(ir* b)
    {
    }
    internal static unsafe void fiv(ir* b)
    {
    }
    /// <summary>
    /// iq form of ezl: the word at offset 8 of b is hew's first argument, followed by the object
    /// and flag unchanged.
    /// </summary>
    internal static unsafe void fiz(iq* b, CJObject* pObject, [MarshalAs(UnmanagedType.U1)] bool bMultiplyTest)
    {
        Module1.hew(*(int*)((IntPtr)b + 8), pObject, bMultiplyTest);
    }
    internal static unsafe void fja(iq* b, CJObject* pObject)
    {
        Module1.hex(*(int*)((IntPtr)b + 8), pObject);
    }
    internal static unsafe kw* fjb(iq* b)
    {
        return Module1.hey(*(int*)((IntPtr)b + 8));
    }
    /// <summary>
    /// Assignment overloads for iq: gkt reads the source's object, gku stores it into b through an
    /// ir* cast, and b is returned for chaining.
    /// </summary>
    internal static unsafe iq* fjc(iq* b, iq* rGuardedPtr)
    {
        Module1.gku((ir*)b, (CJObjectBase*)Module1.gkt((ir*)rGuardedPtr));
        return b;
    }
    internal static unsafe iq* fjc(iq* b, ir* rObjectPtr)
    {
        Module1.gku((ir*)b, (CJObjectBase*)Module1.gkt(rObjectPtr));
        return b;
    }
    internal static unsafe iq* fjc(iq* b, CJObject* pObject)
    {
        Module1.gku((ir*)b, (CJObjectBase*)pObject);
        return b;
    }
    /// <summary>
    /// Calls hex with the interactor held in gkv's slot first and the word at offset 8 second, only
    /// when that slot is nonzero.
    /// </summary>
    internal static unsafe void fjf(iq* b)
    {
        CJHiInteractor** ptr = Module1.gkv((ir*)b);
        if (*(int*)ptr != 0)
        {
            Module1.hex(*(int*)ptr, *(int*)((IntPtr)b + 8));
        }
    }
    /// <summary>
    /// Like fjf, but calls hew with the final flag fixed to true, again skipping the call when the
    /// slot is zero.
    /// </summary>
    internal static unsafe void fjg(iq* b)
    {
        CJHiInteractor** ptr = Module1.gkv((ir*)b);
        if (*(int*)ptr != 0)
        {
            Module1.hew(*(int*)ptr, *(int*)((IntPtr)b + 8), true);
        }
    }
    /// <summary>
    /// Container write for ix at offset 32, keeping 4 bytes of the address.
    /// </summary>
    internal static unsafe void fjj(ix* b, ix* pContainer)
    {
        *(int*)((IntPtr)b + 32) = (int)pContainer;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool fjk(ix* b, CJHiContextMenuHandler** rElement1, CJHiContextMenuHandler** rElement2)
    {
        return false;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool fjl(ix* b, CJHiContextMenuHandler** rElement1, CJHiContextMenuHandler** rElement2)
    {
        return false;
    }
    internal static unsafe void fjm(ix* b, CJHiContextMenuHandler** pData, void* posStart, uint uCount)
    {
    }
    internal static unsafe void fjn(ix* b, CJHiContextMenuHandler** pData, void* posStartOld, uint uCount)
    {
    }
    internal static unsafe void fjo(ix* b, CJHiContextMenuHandler** rData)
    {
    }
    internal static unsafe void fjp(ix* b, CJHiContextMenuHandler** pDestData, CJHiContextMenuHandler** pSrcData, uint uCount, [MarshalAs(UnmanagedType.U1)] bool bReverse)
    {
    }
    /// <summary>
    /// iw readers: unsigned word at offset 44 here, pointer words at offsets 36 and 40 in the two
    /// readers below.
    /// </summary>
    internal static unsafe uint fjr(iw* b)
    {
        return *(uint*)((IntPtr)b + 44);
    }
    internal static unsafe void* fjt(iw* b)
    {
        return (void*)*(int*)((IntPtr)b + 36);
    }
    internal static unsafe void* fju(iw* b)
    {
        return (void*)*(int*)((IntPtr)b + 40);
    }
    /// <summary>
    /// Forwards to glc with the caller's position and element slots, returning its result as is.
    /// </summary>
    internal static unsafe void* fjx(iw* b, void** rPos, CJHiContextMenuHandler** rElement)
    {
        return Module1.glc(b, rPos, rElement);
    }
    internal static unsafe CJHiContextMenuHandler** fjy(iw* b, void** rPos)
    {
        return Module1.gkx(b, rPos);
    }
    internal static unsafe CJHiContextMenuHandler* fjz(iw* b, void** rPos)
    {
        return Module1.gky(b, rPos);
    }
    internal static unsafe void fka(iw* b, CJHiContextMenuHandler** rElemen)
    {
        Module1.gkw(b, rElemen);
    }
    internal static unsafe void fkd(iw* b, void** rPos1, void** rPos2)
    {
        Module1.glb(b, rPos1, rPos2);
    }
    /// <summary>
    /// Context menu handler form of the single-slot copy; the two slots then share one handler
    /// object.
    /// </summary>
    internal static unsafe void fke(iw* b, CJHiContextMenuHandler** pDestData, CJHiContextMenuHandler** pSrcData, uint uCount, [MarshalAs(UnmanagedType.U1)] bool bReverse)
    {
        *pDestData = *pSrcData;
    }
    /// <summary>
    /// Last of the factory methods: 52 bytes are allocated, fkh initializes them, and the result
    /// comes back as ix*, with null for a zero allocation and the block freed if fkh throws.
    /// </summary>
    internal static unsafe ix* fkr(iu* b)
    {
        iu* memory = (iu*)Module1.@new(52U);
        bool constructed = false;
        iu* list;
        try
        {
            if ((IntPtr)memory != (IntPtr)0)
            {
                list = Module1.fkh(memory);
                constructed = true;
            }
            else
            {
                list = null;
                constructed = true;
            }
        }
        finally
        {
            if (!constructed)
            {
                Module1.delete((void*)memory);
            }
        }
        iu* result = list;
        return (ix*)result;
    }
}
