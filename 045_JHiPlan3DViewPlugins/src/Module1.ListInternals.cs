internal partial class Module1 {
    /// <summary>
    /// Returns the same id from gch() that gce tests first, so the id reported here is one that gce
    /// accepts without consulting jbr.
    /// </summary>
    internal static unsafe uint gcd(lq* self) {
        return gch();
    }
    /// <summary>
    /// Answers true when classId equals either gch() or ddu(). Any other id is passed to jbr on the
    /// same object viewed as CJObjectBase, and jbr's answer is returned unchanged. gcf adds these
    /// same two ids to a container, so the two methods agree on which ids are handled here.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool gce(lq* self, uint classId) {
        if (classId == gch() || classId == ddu()) {
            return true;
        }
        return jbr((CJObjectBase*)self, classId);
    }
    /// <summary>
    /// Calls jbz for gch() and then for ddu(), the two ids that gce accepts directly. Only then
    /// does jbs run on the CJObjectBase view of the object with the same rContainer.
    /// </summary>
    internal static unsafe void gcf(lq* self, cp* rContainer) {
        jbz(rContainer, gch());
        jbz(rContainer, ddu());
        jbs((CJObjectBase*)self, rContainer);
    }
    /// <summary>
    /// Treats the slot rPos points at as holding the element's address and returns it cast to
    /// CJObjectBase**. rPos is neither advanced nor checked, so a null rPos faults on the
    /// dereference.
    /// </summary>
    internal static unsafe CJObjectBase** gcr(ev* self, void** rPos) {
        return (CJObjectBase**)*rPos;
    }
    /// <summary>
    /// Copies the four bytes at offsets 48 to 51 from ptrList into self one byte at a time, then
    /// hands both objects, viewed as ev*, to gol. No other bytes are touched before gol runs.
    /// </summary>
    internal static unsafe void gcx(eu* self, eu* ptrList) {
        for (int offset = 48; offset < 52; offset++) {
            *(byte*)((nint)self + offset) = *(byte*)((nint)ptrList + offset);
        }
        gol((ev*)self, (ev*)ptrList);
    }
    /// <summary>
    /// Same read as gcr, but returns the stored address as an untyped void**.
    /// </summary>
    internal static unsafe void** gcz(ey* self, void** rPos) {
        return (void**)*rPos;
    }
    /// <summary>
    /// Reads the pointer field stored at byte offset 4 of self. gdi returns the address of that
    /// same field so callers can overwrite it.
    /// </summary>
    internal static unsafe CJObject* gdg(ff* self) {
        return *(CJObject**)((nint)self + 4);
    }
    internal static unsafe CJObject** gdi(ff* self) {
        return (CJObject**)((nint)self + 4);
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool gdp(lq* self, void* item) {
        return true;
    }
    /// <summary>
    /// Runs gdk on self viewed as lq, then gow on the original pointer. gdt follows the same order
    /// with gdl, and gdw with gdo, so gow runs after each of these three operations.
    /// </summary>
    internal static unsafe void gds(lp* self) {
        gdk((lq*)self);
        gow(self);
    }
    internal static unsafe void gdt(lp* self) {
        gdl((lq*)self);
        gow(self);
    }
    /// <summary>
    /// Chooses a path by passing the pointers at offsets 32 (from gpb) and 36 (from gpc) to gov.
    /// When gov returns false, goy runs on self; otherwise gdm runs on the lq view.
    /// </summary>
    internal static unsafe void gdu(lp* self) {
        if (!gov(gpb((lq*)self), gpc((lq*)self))) {
            goy(self);
        } else {
            gdm((lq*)self);
        }
        // The pointer at offset 36 is read again here rather than reused from the test above, so
        // its value after the branch decides whether gox runs. For example, if a branch leaves
        // offset 36 null, gox is skipped.
        if (gpc((lq*)self) != null) {
            gox(self);
        }
    }
    /// <summary>
    /// Mirrors gdu with goz in place of goy and gdn in place of gdm. The final gox call again
    /// depends on offset 36 as it stands after the branch.
    /// </summary>
    internal static unsafe void gdv(lp* self) {
        if (!gov(gpb((lq*)self), gpc((lq*)self))) {
            goz(self);
        } else {
            gdn((lq*)self);
        }
        if (gpc((lq*)self) != null) {
            gox(self);
        }
    }
    /// <summary>
    /// Captures gdo's result before gow runs, so the caller receives gdo's answer while gow still
    /// runs on both the true and false outcomes.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool gdw(lp* self, void* pos) {
        bool removed = gdo((lq*)self, pos);
        gow(self);
        return removed;
    }
    internal static unsafe SJOCSMsgItem** gdy(fi* self, void** rPos) {
        return (SJOCSMsgItem**)*rPos;
    }
    /// <summary>
    /// Same four-byte copy of offsets 48 to 51 as gcx, followed by gpj on the fi views of both
    /// objects.
    /// </summary>
    internal static unsafe void gee(fh* self, fh* ptrList) {
        for (int offset = 48; offset < 52; offset++) {
            *(byte*)((nint)self + offset) = *(byte*)((nint)ptrList + offset);
        }
        gpj((fi*)self, (fi*)ptrList);
    }
    /// <summary>
    /// Returns the address held in *rPos as CJPluginFactory**, like the other rPos readers. rPos
    /// itself is not moved.
    /// </summary>
    internal static unsafe CJPluginFactory** geg(fm* self, void** rPos) {
        return (CJPluginFactory**)*rPos;
    }
    /// <summary>
    /// geo, gep, geq and ger each test one byte, at offsets 48, 49, 50 and 51 in that order, and
    /// report any nonzero value as true; a stored byte of 2 still reads as true. ges copies exactly
    /// these four bytes between two fl objects.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool geo(fl* self) {
        return *(byte*)((nint)self + 48) != 0;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool gep(fl* self) {
        return *(byte*)((nint)self + 49) != 0;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool geq(fl* self) {
        return *(byte*)((nint)self + 50) != 0;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ger(fl* self) {
        return *(byte*)((nint)self + 51) != 0;
    }
    /// <summary>
    /// Copies the four flag bytes read by geo through ger from ptrList into self before gpq runs on
    /// the fm views. When gpq starts, self's flags already equal ptrList's.
    /// </summary>
    internal static unsafe void ges(fl* self, fl* ptrList) {
        for (int offset = 48; offset < 52; offset++) {
            *(byte*)((nint)self + offset) = *(byte*)((nint)ptrList + offset);
        }
        gpq((fm*)self, (fm*)ptrList);
    }
    /// <summary>
    /// Returns the address held in *rPos as lh** without moving rPos.
    /// </summary>
    internal static unsafe lh** gfb(fs* self, void** rPos) {
        return (lh**)*rPos;
    }
    internal static unsafe fo** gfk(fw* self, void** rPos) {
        return (fo**)*rPos;
    }
    /// <summary>
    /// Four-byte copy of offsets 48 to 51, then gqg on the fw views.
    /// </summary>
    internal static unsafe void gfq(fv* self, fv* ptrList) {
        for (int offset = 48; offset < 52; offset++) {
            *(byte*)((nint)self + offset) = *(byte*)((nint)ptrList + offset);
        }
        gqg((fw*)self, (fw*)ptrList);
    }
    /// <summary>
    /// Returns the address held in *rPos as uint*, leaving rPos as it was.
    /// </summary>
    internal static unsafe uint* gft(fz* self, void** rPos) {
        return (uint*)*rPos;
    }
    internal static unsafe CJPlugin** gga(gc* self, void** rPos) {
        return (CJPlugin**)*rPos;
    }
    /// <summary>
    /// ggi, ggj, ggk and ggl read the bytes at offsets 48 to 51 of a gb as four separate flags,
    /// nonzero meaning true. ggm below copies the same four bytes.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ggi(gb* self) {
        return *(byte*)((nint)self + 48) != 0;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ggj(gb* self) {
        return *(byte*)((nint)self + 49) != 0;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ggk(gb* self) {
        return *(byte*)((nint)self + 50) != 0;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ggl(gb* self) {
        return *(byte*)((nint)self + 51) != 0;
    }
    /// <summary>
    /// Copies the four gb flags from ptrList into self, then calls gqv on the gc views of both.
    /// </summary>
    internal static unsafe void ggm(gb* self, gb* ptrList) {
        for (int offset = 48; offset < 52; offset++) {
            *(byte*)((nint)self + offset) = *(byte*)((nint)ptrList + offset);
        }
        gqv((gc*)self, (gc*)ptrList);
    }
    /// <summary>
    /// Returns the address held in *rPos as QString* without moving rPos.
    /// </summary>
    internal static unsafe QString* ggv(gf* self, void** rPos) {
        return (QString*)*rPos;
    }
    internal static unsafe li** ghc(gl* self, void** rPos) {
        return (li**)*rPos;
    }
    /// <summary>
    /// Returns the pointer stored at offset 4 of self. ghm returns that field's address instead, so
    /// it can be written through.
    /// </summary>
    internal static unsafe CJDataPlugin* ghk(gs* self) {
        return *(CJDataPlugin**)((nint)self + 4);
    }
    internal static unsafe CJDataPlugin** ghm(gs* self) {
        return (CJDataPlugin**)((nint)self + 4);
    }
    internal static unsafe QTranslator** gho(hj* self, void** rPos) {
        return (QTranslator**)*rPos;
    }
    /// <summary>
    /// Same four-byte copy as the other list copies, then grs on the hj views.
    /// </summary>
    internal static unsafe void ghu(hi* self, hi* ptrList) {
        for (int offset = 48; offset < 52; offset++) {
            *(byte*)((nint)self + offset) = *(byte*)((nint)ptrList + offset);
        }
        grs((hj*)self, (hj*)ptrList);
    }
    internal static unsafe CJVisPlugin* ghw(hm* self) {
        return *(CJVisPlugin**)((nint)self + 4);
    }
    internal static unsafe CJVisPlugin** ghy(hm* self) {
        return (CJVisPlugin**)((nint)self + 4);
    }
    internal static unsafe CJRendererPlugin** gia(hp* self, void** rPos) {
        return (CJRendererPlugin**)*rPos;
    }
    /// <summary>
    /// gii through gil read the four flag bytes at offsets 48 to 51 of an ho, nonzero meaning true.
    /// gim copies those bytes before handing over to grz.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool gii(ho* self) {
        return *(byte*)((nint)self + 48) != 0;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool gij(ho* self) {
        return *(byte*)((nint)self + 49) != 0;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool gik(ho* self) {
        return *(byte*)((nint)self + 50) != 0;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool gil(ho* self) {
        return *(byte*)((nint)self + 51) != 0;
    }
    /// <summary>
    /// Flags are copied first, then grz runs on the hp views of self and ptrList.
    /// </summary>
    internal static unsafe void gim(ho* self, ho* ptrList) {
        for (int offset = 48; offset < 52; offset++) {
            *(byte*)((nint)self + offset) = *(byte*)((nint)ptrList + offset);
        }
        grz((hp*)self, (hp*)ptrList);
    }
    internal static unsafe CJVisPlugin** giu(hu* self, void** rPos) {
        return (CJVisPlugin**)*rPos;
    }
    /// <summary>
    /// Flag readers for ht at offsets 48 to 51. gjg copies these bytes and then calls gsi.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool gjc(ht* self) {
        return *(byte*)((nint)self + 48) != 0;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool gjd(ht* self) {
        return *(byte*)((nint)self + 49) != 0;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool gje(ht* self) {
        return *(byte*)((nint)self + 50) != 0;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool gjf(ht* self) {
        return *(byte*)((nint)self + 51) != 0;
    }
    internal static unsafe void gjg(ht* self, ht* ptrList) {
        for (int offset = 48; offset < 52; offset++) {
            *(byte*)((nint)self + offset) = *(byte*)((nint)ptrList + offset);
        }
        gsi((hu*)self, (hu*)ptrList);
    }
    internal static unsafe CJHiActionHandler** gjo(hz* self, void** rPos) {
        return (CJHiActionHandler**)*rPos;
    }
    /// <summary>
    /// Flag readers for hy at offsets 48 to 51. gka copies these bytes and then calls gsr.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool gjw(hy* self) {
        return *(byte*)((nint)self + 48) != 0;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool gjx(hy* self) {
        return *(byte*)((nint)self + 49) != 0;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool gjy(hy* self) {
        return *(byte*)((nint)self + 50) != 0;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool gjz(hy* self) {
        return *(byte*)((nint)self + 51) != 0;
    }
    internal static unsafe void gka(hy* self, hy* ptrList) {
        for (int offset = 48; offset < 52; offset++) {
            *(byte*)((nint)self + offset) = *(byte*)((nint)ptrList + offset);
        }
        gsr((hz*)self, (hz*)ptrList);
    }
    internal static unsafe CJHiActionHandlerInteraction** gki(ii* self, void** rPos) {
        return (CJHiActionHandlerInteraction**)*rPos;
    }
    /// <summary>
    /// Flag readers for ih at offsets 48 to 51. gku copies these bytes and then calls gta.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool gkq(ih* self) {
        return *(byte*)((nint)self + 48) != 0;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool gkr(ih* self) {
        return *(byte*)((nint)self + 49) != 0;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool gks(ih* self) {
        return *(byte*)((nint)self + 50) != 0;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool gkt(ih* self) {
        return *(byte*)((nint)self + 51) != 0;
    }
    internal static unsafe void gku(ih* self, ih* ptrList) {
        for (int offset = 48; offset < 52; offset++) {
            *(byte*)((nint)self + offset) = *(byte*)((nint)ptrList + offset);
        }
        gta((ii*)self, (ii*)ptrList);
    }
    internal static unsafe CJHiInteractor** glc(im* self, void** rPos) {
        return (CJHiInteractor**)*rPos;
    }
    /// <summary>
    /// Flag readers for il at offsets 48 to 51. glo copies these bytes and then calls gtj.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool glk(il* self) {
        return *(byte*)((nint)self + 48) != 0;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool gll(il* self) {
        return *(byte*)((nint)self + 49) != 0;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool glm(il* self) {
        return *(byte*)((nint)self + 50) != 0;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool gln(il* self) {
        return *(byte*)((nint)self + 51) != 0;
    }
    internal static unsafe void glo(il* self, il* ptrList) {
        for (int offset = 48; offset < 52; offset++) {
            *(byte*)((nint)self + offset) = *(byte*)((nint)ptrList + offset);
        }
        gtj((im*)self, (im*)ptrList);
    }
    /// <summary>
    /// glw reads the pointer at offset 4 of an ir, and gly returns that field's address.
    /// </summary>
    internal static unsafe CJHiInteractor* glw(ir* self) {
        return *(CJHiInteractor**)((nint)self + 4);
    }
    internal static unsafe CJHiInteractor** gly(ir* self) {
        return (CJHiInteractor**)((nint)self + 4);
    }
    internal static unsafe CJHiContextMenuHandler** gma(iv* self, void** rPos) {
        return (CJHiContextMenuHandler**)*rPos;
    }
    /// <summary>
    /// Flag readers for iu at offsets 48 to 51. gmm copies these bytes and then calls gts.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool gmi(iu* self) {
        return *(byte*)((nint)self + 48) != 0;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool gmj(iu* self) {
        return *(byte*)((nint)self + 49) != 0;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool gmk(iu* self) {
        return *(byte*)((nint)self + 50) != 0;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool gml(iu* self) {
        return *(byte*)((nint)self + 51) != 0;
    }
    internal static unsafe void gmm(iu* self, iu* ptrList) {
        for (int offset = 48; offset < 52; offset++) {
            *(byte*)((nint)self + offset) = *(byte*)((nint)ptrList + offset);
        }
        gts((iv*)self, (iv*)ptrList);
    }
    internal static unsafe CJHiVis** gmu(iz* self, void** rPos) {
        return (CJHiVis**)*rPos;
    }
    /// <summary>
    /// Flag readers for iy at offsets 48 to 51. gng copies these bytes and then calls gub.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool gnc(iy* self) {
        return *(byte*)((nint)self + 48) != 0;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool gnd(iy* self) {
        return *(byte*)((nint)self + 49) != 0;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool gne(iy* self) {
        return *(byte*)((nint)self + 50) != 0;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool gnf(iy* self) {
        return *(byte*)((nint)self + 51) != 0;
    }
    internal static unsafe void gng(iy* self, iy* ptrList) {
        for (int offset = 48; offset < 52; offset++) {
            *(byte*)((nint)self + offset) = *(byte*)((nint)ptrList + offset);
        }
        gub((iz*)self, (iz*)ptrList);
    }
    /// <summary>
    /// gno, gns, gnw and goa each read the pointer at offset 4 of their own type. gnq, gnu, gny and
    /// goc return that field's address so it can be replaced.
    /// </summary>
    internal static unsafe CJPlugin* gno(jc* self) {
        return *(CJPlugin**)((nint)self + 4);
    }
    internal static unsafe CJPlugin** gnq(jc* self) {
        return (CJPlugin**)((nint)self + 4);
    }
    internal static unsafe CJHiVis* gns(jf* self) {
        return *(CJHiVis**)((nint)self + 4);
    }
    internal static unsafe CJHiVis** gnu(jf* self) {
        return (CJHiVis**)((nint)self + 4);
    }
    internal static unsafe CJHiDataViewSync* gnw(jh* self) {
        return *(CJHiDataViewSync**)((nint)self + 4);
    }
    internal static unsafe CJHiDataViewSync** gny(jh* self) {
        return (CJHiDataViewSync**)((nint)self + 4);
    }
    internal static unsafe VJView* goa(jk* self) {
        return *(VJView**)((nint)self + 4);
    }
    internal static unsafe VJView** goc(jk* self) {
        return (VJView**)((nint)self + 4);
    }
    /// <summary>
    /// Runs izc on self viewed as QString, then frees self with delete only when bit 0 of flags is
    /// set. So flags 1 also releases the memory, while flags 0 only runs izc, as gog does. The
    /// returned pointer equals self in both cases; after a call with bit 0 set it refers to freed
    /// memory and must not be dereferenced.
    /// </summary>
    internal static unsafe void* gof(lt* self, uint flags) {
        izc((QString*)self);
        if ((flags & 1u) != 0u) {
            delete((void*)self);
        }
        return (void*)self;
    }
    /// <summary>
    /// Same work as gof with flags 0: izc runs and the memory is kept.
    /// </summary>
    internal static unsafe void gog(lt* self) {
        izc((QString*)self);
    }
    /// <summary>
    /// Zeroes the two ints at offsets 4 and 8 and returns self so the call can be chained. Offset 0
    /// and everything past offset 11 keep their previous contents. The same two-field reset repeats
    /// for lv, lw, lx, ly, lz, ma, mb, mc, mg, mh, mi, mj, mk, ml, mm and mn.
    /// </summary>
    internal static unsafe lu* gom(lu* self) {
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }
    /// <summary>
    /// Reads the pointer at offset 32 and returns it typed as self's own type, so the result can be
    /// passed straight back in. A null at offset 32 comes back as null.
    /// </summary>
    internal static unsafe ew* gon(ew* self) {
        return *(ew**)((nint)self + 32);
    }
    internal static unsafe lv* gos(lv* self) {
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }
    internal static unsafe ez* gou(ez* self) {
        return *(ez**)((nint)self + 32);
    }
    /// <summary>
    /// Returns the pointer at offset 32 as lo*. gdu and gdv pass it to gov together with gpc's
    /// value.
    /// </summary>
    internal static unsafe lo* gpb(lq* self) {
        return *(lo**)((nint)self + 32);
    }
    /// <summary>
    /// Reads offset 36 as an untyped pointer. gdu and gdv skip gox when this is null.
    /// </summary>
    internal static unsafe void* gpc(lq* self) {
        return *(void**)((nint)self + 36);
    }
    internal static unsafe lw* gpk(lw* self) {
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }
    internal static unsafe fj* gpl(fj* self) {
        return *(fj**)((nint)self + 32);
    }
    internal static unsafe lx* gpr(lx* self) {
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }
    internal static unsafe fn* gpt(fn* self) {
        return *(fn**)((nint)self + 32);
    }
    /// <summary>
    /// Reads the same offset-32 field as gpt, so both return equal results for the same object. The
    /// pairs gou/jih, gqy/jij, gsc/jik, gsl/jil, gsu/jim, gtd/jin, gtm/jio, gtv/jip and gue/jiq
    /// likewise read one shared field.
    /// </summary>
    internal static unsafe fn* jii(fn* self) {
        return *(fn**)((nint)self + 32);
    }
    internal static unsafe ly* gpy(ly* self) {
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }
    internal static unsafe ft* gpz(ft* self) {
        return *(ft**)((nint)self + 32);
    }
    internal static unsafe lz* gqh(lz* self) {
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }
    internal static unsafe fx* gqi(fx* self) {
        return *(fx**)((nint)self + 32);
    }
    /// <summary>
    /// Clears the three ints at offsets 36, 40 and 44 and returns nothing. Unlike the resets for lu
    /// through mn, it leaves offsets 4 and 8 alone. The same three-field clear appears in gre, guh,
    /// guk, gun, guq, guu, guy, gvd, gvg, gvj, gvm, gvp, gvs, gvv, gvy, gwd and gwh.
    /// </summary>
    internal static unsafe void gqn(fz* self) {
        *(int*)((nint)self + 36) = 0;
        *(int*)((nint)self + 40) = 0;
        *(int*)((nint)self + 44) = 0;
    }
    /// <summary>
    /// Returns the cp pointer at offset 32 of self, with the same shape as the other offset-32
    /// readers.
    /// </summary>
    internal static unsafe cp* gqp(cp* self) {
        return *(cp**)((nint)self + 32);
    }
    internal static unsafe ma* gqq(ma* self) {
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }
    internal static unsafe mb* gqw(mb* self) {
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }
    internal static unsafe gd* gqy(gd* self) {
        return *(gd**)((nint)self + 32);
    }
    internal static unsafe gd* jij(gd* self) {
        return *(gd**)((nint)self + 32);
    }
    internal static unsafe void gre(gf* self) {
        *(int*)((nint)self + 36) = 0;
        *(int*)((nint)self + 40) = 0;
        *(int*)((nint)self + 44) = 0;
    }
    internal static unsafe gg* grg(gg* self) {
        return *(gg**)((nint)self + 32);
    }
    internal static unsafe mc* grl(mc* self) {
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }
    internal static unsafe gm* grm(gm* self) {
        return *(gm**)((nint)self + 32);
    }
    internal static unsafe mg* grt(mg* self) {
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }
    internal static unsafe hk* gru(hk* self) {
        return *(hk**)((nint)self + 32);
    }
    internal static unsafe mh* gsa(mh* self) {
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }
    internal static unsafe hq* gsc(hq* self) {
        return *(hq**)((nint)self + 32);
    }
    internal static unsafe hq* jik(hq* self) {
        return *(hq**)((nint)self + 32);
    }
    internal static unsafe mi* gsj(mi* self) {
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }
    internal static unsafe hv* gsl(hv* self) {
        return *(hv**)((nint)self + 32);
    }
    internal static unsafe hv* jil(hv* self) {
        return *(hv**)((nint)self + 32);
    }
    internal static unsafe mj* gss(mj* self) {
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }
    internal static unsafe ia* gsu(ia* self) {
        return *(ia**)((nint)self + 32);
    }
    internal static unsafe ia* jim(ia* self) {
        return *(ia**)((nint)self + 32);
    }
    internal static unsafe mk* gtb(mk* self) {
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }
    internal static unsafe ij* gtd(ij* self) {
        return *(ij**)((nint)self + 32);
    }
    internal static unsafe ij* jin(ij* self) {
        return *(ij**)((nint)self + 32);
    }
    internal static unsafe ml* gtk(ml* self) {
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }
    internal static unsafe io* gtm(io* self) {
        return *(io**)((nint)self + 32);
    }
    internal static unsafe io* jio(io* self) {
        return *(io**)((nint)self + 32);
    }
    internal static unsafe mm* gtt(mm* self) {
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }
    internal static unsafe iw* gtv(iw* self) {
        return *(iw**)((nint)self + 32);
    }
    internal static unsafe iw* jip(iw* self) {
        return *(iw**)((nint)self + 32);
    }
    internal static unsafe mn* guc(mn* self) {
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }
    internal static unsafe ja* gue(ja* self) {
        return *(ja**)((nint)self + 32);
    }
    internal static unsafe ja* jiq(ja* self) {
        return *(ja**)((nint)self + 32);
    }
    internal static unsafe void guh(ev* self) {
        *(int*)((nint)self + 36) = 0;
        *(int*)((nint)self + 40) = 0;
        *(int*)((nint)self + 44) = 0;
    }
    internal static unsafe void guk(ey* self) {
        *(int*)((nint)self + 36) = 0;
        *(int*)((nint)self + 40) = 0;
        *(int*)((nint)self + 44) = 0;
    }
    internal static unsafe void gun(fi* self) {
        *(int*)((nint)self + 36) = 0;
        *(int*)((nint)self + 40) = 0;
        *(int*)((nint)self + 44) = 0;
    }
    internal static unsafe void guq(fm* self) {
        *(int*)((nint)self + 36) = 0;
        *(int*)((nint)self + 40) = 0;
        *(int*)((nint)self + 44) = 0;
    }
    internal static unsafe void guu(fw* self) {
        *(int*)((nint)self + 36) = 0;
        *(int*)((nint)self + 40) = 0;
        *(int*)((nint)self + 44) = 0;
    }
    internal static unsafe void guy(gc* self) {
        *(int*)((nint)self + 36) = 0;
        *(int*)((nint)self + 40) = 0;
        *(int*)((nint)self + 44) = 0;
    }
    internal static unsafe void gvd(hj* self) {
        *(int*)((nint)self + 36) = 0;
        *(int*)((nint)self + 40) = 0;
        *(int*)((nint)self + 44) = 0;
    }
    internal static unsafe void gvg(hp* self) {
        *(int*)((nint)self + 36) = 0;
        *(int*)((nint)self + 40) = 0;
        *(int*)((nint)self + 44) = 0;
    }
    internal static unsafe void gvj(hu* self) {
        *(int*)((nint)self + 36) = 0;
        *(int*)((nint)self + 40) = 0;
        *(int*)((nint)self + 44) = 0;
    }
    internal static unsafe void gvm(hz* self) {
        *(int*)((nint)self + 36) = 0;
        *(int*)((nint)self + 40) = 0;
        *(int*)((nint)self + 44) = 0;
    }
    internal static unsafe void gvp(ii* self) {
        *(int*)((nint)self + 36) = 0;
        *(int*)((nint)self + 40) = 0;
        *(int*)((nint)self + 44) = 0;
    }
    internal static unsafe void gvs(im* self) {
        *(int*)((nint)self + 36) = 0;
        *(int*)((nint)self + 40) = 0;
        *(int*)((nint)self + 44) = 0;
    }
    internal static unsafe void gvv(iv* self) {
        *(int*)((nint)self + 36) = 0;
        *(int*)((nint)self + 40) = 0;
        *(int*)((nint)self + 44) = 0;
    }
    internal static unsafe void gvy(iz* self) {
        *(int*)((nint)self + 36) = 0;
        *(int*)((nint)self + 40) = 0;
        *(int*)((nint)self + 44) = 0;
    }
    /// <summary>
    /// Returns the same offset-32 field of an ez that gou reads.
    /// </summary>
    internal static unsafe ez* jih(ez* self) {
        return *(ez**)((nint)self + 32);
    }
    internal static unsafe void gwd(fs* self) {
        *(int*)((nint)self + 36) = 0;
        *(int*)((nint)self + 40) = 0;
        *(int*)((nint)self + 44) = 0;
    }
    internal static unsafe void gwh(gl* self) {
        *(int*)((nint)self + 36) = 0;
        *(int*)((nint)self + 40) = 0;
        *(int*)((nint)self + 44) = 0;
    }
    /// <summary>
    /// Blends p0 and p1 linearly by x: x = 0 gives p0 and x = 1 gives p1. With p0 = 10, p1 = 20 and
    /// x = 0.25, the result is 0.75 * 10 + 0.25 * 20 = 12.5. x is not clamped, so x = 2 with the
    /// same ends gives -10 + 40 = 30.
    /// </summary>
    internal static double gww(double p0, double p1, double x) {
        return (1d - x) * p0 + p1 * x;
    }
    /// <summary>
    /// Forwards self to gxp as a TordaDex.NImage.rh pointer and does nothing else.
    /// </summary>
    internal static unsafe void gxb(qz* self) {
        gxp((TordaDex.NImage.rh*)self);
    }
    /// <summary>
    /// Turns std into an odd width: the magnitude of std plus one is doubled, reduced by 0.5 and
    /// rounded up by ceil, then doubled again with one added. For std = 1.5: 2.5 * 2 - 0.5 = 4.5,
    /// ceil gives 5, and 5 * 2 + 1 = 11. std = 0 gives ceil(1.5) = 2 and a width of 5, and a
    /// negative std yields the same width as its magnitude.
    /// </summary>
    internal static unsafe int gxh(TordaDex.NImage.rb* self, double std) {
        return (int)(ceil((System.Math.Abs(std) + 1d) * 2d - 0.5) * 2d + 1d);
    }
    internal static unsafe void gxk(TordaDex.Geometry.ra* self) {
    }
    /// <summary>
    /// Returns the address of the i-th double counted from the start of self, at 8 bytes per
    /// element with no bounds check. i = 3 gives self + 24, and a negative i points before self.
    /// </summary>
    internal static unsafe double* gxl(TordaDex.Geometry.ra* self, int i) {
        return (double*)(i * 8 + (nint)self);
    }
    /// <summary>
    /// Returns the int stored at offset 16 of self.
    /// </summary>
    internal static unsafe int gxm(TordaDex.NImage.re* self) {
        return *(int*)((nint)self + 16);
    }
    /// <summary>
    /// Loads the double pointer stored at offset 4 and steps n elements past it, so n = 2 yields
    /// that pointer plus 16 bytes. The stored pointer itself is not changed.
    /// </summary>
    internal static unsafe double* gxn(TordaDex.NImage.rf* self, int n) {
        return *(double**)((nint)self + 4) + n;
    }
    /// <summary>
    /// Writes lut into the first pointer-sized field of self and returns self for chaining.
    /// </summary>
    internal static unsafe rq* gxy(rq* self, qz* lut) {
        *(qz**)self = lut;
        return self;
    }
    /// <summary>
    /// Adds op2 to *op1 and keeps only the low 8 bits, so the sum wraps instead of saturating: 250
    /// + 10 stores 4.
    /// </summary>
    internal static unsafe void gyf(ru* self, byte* op1, byte op2) {
        *(sbyte*)op1 = (sbyte)(*op1 + op2);
    }
    /// <summary>
    /// Keeps the larger of *op1 and op2, comparing both as unsigned values so bytes above 127 are
    /// not treated as negative. With *op1 = 200 and op2 = 50, 200 stays; op2 = 255 always replaces
    /// the stored byte.
    /// </summary>
    internal static unsafe void gyg(rv* self, byte* op1, byte op2) {
        if ((uint)op2 > (uint)(*op1)) {
            *op1 = op2;
        }
    }
    /// <summary>
    /// Keeps the smaller of the two, again compared unsigned. With *op1 = 200 and op2 = 50, the
    /// stored byte becomes 50; equal values leave *op1 unchanged.
    /// </summary>
    internal static unsafe void gyh(rw* self, byte* op1, byte op2) {
        if ((uint)op2 < (uint)(*op1)) {
            *op1 = op2;
        }
    }
    /// <summary>
    /// gyj and gyo both pass the member at offset 12 of the error object to izk and return its
    /// result as a char pointer, so the two types are read through the same offset.
    /// </summary>
    internal static unsafe sbyte* gyj(std.logic_error* self) {
        return izk((std.cd*)((nint)self + 12));
    }
    internal static unsafe sbyte* gyo(std.runtime_error* self) {
        return izk((std.cd*)((nint)self + 12));
    }
    /// <summary>
    /// Calls jcw with parameter, name and then the program itself, and returns the same parameter
    /// pointer it received so the call can sit inside an expression.
    /// </summary>
    internal static unsafe CgParameter* gyw(CgProgram* self, CgParameter* parameter, std.cd* name) {
        jcw(parameter, name, self);
        return parameter;
    }
    /// <summary>
    /// Returns the int at offset 4. gyy below returns the byte pointer stored at offset 16 of the
    /// same object.
    /// </summary>
    internal static unsafe int gyx(PreIntegratedLUT_RGBA* self) {
        return *(int*)((nint)self + 4);
    }
    internal static unsafe byte* gyy(PreIntegratedLUT_RGBA* self) {
        return *(byte**)((nint)self + 16);
    }
}
