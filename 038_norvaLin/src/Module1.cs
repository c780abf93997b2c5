/*
 * Implements run-time class identification for a family of native object structs and bridges a
 * native logger struct to a managed Logger. Each struct type has up to four helpers: one returning
 * its own class id, one answering whether an id matches the type or any ancestor, one appending
 * its id chain to an av container, and for some types a disposal or message-dispatch helper. The
 * id chains end in bki and then hand off to the CJObjectBase helpers exr and exs. The logger
 * helpers read a GCHandle from offset 4 of a 12-byte CJHiLogger, cast its target to Logger, and
 * convert native QString arguments to managed strings before forwarding each call.
 */
using Microsoft.VisualC;
using norvaLin.Utilities.Logging;
using norvaLin.Utilities.SettingsProvider;
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using static Module1;
internal unsafe partial class Module1 {
    /// <summary>
    /// Returns the class id of CJMsgGuardedPtrDeleting by calling bjb, so every helper for this
    /// type compares against the same value.
    /// </summary>
    static uint bjc(CJMsgGuardedPtrDeleting* d) {
        return bjb();
    }
    static bool bjf(
        CJMsgGuardedPtrDeleting* d,
        uint classId
    ) {
        // An exact match on the type's own id succeeds at once; any other id is passed to the
        // CJObjectBase test rather than rejected here.
        if (classId == bjb()) {
            return true;
        }
        // This type lists no ancestors of its own, so exr alone decides whether classId belongs to
        // the base.
        return exr((CJObjectBase*)d, classId);
    }
    static void bjg(
        CJMsgGuardedPtrDeleting* d,
        av* rContainer
    ) {
        // The type's own id is appended first, then exs appends whatever the base contributes, so
        // the container is ordered from most specific to most general.
        eyb(rContainer, bjb());
        exs((CJObjectBase*)d, rContainer);
    }
    /// <summary>
    /// Releases the object through the CJObjectBase routine exq; no per-type cleanup runs first.
    /// </summary>
    static void bjl(CJMsgGuardedPtrDeleting* d) {
        exq((CJObjectBase*)d);
    }
    /// <summary>
    /// Same three-helper pattern as CJMsgGuardedPtrDeleting, keyed on the id bjm returns.
    /// </summary>
    static uint bjn(CJMsgContainerObjectInserted* d) {
        return bjm();
    }
    static bool bjq(
        CJMsgContainerObjectInserted* d,
        uint classId
    ) {
        if (classId == bjm()) {
            return true;
        }
        return exr((CJObjectBase*)d, classId);
    }
    static void bjr(
        CJMsgContainerObjectInserted* d,
        av* rContainer
    ) {
        eyb(rContainer, bjm());
        exs((CJObjectBase*)d, rContainer);
    }
    static void bjw(CJMsgContainerObjectInserted* d) {
        exq((CJObjectBase*)d);
    }
    /// <summary>
    /// Same pattern again, keyed on the id bjx returns.
    /// </summary>
    static uint bjy(CJMsgContainerObjectRemoved* d) {
        return bjx();
    }
    static bool bkb(CJMsgContainerObjectRemoved* d, uint classId) {
        if (classId == bjx()) {
            return true;
        }
        return exr((CJObjectBase*)d, classId);
    }
    static void bkc(CJMsgContainerObjectRemoved* d, av* rContainer) {
        eyb(rContainer, bjx());
        exs((CJObjectBase*)d, rContainer);
    }
    static void bkh(CJMsgContainerObjectRemoved* d) {
        exq((CJObjectBase*)d);
    }
    /// <summary>
    /// CJObject's own id, bki, is the id every longer chain below ends with before it falls back to
    /// exr.
    /// </summary>
    static bool bkm(CJObject* d, uint classId) {
        if (classId == bki()) {
            return true;
        }
        return exr((CJObjectBase*)d, classId);
    }
    static void bko(CJObject* d, av* rContainer) {
        eyb(rContainer, bki());
        exs((CJObjectBase*)d, rContainer);
    }
    static uint bkt(CJException* d) {
        return bks();
    }
    static bool bkw(CJException* d, uint classId) {
        if (classId == bks()) {
            return true;
        }
        // CJException matches its own id bks, then CJObject's bki, then the base, so a check for
        // bki against a CJException pointer succeeds.
        return classId == bki() || exr((CJObjectBase*)d, classId);
    }
    /// <summary>
    /// Appends bks then bki before the base ids, mirroring the order in which bkw tests them.
    /// </summary>
    static void bkx(CJException* d, av* rContainer) {
        eyb(rContainer, bks());
        eyb(rContainer, bki());
        exs((CJObjectBase*)d, rContainer);
    }
    static uint blb(CJMemException* d) {
        return bla();
    }
    static bool ble(CJMemException* d, uint classId) {
        if (classId == bla()) {
            return true;
        }
        // A CJMemException check for bks, bki or its own id bla all succeed, which makes it usable
        // wherever a CJException or CJObject is expected.
        return classId == bks() || classId == bki() || exr((CJObjectBase*)d, classId);
    }
    static void blf(CJMemException* d, av* rContainer) {
        eyb(rContainer, bla());
        eyb(rContainer, bks());
        eyb(rContainer, bki());
        exs((CJObjectBase*)d, rContainer);
    }
    /// <summary>
    /// Makes d refer to the same managed Logger and a copy of the same string as e, then returns d
    /// so the call can be chained.
    /// </summary>
    static CJHiLogger* bln(
        CJHiLogger* d,
        CJHiLogger* e
    ) {
        // The int at offset 4 is turned back into a GCHandle; its Target is the managed Logger
        // this native object wraps.
        IntPtr r = new IntPtr(*(int*)(void*)((byte*)e + 4u));
        GCHandle Target = (GCHandle)r;
        Logger left = (Logger)Target.Target;
        IntPtr r2 = new IntPtr(*(int*)(void*)((byte*)d + 4u));
        GCHandle target = (GCHandle)r2;
        // Only the target of d's existing handle is changed, so d and e keep separate handles that
        // now point to one Logger.
        target.Target = left;
        // The QString at offset 8 is copied with ewz; blu later reads this same field as the log
        // name.
        ewz((QString*)((byte*)d + 8), (QString*)((byte*)e + 8));
        return d;
    }
    /// <summary>
    /// Runs blt on d and frees the memory only when bit 0 of e is set; otherwise the caller keeps
    /// the storage, for example when e is 0.
    /// </summary>
    static unsafe void* blo(
        CJHiLogger* d,
        uint e
    ) {
        blt(d);
        if ((e & 1u) != 0) {
            delete((void*)d);
        }
        return (void*)d;
    }
    /// <summary>
    /// Converts a native QString to a managed string, returning null when ewp reports true for it.
    /// </summary>
    static string blq(QString* szString) {
        if (ewp(szString)) {
            return null;
        }
        IntPtr r = new IntPtr((void*)ewl(szString));
        // ewl supplies the character pointer and ewq the count; PtrToStringUni copies exactly that
        // many UTF-16 characters, so no terminator is needed.
        return Marshal.PtrToStringUni(r, (int)ewq(szString));
    }
    /// <summary>
    /// Lazily creates the shared logger held in akm and returns it on every later call.
    /// </summary>
    static CJHiLogger* blr() {
        if (akm == null) {
            // 12 bytes covers the fields these helpers touch: the handle at offset 4 and the
            // QString at offset 8.
            CJHiLogger* ptr = (CJHiLogger*)@new(12u);
            try {
                // If allocation returns null, akm stays null, so the next call tries to create the
                // logger again.
                if (ptr != null) {
                    akm = blm(ptr);
                } else {
                    akm = null;
                }
            } catch {
                delete((void*)ptr);
                throw;
            }
        }
        return akm;
    }
    /// <summary>
    /// Asks the managed Logger to clean its file log, using the QString at offset 8 as the name and
    /// days as the retention count.
    /// </summary>
    static void blu(
        CJHiLogger* d,
        int days
    ) {
        // The string(char*) constructor reads from the pointer exd returns up to the first null
        // character.
        string @string = new string(exd((QString*)((byte*)d + 8)));
        IntPtr r = new IntPtr(*(int*)(void*)((byte*)d + 4u));
        GCHandle gCHandle = (GCHandle)r;
        ((Logger)gCHandle.Target).CleanFileLog(@string, days);
    }
    /// <summary>
    /// Converts level with the same null-or-copy rule as blq and passes it to Logger.SetLevel; a
    /// null string reaches SetLevel unchanged.
    /// </summary>
    static void blv(
        CJHiLogger* d,
        QString* level
    ) {
        string value;
        if (ewp(level)) {
            value = null;
        } else {
            IntPtr r = new IntPtr((void*)ewl(level));
            value = Marshal.PtrToStringUni(r, (int)ewq(level));
        }
        // The handle is read again on each call rather than cached, so a retarget made by bln
        // takes effect at once.
        IntPtr r2 = new IntPtr(*(int*)(void*)((byte*)d + 4u));
        GCHandle target = (GCHandle)r2;
        ((Logger)target.Target).SetLevel(value);
    }
    /// <summary>
    /// Debug-level message; the conversion repeats blq's logic inline, so an ewp-true message is
    /// forwarded as null.
    /// </summary>
    static void blw(
        CJHiLogger* d,
        QString* message
    ) {
        string value;
        if (ewp(message)) {
            value = null;
        } else {
            IntPtr r = new IntPtr((void*)ewl(message));
            value = Marshal.PtrToStringUni(r, (int)ewq(message));
        }
        IntPtr r2 = new IntPtr(*(int*)(void*)((byte*)d + 4u));
        GCHandle target = (GCHandle)r2;
        ((Logger)target.Target).Debug(value);
    }
    /// <summary>
    /// Info-level counterpart of blw, with the same conversion and handle lookup.
    /// </summary>
    static void blx(
        CJHiLogger* d,
        QString* message
    ) {
        string value;
        if (ewp(message)) {
            value = null;
        } else {
            IntPtr r = new IntPtr((void*)ewl(message));
            value = Marshal.PtrToStringUni(r, (int)ewq(message));
        }
        IntPtr r2 = new IntPtr(*(int*)(void*)((byte*)d + 4u));
        GCHandle target = (GCHandle)r2;
        ((Logger)target.Target).Info(value);
    }
    /// <summary>
    /// Warn-level counterpart of blw.
    /// </summary>
    static void bly(
        CJHiLogger* d,
        QString* message
    ) {
        string value;
        if (ewp(message)) {
            value = null;
        } else {
            IntPtr r = new IntPtr((void*)ewl(message));
            value = Marshal.PtrToStringUni(r, (int)ewq(message));
        }
        IntPtr r2 = new IntPtr(*(int*)(void*)((byte*)d + 4u));
        GCHandle target = (GCHandle)r2;
        ((Logger)target.Target).Warn(value);
    }
    /// <summary>
    /// Error-level counterpart of blw.
    /// </summary>
    static void blz(
        CJHiLogger* d,
        QString* message
    ) {
        string value;
        if (ewp(message)) {
            value = null;
        } else {
            IntPtr r = new IntPtr((void*)ewl(message));
            value = Marshal.PtrToStringUni(r, (int)ewq(message));
        }
        IntPtr r2 = new IntPtr(*(int*)(void*)((byte*)d + 4u));
        GCHandle target = (GCHandle)r2;
        ((Logger)target.Target).Error(value);
    }
    /// <summary>
    /// Fatal-level counterpart of blw.
    /// </summary>
    static void bma(
        CJHiLogger* d,
        QString* message
    ) {
        string value;
        if (ewp(message)) {
            value = null;
        } else {
            IntPtr r = new IntPtr((void*)ewl(message));
            value = Marshal.PtrToStringUni(r, (int)ewq(message));
        }
        IntPtr r2 = new IntPtr(*(int*)(void*)((byte*)d + 4u));
        GCHandle target = (GCHandle)r2;
        ((Logger)target.Target).Fatal(value);
    }
    /// <summary>
    /// The bool is marshalled as a single byte so native callers read a one-byte result.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    static bool bmb(CJHiLogger* d) {
        IntPtr r = new IntPtr(*(int*)(void*)((byte*)d + 4u));
        GCHandle gCHandle = (GCHandle)r;
        return ((Logger)gCHandle.Target).IsDebugEnabled;
    }
    /// <summary>
    /// bk matches its own id bmh and otherwise defers to bl's test via bms, so its chain is bmh,
    /// bul, bup, buq, bki.
    /// </summary>
    static bool bml(bk* d, uint classId) {
        if (classId == bmh()) {
            return true;
        }
        return bms((bl*)d, classId);
    }
    /// <summary>
    /// Lists the full chain explicitly rather than calling bmt, so it must be kept in step with bms
    /// if bl's ancestors change.
    /// </summary>
    static void bmo(bk* d, av* rContainer) {
        eyb(rContainer, bmh());
        eyb(rContainer, bul());
        eyb(rContainer, bup());
        eyb(rContainer, buq());
        eyb(rContainer, bki());
        exs((CJObjectBase*)d, rContainer);
    }
    /// <summary>
    /// Tests bul, then bup, buq and bki in order, the same order bmt appends them.
    /// </summary>
    static bool bms(bl* d, uint classId) {
        if (classId == bul()) {
            return true;
        }
        return classId == bup() || classId == buq() || classId == bki() || exr((CJObjectBase*)d, classId);
    }
    static void bmt(bl* d, av* rContainer) {
        eyb(rContainer, bul());
        eyb(rContainer, bup());
        eyb(rContainer, buq());
        eyb(rContainer, bki());
        exs((CJObjectBase*)d, rContainer);
    }
    /// <summary>
    /// bm sits one level below bl in the chain: bup, then buq, then bki.
    /// </summary>
    static bool bmv(bm* d, uint classId) {
        if (classId == bup()) {
            return true;
        }
        return classId == buq() || classId == bki() || exr((CJObjectBase*)d, classId);
    }
    static void bmw(bm* d, av* rContainer) {
        eyb(rContainer, bup());
        eyb(rContainer, buq());
        eyb(rContainer, bki());
        exs((CJObjectBase*)d, rContainer);
    }
    /// <summary>
    /// bn is the shortest link: buq then the root id bki.
    /// </summary>
    static bool bmy(bn* d, uint classId) {
        if (classId == buq()) {
            return true;
        }
        return classId == bki() || exr((CJObjectBase*)d, classId);
    }
    static void bmz(bn* d, av* rContainer) {
        eyb(rContainer, buq());
        eyb(rContainer, bki());
        exs((CJObjectBase*)d, rContainer);
    }
    /// <summary>
    /// bo, bp and bq form a second chain: bur, bus, but, bki.
    /// </summary>
    static uint bna(bo* d) {
        return bur();
    }
    static bool bnb(bo* d, uint classId) {
        if (classId == bur()) {
            return true;
        }
        return classId == bus() || classId == but() || classId == bki() || exr((CJObjectBase*)d, classId);
    }
    static void bnc(bo* d, av* rContainer) {
        eyb(rContainer, bur());
        eyb(rContainer, bus());
        eyb(rContainer, but());
        eyb(rContainer, bki());
        exs((CJObjectBase*)d, rContainer);
    }
    static uint bnd(bp* d) {
        return bus();
    }
    static bool bne(bp* d, uint classId) {
        if (classId == bus()) {
            return true;
        }
        return classId == but() || classId == bki() || exr((CJObjectBase*)d, classId);
    }
    static void bnf(bp* d, av* rContainer) {
        eyb(rContainer, bus());
        eyb(rContainer, but());
        eyb(rContainer, bki());
        exs((CJObjectBase*)d, rContainer);
    }
    /// <summary>
    /// Ends the bo/bp chain; but is also an ancestor of cd and ce below.
    /// </summary>
    static bool bnh(bq* d, uint classId) {
        if (classId == but()) {
            return true;
        }
        return classId == bki() || exr((CJObjectBase*)d, classId);
    }
    static void bni(bq* d, av* rContainer) {
        eyb(rContainer, but());
        eyb(rContainer, bki());
        exs((CJObjectBase*)d, rContainer);
    }
    /// <summary>
    /// bs matches bnj or buu but not bki, so its chain skips CJObject.
    /// </summary>
    static bool bnn(bs* d, uint classId) {
        if (classId == bnj()) {
            return true;
        }
        return classId == buu() || exr((CJObjectBase*)d, classId);
    }
    static void bnq(bs* d, av* rContainer) {
        eyb(rContainer, bnj());
        eyb(rContainer, buu());
        exs((CJObjectBase*)d, rContainer);
    }
    /// <summary>
    /// Forwards a message to eya with the map level raised by one, so the next lookup searches one
    /// level further up.
    /// </summary>
    static int bnt(bs* d, CJObjectBase* rMsg, uint uMsgMapLevel) {
        return eya((CJObjectBase*)d, rMsg, uMsgMapLevel + 1u);
    }
    static bool bnv(bt* d, uint classId) {
        if (classId == buu()) {
            return true;
        }
        return exr((CJObjectBase*)d, classId);
    }
    static void bnw(bt* d, av* rContainer) {
        eyb(rContainer, buu());
        exs((CJObjectBase*)d, rContainer);
    }
    /// <summary>
    /// bu defers to bv's test through boi, so its chain is bnx, buy, bvc, bvd, bki.
    /// </summary>
    static bool bob(bu* d, uint classId) {
        if (classId == bnx()) {
            return true;
        }
        return boi((bv*)d, classId);
    }
    static void boe(bu* d, av* rContainer) {
        eyb(rContainer, bnx());
        eyb(rContainer, buy());
        eyb(rContainer, bvc());
        eyb(rContainer, bvd());
        eyb(rContainer, bki());
        exs((CJObjectBase*)d, rContainer);
    }
    static bool boi(bv* d, uint classId) {
        if (classId == buy()) {
            return true;
        }
        return classId == bvc() || classId == bvd() || classId == bki() || exr((CJObjectBase*)d, classId);
    }
    static void boj(bv* d, av* rContainer) {
        eyb(rContainer, buy());
        eyb(rContainer, bvc());
        eyb(rContainer, bvd());
        eyb(rContainer, bki());
        exs((CJObjectBase*)d, rContainer);
    }
    static bool bol(bw* d, uint classId) {
        if (classId == bvc()) {
            return true;
        }
        return classId == bvd() || classId == bki() || exr((CJObjectBase*)d, classId);
    }
    static void bom(bw* d, av* rContainer) {
        eyb(rContainer, bvc());
        eyb(rContainer, bvd());
        eyb(rContainer, bki());
        exs((CJObjectBase*)d, rContainer);
    }
    static bool boo(bx* d, uint classId) {
        if (classId == bvd()) {
            return true;
        }
        return classId == bki() || exr((CJObjectBase*)d, classId);
    }
    static void bop(bx* d, av* rContainer) {
        eyb(rContainer, bvd());
        eyb(rContainer, bki());
        exs((CJObjectBase*)d, rContainer);
    }
    /// <summary>
    /// bz defers to ca's test through bpc, giving the chain boq, bve, bvi, bvj, bki.
    /// </summary>
    static bool bou(bz* d, uint classId) {
        if (classId == boq()) {
            return true;
        }
        return bpc((ca*)d, classId);
    }
    static void box(bz* d, av* rContainer) {
        eyb(rContainer, boq());
        eyb(rContainer, bve());
        eyb(rContainer, bvi());
        eyb(rContainer, bvj());
        eyb(rContainer, bki());
        exs((CJObjectBase*)d, rContainer);
    }
    /// <summary>
    /// Like bnt but dispatches through exk on CJObject; the level is again raised by one.
    /// </summary>
    static int bpa(bz* d, CJObjectBase* rMsg, uint uMsgMapLevel) {
        return exk((CJObject*)d, rMsg, uMsgMapLevel + 1u);
    }
    static bool bpc(ca* d, uint classId) {
        if (classId == bve()) {
            return true;
        }
        return classId == bvi() || classId == bvj() || classId == bki() || exr((CJObjectBase*)d, classId);
    }
    static void bpd(ca* d, av* rContainer) {
        eyb(rContainer, bve());
        eyb(rContainer, bvi());
        eyb(rContainer, bvj());
        eyb(rContainer, bki());
        exs((CJObjectBase*)d, rContainer);
    }
    static bool bpf(cb* d, uint classId) {
        if (classId == bvi()) {
            return true;
        }
        return classId == bvj() || classId == bki() || exr((CJObjectBase*)d, classId);
    }
    static void bpg(cb* d, av* rContainer) {
        eyb(rContainer, bvi());
        eyb(rContainer, bvj());
        eyb(rContainer, bki());
        exs((CJObjectBase*)d, rContainer);
    }
    static bool bpi(cc* d, uint classId) {
        if (classId == bvj()) {
            return true;
        }
        return classId == bki() || exr((CJObjectBase*)d, classId);
    }
    static void bpj(cc* d, av* rContainer) {
        eyb(rContainer, bvj());
        eyb(rContainer, bki());
        exs((CJObjectBase*)d, rContainer);
    }
    /// <summary>
    /// cd reuses but from the bo chain, so a test for but succeeds on cd and ce as well as bo, bp
    /// and bq.
    /// </summary>
    static bool bpo(cd* d, uint classId) {
        if (classId == bpk()) {
            return true;
        }
        return classId == bvk() || classId == but() || classId == bki() || exr((CJObjectBase*)d, classId);
    }
    static void bpr(cd* d, av* rContainer) {
        eyb(rContainer, bpk());
        eyb(rContainer, bvk());
        eyb(rContainer, but());
        eyb(rContainer, bki());
        exs((CJObjectBase*)d, rContainer);
    }
    static bool bpv(ce* d, uint classId) {
        if (classId == bvk()) {
            return true;
        }
        return classId == but() || classId == bki() || exr((CJObjectBase*)d, classId);
    }
    static void bpw(ce* d, av* rContainer) {
        eyb(rContainer, bvk());
        eyb(rContainer, but());
        eyb(rContainer, bki());
        exs((CJObjectBase*)d, rContainer);
    }
    /// <summary>
    /// cf through ci form a chain bvo, bvp, bvq, bvr, bki, and each of them also has an own-id
    /// helper.
    /// </summary>
    static uint bpx(cf* d) {
        return bvo();
    }
    static bool bpy(cf* d, uint classId) {
        if (classId == bvo()) {
            return true;
        }
        // Delegates to cg's test, so a change to bqb also changes what cf accepts.
        return bqb((cg*)d, classId);
    }
    static void bpz(cf* d, av* rContainer) {
        eyb(rContainer, bvo());
        eyb(rContainer, bvp());
        eyb(rContainer, bvq());
        eyb(rContainer, bvr());
        eyb(rContainer, bki());
        exs((CJObjectBase*)d, rContainer);
    }
    static uint bqa(cg* d) {
        return bvp();
    }
    static bool bqb(cg* d, uint classId) {
        if (classId == bvp()) {
            return true;
        }
        return classId == bvq() || classId == bvr() || classId == bki() || exr((CJObjectBase*)d, classId);
    }
    static void bqc(cg* d, av* rContainer) {
        eyb(rContainer, bvp());
        eyb(rContainer, bvq());
        eyb(rContainer, bvr());
        eyb(rContainer, bki());
        exs((CJObjectBase*)d, rContainer);
    }
    static uint bqd(ch* d) {
        return bvq();
    }
    static bool bqe(ch* d, uint classId) {
        if (classId == bvq()) {
            return true;
        }
        return classId == bvr() || classId == bki() || exr((CJObjectBase*)d, classId);
    }
    static void bqf(ch* d, av* rContainer) {
        eyb(rContainer, bvq());
        eyb(rContainer, bvr());
        eyb(rContainer, bki());
        exs((CJObjectBase*)d, rContainer);
    }
    static uint bqg(ci* d) {
        return bvr();
    }
    static bool bqh(ci* d, uint classId) {
        if (classId == bvr()) {
            return true;
        }
        return classId == bki() || exr((CJObjectBase*)d, classId);
    }
    static void bqi(ci* d, av* rContainer) {
        eyb(rContainer, bvr());
        eyb(rContainer, bki());
        exs((CJObjectBase*)d, rContainer);
    }
    /// <summary>
    /// cj defers to ck through bqu, giving the chain bqj, bvs, bvw, bvx, bki.
    /// </summary>
    static bool bqn(cj* d, uint classId) {
        if (classId == bqj()) {
            return true;
        }
        return bqu((ck*)d, classId);
    }
    static void bqq(cj* d, av* rContainer) {
        eyb(rContainer, bqj());
        eyb(rContainer, bvs());
        eyb(rContainer, bvw());
        eyb(rContainer, bvx());
        eyb(rContainer, bki());
        exs((CJObjectBase*)d, rContainer);
    }
    static bool bqu(ck* d, uint classId) {
        if (classId == bvs()) {
            return true;
        }
        return classId == bvw() || classId == bvx() || classId == bki() || exr((CJObjectBase*)d, classId);
    }
    static void bqv(ck* d, av* rContainer) {
        eyb(rContainer, bvs());
        eyb(rContainer, bvw());
        eyb(rContainer, bvx());
        eyb(rContainer, bki());
        exs((CJObjectBase*)d, rContainer);
    }
    static bool bqx(cl* d, uint classId) {
        if (classId == bvw()) {
            return true;
        }
        return classId == bvx() || classId == bki() || exr((CJObjectBase*)d, classId);
    }
    static void bqy(cl* d, av* rContainer) {
        eyb(rContainer, bvw());
        eyb(rContainer, bvx());
        eyb(rContainer, bki());
        exs((CJObjectBase*)d, rContainer);
    }
    static bool bra(cm* d, uint classId) {
        if (classId == bvx()) {
            return true;
        }
        return classId == bki() || exr((CJObjectBase*)d, classId);
    }
    static void brb(cm* d, av* rContainer) {
        eyb(rContainer, bvx());
        eyb(rContainer, bki());
        exs((CJObjectBase*)d, rContainer);
    }
    /// <summary>
    /// cn tests brc, then bvy, bwc and bki in order.
    /// </summary>
    static bool brg(cn* d, uint classId) {
        if (classId == brc()) {
            return true;
        }
        return classId == bvy() || classId == bwc() || classId == bki() || exr((CJObjectBase*)d, classId);
    }
    static void brj(cn* d, av* rContainer) {
        eyb(rContainer, brc());
        eyb(rContainer, bvy());
        eyb(rContainer, bwc());
        eyb(rContainer, bki());
        exs((CJObjectBase*)d, rContainer);
    }
    static bool brn(co* d, uint classId) {
        if (classId == bvy()) {
            return true;
        }
        return classId == bwc() || classId == bki() || exr((CJObjectBase*)d, classId);
    }
    static void bro(co* d, av* rContainer) {
        eyb(rContainer, bvy());
        eyb(rContainer, bwc());
        eyb(rContainer, bki());
        exs((CJObjectBase*)d, rContainer);
    }
    /// <summary>
    /// av, the container type the collect helpers write into, has its own test: bwc, then bki, then
    /// the base.
    /// </summary>
    static bool brq(av* d, uint classId) {
        if (classId == bwc()) {
            return true;
        }
        return classId == bki() || exr((CJObjectBase*)d, classId);
    }
}
