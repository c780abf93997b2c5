internal partial class Module1
{
    /// <summary>
    /// Compares classId with den(), deo() and cdn(), left to right. Because || short-circuits, the
    /// first match returns true at once, and later getters and fyt are never called. fyt runs only
    /// when none of the three match; it gets n viewed as a CJObjectBase pointer and the same
    /// classId, and its answer becomes the result.
    /// </summary>
    internal static unsafe bool HasClassEt(ListBase *n, uint classId)
    {
        return (classId == den()) || ((classId == deo()) || ((classId == cdn()) || fyt((CJObjectBase *) n, classId)));
    }
    /// <summary>
    /// Passes the same three ids that HasClassEt tests to rContainer through fzc, in the same
    /// order, and only then hands n and the container to fyu. If an id is added to HasClassEt, add
    /// it here too, or the two lists will differ.
    /// </summary>
    internal static unsafe void WriteClassEt(ListBase *n, ClassIdContainer *rContainer)
    {
        fzc(rContainer, den());
        fzc(rContainer, deo());
        fzc(rContainer, cdn());
        fyu((CJObjectBase *) n, rContainer);
    }
    /// <summary>
    /// Same as HasClassEt without den(). A ListNodeRef therefore matches deo() and cdn() directly
    /// and leaves every other id, den() included, to fyt.
    /// </summary>
    internal static unsafe bool HasClassEu(ListNodeRef *n, uint classId)
    {
        return (classId == deo()) || ((classId == cdn()) || fyt((CJObjectBase *) n, classId));
    }
    /// <summary>
    /// Writes deo() then cdn() before fyu, which is the list HasClassEu tests.
    /// </summary>
    internal static unsafe void WriteClassEu(ListNodeRef *n, ClassIdContainer *rContainer)
    {
        fzc(rContainer, deo());
        fzc(rContainer, cdn());
        fyu((CJObjectBase *) n, rContainer);
    }
    /// <summary>
    /// Checks four ids directly: ctn(), dep(), ddh(), cdn(). HasClassEw tests this list minus
    /// ctn(), so every id matched here except ctn() is also matched directly by HasClassEw.
    /// </summary>
    internal static unsafe bool HasClassEv(MapNode *n, uint classId)
    {
        return (classId == ctn()) || ((classId == dep()) || ((classId == ddh()) || ((classId == cdn()) || fyt((CJObjectBase *) n, classId))));
    }
    /// <summary>
    /// Writes the four ids in the order HasClassEv tests them; fyu is called only after all four
    /// fzc calls.
    /// </summary>
    internal static unsafe void WriteClassEv(MapNode *n, ClassIdContainer *rContainer)
    {
        fzc(rContainer, ctn());
        fzc(rContainer, dep());
        fzc(rContainer, ddh());
        fzc(rContainer, cdn());
        fyu((CJObjectBase *) n, rContainer);
    }
    /// <summary>
    /// Tests dep(), ddh() and cdn() in that order, then falls back to fyt, the tail of HasClassEv's
    /// list.
    /// </summary>
    internal static unsafe bool HasClassEw(SequenceHolder *n, uint classId)
    {
        return (classId == dep()) || ((classId == ddh()) || ((classId == cdn()) || fyt((CJObjectBase *) n, classId)));
    }
    internal static unsafe void WriteClassEw(SequenceHolder *n, ClassIdContainer *rContainer)
    {
        fzc(rContainer, dep());
        fzc(rContainer, ddh());
        fzc(rContainer, cdn());
        fyu((CJObjectBase *) n, rContainer);
    }
    /// <summary>
    /// Returns det(), the id HasClassEx compares first. When det() yields the same value both
    /// times, passing this result back to HasClassEx matches on its first comparison and never
    /// reaches HasClassEy.
    /// </summary>
    internal static unsafe uint GetClassIdEx(SequenceNode *n)
    {
        return det();
    }
    /// <summary>
    /// Only det() is tested here. Any other id goes to HasClassEy, with n cast to a SequenceBase
    /// pointer, which checks deu(), dev(), dew(), cdn() and finally fyt. Example: for classId equal
    /// to dev(), the det() test fails, HasClassEy is entered, deu() fails and dev() matches, so the
    /// result is true.
    /// </summary>
    internal static unsafe bool HasClassEx(SequenceNode *n, uint classId)
    {
        return (classId == det()) || HasClassEy((SequenceBase *) n, classId);
    }
    /// <summary>
    /// Does not call WriteClassEy. It writes det() followed by HasClassEy's four ids inline, so the
    /// container gets the same five ids, in the same order, that HasClassEx reaches. Any change to
    /// HasClassEy's list has to be repeated here.
    /// </summary>
    internal static unsafe void WriteClassEx(SequenceNode *n, ClassIdContainer *rContainer)
    {
        fzc(rContainer, det());
        fzc(rContainer, deu());
        fzc(rContainer, dev());
        fzc(rContainer, dew());
        fzc(rContainer, cdn());
        fyu((CJObjectBase *) n, rContainer);
    }
    /// <summary>
    /// Returns deu(), the first id HasClassEy compares.
    /// </summary>
    internal static unsafe uint GetClassIdEy(SequenceBase *n)
    {
        return deu();
    }
    /// <summary>
    /// Starts a chain of shrinking lists. This method tests deu(), dev(), dew() and cdn().
    /// HasClassEz drops deu(), and HasClassFa drops dev() as well. Every level still ends with
    /// cdn() and then fyt.
    /// </summary>
    internal static unsafe bool HasClassEy(SequenceBase *n, uint classId)
    {
        return (classId == deu()) || ((classId == dev()) || ((classId == dew()) || ((classId == cdn()) || fyt((CJObjectBase *) n, classId))));
    }
    /// <summary>
    /// Same ids and order as HasClassEy, followed by fyu.
    /// </summary>
    internal static unsafe void WriteClassEy(SequenceBase *n, ClassIdContainer *rContainer)
    {
        fzc(rContainer, deu());
        fzc(rContainer, dev());
        fzc(rContainer, dew());
        fzc(rContainer, cdn());
        fyu((CJObjectBase *) n, rContainer);
    }
    /// <summary>
    /// Returns dev(), the first id of HasClassEz and the second of HasClassEy.
    /// </summary>
    internal static unsafe uint GetClassIdEz(SequenceCore *n)
    {
        return dev();
    }
    internal static unsafe bool HasClassEz(SequenceCore *n, uint classId)
    {
        return (classId == dev()) || ((classId == dew()) || ((classId == cdn()) || fyt((CJObjectBase *) n, classId)));
    }
    /// <summary>
    /// Writes dev(), dew() and cdn(), the tail of WriteClassEy's list.
    /// </summary>
    internal static unsafe void WriteClassEz(SequenceCore *n, ClassIdContainer *rContainer)
    {
        fzc(rContainer, dev());
        fzc(rContainer, dew());
        fzc(rContainer, cdn());
        fyu((CJObjectBase *) n, rContainer);
    }
    /// <summary>
    /// Returns dew(), which HasClassFa, HasClassEz and HasClassEy all accept directly.
    /// </summary>
    internal static unsafe uint GetClassIdFa(OwnerFa *n)
    {
        return dew();
    }
    internal static unsafe bool HasClassFa(OwnerFa *n, uint classId)
    {
        return (classId == dew()) || ((classId == cdn()) || fyt((CJObjectBase *) n, classId));
    }
    internal static unsafe void WriteClassFa(OwnerFa *n, ClassIdContainer *rContainer)
    {
        fzc(rContainer, dew());
        fzc(rContainer, cdn());
        fyu((CJObjectBase *) n, rContainer);
    }
    /// <summary>
    /// Splits the same way as HasClassEx: cum() is checked here, and every other id goes to
    /// HasClassFc through a cast of n to a FlagsHolderD pointer.
    /// </summary>
    internal static unsafe bool HasClassFb(MapNodeAlloc *n, uint classId)
    {
        return (classId == cum()) || HasClassFc((FlagsHolderD *) n, classId);
    }
    /// <summary>
    /// Writes cum() and then WriteClassFc's four ids inline, giving five ids in the order
    /// HasClassFb effectively tests them.
    /// </summary>
    internal static unsafe void WriteClassFb(MapNodeAlloc *n, ClassIdContainer *rContainer)
    {
        fzc(rContainer, cum());
        fzc(rContainer, dex());
        fzc(rContainer, dfb());
        fzc(rContainer, dfc());
        fzc(rContainer, cdn());
        fyu((CJObjectBase *) n, rContainer);
    }
    /// <summary>
    /// Begins the chain dex(), dfb(), dfc(), cdn(). HasClassFd drops dex(), and HasClassFe keeps
    /// only dfc() and cdn(). All three fall back to fyt.
    /// </summary>
    internal static unsafe bool HasClassFc(FlagsHolderD *n, uint classId)
    {
        return (classId == dex()) || ((classId == dfb()) || ((classId == dfc()) || ((classId == cdn()) || fyt((CJObjectBase *) n, classId))));
    }
    internal static unsafe void WriteClassFc(FlagsHolderD *n, ClassIdContainer *rContainer)
    {
        fzc(rContainer, dex());
        fzc(rContainer, dfb());
        fzc(rContainer, dfc());
        fzc(rContainer, cdn());
        fyu((CJObjectBase *) n, rContainer);
    }
    /// <summary>
    /// Tail of HasClassFc's list, starting at dfb().
    /// </summary>
    internal static unsafe bool HasClassFd(MapCore *n, uint classId)
    {
        return (classId == dfb()) || ((classId == dfc()) || ((classId == cdn()) || fyt((CJObjectBase *) n, classId)));
    }
    internal static unsafe void WriteClassFd(MapCore *n, ClassIdContainer *rContainer)
    {
        fzc(rContainer, dfb());
        fzc(rContainer, dfc());
        fzc(rContainer, cdn());
        fyu((CJObjectBase *) n, rContainer);
    }
    /// <summary>
    /// Shortest list of the chain: only dfc() and cdn() are matched directly.
    /// </summary>
    internal static unsafe bool HasClassFe(MapOwner *n, uint classId)
    {
        return (classId == dfc()) || ((classId == cdn()) || fyt((CJObjectBase *) n, classId));
    }
    internal static unsafe void WriteClassFe(MapOwner *n, ClassIdContainer *rContainer)
    {
        fzc(rContainer, dfc());
        fzc(rContainer, cdn());
        fyu((CJObjectBase *) n, rContainer);
    }
    /// <summary>
    /// Spells out all four ids, with no delegation: cvf(), dfd(), dfh(), cdn(). HasClassFg and
    /// HasClassCf then drop one leading id each.
    /// </summary>
    internal static unsafe bool HasClassFf(RecordFf *n, uint classId)
    {
        return (classId == cvf()) || ((classId == dfd()) || ((classId == dfh()) || ((classId == cdn()) || fyt((CJObjectBase *) n, classId))));
    }
    internal static unsafe void WriteClassFf(RecordFf *n, ClassIdContainer *rContainer)
    {
        fzc(rContainer, cvf());
        fzc(rContainer, dfd());
        fzc(rContainer, dfh());
        fzc(rContainer, cdn());
        fyu((CJObjectBase *) n, rContainer);
    }
    internal static unsafe bool HasClassFg(SetCore *n, uint classId)
    {
        return (classId == dfd()) || ((classId == dfh()) || ((classId == cdn()) || fyt((CJObjectBase *) n, classId)));
    }
    internal static unsafe void WriteClassFg(SetCore *n, ClassIdContainer *rContainer)
    {
        fzc(rContainer, dfd());
        fzc(rContainer, dfh());
        fzc(rContainer, cdn());
        fyu((CJObjectBase *) n, rContainer);
    }
    /// <summary>
    /// Here a ClassIdContainer is the object being tested, not the rContainer that the Write
    /// methods fill. It matches dfh() and cdn() directly.
    /// </summary>
    internal static unsafe bool HasClassCf(ClassIdContainer *n, uint classId)
    {
        return (classId == dfh()) || ((classId == cdn()) || fyt((CJObjectBase *) n, classId));
    }
    /// <summary>
    /// n is passed only to fyu, while the ids go into rContainer. The two pointers play different
    /// roles even though they have the same type.
    /// </summary>
    internal static unsafe void WriteClassCf(ClassIdContainer *n, ClassIdContainer *rContainer)
    {
        fzc(rContainer, dfh());
        fzc(rContainer, cdn());
        fyu((CJObjectBase *) n, rContainer);
    }
    /// <summary>
    /// Checks cvv() here and passes every other id to HasClassFi through a cast to a FlagsHolderE
    /// pointer.
    /// </summary>
    internal static unsafe bool HasClassFh(PluginListAlloc *n, uint classId)
    {
        return (classId == cvv()) || HasClassFi((FlagsHolderE *) n, classId);
    }
    /// <summary>
    /// Writes cvv() followed by WriteClassFi's four ids inline, matching the combined HasClassFh
    /// and HasClassFi order.
    /// </summary>
    internal static unsafe void WriteClassFh(PluginListAlloc *n, ClassIdContainer *rContainer)
    {
        fzc(rContainer, cvv());
        fzc(rContainer, dfi());
        fzc(rContainer, dfm());
        fzc(rContainer, dfn());
        fzc(rContainer, cdn());
        fyu((CJObjectBase *) n, rContainer);
    }
    /// <summary>
    /// Forwards to fxo with n as a CJObject pointer, rMsg unchanged and the level raised by one, so
    /// a level of 0 arrives as 1. The addition is on uint, so in the default unchecked context
    /// uint.MaxValue wraps to 0.
    /// </summary>
    internal static unsafe int DispatchMessageFh(PluginListAlloc *n, CJObjectBase *rMsg, uint uMsgMapLevel)
    {
        return fxo((CJObject *) n, rMsg, uMsgMapLevel + 1u);
    }
    /// <summary>
    /// Begins the chain dfi(), dfm(), dfn(), cdn(). HasClassFj and HasClassFk each drop one leading
    /// id.
    /// </summary>
    internal static unsafe bool HasClassFi(FlagsHolderE *n, uint classId)
    {
        return (classId == dfi()) || ((classId == dfm()) || ((classId == dfn()) || ((classId == cdn()) || fyt((CJObjectBase *) n, classId))));
    }
    internal static unsafe void WriteClassFi(FlagsHolderE *n, ClassIdContainer *rContainer)
    {
        fzc(rContainer, dfi());
        fzc(rContainer, dfm());
        fzc(rContainer, dfn());
        fzc(rContainer, cdn());
        fyu((CJObjectBase *) n, rContainer);
    }
    internal static unsafe bool HasClassFj(PluginListCore *n, uint classId)
    {
        return (classId == dfm()) || ((classId == dfn()) || ((classId == cdn()) || fyt((CJObjectBase *) n, classId)));
    }
    internal static unsafe void WriteClassFj(PluginListCore *n, ClassIdContainer *rContainer)
    {
        fzc(rContainer, dfm());
        fzc(rContainer, dfn());
        fzc(rContainer, cdn());
        fyu((CJObjectBase *) n, rContainer);
    }
    internal static unsafe bool HasClassFk(OwnerFk *n, uint classId)
    {
        return (classId == dfn()) || ((classId == cdn()) || fyt((CJObjectBase *) n, classId));
    }
    internal static unsafe void WriteClassFk(OwnerFk *n, ClassIdContainer *rContainer)
    {
        fzc(rContainer, dfn());
        fzc(rContainer, cdn());
        fyu((CJObjectBase *) n, rContainer);
    }
    /// <summary>
    /// Returns dfo(), the first id HasClassFx compares.
    /// </summary>
    internal static unsafe uint GetClassIdFx(PluginTableHandle *n)
    {
        return dfo();
    }
    /// <summary>
    /// This pair does not test cdn(). HasClassFx checks dfo() and dfp() before fyt, and dfp() is
    /// what GetClassIdFy returns, so a PluginTableHandle directly accepts the id reported for a
    /// PluginTable.
    /// </summary>
    internal static unsafe bool HasClassFx(PluginTableHandle *n, uint classId)
    {
        return (classId == dfo()) || ((classId == dfp()) || fyt((CJObjectBase *) n, classId));
    }
    internal static unsafe void WriteClassFx(PluginTableHandle *n, ClassIdContainer *rContainer)
    {
        fzc(rContainer, dfo());
        fzc(rContainer, dfp());
        fyu((CJObjectBase *) n, rContainer);
    }
    internal static unsafe uint GetClassIdFy(PluginTable *n)
    {
        return dfp();
    }
    internal static unsafe bool HasClassFy(PluginTable *n, uint classId)
    {
        return (classId == dfp()) || fyt((CJObjectBase *) n, classId);
    }
    /// <summary>
    /// Writes only dfp() before fyu, with no cdn(), matching HasClassFy.
    /// </summary>
    internal static unsafe void WriteClassFy(PluginTable *n, ClassIdContainer *rContainer)
    {
        fzc(rContainer, dfp());
        fyu((CJObjectBase *) n, rContainer);
    }
    /// <summary>
    /// Checks cwv() here and passes every other id to HasClassGa through a cast to a FlagsHolderF
    /// pointer.
    /// </summary>
    internal static unsafe bool HasClassFz(RecordFz *n, uint classId)
    {
        return (classId == cwv()) || HasClassGa((FlagsHolderF *) n, classId);
    }
    internal static unsafe void WriteClassFz(RecordFz *n, ClassIdContainer *rContainer)
    {
        fzc(rContainer, cwv());
        fzc(rContainer, dfq());
        fzc(rContainer, dfu());
        fzc(rContainer, dfv());
        fzc(rContainer, cdn());
        fyu((CJObjectBase *) n, rContainer);
    }
    /// <summary>
    /// Begins the chain dfq(), dfu(), dfv(), cdn(). HasClassGb and HasClassGc each drop one leading
    /// id.
    /// </summary>
    internal static unsafe bool HasClassGa(FlagsHolderF *n, uint classId)
    {
        return (classId == dfq()) || ((classId == dfu()) || ((classId == dfv()) || ((classId == cdn()) || fyt((CJObjectBase *) n, classId))));
    }
    internal static unsafe void WriteClassGa(FlagsHolderF *n, ClassIdContainer *rContainer)
    {
        fzc(rContainer, dfq());
        fzc(rContainer, dfu());
        fzc(rContainer, dfv());
        fzc(rContainer, cdn());
        fyu((CJObjectBase *) n, rContainer);
    }
    internal static unsafe bool HasClassGb(TranslatorCore *n, uint classId)
    {
        return (classId == dfu()) || ((classId == dfv()) || ((classId == cdn()) || fyt((CJObjectBase *) n, classId)));
    }
    internal static unsafe void WriteClassGb(TranslatorCore *n, ClassIdContainer *rContainer)
    {
        fzc(rContainer, dfu());
        fzc(rContainer, dfv());
        fzc(rContainer, cdn());
        fyu((CJObjectBase *) n, rContainer);
    }
    internal static unsafe bool HasClassGc(OwnerGc *n, uint classId)
    {
        return (classId == dfv()) || ((classId == cdn()) || fyt((CJObjectBase *) n, classId));
    }
    internal static unsafe void WriteClassGc(OwnerGc *n, ClassIdContainer *rContainer)
    {
        fzc(rContainer, dfv());
        fzc(rContainer, cdn());
        fyu((CJObjectBase *) n, rContainer);
    }
    /// <summary>
    /// A two-id pair without cdn(). HasClassGs accepts cxo() and dfw(), and HasClassGt accepts only
    /// dfw(); both then fall back to fyt.
    /// </summary>
    internal static unsafe bool HasClassGs(CtrlSmartPtr *n, uint classId)
    {
        return (classId == cxo()) || ((classId == dfw()) || fyt((CJObjectBase *) n, classId));
    }
    internal static unsafe void WriteClassGs(CtrlSmartPtr *n, ClassIdContainer *rContainer)
    {
        fzc(rContainer, cxo());
        fzc(rContainer, dfw());
        fyu((CJObjectBase *) n, rContainer);
    }
    internal static unsafe bool HasClassGt(CtrlObjectPtr *n, uint classId)
    {
        return (classId == dfw()) || fyt((CJObjectBase *) n, classId);
    }
    internal static unsafe void WriteClassGt(CtrlObjectPtr *n, ClassIdContainer *rContainer)
    {
        fzc(rContainer, dfw());
        fyu((CJObjectBase *) n, rContainer);
    }
    /// <summary>
    /// Checks cyb() here and passes every other id to HasClassGv through a cast to a FlagsHolderG
    /// pointer.
    /// </summary>
    internal static unsafe bool HasClassGu(CtrlAlloc *n, uint classId)
    {
        return (classId == cyb()) || HasClassGv((FlagsHolderG *) n, classId);
    }
    internal static unsafe void WriteClassGu(CtrlAlloc *n, ClassIdContainer *rContainer)
    {
        fzc(rContainer, cyb());
        fzc(rContainer, dga());
        fzc(rContainer, dge());
        fzc(rContainer, dgf());
        fzc(rContainer, cdn());
        fyu((CJObjectBase *) n, rContainer);
    }
    /// <summary>
    /// Same forwarding as DispatchMessageFh: fxo receives the level plus one.
    /// </summary>
    internal static unsafe int DispatchMessageGu(CtrlAlloc *n, CJObjectBase *rMsg, uint uMsgMapLevel)
    {
        return fxo((CJObject *) n, rMsg, uMsgMapLevel + 1u);
    }
    /// <summary>
    /// Begins the chain dga(), dge(), dgf(), cdn(). HasClassGw and HasClassGx each drop one leading
    /// id.
    /// </summary>
    internal static unsafe bool HasClassGv(FlagsHolderG *n, uint classId)
    {
        return (classId == dga()) || ((classId == dge()) || ((classId == dgf()) || ((classId == cdn()) || fyt((CJObjectBase *) n, classId))));
    }
    internal static unsafe void WriteClassGv(FlagsHolderG *n, ClassIdContainer *rContainer)
    {
        fzc(rContainer, dga());
        fzc(rContainer, dge());
        fzc(rContainer, dgf());
        fzc(rContainer, cdn());
        fyu((CJObjectBase *) n, rContainer);
    }
    internal static unsafe bool HasClassGw(CtrlCore *n, uint classId)
    {
        return (classId == dge()) || ((classId == dgf()) || ((classId == cdn()) || fyt((CJObjectBase *) n, classId)));
    }
    internal static unsafe void WriteClassGw(CtrlCore *n, ClassIdContainer *rContainer)
    {
        fzc(rContainer, dge());
        fzc(rContainer, dgf());
        fzc(rContainer, cdn());
        fyu((CJObjectBase *) n, rContainer);
    }
    internal static unsafe bool HasClassGx(CtrlOwner *n, uint classId)
    {
        return (classId == dgf()) || ((classId == cdn()) || fyt((CJObjectBase *) n, classId));
    }
    internal static unsafe void WriteClassGx(CtrlOwner *n, ClassIdContainer *rContainer)
    {
        fzc(rContainer, dgf());
        fzc(rContainer, cdn());
        fyu((CJObjectBase *) n, rContainer);
    }
    /// <summary>
    /// Copies three doubles from V into n at byte offsets 0, 8 and 16, 24 bytes in all. Neither
    /// pointer is checked, so both must address at least 24 valid bytes. Each value is copied on
    /// its own, so when n equals V every slot is simply rewritten with itself.
    /// </summary>
    internal static unsafe TordaDex.Geometry.Vector3D *CopyDb(TordaDex.Geometry.Vector3D *n, TordaDex.Geometry.Vector3D *V)
    {
        (*((double *) n)) = (*((double *) V));
        (*((double *) ((byte *) n + 8))) = (*((double *) ((byte *) V + 8)));
        (*((double *) ((byte *) n + 16))) = (*((double *) ((byte *) V + 16)));
        // Returns the destination rather than V, so the call can be chained.
        return n;
    }
    internal static unsafe void ClearGy(TordaDex.Geometry.GeometryGroup *n)
    {
    }
    /// <summary>
    /// Copies two doubles at byte offsets 0 and 8, 16 bytes, from V into n, then returns n.
    /// </summary>
    internal static unsafe TordaDex.Geometry.Vector2D *CopyCz(TordaDex.Geometry.Vector2D *n, TordaDex.Geometry.Vector2D *V)
    {
        (*((double *) n)) = (*((double *) V));
        (*((double *) ((byte *) n + 8))) = (*((double *) ((byte *) V + 8)));
        return n;
    }
    /// <summary>
    /// Copies three floats at byte offsets 4 apart (0, 4, 8), 12 bytes, float to float, so no
    /// precision is lost. Returns the destination n.
    /// </summary>
    internal static unsafe TordaDex.Geometry.Vector3F *CopyDd(TordaDex.Geometry.Vector3F *n, TordaDex.Geometry.Vector3F *V)
    {
        (*((float *) n)) = (*((float *) V));
        (*((float *) ((byte *) n + 4))) = (*((float *) ((byte *) V + 4)));
        (*((float *) ((byte *) n + 8))) = (*((float *) ((byte *) V + 8)));
        return n;
    }
    internal static unsafe void ClearHn(TordaDex.Geometry.GeometryNode *n)
    {
    }
    /// <summary>
    /// Checks cza() here and passes every other id to HasClassHy through a cast to a FlagsHolderH
    /// pointer.
    /// </summary>
    internal static unsafe bool HasClassHx(ActionAlloc *n, uint classId)
    {
        return (classId == cza()) || HasClassHy((FlagsHolderH *) n, classId);
    }
    /// <summary>
    /// Writes cza() followed by WriteClassHy's four ids inline, in the same order the checks reach
    /// them.
    /// </summary>
    internal static unsafe void WriteClassHx(ActionAlloc *n, ClassIdContainer *rContainer)
    {
        fzc(rContainer, cza());
        fzc(rContainer, dgk());
        fzc(rContainer, dgo());
        fzc(rContainer, dgp());
        fzc(rContainer, cdn());
        fyu((CJObjectBase *) n, rContainer);
    }
    /// <summary>
    /// Same forwarding as DispatchMessageFh, with the message-map level raised by one.
    /// </summary>
    internal static unsafe int DispatchMessageHx(ActionAlloc *n, CJObjectBase *rMsg, uint uMsgMapLevel)
    {
        return fxo((CJObject *) n, rMsg, uMsgMapLevel + 1u);
    }
    /// <summary>
    /// Begins the chain dgk(), dgo(), dgp(), cdn(). HasClassHz and HasClassIa each drop one leading
    /// id.
    /// </summary>
    internal static unsafe bool HasClassHy(FlagsHolderH *n, uint classId)
    {
        return (classId == dgk()) || ((classId == dgo()) || ((classId == dgp()) || ((classId == cdn()) || fyt((CJObjectBase *) n, classId))));
    }
    internal static unsafe void WriteClassHy(FlagsHolderH *n, ClassIdContainer *rContainer)
    {
        fzc(rContainer, dgk());
        fzc(rContainer, dgo());
        fzc(rContainer, dgp());
        fzc(rContainer, cdn());
        fyu((CJObjectBase *) n, rContainer);
    }
    internal static unsafe bool HasClassHz(ActionCore *n, uint classId)
    {
        return (classId == dgo()) || ((classId == dgp()) || ((classId == cdn()) || fyt((CJObjectBase *) n, classId)));
    }
    internal static unsafe void WriteClassHz(ActionCore *n, ClassIdContainer *rContainer)
    {
        fzc(rContainer, dgo());
        fzc(rContainer, dgp());
        fzc(rContainer, cdn());
        fyu((CJObjectBase *) n, rContainer);
    }
    internal static unsafe bool HasClassIa(ActionOwner *n, uint classId)
    {
        return (classId == dgp()) || ((classId == cdn()) || fyt((CJObjectBase *) n, classId));
    }
    internal static unsafe void WriteClassIa(ActionOwner *n, ClassIdContainer *rContainer)
    {
        fzc(rContainer, dgp());
        fzc(rContainer, cdn());
        fyu((CJObjectBase *) n, rContainer);
    }
    /// <summary>
    /// Accepts czu() and ddi() directly, with no cdn(), then falls back to fyt.
    /// </summary>
    internal static unsafe bool HasClassIb(ObjectSmartPtr *n, uint classId)
    {
        return (classId == czu()) || ((classId == ddi()) || fyt((CJObjectBase *) n, classId));
    }
    internal static unsafe void WriteClassIb(ObjectSmartPtr *n, ClassIdContainer *rContainer)
    {
        fzc(rContainer, czu());
        fzc(rContainer, ddi());
        fyu((CJObjectBase *) n, rContainer);
    }
    /// <summary>
    /// Starts a pair: GetClassIdIg returns dgq(), and HasClassIg accepts dgq() and dgr(). dgr() is
    /// the id GetClassIdIh returns, so a DataProviderRef also matches the DataProviderCbRef id
    /// directly.
    /// </summary>
    internal static unsafe uint GetClassIdIg(DataProviderRef *n)
    {
        return dgq();
    }
    internal static unsafe bool HasClassIg(DataProviderRef *n, uint classId)
    {
        return (classId == dgq()) || ((classId == dgr()) || fyt((CJObjectBase *) n, classId));
    }
    internal static unsafe void WriteClassIg(DataProviderRef *n, ClassIdContainer *rContainer)
    {
        fzc(rContainer, dgq());
        fzc(rContainer, dgr());
        fyu((CJObjectBase *) n, rContainer);
    }
    internal static unsafe uint GetClassIdIh(DataProviderCbRef *n)
    {
        return dgr();
    }
    /// <summary>
    /// Accepts only its own id, dgr(), before fyt.
    /// </summary>
    internal static unsafe bool HasClassIh(DataProviderCbRef *n, uint classId)
    {
        return (classId == dgr()) || fyt((CJObjectBase *) n, classId);
    }
    internal static unsafe void WriteClassIh(DataProviderCbRef *n, ClassIdContainer *rContainer)
    {
        fzc(rContainer, dgr());
        fyu((CJObjectBase *) n, rContainer);
    }
    /// <summary>
    /// Same shape as the Ig/Ih pair: HasClassIi accepts dgs() and dgt(), and dgt() is what
    /// GetClassIdIj returns.
    /// </summary>
    internal static unsafe uint GetClassIdIi(CaptionRef *n)
    {
        return dgs();
    }
    internal static unsafe bool HasClassIi(CaptionRef *n, uint classId)
    {
        return (classId == dgs()) || ((classId == dgt()) || fyt((CJObjectBase *) n, classId));
    }
    internal static unsafe void WriteClassIi(CaptionRef *n, ClassIdContainer *rContainer)
    {
        fzc(rContainer, dgs());
        fzc(rContainer, dgt());
        fyu((CJObjectBase *) n, rContainer);
    }
    internal static unsafe uint GetClassIdIj(CaptionHolder *n)
    {
        return dgt();
    }
    internal static unsafe bool HasClassIj(CaptionHolder *n, uint classId)
    {
        return (classId == dgt()) || fyt((CJObjectBase *) n, classId);
    }
    internal static unsafe void WriteClassIj(CaptionHolder *n, ClassIdContainer *rContainer)
    {
        fzc(rContainer, dgt());
        fyu((CJObjectBase *) n, rContainer);
    }
    /// <summary>
    /// Same shape again: HasClassIk accepts dgu() and dgv(), and dgv() is GetClassIdIl's result.
    /// </summary>
    internal static unsafe uint GetClassIdIk(FindingRef *n)
    {
        return dgu();
    }
    internal static unsafe bool HasClassIk(FindingRef *n, uint classId)
    {
        return (classId == dgu()) || ((classId == dgv()) || fyt((CJObjectBase *) n, classId));
    }
    internal static unsafe void WriteClassIk(FindingRef *n, ClassIdContainer *rContainer)
    {
        fzc(rContainer, dgu());
        fzc(rContainer, dgv());
        fyu((CJObjectBase *) n, rContainer);
    }
    internal static unsafe uint GetClassIdIl(FindingHolder *n)
    {
        return dgv();
    }
    internal static unsafe bool HasClassIl(FindingHolder *n, uint classId)
    {
        return (classId == dgv()) || fyt((CJObjectBase *) n, classId);
    }
    internal static unsafe void WriteClassIl(FindingHolder *n, ClassIdContainer *rContainer)
    {
        fzc(rContainer, dgv());
        fyu((CJObjectBase *) n, rContainer);
    }
    /// <summary>
    /// Returns dgw(). HasClassIm then accepts dgw() and dgv(), and dgv() is the id GetClassIdIl
    /// returns and the same second id HasClassIk uses.
    /// </summary>
    internal static unsafe uint GetClassIdIm(FindingListRef *n)
    {
        return dgw();
    }
    internal static unsafe bool HasClassIm(FindingListRef *n, uint classId)
    {
        return (classId == dgw()) || ((classId == dgv()) || fyt((CJObjectBase *) n, classId));
    }
    /// <summary>
    /// Writes dgw() then dgv(), the ids HasClassIm tests, before fyu.
    /// </summary>
    internal static unsafe void WriteClassIm(FindingListRef *n, ClassIdContainer *rContainer)
    {
        fzc(rContainer, dgw());
        fzc(rContainer, dgv());
        fyu((CJObjectBase *) n, rContainer);
    }
    /// <summary>
    /// Returns dgx(), an id that none of the HasClass methods above compare against.
    /// </summary>
    internal static unsafe uint GetClassIdIo(FamilyOneHandle *n)
    {
        return dgx();
    }
}
