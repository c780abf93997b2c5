/*
 * Holds small helpers that work on raw pointers through fixed byte offsets. The class-id checks
 * accept a short, fixed list of ids and ask jbr about any other id, and each matching list routine
 * pushes that same list into a container before handing it to jbs. Further down are copy and zero
 * routines for two- and three-number tuples, and a span kept as three 32-bit words at offsets 4, 8
 * and 12 over 24-byte elements. There is also a sixteen-double matrix stored as four 32-byte rows,
 * and many holder routines that test an accessor's slot before calling jaw/jav or jat/jas. All
 * state lives in the memory the pointers address.
 */
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Returns true for the ids from hvw, hvx, hvy and ddu, and passes any other id to jbr. The
    /// nested sbyte flags only carry one 0/1 result outward. For example, an id equal to hvy() sets
    /// f to 1, then i to 1, and the method returns true without calling jbr.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool hsp(vv* a, uint classId)
    {
        if (classId == hvw())
        {
            return true;
        }

        sbyte b, f, i;
        if (classId == hvx())
        {
            i = 1;
        }
        else
        {
            if (classId == hvy())
            {
                f = 1;
            }
            else
            {
                if (classId == ddu())
                {
                    b = 1;
                }
                else
                {
                    b = (sbyte)(jbr((CJObjectBase*)a, classId) ? 1 : 0);
                }

                f = b;
            }

            i = f;
        }

        return i != 0;
    }

    /// <summary>
    /// Pushes the same four ids that hsp accepts, in the order hvw, hvx, hvy, ddu, and then passes
    /// the container to jbs. Keeping this order matches hsp's list.
    /// </summary>
    internal static unsafe void hsq(vv* a, cp* rContainer)
    {
        jbz(rContainer, hvw());
        jbz(rContainer, hvx());
        jbz(rContainer, hvy());
        jbz(rContainer, ddu());
        jbs((CJObjectBase*)a, rContainer);
    }

    /// <summary>
    /// Ignores a and returns the fixed id from hvx. This is the first id in the list that hss
    /// accepts.
    /// </summary>
    internal static unsafe uint hsr(vw* a)
    {
        return hvx();
    }

    /// <summary>
    /// Accepts one id fewer than hsp: hvx, hvy and ddu return true, and any other id goes to jbr.
    /// Each check/list pair in this file drops the leading id of the pair before it, so a vw-level
    /// check does not match hvw.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool hss(vw* a, uint classId)
    {
        if (classId == hvx())
        {
            return true;
        }

        sbyte b, f;
        if (classId == hvy())
        {
            f = 1;
        }
        else
        {
            if (classId == ddu())
            {
                b = 1;
            }
            else
            {
                b = (sbyte)(jbr((CJObjectBase*)a, classId) ? 1 : 0);
            }

            f = b;
        }

        return f != 0;
    }

    /// <summary>
    /// Registers hvx, hvy and ddu, the same set hss accepts, before handing the container to jbs.
    /// </summary>
    internal static unsafe void hst(vw* a, cp* rContainer)
    {
        jbz(rContainer, hvx());
        jbz(rContainer, hvy());
        jbz(rContainer, ddu());
        jbs((CJObjectBase*)a, rContainer);
    }

    /// <summary>
    /// Returns hvy's id without reading a. That id is the first one hsv accepts.
    /// </summary>
    internal static unsafe uint hsu(vx* a)
    {
        return hvy();
    }

    /// <summary>
    /// True for hvy and ddu, with jbr deciding any other id. For example, an id from hvx is not
    /// matched here and reaches jbr.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool hsv(vx* a, uint classId)
    {
        if (classId == hvy())
        {
            return true;
        }

        sbyte b;
        if (classId == ddu())
        {
            b = 1;
        }
        else
        {
            b = (sbyte)(jbr((CJObjectBase*)a, classId) ? 1 : 0);
        }

        return b != 0;
    }

    /// <summary>
    /// Registers hvy and ddu, then defers to jbs, which mirrors hsv.
    /// </summary>
    internal static unsafe void hsw(vx* a, cp* rContainer)
    {
        jbz(rContainer, hvy());
        jbz(rContainer, ddu());
        jbs((CJObjectBase*)a, rContainer);
    }

    /// <summary>
    /// Returns hvz's id and does not read a.
    /// </summary>
    internal static unsafe uint hsx(vy* a)
    {
        return hvz();
    }

    /// <summary>
    /// Accepts hvz and ddu directly. Any other id, including hvy's, is left to jbr.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool hsy(vy* a, uint classId)
    {
        if (classId == hvz())
        {
            return true;
        }

        sbyte b;
        if (classId == ddu())
        {
            b = 1;
        }
        else
        {
            b = (sbyte)(jbr((CJObjectBase*)a, classId) ? 1 : 0);
        }

        return b != 0;
    }

    /// <summary>
    /// Pushes hvz then ddu, the set hsy accepts, before jbs adds its own entries.
    /// </summary>
    internal static unsafe void hsz(vy* a, cp* rContainer)
    {
        jbz(rContainer, hvz());
        jbz(rContainer, ddu());
        jbs((CJObjectBase*)a, rContainer);
    }

    /// <summary>
    /// Returns hwa's id without using a.
    /// </summary>
    internal static unsafe uint htb(wa* a)
    {
        return hwa();
    }

    /// <summary>
    /// True for hwa and hwb, otherwise the result comes from jbr. This list does not include ddu.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool htc(wa* a, uint classId)
    {
        if (classId == hwa())
        {
            return true;
        }

        sbyte b;
        if (classId == hwb())
        {
            b = 1;
        }
        else
        {
            b = (sbyte)(jbr((CJObjectBase*)a, classId) ? 1 : 0);
        }

        return b != 0;
    }

    /// <summary>
    /// Registers hwa and hwb, matching htc, then calls jbs.
    /// </summary>
    internal static unsafe void htd(wa* a, cp* rContainer)
    {
        jbz(rContainer, hwa());
        jbz(rContainer, hwb());
        jbs((CJObjectBase*)a, rContainer);
    }

    /// <summary>
    /// Returns hwb's id without using a.
    /// </summary>
    internal static unsafe uint hte(wb* a)
    {
        return hwb();
    }

    /// <summary>
    /// Only hwb is matched here. Every other id returns whatever jbr gives.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool htf(wb* a, uint classId)
    {
        if (classId == hwb())
        {
            return true;
        }

        return jbr((CJObjectBase*)a, classId);
    }

    /// <summary>
    /// Registers the single id hwb and then calls jbs.
    /// </summary>
    internal static unsafe void htg(wb* a, cp* rContainer)
    {
        jbz(rContainer, hwb());
        jbs((CJObjectBase*)a, rContainer);
    }

    /// <summary>
    /// Returns hwc's id without using a.
    /// </summary>
    internal static unsafe uint hth(wc* a)
    {
        return hwc();
    }

    /// <summary>
    /// Accepts hwc and hwb. So this check and htc share hwb while differing in their own leading
    /// id.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool hti(wc* a, uint classId)
    {
        if (classId == hwc())
        {
            return true;
        }

        sbyte b;
        if (classId == hwb())
        {
            b = 1;
        }
        else
        {
            b = (sbyte)(jbr((CJObjectBase*)a, classId) ? 1 : 0);
        }

        return b != 0;
    }

    /// <summary>
    /// Pushes hwc and hwb, matching hti, then calls jbs.
    /// </summary>
    internal static unsafe void htj(wc* a, cp* rContainer)
    {
        jbz(rContainer, hwc());
        jbz(rContainer, hwb());
        jbs((CJObjectBase*)a, rContainer);
    }

    /// <summary>
    /// Does nothing with a.
    /// </summary>
    internal static unsafe void hto(TordaDex.Geometry.wd* a)
    {
    }

    /// <summary>
    /// Zeroes the two doubles at offsets 0 and 8 and returns a so the call can be chained.
    /// </summary>
    internal static unsafe TordaDex.Geometry.ip* htr(TordaDex.Geometry.ip* a)
    {
        *(double*)a = 0.0;
        *(double*)((nint)a + 8) = 0.0;
        return a;
    }

    /// <summary>
    /// Does nothing with a.
    /// </summary>
    internal static unsafe void hts(TordaDex.Geometry.ip* a)
    {
    }

    /// <summary>
    /// Copies the two doubles at offsets 0 and 8 from V into a, then returns a.
    /// </summary>
    internal static unsafe TordaDex.Geometry.ip* htr(TordaDex.Geometry.ip* a, TordaDex.Geometry.ip* V)
    {
        *(double*)a = *(double*)V;
        *(double*)((nint)a + 8) = *(double*)((nint)V + 8);
        return a;
    }

    /// <summary>
    /// Fills a from pt[0] and pt[1], so pt must point at no fewer than two doubles.
    /// </summary>
    internal static unsafe TordaDex.Geometry.ip* htr(TordaDex.Geometry.ip* a, double* pt)
    {
        *(double*)a = *pt;
        *(double*)((nint)a + 8) = *(double*)((nint)pt + 8);
        return a;
    }

    /// <summary>
    /// Counts the 24-byte elements between the begin word at offset 4 and the end word at offset 8.
    /// A begin of 0 means an empty span and gives 0. For example, begin 1000 and end 1072 give 72 /
    /// 24 = 3.
    /// </summary>
    internal static unsafe uint htv(std.js* a)
    {
        uint num = (uint)(*(int*)((nint)a + 4));
        int f;
        if (num == 0u)
        {
            f = 0;
        }
        else
        {
            f = (*(int*)((nint)a + 8) - (int)num) / 24;
        }

        return (uint)f;
    }

    /// <summary>
    /// Frees the block at the begin word only when that word is nonzero. It then zeroes begin, end
    /// and capacity end, so a second call finds 0 and deletes nothing.
    /// </summary>
    internal static unsafe void htw(std.js* a)
    {
        uint num = (uint)(*(int*)((nint)a + 4));
        if (num != 0u)
        {
            delete(num);
        }

        *(int*)((nint)a + 4) = 0;
        *(int*)((nint)a + 8) = 0;
        *(int*)((nint)a + 12) = 0;
    }

    /// <summary>
    /// Returns a unchanged and does not read _Al.
    /// </summary>
    internal static unsafe std.we* htx(std.we* a, std.kv* _Al)
    {
        return a;
    }

    /// <summary>
    /// Returns a unchanged.
    /// </summary>
    internal static unsafe std.kv* hty(std.kv* a)
    {
        return a;
    }

    /// <summary>
    /// Returns a and ignores b.
    /// </summary>
    internal static unsafe std.kv* hty(std.kv* a, std.kv* b)
    {
        return a;
    }

    /// <summary>
    /// Copies three doubles (offsets 0, 8, 16) from V into a.
    /// </summary>
    internal static unsafe TordaDex.Geometry.dn* hbb(TordaDex.Geometry.dn* a, TordaDex.Geometry.dn* V)
    {
        *(double*)a = *(double*)V;
        *(double*)((nint)a + 8) = *(double*)((nint)V + 8);
        *(double*)((nint)a + 16) = *(double*)((nint)V + 16);
        return a;
    }

    /// <summary>
    /// Fills a from pt[0], pt[1] and pt[2], so pt must cover three doubles.
    /// </summary>
    internal static unsafe TordaDex.Geometry.dn* hbb(TordaDex.Geometry.dn* a, double* pt)
    {
        *(double*)a = *pt;
        *(double*)((nint)a + 8) = *(double*)((nint)pt + 8);
        *(double*)((nint)a + 16) = *(double*)((nint)pt + 16);
        return a;
    }

    /// <summary>
    /// Zeroes three floats at offsets 0, 4 and 8.
    /// </summary>
    internal static unsafe TordaDex.Geometry.kf* htz(TordaDex.Geometry.kf* a)
    {
        *(float*)a = 0f;
        *(float*)((nint)a + 4) = 0f;
        *(float*)((nint)a + 8) = 0f;
        return a;
    }

    /// <summary>
    /// Copies three floats from V into a.
    /// </summary>
    internal static unsafe TordaDex.Geometry.kf* htz(TordaDex.Geometry.kf* a, TordaDex.Geometry.kf* V)
    {
        *(float*)a = *(float*)V;
        *(float*)((nint)a + 4) = *(float*)((nint)V + 4);
        *(float*)((nint)a + 8) = *(float*)((nint)V + 8);
        return a;
    }

    /// <summary>
    /// Sets up the span for _Capacity elements of 24 bytes. The three words are cleared first, so a
    /// request for 0 leaves an empty span and returns false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool hwm(std.js* a, uint _Capacity)
    {
        *(int*)((nint)a + 4) = 0;
        *(int*)((nint)a + 8) = 0;
        *(int*)((nint)a + 12) = 0;
        if (_Capacity == 0u)
        {
            return false;
        }

        // 178956970 is also the value iaq and ied return. 178956970 × 24 = 4294967280, which still
        // fits in 32 bits, so larger requests go to iar.
        if (178956970u < _Capacity)
        {
            iar();
        }

        // Begin and end both start at the new block, so the span holds no elements yet. Capacity
        // end lies _Capacity × 24 bytes further on. For example, capacity 2 at block 0x1000 gives
        // 0x1030.
        TordaDex.Geometry.cu* b = ias((std.kv*)a, _Capacity);
        *(int*)((nint)a + 4) = b;
        *(int*)((nint)a + 8) = b;
        *(int*)((nint)a + 12) = (int)((int)_Capacity * 24 + (nint)b);
        return true;
    }

    /// <summary>
    /// Does nothing; _First and _Last are not read.
    /// </summary>
    internal static unsafe void hwn(std.js* a, TordaDex.Geometry.cu* _First, TordaDex.Geometry.cu* _Last)
    {
    }

    /// <summary>
    /// Releases _Ptr with delete and ignores the element count.
    /// </summary>
    internal static unsafe void hwp(std.kv* a, TordaDex.Geometry.cu* _Ptr, uint __unnamed001)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// Builds a position at the span's begin. b's first word is cleared before the check. The CRT
    /// invalid-parameter handler is called when begin lies past end. b then stores the container a
    /// and the begin pointer.
    /// </summary>
    internal static unsafe std.ss* iao(std.js* a, std.ss* b)
    {
        TordaDex.Geometry.cu* f = *(int*)((nint)a + 4);
        *(int*)b = 0;
        if (!((nuint)(nint)f <= (uint)(*(int*)((nint)a + 8))))
        {
            _invalid_parameter_noinfo();
        }

        *(int*)b = a;
        *(int*)((nint)b + 4) = f;
        return b;
    }

    /// <summary>
    /// Same as iao but for the end word. Here the check is that begin does not exceed end before
    /// end is stored.
    /// </summary>
    internal static unsafe std.ss* iap(std.js* a, std.ss* b)
    {
        TordaDex.Geometry.cu* f = *(int*)((nint)a + 8);
        *(int*)b = 0;
        if (!((uint)(*(int*)((nint)a + 4)) <= (nuint)(nint)f))
        {
            _invalid_parameter_noinfo();
        }

        *(int*)b = a;
        *(int*)((nint)b + 4) = f;
        return b;
    }

    /// <summary>
    /// Returns the same element limit hwm checks against. a is not read.
    /// </summary>
    internal static unsafe uint iaq(std.js* a)
    {
        return 178956970u;
    }

    /// <summary>
    /// Returns the same limit as iaq, also without reading a.
    /// </summary>
    internal static unsafe uint ied(std.kv* a)
    {
        return 178956970u;
    }

    /// <summary>
    /// Builds a position for _Ptr inside _Pvector. A null container, or a _Ptr outside the range
    /// from begin (offset 4) to end (offset 8), calls the handler. _Ptr equal to end passes the
    /// check.
    /// </summary>
    internal static unsafe std.ss* iee(std.ss* a, TordaDex.Geometry.cu* _Ptr, std._Container_base* _Pvector)
    {
        *(int*)a = 0;
        if (_Pvector == null || (uint)(*(int*)((nint)_Pvector + 4)) > (nuint)(nint)_Ptr || !((nuint)(nint)_Ptr <= (uint)(*(int*)((nint)_Pvector + 8))))
        {
            _invalid_parameter_noinfo();
        }

        *(int*)a = _Pvector;
        *(int*)((nint)a + 4) = _Ptr;
        return a;
    }

    /// <summary>
    /// Clears the single word at a and returns a.
    /// </summary>
    internal static unsafe std.wm* ief(std.wm* a)
    {
        *(int*)a = 0;
        return a;
    }

    /// <summary>
    /// Does nothing with a.
    /// </summary>
    internal static unsafe void ieh(hg* a)
    {
    }

    /// <summary>
    /// Does nothing with a.
    /// </summary>
    internal static unsafe void iei(hg* a)
    {
    }

    /// <summary>
    /// Reads the slot from ird twice: once to test it for zero and once to pass it to jaw.
    /// </summary>
    internal static unsafe void iek(hf* a)
    {
        if (*(int*)ird((hg*)a) != 0)
        {
            jaw(*(int*)ird((hg*)a));
        }
    }

    /// <summary>
    /// Same test as iek, but it keeps the slot pointer from one ird call and passes a nonzero value
    /// to jav.
    /// </summary>
    internal static unsafe void iel(hf* a)
    {
        CJSettings.CJSettingsPriv** b = ird((hg*)a);
        if (*(int*)b != 0)
        {
            jav(*(int*)b);
        }
    }

    /// <summary>
    /// Counts the 24-byte elements from the words at offsets 8 and 12, then asks the three-argument
    /// iem about indexes 0 through count - 1. With 5 elements that range is 0 to 4. With none, b -
    /// 1 is -1 and is passed as 4294967295.
    /// </summary>
    internal static unsafe double iem(TordaDex.Geometry.sw* a)
    {
        int b;
        uint num = (uint)(*(int*)((nint)a + 4 + 4));
        if (num == 0u)
        {
            b = 0;
        }
        else
        {
            b = (*(int*)((nint)a + 4 + 8) - (int)num) / 24;
        }

        return iem(a, 0u, (uint)(b - 1));
    }

    /// <summary>
    /// Clears all sixteen doubles. Only the Identity type then writes 1.0 on the diagonal, and any
    /// other type returns an all-zero matrix.
    /// </summary>
    internal static unsafe TordaDex.Geometry.wo* iep(TordaDex.Geometry.wo* a, TordaDex.Geometry.wo.Matrix4x4Type type)
    {
        int b;
        int num = 0;
        do
        {
            *(double*)(num * 8 + (nint)a) = 0.0;
            num++;
        }
        while (num < 16);
        if (type == TordaDex.Geometry.wo.Matrix4x4Type.Identity)
        {
            b = 0;
            // Row b starts at b × 32 bytes and column b adds b × 8. For example, b = 2 writes byte
            // 80, which is element 10.
            do
            {
                *(double*)(b * 8 + (nint)ieq(a, b)) = 1.0;
                b++;
            }
            while (b < 4);
        }

        return a;
    }

    /// <summary>
    /// Rows are four doubles (32 bytes) apart. iRow is not checked, so values outside 0 to 3
    /// address memory past the sixteen doubles.
    /// </summary>
    internal static unsafe double* ieq(TordaDex.Geometry.wo* a, int iRow)
    {
        return (double*)(iRow * 32 + (nint)a);
    }

    /// <summary>
    /// Transposes the 4×4 matrix in place. For each row num, it swaps entries (num, num2) and
    /// (num2, num) for num2 above num only. That way the diagonal is left alone and each pair is
    /// swapped once rather than twice.
    /// </summary>
    internal static unsafe void ier(TordaDex.Geometry.wo* a)
    {
        int num = 0;
        do
        {
            int num2 = num + 1;
            if (num + 1 < 4)
            {
                double* ptr;
                double* ptr2 = ieq(a, num);
                int num3 = num * 8;
                do
                {
                    // num2 × 8 within row num picks column num2, and num × 8 within row num2 picks
                    // the mirror entry. For example, num 0 and num2 3 swap bytes 24 and 96.
                    double num4 = *(double*)(num2 * 8 + (nint)ptr2);
                    ptr = (double*)(num3 + (nint)ieq(a, num2));
                    *(double*)(num2 * 8 + (nint)ptr2) = *ptr;
                    *ptr = num4;
                    num2++;
                }
                while (num2 < 4);
            }

            num++;
        }
        while (num < 4);
    }

    /// <summary>
    /// Writes into b three sums of products between V's three doubles and the doubles at the
    /// pointer jiu returns for index num. Only three entries per index are read. b is cleared
    /// before V is read, so b and V must not overlap.
    /// </summary>
    internal static unsafe TordaDex.Geometry.cu* iet(TordaDex.Geometry.wo* a, TordaDex.Geometry.cu* b, TordaDex.Geometry.cu* V)
    {
        *(double*)b = 0.0;
        *(double*)((nint)b + 8) = 0.0;
        *(double*)((nint)b + 16) = 0.0;
        TordaDex.Geometry.cu* f, i;
        int num = 0;
        i = b;
        do
        {
            f = V;
            uint num2;
            // num3 is the byte distance from V to jiu's pointer. Adding it to f, as f walks V,
            // reads the entry at the same position in that row.
            int num3 = (int)((nint)jiu(a, num) - (nint)V);
            num2 = 3u;
            do
            {
                *(double*)i = *(double*)(num3 + (nint)f) * *(double*)f + *(double*)i;
                f = (TordaDex.Geometry.cu*)((nint)f + 8);
                num2--;
            }
            while (num2 > 0u);

            num++;
            i = (TordaDex.Geometry.cu*)((nint)i + 8);
        }
        while (num < 3);
        return b;
    }

    /// <summary>
    /// Narrows three doubles from V to floats. The zero writes before them are overwritten at once.
    /// </summary>
    internal static unsafe TordaDex.Geometry.eh* iev(TordaDex.Geometry.eh* a, TordaDex.Geometry.cu* V)
    {
        *(float*)a = 0f;
        *(float*)((nint)a + 4) = 0f;
        *(float*)((nint)a + 8) = 0f;
        *(float*)a = (float)(*(double*)V);
        *(float*)((nint)a + 4) = (float)(*(double*)((nint)V + 8));
        *(float*)((nint)a + 8) = (float)(*(double*)((nint)V + 16));
        return a;
    }

    /// <summary>
    /// Returns the word at offset 4 of a as the stored pointer. iey returns the same word.
    /// </summary>
    internal static unsafe VJUICollection* iex(ie* a)
    {
        return *(int*)((nint)a + 4);
    }

    internal static unsafe VJUICollection* iey(ie* a)
    {
        return *(int*)((nint)a + 4);
    }

    /// <summary>
    /// Does nothing with a.
    /// </summary>
    internal static unsafe void iez(ie* a)
    {
    }

    internal static unsafe void ifa(ie* a)
    {
    }

    /// <summary>
    /// Returns the word at offset 4, read the same way ifd reads it.
    /// </summary>
    internal static unsafe VJHiPlan3DViewManager* ifc(to* a)
    {
        return *(int*)((nint)a + 4);
    }

    internal static unsafe VJHiPlan3DViewManager* ifd(to* a)
    {
        return *(int*)((nint)a + 4);
    }

    internal static unsafe void ife(to* a)
    {
    }

    internal static unsafe void iff(to* a)
    {
    }

    /// <summary>
    /// Stores pObject through iri and returns a for chaining.
    /// </summary>
    internal static unsafe tn* ifi(tn* a, CJObject* pObject)
    {
        iri((to*)a, (CJObjectBase*)pObject);
        return a;
    }

    /// <summary>
    /// Calls jaw only when the slot from irj is nonzero. irj is called once for the test and again
    /// for the call.
    /// </summary>
    internal static unsafe void ifj(tn* a)
    {
        if (*(int*)irj((to*)a) != 0)
        {
            jaw(*(int*)irj((to*)a));
        }
    }

    /// <summary>
    /// Like ifj but passes the slot to jav, reading it through a single irj call.
    /// </summary>
    internal static unsafe void ifk(tn* a)
    {
        VJHiPlan3DViewManager** b = irj((to*)a);
        if (*(int*)b != 0)
        {
            jav(*(int*)b);
        }
    }

    /// <summary>
    /// Returns the word at offset 4 as the stored pointer.
    /// </summary>
    internal static unsafe VJDataSlicedVolume* ifm(tq* a)
    {
        return *(int*)((nint)a + 4);
    }

    internal static unsafe void ifn(tq* a)
    {
    }

    internal static unsafe void ifo(tq* a)
    {
    }

    /// <summary>
    /// Stores pObject through irm and returns a.
    /// </summary>
    internal static unsafe tp* ifs(tp* a, CJObject* pObject)
    {
        irm((tq*)a, (CJObjectBase*)pObject);
        return a;
    }

    /// <summary>
    /// Passes the nonzero slot from irn to jat, together with the word at offset 8 of a.
    /// </summary>
    internal static unsafe void ift(tp* a)
    {
        if (*(int*)irn((tq*)a) != 0)
        {
            jat(*(int*)irn((tq*)a), *(int*)((nint)a + 8));
        }
    }

    /// <summary>
    /// Passes the nonzero slot to jas, together with the word at offset 8 and true.
    /// </summary>
    internal static unsafe void ifu(tp* a)
    {
        VJDataSlicedVolume** b = irn((tq*)a);
        if (*(int*)b != 0)
        {
            jas(*(int*)b, *(int*)((nint)a + 8), true);
        }
    }

    /// <summary>
    /// Returns the word at offset 4 as the stored pointer.
    /// </summary>
    internal static unsafe CJHiCgVolumeRendererManager* ifw(ts* a)
    {
        return *(int*)((nint)a + 4);
    }

    internal static unsafe void ifx(ts* a)
    {
    }

    internal static unsafe void ify(ts* a)
    {
    }

    /// <summary>
    /// Takes the pointer from another holder via irr and stores it through irs.
    /// </summary>
    internal static unsafe tr* igc(tr* a, ts* rObjectPtr)
    {
        irs((ts*)a, (CJObjectBase*)irr(rObjectPtr));
        return a;
    }

    /// <summary>
    /// Stores a raw object through irs instead of reading it from a holder.
    /// </summary>
    internal static unsafe tr* igc(tr* a, CJObject* pObject)
    {
        irs((ts*)a, (CJObjectBase*)pObject);
        return a;
    }

    /// <summary>
    /// jat gets the slot from irt and the word at offset 8, only when the slot is nonzero.
    /// </summary>
    internal static unsafe void igd(tr* a)
    {
        if (*(int*)irt((ts*)a) != 0)
        {
            jat(*(int*)irt((ts*)a), *(int*)((nint)a + 8));
        }
    }

    /// <summary>
    /// As igd, but calls jas with true as its third argument.
    /// </summary>
    internal static unsafe void ige(tr* a)
    {
        CJHiCgVolumeRendererManager** b = irt((ts*)a);
        if (*(int*)b != 0)
        {
            jas(*(int*)b, *(int*)((nint)a + 8), true);
        }
    }

    internal static unsafe void igg(ue* a)
    {
    }

    internal static unsafe void igh(ue* a)
    {
    }

    /// <summary>
    /// Copies the pointer held by rSmartPtr into a through irx and iry.
    /// </summary>
    internal static unsafe ud* igk(ud* a, ud* rSmartPtr)
    {
        iry((ue*)a, (CJObjectBase*)irx((ue*)rSmartPtr));
        return a;
    }

    internal static unsafe ud* igk(ud* a, ue* rObjectPtr)
    {
        iry((ue*)a, (CJObjectBase*)irx(rObjectPtr));
        return a;
    }

    /// <summary>
    /// Stores pObject directly through iry.
    /// </summary>
    internal static unsafe ud* igk(ud* a, CJObject* pObject)
    {
        iry((ue*)a, (CJObjectBase*)pObject);
        return a;
    }

    /// <summary>
    /// Calls jaw on the slot from irz when it is nonzero.
    /// </summary>
    internal static unsafe void igl(ud* a)
    {
        VJDataPlane** b = irz((ue*)a);
        if (*(int*)b != 0)
        {
            jaw(*(int*)b);
        }
    }

    /// <summary>
    /// Calls jav on the same irz slot when it is nonzero.
    /// </summary>
    internal static unsafe void igm(ud* a)
    {
        VJDataPlane** b = irz((ue*)a);
        if (*(int*)b != 0)
        {
            jav(*(int*)b);
        }
    }

    internal static unsafe void igo(ug* a)
    {
    }

    internal static unsafe void igp(ug* a)
    {
    }

    /// <summary>
    /// Copies another holder's pointer, read by isb, into a through isc.
    /// </summary>
    internal static unsafe uf* igs(uf* a, uf* rSmartPtr)
    {
        isc((ug*)a, (CJObjectBase*)isb((ug*)rSmartPtr));
        return a;
    }

    internal static unsafe uf* igs(uf* a, ug* rObjectPtr)
    {
        isc((ug*)a, (CJObjectBase*)isb(rObjectPtr));
        return a;
    }

    /// <summary>
    /// Stores a raw pointer through isc.
    /// </summary>
    internal static unsafe uf* igs(uf* a, CJObject* pObject)
    {
        isc((ug*)a, (CJObjectBase*)pObject);
        return a;
    }

    /// <summary>
    /// The slot from isd goes to jaw only when nonzero.
    /// </summary>
    internal static unsafe void igt(uf* a)
    {
        CJMatrix4x4** b = isd((ug*)a);
        if (*(int*)b != 0)
        {
            jaw(*(int*)b);
        }
    }

    /// <summary>
    /// The same isd slot goes to jav when nonzero.
    /// </summary>
    internal static unsafe void igu(uf* a)
    {
        CJMatrix4x4** b = isd((ug*)a);
        if (*(int*)b != 0)
        {
            jav(*(int*)b);
        }
    }

    /// <summary>
    /// Records pContainer in the word at offset 32 of a.
    /// </summary>
    internal static unsafe void igx(uk* a, uk* pContainer)
    {
        *(int*)((nint)a + 32) = pContainer;
    }

    /// <summary>
    /// Returns false whatever the two elements are.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool igy(uk* a, VJDataGeometricSlice** rElement1, VJDataGeometricSlice** rElement2)
    {
        return false;
    }

    /// <summary>
    /// Also returns false without reading either element.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool igz(uk* a, VJDataGeometricSlice** rElement1, VJDataGeometricSlice** rElement2)
    {
        return false;
    }

    internal static unsafe void iha(uk* a, VJDataGeometricSlice** pData, void* posStart, uint uCount)
    {
    }

    internal static unsafe void ihb(uk* a, VJDataGeometricSlice** pData, void* posStartOld, uint uCount)
    {
    }

    internal static unsafe void ihc(uk* a, VJDataGeometricSlice** rData)
    {
    }

    internal static unsafe void ihd(uk* a, VJDataGeometricSlice** pDestData, VJDataGeometricSlice** pSrcData, uint uCount, [MarshalAs(UnmanagedType.U1)] bool bReverse)
    {
    }

    /// <summary>
    /// Returns the word at offset 44 of a.
    /// </summary>
    internal static unsafe uint ihf(uj* a)
    {
        return (uint)(*(int*)((nint)a + 44));
    }

    /// <summary>
    /// Returns the word at offset 36 of a.
    /// </summary>
    internal static unsafe void* ihh(uj* a)
    {
        return *(int*)((nint)a + 36);
    }

    /// <summary>
    /// Returns the word at offset 40 of a.
    /// </summary>
    internal static unsafe void* ihi(uj* a)
    {
        return *(int*)((nint)a + 40);
    }

    /// <summary>
    /// Forwards to isk with the same arguments.
    /// </summary>
    internal static unsafe void* ihl(uj* a, void** rPos, VJDataGeometricSlice** rElement)
    {
        return isk(a, rPos, rElement);
    }

    internal static unsafe VJDataGeometricSlice** ihm(uj* a, void** rPos)
    {
        return isf(a, rPos);
    }

    internal static unsafe VJDataGeometricSlice* ihn(uj* a, void** rPos)
    {
        return isg(a, rPos);
    }

    internal static unsafe void iho(uj* a, VJDataGeometricSlice** rElemen)
    {
        ise(a, rElemen);
    }

    internal static unsafe void ihr(uj* a, void** rPos1, void** rPos2)
    {
        isj(a, rPos1, rPos2);
    }

    /// <summary>
    /// Copies only the first element word from pSrcData. uCount and bReverse are not read.
    /// </summary>
    internal static unsafe void ihs(uj* a, VJDataGeometricSlice** pDestData, VJDataGeometricSlice** pSrcData, uint uCount, [MarshalAs(UnmanagedType.U1)] bool bReverse)
    {
        *(int*)pDestData = *(int*)pSrcData;
    }

    /// <summary>
    /// Allocates 52 bytes and runs ihv on them. The flag stays false only if ihv throws, and in
    /// that case the finally block frees the block. A null allocation gives a null result.
    /// </summary>
    internal static unsafe uk* iif(uh* a)
    {
        uh* ptr = (uh*)@new(52u);
        bool flag = false;
        uh* ptr2;
        try
        {
            if (ptr != null)
            {
                ptr2 = ihv(ptr);
                flag = true;
            }
            else
            {
                ptr2 = null;
                flag = true;
            }
        }
        finally
        {
            if (!flag)
            {
                delete(ptr);
            }
        }

        return (uk*)ptr2;
    }

    /// <summary>
    /// Compares the two element words directly, so two handles are equal only when they hold the
    /// same pointer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool iij(uh* a, VJDataGeometricSlice** rElement1, VJDataGeometricSlice** rElement2)
    {
        return (sbyte)((*(int*)rElement1 == *(int*)rElement2) ? 1 : 0) != 0;
    }

    /// <summary>
    /// Orders elements by their pointer values compared as unsigned 32-bit numbers.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool iik(uh* a, VJDataGeometricSlice** rElement1, VJDataGeometricSlice** rElement2)
    {
        return (sbyte)(((uint)(*(int*)rElement1) < (uint)(*(int*)rElement2)) ? 1 : 0) != 0;
    }

    /// <summary>
    /// Copies rSmartPtr's pointer, read through gns, into a through gnt.
    /// </summary>
    internal static unsafe us* iio(us* a, us* rSmartPtr)
    {
        gnt((jf*)a, (CJObjectBase*)gns((jf*)rSmartPtr));
        return a;
    }

    internal static unsafe us* iio(us* a, jf* rObjectPtr)
    {
        gnt((jf*)a, (CJObjectBase*)gns(rObjectPtr));
        return a;
    }

    internal static unsafe us* iio(us* a, CJObject* pObject)
    {
        gnt((jf*)a, (CJObjectBase*)pObject);
        return a;
    }

    /// <summary>
    /// Calls jaw on the slot from gnu when it is nonzero.
    /// </summary>
    internal static unsafe void iip(us* a)
    {
        CJHiVis** b = gnu((jf*)a);
        if (*(int*)b != 0)
        {
            jaw(*(int*)b);
        }
    }

    /// <summary>
    /// Calls jav on the same gnu slot when it is nonzero.
    /// </summary>
    internal static unsafe void iiq(us* a)
    {
        CJHiVis** b = gnu((jf*)a);
        if (*(int*)b != 0)
        {
            jav(*(int*)b);
        }
    }

    /// <summary>
    /// Returns the word at offset 4 as the stored pointer.
    /// </summary>
    internal static unsafe VJHiVis3D* iis(uv* a)
    {
        return *(int*)((nint)a + 4);
    }

    internal static unsafe VJHiVis3D* iit(uv* a)
    {
        return *(int*)((nint)a + 4);
    }

    internal static unsafe void iiu(uv* a)
    {
    }

    internal static unsafe void iiv(uv* a)
    {
    }

    /// <summary>
    /// itb is read twice: once for the zero test and once for jaw.
    /// </summary>
    internal static unsafe void iiy(uu* a)
    {
        if (*(int*)itb((uv*)a) != 0)
        {
            jaw(*(int*)itb((uv*)a));
        }
    }

    /// <summary>
    /// Like iiy, with jav and a single itb read.
    /// </summary>
    internal static unsafe void iiz(uu* a)
    {
        VJHiVis3D** b = itb((uv*)a);
        if (*(int*)b != 0)
        {
            jav(*(int*)b);
        }
    }

    /// <summary>
    /// Reuses irn through a cast of a to tq*, then calls jaw on a nonzero slot.
    /// </summary>
    internal static unsafe void ijg(uy* a)
    {
        VJDataSlicedVolume** b = irn((tq*)a);
        if (*(int*)b != 0)
        {
            jaw(*(int*)b);
        }
    }

    /// <summary>
    /// Same cast and test as ijg, followed by jav.
    /// </summary>
    internal static unsafe void ijh(uy* a)
    {
        VJDataSlicedVolume** b = irn((tq*)a);
        if (*(int*)b != 0)
        {
            jav(*(int*)b);
        }
    }

    /// <summary>
    /// Calls jat with the itb slot and the word at offset 8, skipping a zero slot.
    /// </summary>
    internal static unsafe void ijn(va* a)
    {
        VJHiVis3D** b = itb((uv*)a);
        if (*(int*)b != 0)
        {
            jat(*(int*)b, *(int*)((nint)a + 8));
        }
    }

    /// <summary>
    /// Calls jas with the slot, the word at offset 8 and true.
    /// </summary>
    internal static unsafe void ijo(va* a)
    {
        VJHiVis3D** b = itb((uv*)a);
        if (*(int*)b != 0)
        {
            jas(*(int*)b, *(int*)((nint)a + 8), true);
        }
    }

    /// <summary>
    /// Returns the word at offset 4 of a.
    /// </summary>
    internal static unsafe VJHiVisProjectControl* ijq(vc* a)
    {
        return *(int*)((nint)a + 4);
    }

    internal static unsafe VJHiVisProjectControl* ijr(vc* a)
    {
        return *(int*)((nint)a + 4);
    }

    internal static unsafe void ijs(vc* a)
    {
    }

    internal static unsafe void ijt(vc* a)
    {
    }

    /// <summary>
    /// Calls jaw on the nonzero slot from itg, reading it twice.
    /// </summary>
    internal static unsafe void ijw(vb* a)
    {
        if (*(int*)itg((vc*)a) != 0)
        {
            jaw(*(int*)itg((vc*)a));
        }
    }

    /// <summary>
    /// Calls jav on the nonzero itg slot.
    /// </summary>
    internal static unsafe void ijx(vb* a)
    {
        VJHiVisProjectControl** b = itg((vc*)a);
        if (*(int*)b != 0)
        {
            jav(*(int*)b);
        }
    }

    /// <summary>
    /// Uses irg through a cast to ie*. jaw is skipped when the slot is zero.
    /// </summary>
    internal static unsafe void ika(vd* a)
    {
        if (*(int*)irg((ie*)a) != 0)
        {
            jaw(*(int*)irg((ie*)a));
        }
    }

    /// <summary>
    /// Same irg slot as ika, passed to jav.
    /// </summary>
    internal static unsafe void ikb(vd* a)
    {
        VJUICollection** b = irg((ie*)a);
        if (*(int*)b != 0)
        {
            jav(*(int*)b);
        }
    }

    /// <summary>
    /// Returns the word at offset 4 of a.
    /// </summary>
    internal static unsafe VJHiDataViewSyncVOI* ikd(vf* a)
    {
        return *(int*)((nint)a + 4);
    }

    internal static unsafe VJHiDataViewSyncVOI* ike(vf* a)
    {
        return *(int*)((nint)a + 4);
    }

    internal static unsafe void ikf(vf* a)
    {
    }

    internal static unsafe void ikg(vf* a)
    {
    }

    /// <summary>
    /// Calls jaw on the nonzero slot from itj.
    /// </summary>
    internal static unsafe void ikj(ve* a)
    {
        if (*(int*)itj((vf*)a) != 0)
        {
            jaw(*(int*)itj((vf*)a));
        }
    }

    /// <summary>
    /// Calls jav on the nonzero slot from itj.
    /// </summary>
    internal static unsafe void ikk(ve* a)
    {
        VJHiDataViewSyncVOI** b = itj((vf*)a);
        if (*(int*)b != 0)
        {
            jav(*(int*)b);
        }
    }

    /// <summary>
    /// Returns the word at offset 4 of a.
    /// </summary>
    internal static unsafe VJHiDataViewSyncImplant* ikm(vh* a)
    {
        return *(int*)((nint)a + 4);
    }

    internal static unsafe VJHiDataViewSyncImplant* ikn(vh* a)
    {
        return *(int*)((nint)a + 4);
    }

    internal static unsafe void iko(vh* a)
    {
    }

    internal static unsafe void ikp(vh* a)
    {
    }

    /// <summary>
    /// Calls jaw on the nonzero slot from itm.
    /// </summary>
    internal static unsafe void iks(vg* a)
    {
        if (*(int*)itm((vh*)a) != 0)
        {
            jaw(*(int*)itm((vh*)a));
        }
    }

    /// <summary>
    /// Calls jav on the nonzero slot from itm.
    /// </summary>
    internal static unsafe void ikt(vg* a)
    {
        VJHiDataViewSyncImplant** b = itm((vh*)a);
        if (*(int*)b != 0)
        {
            jav(*(int*)b);
        }
    }

    /// <summary>
    /// Returns the word at offset 4 of a.
    /// </summary>
    internal static unsafe VJHiDataPanoramaRegion* ikv(vj* a)
    {
        return *(int*)((nint)a + 4);
    }

    internal static unsafe VJHiDataPanoramaRegion* ikw(vj* a)
    {
        return *(int*)((nint)a + 4);
    }

    internal static unsafe void ikx(vj* a)
    {
    }

    internal static unsafe void iky(vj* a)
    {
    }

    /// <summary>
    /// Calls jaw on the nonzero slot from itq.
    /// </summary>
    internal static unsafe void ilb(vi* a)
    {
        if (*(int*)itq((vj*)a) != 0)
        {
            jaw(*(int*)itq((vj*)a));
        }
    }

    /// <summary>
    /// Calls jav on the nonzero slot from itq.
    /// </summary>
    internal static unsafe void ilc(vi* a)
    {
        VJHiDataPanoramaRegion** b = itq((vj*)a);
        if (*(int*)b != 0)
        {
            jav(*(int*)b);
        }
    }

    /// <summary>
    /// Returns the word at offset 4 of a.
    /// </summary>
    internal static unsafe VJHiDataViewSyncWorld* ilg(vm* a)
    {
        return *(int*)((nint)a + 4);
    }

    internal static unsafe VJHiDataViewSyncWorld* ilh(vm* a)
    {
        return *(int*)((nint)a + 4);
    }

    internal static unsafe void ili(vm* a)
    {
    }

    internal static unsafe void ilj(vm* a)
    {
    }

    /// <summary>
    /// Calls jaw on the nonzero slot from itu.
    /// </summary>
    internal static unsafe void ilm(vl* a)
    {
        if (*(int*)itu((vm*)a) != 0)
        {
            jaw(*(int*)itu((vm*)a));
        }
    }

    /// <summary>
    /// Calls jav on the nonzero slot from itu.
    /// </summary>
    internal static unsafe void iln(vl* a)
    {
        VJHiDataViewSyncWorld** b = itu((vm*)a);
        if (*(int*)b != 0)
        {
            jav(*(int*)b);
        }
    }

    /// <summary>
    /// Returns the word at offset 4 of a.
    /// </summary>
    internal static unsafe CJHiVisGLSlice* ilr(vp* a)
    {
        return *(int*)((nint)a + 4);
    }

    internal static unsafe void ils(vp* a)
    {
    }

    internal static unsafe void ilt(vp* a)
    {
    }

    /// <summary>
    /// Reads rObjectPtr's pointer through itw and stores it into a through itx.
    /// </summary>
    internal static unsafe vo* ilx(vo* a, vp* rObjectPtr)
    {
        itx((vp*)a, (CJObjectBase*)itw(rObjectPtr));
        return a;
    }

    internal static unsafe vo* ilx(vo* a, CJObject* pObject)
    {
        itx((vp*)a, (CJObjectBase*)pObject);
        return a;
    }

    /// <summary>
    /// Calls jat with the ity slot and the word at offset 8, only when the slot is nonzero.
    /// </summary>
    internal static unsafe void ily(vo* a)
    {
        if (*(int*)ity((vp*)a) != 0)
        {
            jat(*(int*)ity((vp*)a), *(int*)((nint)a + 8));
        }
    }

    /// <summary>
    /// Calls jas with the ity slot, the word at offset 8 and true.
    /// </summary>
    internal static unsafe void ilz(vo* a)
    {
        CJHiVisGLSlice** b = ity((vp*)a);
        if (*(int*)b != 0)
        {
            jas(*(int*)b, *(int*)((nint)a + 8), true);
        }
    }

    /// <summary>
    /// Returns the word at offset 4 of a.
    /// </summary>
    internal static unsafe CJHiPlan3DViewManager* imb(vr* a)
    {
        return *(int*)((nint)a + 4);
    }

    internal static unsafe CJHiPlan3DViewManager* imc(vr* a)
    {
        return *(int*)((nint)a + 4);
    }

    internal static unsafe void imd(vr* a)
    {
    }

    internal static unsafe void ime(vr* a)
    {
    }

    /// <summary>
    /// Calls jaw on the nonzero slot from iud.
    /// </summary>
    internal static unsafe void imh(vq* a)
    {
        if (*(int*)iud((vr*)a) != 0)
        {
            jaw(*(int*)iud((vr*)a));
        }
    }

    /// <summary>
    /// Calls jav on the nonzero slot from iud.
    /// </summary>
    internal static unsafe void imi(vq* a)
    {
        CJHiPlan3DViewManager** b = iud((vr*)a);
        if (*(int*)b != 0)
        {
            jav(*(int*)b);
        }
    }

    /// <summary>
    /// Casts a to vp* to reuse ity, then calls jaw on a nonzero slot.
    /// </summary>
    internal static unsafe void iml(vs* a)
    {
        CJHiVisGLSlice** b = ity((vp*)a);
        if (*(int*)b != 0)
        {
            jaw(*(int*)b);
        }
    }

    /// <summary>
    /// Same ity slot as iml, passed to jav.
    /// </summary>
    internal static unsafe void imm(vs* a)
    {
        CJHiVisGLSlice** b = ity((vp*)a);
        if (*(int*)b != 0)
        {
            jav(*(int*)b);
        }
    }

    /// <summary>
    /// Records pContainer in the word at offset 32, as igx does for its own type.
    /// </summary>
    internal static unsafe void imr(vx* a, vx* pContainer)
    {
        *(int*)((nint)a + 32) = pContainer;
    }

    /// <summary>
    /// Returns false for any two elements.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ims(vx* a, CJHiVisGLSlice** rElement1, CJHiVisGLSlice** rElement2)
    {
        return false;
    }

    /// <summary>
    /// Returns false without reading the elements.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool imt(vx* a, CJHiVisGLSlice** rElement1, CJHiVisGLSlice** rElement2)
    {
        return false;
    }
}
