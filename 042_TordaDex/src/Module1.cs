/*
 * Provides run-time class identification for a family of native object layouts, small vector
 * helpers, and bridges from native structs to managed objects held in GCHandle slots. Each
 * identified type gets three routines: a getter that returns its own class id, an is-kind-of test,
 * and a collector. The is-kind-of test compares classId with the type's own id, then with fixed
 * ancestor ids, and finally falls back to ezf on the CJObjectBase view. The collector passes the
 * same ids to ezn, most specific first, and finishes with ezg. Native fields are read at fixed
 * byte offsets as 32-bit ints, so stored pointers and GCHandle values must fit in 4 bytes.
 * Progress-handler routines store a mode at offset 4, and cxa reads that mode later to place
 * progress in one band of an overall range.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using TordaDex;
using TordaDex.Geometry;
using Norvalin.Commons;
using Norvalin.IO;
using Norvalin.Isa.Domain.CadCam;

internal partial class Module1
{

    /// <summary>
    /// The pointer is never read, so the id does not depend on the instance.
    /// </summary>
    internal static unsafe uint chi(CJMsgGuardedPtrDeleting* l)
    {
        return chh();
    }
    
    /// <summary>
    /// A match on the type's own id wins at once; any other id is answered by the generic ezf check
    /// on the base view.
    /// </summary>
    internal static unsafe bool chj(CJMsgGuardedPtrDeleting* l, uint classId)
    {
        if (classId == chh())
        {
            return true;
        }
        return ezf((CJObjectBase*)l, classId);
    }
    
    internal static unsafe void chk(CJMsgGuardedPtrDeleting* l, bg* rContainer)
    {
        // The type's own id goes in before ezg adds whatever the base contributes, so the
        // container lists the most specific id first.
        ezn(rContainer, chh());
        ezg((CJObjectBase*)l, rContainer);
    }
    
    internal static unsafe void cho(CJMsgGuardedPtrDeleting* l)
    {
        // Forwards to eze on the CJObjectBase view with no extra work of its own.
        eze((CJObjectBase*)l);
    }
    
    internal static unsafe void chw(CJPlugin* l, bg* rContainer)
    {
        // Passes the two ids chu() then chp() before the base step; cia and cvs accept the same
        // two ids.
        ezn(rContainer, chu());
        ezn(rContainer, chp());
        ezg((CJObjectBase*)l, rContainer);
    }
    
    /// <summary>
    /// The accepted ids are chz(), chu() and chp(), checked in that order, and then ezf. For
    /// example, classId == chp() skips the first two tests and sets num to 1, so the result is true
    /// without calling ezf.
    /// </summary>
    internal static unsafe bool cia(CJRendererPlugin* l, uint classId)
    {
        if (classId == chz())
        {
            return true;
        }
        int num;
        if (classId == chu())
        {
            num = 1;
        }
        else
        {
            if (classId == chp())
            {
                num = 1;
            }
            else
            {
                // The sbyte/int steps only turn the bool from ezf into 0 or 1, and the final
                // (byte)num != 0 turns it back.
                sbyte b = (sbyte)(ezf((CJObjectBase*)l, classId) ? 1 : 0);
                num = (int)b;
            }
        }
        return (byte)num != 0;
    }
    
    /// <summary>
    /// Extends the cia chain with one more id at the front: cjj(), then chz(), chu(), chp(), and
    /// finally ezf.
    /// </summary>
    internal static unsafe bool cjk(CJHiRendererGL* l, uint classId)
    {
        if (classId == cjj())
        {
            return true;
        }
        int num;
        if (classId == chz())
        {
            num = 1;
        }
        else
        {
            if (classId == chu())
            {
                num = 1;
            }
            else
            {
                if (classId == chp())
                {
                    num = 1;
                }
                else
                {
                    sbyte b = (sbyte)(ezf((CJObjectBase*)l, classId) ? 1 : 0);
                    num = (int)b;
                }
            }
        }
        return (byte)num != 0;
    }
    
    internal static unsafe void cjm(CJHiRendererGL* l, bg* rContainer)
    {
        // The four ids are passed in the same order that cjk tests them, most specific first.
        ezn(rContainer, cjj());
        ezn(rContainer, chz());
        ezn(rContainer, chu());
        ezn(rContainer, chp());
        ezg((CJObjectBase*)l, rContainer);
    }
    
    internal static unsafe uint cjq(VJHiRendererLandmarks3D* l)
    {
        return cjp();
    }
    
    /// <summary>
    /// After its own cjp() and cjj(), this hands off to cia, which covers chz(), chu(), chp() and
    /// ezf. The accepted set is therefore cjp() plus everything cjk accepts.
    /// </summary>
    internal static unsafe bool cjr(VJHiRendererLandmarks3D* l, uint classId)
    {
        if (classId == cjp())
        {
            return true;
        }
        int num;
        if (classId == cjj())
        {
            num = 1;
        }
        else
        {
            sbyte b = (sbyte)(cia((CJRendererPlugin*)l, classId) ? 1 : 0);
            num = (int)b;
        }
        return (byte)num != 0;
    }
    
    internal static unsafe void cjs(VJHiRendererLandmarks3D* l, bg* rContainer)
    {
        ezn(rContainer, cjp());
        // Reuses cjm on the same pointer, so the ids come out as cjp, cjj, chz, chu, chp, followed
        // by the base step.
        cjm((CJHiRendererGL*)l, rContainer);
    }
    
    internal static unsafe uint cka(CJHiRendererLandmarks3D* l)
    {
        return cjz();
    }
    
    /// <summary>
    /// Tests cjz() and cjp() itself, then delegates to cjk for cjj(), chz(), chu(), chp() and ezf.
    /// </summary>
    internal static unsafe bool ckb(CJHiRendererLandmarks3D* l, uint classId)
    {
        if (classId == cjz())
        {
            return true;
        }
        int num;
        if (classId == cjp())
        {
            num = 1;
        }
        else
        {
            sbyte b = (sbyte)(cjk((CJHiRendererGL*)l, classId) ? 1 : 0);
            num = (int)b;
        }
        return (byte)num != 0;
    }
    
    internal static unsafe void ckc(CJHiRendererLandmarks3D* l, bg* rContainer)
    {
        // The six ids are written out directly, in the same order cjz-then-cjs would produce, and
        // then the base step runs.
        ezn(rContainer, cjz());
        ezn(rContainer, cjp());
        ezn(rContainer, cjj());
        ezn(rContainer, chz());
        ezn(rContainer, chu());
        ezn(rContainer, chp());
        ezg((CJObjectBase*)l, rContainer);
    }
    
    internal static unsafe bool ckj(CJHiRendererLandmarks3D* l)
    {
        // cko runs for its side effects; the result is the constant true whatever cko does.
        cko(l);
        return 1 != 0;
    }
    
    internal static unsafe void ckl(CJHiRendererLandmarks3D* l)
    {
        // The 32-bit value at offset 68 is passed to glDeleteLists as a display-list name, with a
        // range of exactly one list.
        uint num = (uint)(*(int*)((IntPtr)((void*)l) + 68));
        // A zero value means no list is held, so the delete is skipped.
        if (num != 0u)
        {
            // The field is cleared after the delete, so a second call finds 0 and does nothing.
            glDeleteLists(num, 1);
            *(int*)((IntPtr)((void*)l) + 68) = 0;
        }
    }
    
    /// <summary>
    /// Treats l, V and t as three doubles at offsets 0, 8 and 16 and writes t = V + l component by
    /// component, then returns t. t must not overlap l or V, because t is zeroed before they are
    /// read. Example: l=(1,2,3) and V=(4,5,6) give t=(5,7,9).
    /// </summary>
    internal static unsafe bx* ckp(bx* l, bx* t, bx* V)
    {
        *(double*)t = 0.0;
        *(double*)((IntPtr)((void*)t) + 8) = 0.0;
        *(double*)((IntPtr)((void*)t) + 16) = 0.0;
        *(double*)t = *(double*)V + *(double*)l;
        *(double*)((IntPtr)((void*)t) + 8) = *(double*)((IntPtr)((void*)V) + 8) + *(double*)((IntPtr)((void*)l) + 8);
        *(double*)((IntPtr)((void*)t) + 16) = *(double*)((IntPtr)((void*)V) + 16) + *(double*)((IntPtr)((void*)l) + 16);
        return t;
    }
    
    /// <summary>
    /// Writes t = l - V in the same three-double layout. Example: l=(1,2,3) and V=(4,5,6) give
    /// t=(-3,-3,-3). Because t is cleared first, t must not overlap either input.
    /// </summary>
    internal static unsafe bx* ckq(bx* l, bx* t, bx* V)
    {
        *(double*)t = 0.0;
        *(double*)((IntPtr)((void*)t) + 8) = 0.0;
        *(double*)((IntPtr)((void*)t) + 16) = 0.0;
        *(double*)t = *(double*)l - *(double*)V;
        *(double*)((IntPtr)((void*)t) + 8) = *(double*)((IntPtr)((void*)l) + 8) - *(double*)((IntPtr)((void*)V) + 8);
        *(double*)((IntPtr)((void*)t) + 16) = *(double*)((IntPtr)((void*)l) + 16) - *(double*)((IntPtr)((void*)V) + 16);
        return t;
    }
    
    /// <summary>
    /// Scales each of the three doubles of l by *tVal into t. Example: l=(1,2,3) with *tVal=2 gives
    /// t=(2,4,6).
    /// </summary>
    internal static unsafe bx* ckr(bx* l, bx* t, double* tVal)
    {
        *(double*)t = 0.0;
        *(double*)((IntPtr)((void*)t) + 8) = 0.0;
        *(double*)((IntPtr)((void*)t) + 16) = 0.0;
        *(double*)t = *tVal * *(double*)l;
        *(double*)((IntPtr)((void*)t) + 8) = *(double*)((IntPtr)((void*)l) + 8) * *tVal;
        *(double*)((IntPtr)((void*)t) + 16) = *(double*)((IntPtr)((void*)l) + 16) * *tVal;
        return t;
    }
    
    /// <summary>
    /// This two-argument ckq negates l into t. Example: (1,-2,3) becomes (-1,2,-3).
    /// </summary>
    internal static unsafe bx* ckq(bx* l, bx* t)
    {
        *(double*)t = 0.0;
        *(double*)((IntPtr)((void*)t) + 8) = 0.0;
        *(double*)((IntPtr)((void*)t) + 16) = 0.0;
        *(double*)t = -*(double*)l;
        *(double*)((IntPtr)((void*)t) + 8) = -*(double*)((IntPtr)((void*)l) + 8);
        *(double*)((IntPtr)((void*)t) + 16) = -*(double*)((IntPtr)((void*)l) + 16);
        return t;
    }
    
    internal static unsafe void cks(bk* l)
    {
    }
    
    /// <summary>
    /// Normalizes the three floats at offsets 0, 4 and 8 in place by dividing each by the vector's
    /// length. Example: (3,4,0) has length 5 and becomes (0.6,0.8,0).
    /// </summary>
    internal static unsafe void ckt(cv* l)
    {
        double num = *(float*)l;
        double num2 = *(float*)((IntPtr)((void*)l) + 4);
        double num3 = *(float*)((IntPtr)((void*)l) + 8);
        // Each partial sum is done in double and rounded back to float before the next term is
        // added.
        float num4 = (float)((float)((float)(num * num + 0.0) + num2 * num2) + num3 * num3);
        float num5 = (float)Math.Sqrt((double)num4);
        // A length below 1e-5 leaves the vector untouched rather than dividing by a near-zero
        // value, so a zero vector stays zero.
        if (!(num5 < 1E-05f))
        {
            *(float*)l = (float)((double)(*(float*)l) / (double)num5);
            *(float*)((IntPtr)((void*)l) + 4) = (float)((double)(*(float*)((IntPtr)((void*)l) + 4)) / (double)num5);
            *(float*)((IntPtr)((void*)l) + 8) = (float)((double)(*(float*)((IntPtr)((void*)l) + 8)) / (double)num5);
        }
    }
    
    internal static unsafe uint cku(cw* l)
    {
        return clt();
    }
    
    /// <summary>
    /// The accepted ids are clt() and clu(), then ezf; cky accepts clu() in the same position.
    /// </summary>
    internal static unsafe bool ckv(cw* l, uint classId)
    {
        if (classId == clt())
        {
            return true;
        }
        int num;
        if (classId == clu())
        {
            num = 1;
        }
        else
        {
            sbyte b = (sbyte)(ezf((CJObjectBase*)l, classId) ? 1 : 0);
            num = (int)b;
        }
        return (byte)num != 0;
    }
    
    internal static unsafe void ckw(cw* l, bg* rContainer)
    {
        ezn(rContainer, clt());
        ezn(rContainer, clu());
        ezg((CJObjectBase*)l, rContainer);
    }
    
    internal static unsafe uint ckx(cy* l)
    {
        return clv();
    }
    
    /// <summary>
    /// Same shape as ckv, with clv() as the own id and clu() as the shared second id.
    /// </summary>
    internal static unsafe bool cky(cy* l, uint classId)
    {
        if (classId == clv())
        {
            return true;
        }
        int num;
        if (classId == clu())
        {
            num = 1;
        }
        else
        {
            sbyte b = (sbyte)(ezf((CJObjectBase*)l, classId) ? 1 : 0);
            num = (int)b;
        }
        return (byte)num != 0;
    }
    
    internal static unsafe void ckz(cy* l, bg* rContainer)
    {
        ezn(rContainer, clv());
        ezn(rContainer, clu());
        ezg((CJObjectBase*)l, rContainer);
    }
    
    /// <summary>
    /// Scales the four floats of l by *tVal into t, multiplying in double and rounding each product
    /// to float. Example: (1,2,3,4) with 0.5 gives (0.5,1,1.5,2). t is cleared before l is read, so
    /// the two must not overlap.
    /// </summary>
    internal static unsafe cz* cla(cz* l, cz* t, float* tVal)
    {
        *(float*)t = 0f;
        *(float*)((IntPtr)((void*)t) + 4) = 0f;
        *(float*)((IntPtr)((void*)t) + 8) = 0f;
        *(float*)((IntPtr)((void*)t) + 12) = 0f;
        *(float*)t = (float)((double)(*tVal) * (double)(*(float*)l));
        *(float*)((IntPtr)((void*)t) + 4) = (float)((double)(*(float*)((IntPtr)((void*)l) + 4)) * (double)(*tVal));
        *(float*)((IntPtr)((void*)t) + 8) = (float)((double)(*(float*)((IntPtr)((void*)l) + 8)) * (double)(*tVal));
        *(float*)((IntPtr)((void*)t) + 12) = (float)((double)(*(float*)((IntPtr)((void*)l) + 12)) * (double)(*tVal));
        return t;
    }
    
    internal static unsafe uint clb(da* l)
    {
        return clw();
    }
    
    /// <summary>
    /// Own id clw(), then clx(), which is the id that clf and cli also accept.
    /// </summary>
    internal static unsafe bool clc(da* l, uint classId)
    {
        if (classId == clw())
        {
            return true;
        }
        int num;
        if (classId == clx())
        {
            num = 1;
        }
        else
        {
            sbyte b = (sbyte)(ezf((CJObjectBase*)l, classId) ? 1 : 0);
            num = (int)b;
        }
        return (byte)num != 0;
    }
    
    internal static unsafe void cld(da* l, bg* rContainer)
    {
        ezn(rContainer, clw());
        ezn(rContainer, clx());
        ezg((CJObjectBase*)l, rContainer);
    }
    
    internal static unsafe uint cle(db* l)
    {
        return clx();
    }
    
    /// <summary>
    /// Accepts only clx() directly, then defers to ezf; there is no further ancestor id.
    /// </summary>
    internal static unsafe bool clf(db* l, uint classId)
    {
        if (classId == clx())
        {
            return true;
        }
        return ezf((CJObjectBase*)l, classId);
    }
    
    internal static unsafe void clg(db* l, bg* rContainer)
    {
        ezn(rContainer, clx());
        ezg((CJObjectBase*)l, rContainer);
    }
    
    internal static unsafe uint clh(dc* l)
    {
        return cly();
    }
    
    /// <summary>
    /// Own id cly(), then clx(), then ezf.
    /// </summary>
    internal static unsafe bool cli(dc* l, uint classId)
    {
        if (classId == cly())
        {
            return true;
        }
        int num;
        if (classId == clx())
        {
            num = 1;
        }
        else
        {
            sbyte b = (sbyte)(ezf((CJObjectBase*)l, classId) ? 1 : 0);
            num = (int)b;
        }
        return (byte)num != 0;
    }
    
    internal static unsafe void clj(dc* l, bg* rContainer)
    {
        ezn(rContainer, cly());
        ezn(rContainer, clx());
        ezg((CJObjectBase*)l, rContainer);
    }
    
    internal static unsafe uint clk(dd* l)
    {
        return clz();
    }
    
    /// <summary>
    /// Own id clz(), then cma(), which clo and clr also accept.
    /// </summary>
    internal static unsafe bool cll(dd* l, uint classId)
    {
        if (classId == clz())
        {
            return true;
        }
        int num;
        if (classId == cma())
        {
            num = 1;
        }
        else
        {
            sbyte b = (sbyte)(ezf((CJObjectBase*)l, classId) ? 1 : 0);
            num = (int)b;
        }
        return (byte)num != 0;
    }
    
    internal static unsafe void clm(dd* l, bg* rContainer)
    {
        ezn(rContainer, clz());
        ezn(rContainer, cma());
        ezg((CJObjectBase*)l, rContainer);
    }
    
    internal static unsafe uint cln(de* l)
    {
        return cma();
    }
    
    /// <summary>
    /// Accepts cma() directly, then ezf.
    /// </summary>
    internal static unsafe bool clo(de* l, uint classId)
    {
        if (classId == cma())
        {
            return true;
        }
        return ezf((CJObjectBase*)l, classId);
    }
    
    internal static unsafe void clp(de* l, bg* rContainer)
    {
        ezn(rContainer, cma());
        ezg((CJObjectBase*)l, rContainer);
    }
    
    internal static unsafe uint clq(df* l)
    {
        return cmb();
    }
    
    /// <summary>
    /// Own id cmb(), then cma(), then ezf.
    /// </summary>
    internal static unsafe bool clr(df* l, uint classId)
    {
        if (classId == cmb())
        {
            return true;
        }
        int num;
        if (classId == cma())
        {
            num = 1;
        }
        else
        {
            sbyte b = (sbyte)(ezf((CJObjectBase*)l, classId) ? 1 : 0);
            num = (int)b;
        }
        return (byte)num != 0;
    }
    
    internal static unsafe void cls(df* l, bg* rContainer)
    {
        ezn(rContainer, cmb());
        ezn(rContainer, cma());
        ezg((CJObjectBase*)l, rContainer);
    }
    
    internal static unsafe void cni(cw* l)
    {
        // The 32-bit value at offset 4 is passed to eyu only when it is nonzero; zero means there
        // is nothing to act on.
        uint num = (uint)(*(int*)((IntPtr)((void*)l) + 4));
        if (num != 0u)
        {
            eyu(num);
        }
    }
    
    /// <summary>
    /// Same zero check as cni on the value at offset 4, but that value is passed to eyt.
    /// </summary>
    internal static unsafe void cnj(cw* l)
    {
        uint num = (uint)(*(int*)((IntPtr)((void*)l) + 4));
        if (num != 0u)
        {
            eyt(num);
        }
    }
    
    internal static unsafe void cnn(db* l)
    {
    }
    
    internal static unsafe void cno(db* l)
    {
    }
    
    internal static unsafe void cnq(da* l)
    {
        // The same offset-4 check as cni, applied to this layout, with eyu as the target.
        uint num = (uint)(*(int*)((IntPtr)((void*)l) + 4));
        if (num != 0u)
        {
            eyu(num);
        }
    }
    
    internal static unsafe void cnr(da* l)
    {
        // The same offset-4 check as cnj, with eyt as the target.
        uint num = (uint)(*(int*)((IntPtr)((void*)l) + 4));
        if (num != 0u)
        {
            eyt(num);
        }
    }
    
    internal static unsafe void cnv(de* l)
    {
    }
    
    internal static unsafe void cnw(de* l)
    {
    }
    
    internal static unsafe void cny(dd* l)
    {
        // The same offset-4 check as cni, with eyu as the target.
        uint num = (uint)(*(int*)((IntPtr)((void*)l) + 4));
        if (num != 0u)
        {
            eyu(num);
        }
    }
    
    internal static unsafe void cnz(dd* l)
    {
        // The same offset-4 check as cnj, with eyt as the target.
        uint num = (uint)(*(int*)((IntPtr)((void*)l) + 4));
        if (num != 0u)
        {
            eyt(num);
        }
    }
    
    internal static unsafe uint cov(dk* l)
    {
        return cpb();
    }
    
    /// <summary>
    /// Tests cpb(), then cpc(), then chp(), then ezf. The result equals coz's accepted set plus
    /// cpb().
    /// </summary>
    internal static unsafe bool cow(dk* l, uint classId)
    {
        if (classId == cpb())
        {
            return true;
        }
        int num;
        if (classId == cpc())
        {
            num = 1;
        }
        else
        {
            if (classId == chp())
            {
                num = 1;
            }
            else
            {
                sbyte b = (sbyte)(ezf((CJObjectBase*)l, classId) ? 1 : 0);
                num = (int)b;
            }
        }
        return (byte)num != 0;
    }
    
    internal static unsafe void cox(dk* l, bg* rContainer)
    {
        ezn(rContainer, cpb());
        ezn(rContainer, cpc());
        ezn(rContainer, chp());
        ezg((CJObjectBase*)l, rContainer);
    }
    
    internal static unsafe uint coy(dl* l)
    {
        return cpc();
    }
    
    /// <summary>
    /// Own id cpc(), then chp(), then ezf.
    /// </summary>
    internal static unsafe bool coz(dl* l, uint classId)
    {
        if (classId == cpc())
        {
            return true;
        }
        int num;
        if (classId == chp())
        {
            num = 1;
        }
        else
        {
            sbyte b = (sbyte)(ezf((CJObjectBase*)l, classId) ? 1 : 0);
            num = (int)b;
        }
        return (byte)num != 0;
    }
    
    internal static unsafe void cpa(dl* l, bg* rContainer)
    {
        ezn(rContainer, cpc());
        ezn(rContainer, chp());
        ezg((CJObjectBase*)l, rContainer);
    }
    
    internal static unsafe bool cpr(dl* l, void* t)
    {
        // Returns true without reading l or t.
        return 1 != 0;
    }
    
    internal static unsafe void delete(void* l, void* t)
    {
    }
    
    /// <summary>
    /// When ezw reports true, null is returned instead of a string.
    /// </summary>
    internal static unsafe string crc(QString* szString)
    {
        if (ezw(szString))
        {
            return null;
        }
        // The character pointer comes from ezv and the length from ezx.
        IntPtr ptr = new IntPtr((void*)ezv(szString));
        // The length is a count of UTF-16 characters, not bytes, and because it is explicit,
        // embedded null characters are kept.
        return Marshal.PtrToStringUni(ptr, (int)ezx(szString));
    }
    
    internal static unsafe uint cri(CJMsgHiDataCreated* l)
    {
        return crh();
    }
    
    /// <summary>
    /// Matches only its own crh() id before falling back to ezf. The other message types below
    /// follow the same single-id pattern with their own id getters.
    /// </summary>
    internal static unsafe bool crj(CJMsgHiDataCreated* l, uint classId)
    {
        if (classId == crh())
        {
            return true;
        }
        return ezf((CJObjectBase*)l, classId);
    }
    
    internal static unsafe void crk(CJMsgHiDataCreated* l, bg* rContainer)
    {
        ezn(rContainer, crh());
        ezg((CJObjectBase*)l, rContainer);
    }
    
    internal static unsafe void cro(CJMsgHiDataCreated* l)
    {
        eze((CJObjectBase*)l);
    }
    
    internal static unsafe uint ctv(CJMsgHiPlanGetDataProviderImport* l)
    {
        return ctu();
    }
    
    internal static unsafe bool ctw(CJMsgHiPlanGetDataProviderImport* l, uint classId)
    {
        if (classId == ctu())
        {
            return true;
        }
        return ezf((CJObjectBase*)l, classId);
    }
    
    internal static unsafe void ctx(CJMsgHiPlanGetDataProviderImport* l, bg* rContainer)
    {
        ezn(rContainer, ctu());
        ezg((CJObjectBase*)l, rContainer);
    }
    
    internal static unsafe void cub(CJMsgHiPlanGetDataProviderImport* l)
    {
        eze((CJObjectBase*)l);
    }
    
    internal static unsafe uint cum(CJMsgHiCadCamGetDataProvider* l)
    {
        return cul();
    }
    
    internal static unsafe bool cun(CJMsgHiCadCamGetDataProvider* l, uint classId)
    {
        if (classId == cul())
        {
            return true;
        }
        return ezf((CJObjectBase*)l, classId);
    }
    
    internal static unsafe void cuo(CJMsgHiCadCamGetDataProvider* l, bg* rContainer)
    {
        ezn(rContainer, cul());
        ezg((CJObjectBase*)l, rContainer);
    }
    
    internal static unsafe void cus(CJMsgHiCadCamGetDataProvider* l)
    {
        eze((CJObjectBase*)l);
    }
    
    internal static unsafe uint cuu(CJMsgOnPostCadCamPersistenceChanged* l)
    {
        return cut();
    }
    
    internal static unsafe bool cuv(CJMsgOnPostCadCamPersistenceChanged* l, uint classId)
    {
        if (classId == cut())
        {
            return true;
        }
        return ezf((CJObjectBase*)l, classId);
    }
    
    internal static unsafe void cuw(CJMsgOnPostCadCamPersistenceChanged* l, bg* rContainer)
    {
        ezn(rContainer, cut());
        ezg((CJObjectBase*)l, rContainer);
    }
    
    internal static unsafe void cva(CJMsgOnPostCadCamPersistenceChanged* l)
    {
        eze((CJObjectBase*)l);
    }
    
    internal static unsafe uint cvr(VJHiCadCamProjectControl* l)
    {
        return cvq();
    }
    
    /// <summary>
    /// Own id cvq(), then the same chu() and chp() pair that chw passes, then ezf.
    /// </summary>
    internal static unsafe bool cvs(VJHiCadCamProjectControl* l, uint classId)
    {
        if (classId == cvq())
        {
            return true;
        }
        int num;
        if (classId == chu())
        {
            num = 1;
        }
        else
        {
            if (classId == chp())
            {
                num = 1;
            }
            else
            {
                sbyte b = (sbyte)(ezf((CJObjectBase*)l, classId) ? 1 : 0);
                num = (int)b;
            }
        }
        return (byte)num != 0;
    }
    
    internal static unsafe void cvt(VJHiCadCamProjectControl* l, bg* rContainer)
    {
        ezn(rContainer, cvq());
        ezn(rContainer, chu());
        ezn(rContainer, chp());
        ezg((CJObjectBase*)l, rContainer);
    }
    
    internal static unsafe uint cwb(CJMsgHiRefreshCadCamData* l)
    {
        return cwa();
    }
    
    internal static unsafe bool cwc(CJMsgHiRefreshCadCamData* l, uint classId)
    {
        if (classId == cwa())
        {
            return true;
        }
        return ezf((CJObjectBase*)l, classId);
    }
    
    internal static unsafe void cwd(CJMsgHiRefreshCadCamData* l, bg* rContainer)
    {
        ezn(rContainer, cwa());
        ezg((CJObjectBase*)l, rContainer);
    }
    
    internal static unsafe void cwh(CJMsgHiRefreshCadCamData* l)
    {
        eze((CJObjectBase*)l);
    }
    
    /// <summary>
    /// The first field points to a block whose begin and end pointers sit at +4 and +8. The count
    /// is (end - begin) / 12, so each element occupies 12 bytes. Example: begin 0x1000 and end
    /// 0x1030 give 48 / 12 = 4.
    /// </summary>
    internal static unsafe int cwi(TriangleMeshExportCache* l)
    {
        uint num = (uint)(*(int*)l);
        // A null block pointer gives 0; cze can store null here.
        if (num == 0u)
        {
            return 0;
        }
        IntPtr ptr = (IntPtr)num;
        uint num2 = (uint)(*(int*)((IntPtr)ptr + 4));
        int num3;
        // A null begin pointer also gives 0, which is the state cze sets up for a new cache.
        if (num2 == 0u)
        {
            num3 = 0;
        }
        else
        {
            num3 = (*(int*)((IntPtr)ptr + 8) - (int)num2) / 12;
        }
        return num3;
    }

    /// <summary>
    /// Tests cwj(), then cvq(), chu() and chp(), then ezf; this is cvs's chain with one more id in
    /// front.
    /// </summary>
    internal static unsafe bool cwl(CJHiCadCamProjectControl* l, uint classId)
    {
        if (classId == cwj())
        {
            return true;
        }
        int num;
        if (classId == cvq())
        {
            num = 1;
        }
        else
        {
            if (classId == chu())
            {
                num = 1;
            }
            else
            {
                if (classId == chp())
                {
                    num = 1;
                }
                else
                {
                    sbyte b = (sbyte)(ezf((CJObjectBase*)l, classId) ? 1 : 0);
                    num = (int)b;
                }
            }
        }
        return (byte)num != 0;
    }
    
    internal static unsafe void cwm(CJHiCadCamProjectControl* l, bg* rContainer)
    {
        ezn(rContainer, cwj());
        ezn(rContainer, cvq());
        ezn(rContainer, chu());
        ezn(rContainer, chp());
        ezg((CJObjectBase*)l, rContainer);
    }
    
    /// <summary>
    /// Reads a begin/end pair at offsets 48 and 52 (44 + 4 and 44 + 8). The count is (end - begin)
    /// &gt;&gt; 2, counting 4-byte elements. Example: a difference of 40 bytes gives 10.
    /// </summary>
    internal static unsafe int cwo(CJHiCadCamProjectControl* l)
    {
        uint num = (uint)(*(int*)((IntPtr)((void*)l) + 44 + 4));
        int num2;
        if (num == 0u)
        {
            num2 = 0;
        }
        else
        {
            // The shift binds more loosely than the subtraction, so the whole difference is
            // shifted, not just the begin value.
            num2 = (*(int*)((IntPtr)((void*)l) + 44 + 8) - (int)num >> 2);
        }
        return num2;
    }
    
    internal static unsafe bool cwp(CJHiCadCamProjectControl* l)
    {
        // Any nonzero byte at offset 84 counts as true.
        return *(byte*)((IntPtr)((void*)l) + 84) != 0;
    }
    
    /// <summary>
    /// The int at offset 92 must hold an allocated GCHandle; a zero value makes the conversion to
    /// GCHandle throw.
    /// </summary>
    internal static unsafe CCProjectSerializer cwq(CJHiCadCamProjectControl* l)
    {
        IntPtr ptr = new IntPtr(*(int*)((IntPtr)((void*)l) + 92));
        GCHandle gchandle = (GCHandle)ptr;
        // The serializer is created only when the handle's target is null. Later calls return the
        // same stored instance.
        if (gchandle.Target == null)
        {
            CCProjectSerializer ccprojectSerializer = new CCProjectSerializer();
            IntPtr ptr2 = new IntPtr(*(int*)((IntPtr)((void*)l) + 92));
            GCHandle gchandle2 = (GCHandle)ptr2;
            gchandle2.Target = ccprojectSerializer;
        }
        IntPtr ptr3 = new IntPtr(*(int*)((IntPtr)((void*)l) + 92));
        GCHandle gchandle3 = (GCHandle)ptr3;
        return (CCProjectSerializer)gchandle3.Target;
    }
    
    /// <summary>
    /// The new gm replaces the handle's previous target without disposing it, so cwx or cwz must
    /// run first if an earlier one is still live.
    /// </summary>
    internal static unsafe void cww(NewCadCamProgressHandler* l, CadCamModelIO cadCamIO)
    {
        gm progressDialog = new gm((IProgressEventHandler*)((void*)l), cadCamIO);
        IntPtr ptr = new IntPtr(*(int*)((IntPtr)((void*)l) + 8));
        GCHandle gchandle = (GCHandle)ptr;
        // Writes mode 0 to offset 4, so later cxa calls use the first band.
        gchandle.Target = progressDialog;
        *(int*)((IntPtr)((void*)l) + 4) = 0;
    }
    
    internal static unsafe void cwx(NewCadCamProgressHandler* l)
    {
        IntPtr ptr = new IntPtr(*(int*)((IntPtr)((void*)l) + 8));
        GCHandle gchandle = (GCHandle)ptr;
        // Only the target is disposed; the handle itself stays allocated until cxo frees it.
        IDisposable disposable = (IDisposable)gchandle.Target;
        if (disposable != null)
        {
            disposable.Dispose();
        }
    }
    
    /// <summary>
    /// Writes mode 2, keeps restorationCount at offset 16 and 1 at offset 20, and sets up the
    /// control handle at offset 12 with 1000 and 800. cxa's mode-2 values then start at 800 and run
    /// toward 1000.
    /// </summary>
    internal static unsafe void cwy(NewCadCamProgressHandler* l, int restorationCount, CadCamModelIO cadCamModelIO)
    {
        gm progressDialog = new gm((IProgressEventHandler*)((void*)l), cadCamModelIO);
        IntPtr ptr = new IntPtr(*(int*)((IntPtr)((void*)l) + 8));
        GCHandle gchandle = (GCHandle)ptr;
        gchandle.Target = progressDialog;
        *(int*)((IntPtr)((void*)l) + 16) = restorationCount;
        *(int*)((IntPtr)((void*)l) + 20) = 1;
        *(int*)((IntPtr)((void*)l) + 4) = 2;
        fcf(*(int*)((IntPtr)((void*)l) + 12), 1000);
        fcg(*(int*)((IntPtr)((void*)l) + 12), 800);
    }
    
    internal static unsafe void cwz(NewCadCamProgressHandler* l)
    {
        IntPtr ptr = new IntPtr(*(int*)((IntPtr)((void*)l) + 8));
        GCHandle gchandle = (GCHandle)ptr;
        // Same disposal as cwx; the handle is not freed here.
        IDisposable disposable = (IDisposable)gchandle.Target;
        if (disposable != null)
        {
            disposable.Dispose();
        }
    }
    
    /// <summary>
    /// Mode 0 passes 2 * currentProgress against a total of 5 * totalCount, which covers the first
    /// 40%. Mode 1 adds totalCount first, so it covers 40% to 80%. Example: totalCount 10 and
    /// currentProgress 3 give 6 of 50 in mode 0 and (3 + 10) &lt;&lt; 1 = 26 of 50 in mode 1.
    /// </summary>
    internal static unsafe void cxa(NewCadCamProgressHandler* l, int currentProgress, int totalCount)
    {
        int num = *(int*)((IntPtr)((void*)l) + 4);
        switch (num)
        {
            case 0:
                fcf(*(int*)((IntPtr)((void*)l) + 12), totalCount * 5);
                fcg(*(int*)((IntPtr)((void*)l) + 12), currentProgress << 1);
                return;
            case 1:
                fcf(*(int*)((IntPtr)((void*)l) + 12), totalCount * 5);
                // Shifting has lower precedence than addition, so the whole sum currentProgress +
                // totalCount is doubled.
                fcg(*(int*)((IntPtr)((void*)l) + 12), currentProgress + totalCount << 1);
                return;
            default:
                // Mode values other than 0, 1 and 2 leave the progress untouched.
                if (num != 2)
                {
                    return;
                }
                // The value is 800 + 200 * (current / total) * (offset 20) / (offset 16). Example:
                // 50 of 100 with offset 20 = 1 and offset 16 = 2 gives 0.5 * 200 / 2 + 800 = 850.
                // totalCount and the offset-16 value must be nonzero, because float division by
                // zero yields infinity or NaN.
                fcg(*(int*)((IntPtr)((void*)l) + 12), (int)((float)((double)(float)currentProgress / (double)(float)totalCount) * 200.0 * (float)(*(int*)((IntPtr)((void*)l) + 20)) / (float)(*(int*)((IntPtr)((void*)l) + 16)) + 800.0));
                return;
        }
    }
    
    internal static unsafe CJHiDataCadCamSurfaceModel* cxe(CJHiCadCamProjectControl* l)
    {
        // Returns the stored pointer at offset 80 as is, which may be null.
        return *(CJHiDataCadCamSurfaceModel**)((IntPtr)((void*)l) + 80);
    }
    
    /// <summary>
    /// Frees the handle at offset 8 without disposing its target, so cwx or cwz should run first.
    /// The slot is then zeroed, and any later conversion of it throws.
    /// </summary>
    internal static unsafe void cxo(NewCadCamProgressHandler* l)
    {
        int* ptr = (int*)((IntPtr)((void*)l) + 8);
        IntPtr ptr2 = new IntPtr(*ptr);
        GCHandle gchandle = (GCHandle)ptr2;
        gchandle.Free();
        *ptr = 0;
    }
    
    internal static unsafe int cyu(CJHiCadCamProjectControl* l, bool wagCase)
    {
        // cyt runs first, so its effects on the instance happen before the value at offset 96 is
        // read.
        cyt(l, wagCase);
        // Adds the constant 1048576 to czh's result.
        return czh(*(int*)((IntPtr)((void*)l) + 96)) + 1048576;
    }
    
    /// <summary>
    /// Copy assignment between two items. The int at offset 0 is copied directly. For the handles
    /// at offsets 4 and 8, only their string targets are copied across, so each item keeps its own
    /// GCHandle. Both items' handles must already be allocated.
    /// </summary>
    internal static unsafe _tagTRIANGLEMESH_EXPORT_ITEM* cyz(_tagTRIANGLEMESH_EXPORT_ITEM* l, _tagTRIANGLEMESH_EXPORT_ITEM* t)
    {
        *(int*)l = *(int*)t;
        IntPtr ptr = new IntPtr(*(int*)((IntPtr)((void*)t) + 4));
        GCHandle gchandle = (GCHandle)ptr;
        string text = (string)gchandle.Target;
        IntPtr ptr2 = new IntPtr(*(int*)((IntPtr)((void*)l) + 4));
        GCHandle gchandle2 = (GCHandle)ptr2;
        gchandle2.Target = text;
        IntPtr ptr3 = new IntPtr(*(int*)((IntPtr)((void*)t) + 8));
        GCHandle gchandle3 = (GCHandle)ptr3;
        string text2 = (string)gchandle3.Target;
        IntPtr ptr4 = new IntPtr(*(int*)((IntPtr)((void*)l) + 8));
        GCHandle gchandle4 = (GCHandle)ptr4;
        gchandle4.Target = text2;
        // Returns l so assignments can be chained.
        return l;
    }
    
    internal static unsafe WindowHandleContainer czd(CJHiCadCamProjectControl* l)
    {
        int num;
        // The application pointer is read through __imp_qApp. When faa gives null for it, the
        // wrapped handle is 0 instead of ezz's result.
        if (faa(*(int*)__imp_qApp) != null)
        {
            num = ezz(faa(*(int*)__imp_qApp));
        }
        else
        {
            num = 0;
        }
        return new WindowHandleContainer(new IntPtr(num));
    }
    
    internal static unsafe TriangleMeshExportCache* cze(TriangleMeshExportCache* l)
    {
        // Allocates the 16-byte block that cwi later reads through this cache's first field.
        std.hj* num = (std.hj*)@new(16u);
        bool @bool = false;
        std.hj* ptr;
        try
        {
            // Zeroing offsets 4, 8 and 12 makes the begin pointer null, so cwi reports 0 for a new
            // cache.
            if (num != null)
            {
                *(int*)((IntPtr)((void*)num) + 4) = 0;
                *(int*)((IntPtr)((void*)num) + 8) = 0;
                *(int*)((IntPtr)((void*)num) + 12) = 0;
                ptr = num;
                @bool = true;
            }
            else
            {
                ptr = null;
                @bool = true;
            }
        }
        finally
        {
            // Both paths set @bool, so the delete in finally runs only when an exception escapes
            // before the flag is set.
            if (!@bool)
            {
                delete((void*)num);
            }
        }
        *(std.hj**)l = ptr;
        return l;
    }
    
    [DebuggerStepThrough]
    internal static unsafe hl* czi(hl* l)
    {
        // Allocates a handle with no target. Its value is stored as a 32-bit int, so it must fit
        // in 4 bytes. Pair each call with czj.
        IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
        *(int*)l = (int)intPtr;
        return l;
    }
    
    [DebuggerStepThrough]
    internal static unsafe void czj(hl* l)
    {
        // Frees the handle and zeroes the slot; czk or czl on the zeroed slot would throw.
        IntPtr ptr = new IntPtr(*(int*)l);
        GCHandle gchandle = (GCHandle)ptr;
        gchandle.Free();
        *(int*)l = 0;
    }
    
    [DebuggerStepThrough]
    internal static unsafe hl* czk(hl* l, string t)
    {
        // Replaces the handle's target with t, which may be null, and returns l for chaining.
        IntPtr ptr = new IntPtr(*(int*)l);
        GCHandle gchandle = (GCHandle)ptr;
        gchandle.Target = t;
        return l;
    }
    
    internal static unsafe string czl(hl* l)
    {
        // Returns null when nothing has been stored since czi allocated the handle.
        IntPtr ptr = new IntPtr(*(int*)l);
        GCHandle gchandle = (GCHandle)ptr;
        return (string)gchandle.Target;
    }
    
    /// <summary>
    /// Copies the three floats at offsets 0, 4 and 8 from V into l and returns l.
    /// </summary>
    internal static unsafe bk* czm(bk* l, cv* V)
    {
        *(float*)l = *(float*)V;
        *(float*)((IntPtr)((void*)l) + 4) = *(float*)((IntPtr)((void*)V) + 4);
        *(float*)((IntPtr)((void*)l) + 8) = *(float*)((IntPtr)((void*)V) + 8);
        return l;
    }
}
