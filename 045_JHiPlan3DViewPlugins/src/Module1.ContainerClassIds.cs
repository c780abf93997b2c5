/*
 * Answers run-time type questions for objects reached through raw pointers. For each type, an
 * IsKindOf method tests whether a class id belongs to that type or to one of its ancestors, and a
 * matching WriteClassIds method appends the same ids to a ClassIdCollection, most-derived first.
 * Ancestor ids are either listed inline or reached by casting the pointer and calling the next
 * IsKindOf in the chain. Each IsKindOf and WriteClassIds ends by handing the object to the shared
 * BaseIsKindOf or BaseWriteClassIds. A few DispatchMessage methods forward a message to a shared
 * dispatcher with the map level raised by one.
 */
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{

    /// <summary>
    /// Accepts the object's own class id or the root id. Any other id falls through to
    /// BaseIsKindOf, which runs only when both comparisons fail because || short-circuits. The
    /// attribute marshals the bool as a single byte if the method is exposed to native callers.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsKindOfLevel1(ObjectLevel1* a, uint classId)
    {
        // The exact-match test comes first, so a query for the object's own id returns true
        // without reaching the base check. On that path the pointer a is never used.
        if (classId == ObjectLevel1ClassId())
            return true;
        return (classId == RootClassId() || BaseIsKindOf((CJObjectBase*)a, classId));
    }

    /// <summary>
    /// Writes exactly the ids that IsKindOfLevel1 accepts before its base call, so the two methods
    /// must be edited together. For an ObjectLevel1 the collection receives ObjectLevel1's id, then
    /// the root id, then whatever BaseWriteClassIds appends.
    /// </summary>
    internal static void WriteClassIdsLevel1(ObjectLevel1* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, ObjectLevel1ClassId());
        AddClassId(rContainer, RootClassId());
        // The base ids are appended last, which keeps the collection ordered from most-derived to
        // least-derived. The pointer cast only reinterprets the address; nothing is checked or
        // converted.
        BaseWriteClassIds((CJObjectBase*)a, rContainer);
    }

    /// <summary>
    /// This type repeats its ancestors' ids (ObjectLevel3, ObjectLevel4, root) inline instead of
    /// calling IsKindOfLevel3. Adding an ancestor to that chain therefore means editing this list
    /// as well. Example: a classId equal to ObjectLevel4ClassId() fails the BlockGe test and the
    /// ObjectLevel3 test, then matches ObjectLevel4 and returns true without calling BaseIsKindOf.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsKindOfLevel2(BlockGe* a, uint classId)
    {
        if (classId == BlockGeClassId())
            return true;
        return (classId == ObjectLevel3ClassId() || classId == ObjectLevel4ClassId() || classId == RootClassId() || BaseIsKindOf((CJObjectBase*)a, classId));
    }

    /// <summary>
    /// Mirrors IsKindOfLevel2. Four ids are added in the order BlockGe, ObjectLevel3, ObjectLevel4,
    /// root, and then the base contributes its own.
    /// </summary>
    internal static void WriteClassIdsLevel2(BlockGe* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, BlockGeClassId());
        AddClassId(rContainer, ObjectLevel3ClassId());
        AddClassId(rContainer, ObjectLevel4ClassId());
        AddClassId(rContainer, RootClassId());
        BaseWriteClassIds((CJObjectBase*)a, rContainer);
    }

    /// <summary>
    /// Accepts the same ids as IsKindOfLevel2 except BlockGe's. A BlockGe therefore answers true
    /// for every id an ObjectLevel3 answers true for, plus one more.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsKindOfLevel3(ObjectLevel3* a, uint classId)
    {
        if (classId == ObjectLevel3ClassId())
            return true;
        return (classId == ObjectLevel4ClassId() || classId == RootClassId() || BaseIsKindOf((CJObjectBase*)a, classId));
    }

    /// <summary>
    /// Keeps the same three ids, in the same order, that IsKindOfLevel3 compares against.
    /// </summary>
    internal static void WriteClassIdsLevel3(ObjectLevel3* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, ObjectLevel3ClassId());
        AddClassId(rContainer, ObjectLevel4ClassId());
        AddClassId(rContainer, RootClassId());
        BaseWriteClassIds((CJObjectBase*)a, rContainer);
    }

    /// <summary>
    /// This is the shortest type in its chain: only its own id and the root id are tested before
    /// the base.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsKindOfLevel4(ObjectLevel4* a, uint classId)
    {
        if (classId == ObjectLevel4ClassId())
            return true;
        return (classId == RootClassId() || BaseIsKindOf((CJObjectBase*)a, classId));
    }

    internal static void WriteClassIdsLevel4(ObjectLevel4* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, ObjectLevel4ClassId());
        AddClassId(rContainer, RootClassId());
        BaseWriteClassIds((CJObjectBase*)a, rContainer);
    }

    /// <summary>
    /// Tests BlockGh, LiVectorView, LiVectorViewBase and root inline. IsKindOfLevel6 tests the same
    /// set minus BlockGh, so the two lists must stay in step.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsKindOfLevel5(BlockGh* a, uint classId)
    {
        if (classId == BlockGhClassId())
            return true;
        return (classId == LiVectorViewClassId() || classId == LiVectorViewBaseClassId() || classId == RootClassId() || BaseIsKindOf((CJObjectBase*)a, classId));
    }

    /// <summary>
    /// Adds the same four ids that IsKindOfLevel5 tests, most-derived first, then lets the base
    /// append.
    /// </summary>
    internal static void WriteClassIdsLevel5(BlockGh* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, BlockGhClassId());
        AddClassId(rContainer, LiVectorViewClassId());
        AddClassId(rContainer, LiVectorViewBaseClassId());
        AddClassId(rContainer, RootClassId());
        BaseWriteClassIds((CJObjectBase*)a, rContainer);
    }

    /// <summary>
    /// Second link of the LiVectorView chain. The own id is checked, then LiVectorViewBase and
    /// root, then the base.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsKindOfLevel6(LiVectorView* a, uint classId)
    {
        if (classId == LiVectorViewClassId())
            return true;
        return (classId == LiVectorViewBaseClassId() || classId == RootClassId() || BaseIsKindOf((CJObjectBase*)a, classId));
    }

    internal static void WriteClassIdsLevel6(LiVectorView* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, LiVectorViewClassId());
        AddClassId(rContainer, LiVectorViewBaseClassId());
        AddClassId(rContainer, RootClassId());
        BaseWriteClassIds((CJObjectBase*)a, rContainer);
    }

    /// <summary>
    /// Returns a fixed id and never reads a. It gives the same result for any pointer value, null
    /// included.
    /// </summary>
    internal static uint ClassIdLevel7(LiVectorFactory* a)
    {
        return LiVectorFactoryClassId();
    }

    /// <summary>
    /// Delegates to IsKindOfLevel8 after reinterpreting the pointer instead of listing ancestor ids
    /// itself, so any id IsKindOfLevel8 accepts is accepted here too. Example with
    /// LiStorageClassId(): it is not the factory id, so IsKindOfLevel8 runs. That id is not
    /// ObjectLevel8's, but it equals LiStorageClassId(), so the result is true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsKindOfLevel7(LiVectorFactory* a, uint classId)
    {
        if (classId == LiVectorFactoryClassId())
            return true;
        return IsKindOfLevel8((ObjectLevel8*)a, classId);
    }

    /// <summary>
    /// Writes the factory id followed by the four ids IsKindOfLevel8 tests: ObjectLevel8,
    /// LiStorage, LiVector and root. IsKindOfLevel7 delegates, but this method lists those ids
    /// inline rather than calling WriteClassIdsLevel8. The inline list has to be kept equal to what
    /// IsKindOfLevel8 checks.
    /// </summary>
    internal static void WriteClassIdsLevel7(LiVectorFactory* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, LiVectorFactoryClassId());
        AddClassId(rContainer, ObjectLevel8ClassId());
        AddClassId(rContainer, LiStorageClassId());
        AddClassId(rContainer, LiVectorClassId());
        AddClassId(rContainer, RootClassId());
        BaseWriteClassIds((CJObjectBase*)a, rContainer);
    }

    /// <summary>
    /// Like ClassIdLevel7, this ignores a and returns a constant.
    /// </summary>
    internal static uint ClassIdLevel8(ObjectLevel8* a)
    {
        return ObjectLevel8ClassId();
    }

    /// <summary>
    /// Each type of the ObjectLevel8, LiStorage, LiVector chain lists every id below it. A match on
    /// any of the three ancestor ids returns true before BaseIsKindOf is called.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsKindOfLevel8(ObjectLevel8* a, uint classId)
    {
        if (classId == ObjectLevel8ClassId())
            return true;
        return (classId == LiStorageClassId() || classId == LiVectorClassId() || classId == RootClassId() || BaseIsKindOf((CJObjectBase*)a, classId));
    }

    /// <summary>
    /// Appends the same four ids in the same order as WriteClassIdsLevel7 does after its own id.
    /// </summary>
    internal static void WriteClassIdsLevel8(ObjectLevel8* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, ObjectLevel8ClassId());
        AddClassId(rContainer, LiStorageClassId());
        AddClassId(rContainer, LiVectorClassId());
        AddClassId(rContainer, RootClassId());
        BaseWriteClassIds((CJObjectBase*)a, rContainer);
    }

    /// <summary>
    /// Returns a constant and does not read a.
    /// </summary>
    internal static uint ClassIdLevel9(LiStorage* a)
    {
        return LiStorageClassId();
    }

    /// <summary>
    /// Accepts LiStorage, LiVector or root directly; anything else is decided by BaseIsKindOf.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsKindOfLevel9(LiStorage* a, uint classId)
    {
        if (classId == LiStorageClassId())
            return true;
        return (classId == LiVectorClassId() || classId == RootClassId() || BaseIsKindOf((CJObjectBase*)a, classId));
    }

    internal static void WriteClassIdsLevel9(LiStorage* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, LiStorageClassId());
        AddClassId(rContainer, LiVectorClassId());
        AddClassId(rContainer, RootClassId());
        BaseWriteClassIds((CJObjectBase*)a, rContainer);
    }

    /// <summary>
    /// Returns a constant and does not read a.
    /// </summary>
    internal static uint ClassIdLevel10(LiVector* a)
    {
        return LiVectorClassId();
    }

    /// <summary>
    /// Last link of the LiVector chain, so only its own id and root are tested before the base.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsKindOfLevel10(LiVector* a, uint classId)
    {
        if (classId == LiVectorClassId())
            return true;
        return (classId == RootClassId() || BaseIsKindOf((CJObjectBase*)a, classId));
    }

    internal static void WriteClassIdsLevel10(LiVector* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, LiVectorClassId());
        AddClassId(rContainer, RootClassId());
        BaseWriteClassIds((CJObjectBase*)a, rContainer);
    }

    /// <summary>
    /// This chain has no root id. BlockGr accepts its own id and GuardedPointer's, and every other
    /// id, the root id included, is decided by BaseIsKindOf.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsKindOfLevel11(BlockGr* a, uint classId)
    {
        if (classId == BlockGrClassId())
            return true;
        return (classId == GuardedPointerClassId() || BaseIsKindOf((CJObjectBase*)a, classId));
    }

    /// <summary>
    /// Matches IsKindOfLevel11 with only two ids. RootClassId() is not called here, so any root
    /// entry in the collection comes from BaseWriteClassIds.
    /// </summary>
    internal static void WriteClassIdsLevel11(BlockGr* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, BlockGrClassId());
        AddClassId(rContainer, GuardedPointerClassId());
        BaseWriteClassIds((CJObjectBase*)a, rContainer);
    }

    /// <summary>
    /// Forwards the message to DispatchMessageOnBase with the map level raised by one and returns
    /// that call's result unchanged. Called with level 0, the base receives 1. Because uMsgMapLevel
    /// is a uint, uint.MaxValue + 1 would wrap to 0 unless the build enables overflow checking.
    /// </summary>
    internal static int DispatchMessageLevel11(BlockGr* a, CJObjectBase* rMsg, uint uMsgMapLevel)
    {
        return DispatchMessageOnBase((CJObjectBase*)a, rMsg, uMsgMapLevel + 1);
    }

    /// <summary>
    /// GuardedPointer compares only its own id; every other id goes to BaseIsKindOf.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsKindOfLevel12(GuardedPointer* a, uint classId)
    {
        if (classId == GuardedPointerClassId())
            return true;
        return BaseIsKindOf((CJObjectBase*)a, classId);
    }

    internal static void WriteClassIdsLevel12(GuardedPointer* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, GuardedPointerClassId());
        BaseWriteClassIds((CJObjectBase*)a, rContainer);
    }

    /// <summary>
    /// BlockHh delegates the same way IsKindOfLevel7 does. After its own id, IsKindOfLevel14 covers
    /// ObjectLevel14, ObjectLevel15, ObjectLevel16 and root. Example: ObjectLevel16ClassId() misses
    /// BlockHh, misses ObjectLevel14 and ObjectLevel15, then matches.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsKindOfLevel13(BlockHh* a, uint classId)
    {
        if (classId == BlockHhClassId())
            return true;
        return IsKindOfLevel14((ObjectLevel14*)a, classId);
    }

    /// <summary>
    /// Must equal BlockHh's id plus the ids IsKindOfLevel14 compares, in that order, because this
    /// method does not call WriteClassIdsLevel14.
    /// </summary>
    internal static void WriteClassIdsLevel13(BlockHh* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, BlockHhClassId());
        AddClassId(rContainer, ObjectLevel14ClassId());
        AddClassId(rContainer, ObjectLevel15ClassId());
        AddClassId(rContainer, ObjectLevel16ClassId());
        AddClassId(rContainer, RootClassId());
        BaseWriteClassIds((CJObjectBase*)a, rContainer);
    }

    /// <summary>
    /// Lists ObjectLevel15, ObjectLevel16 and root inline, the same pattern as IsKindOfLevel2.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsKindOfLevel14(ObjectLevel14* a, uint classId)
    {
        if (classId == ObjectLevel14ClassId())
            return true;
        return (classId == ObjectLevel15ClassId() || classId == ObjectLevel16ClassId() || classId == RootClassId() || BaseIsKindOf((CJObjectBase*)a, classId));
    }

    internal static void WriteClassIdsLevel14(ObjectLevel14* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, ObjectLevel14ClassId());
        AddClassId(rContainer, ObjectLevel15ClassId());
        AddClassId(rContainer, ObjectLevel16ClassId());
        AddClassId(rContainer, RootClassId());
        BaseWriteClassIds((CJObjectBase*)a, rContainer);
    }

    /// <summary>
    /// Tests one ancestor fewer than IsKindOfLevel14.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsKindOfLevel15(ObjectLevel15* a, uint classId)
    {
        if (classId == ObjectLevel15ClassId())
            return true;
        return (classId == ObjectLevel16ClassId() || classId == RootClassId() || BaseIsKindOf((CJObjectBase*)a, classId));
    }

    internal static void WriteClassIdsLevel15(ObjectLevel15* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, ObjectLevel15ClassId());
        AddClassId(rContainer, ObjectLevel16ClassId());
        AddClassId(rContainer, RootClassId());
        BaseWriteClassIds((CJObjectBase*)a, rContainer);
    }

    /// <summary>
    /// Tests only its own id and root before the base.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsKindOfLevel16(ObjectLevel16* a, uint classId)
    {
        if (classId == ObjectLevel16ClassId())
            return true;
        return (classId == RootClassId() || BaseIsKindOf((CJObjectBase*)a, classId));
    }

    internal static void WriteClassIdsLevel16(ObjectLevel16* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, ObjectLevel16ClassId());
        AddClassId(rContainer, RootClassId());
        BaseWriteClassIds((CJObjectBase*)a, rContainer);
    }

    /// <summary>
    /// Like BlockGr, this chain has no root id. Only BlockHl's own id and ObjectLevel18's id are
    /// tested here.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsKindOfLevel17(BlockHl* a, uint classId)
    {
        if (classId == BlockHlClassId())
            return true;
        return (classId == ObjectLevel18ClassId() || BaseIsKindOf((CJObjectBase*)a, classId));
    }

    /// <summary>
    /// Two ids, with no root entry added directly.
    /// </summary>
    internal static void WriteClassIdsLevel17(BlockHl* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, BlockHlClassId());
        AddClassId(rContainer, ObjectLevel18ClassId());
        BaseWriteClassIds((CJObjectBase*)a, rContainer);
    }

    /// <summary>
    /// Same forwarding as DispatchMessageLevel11: DispatchMessageOnBase with the level raised by
    /// one.
    /// </summary>
    internal static int DispatchMessageLevel17(BlockHl* a, CJObjectBase* rMsg, uint uMsgMapLevel)
    {
        return DispatchMessageOnBase((CJObjectBase*)a, rMsg, uMsgMapLevel + 1);
    }

    /// <summary>
    /// ObjectLevel18 compares only its own id before the base.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsKindOfLevel18(ObjectLevel18* a, uint classId)
    {
        if (classId == ObjectLevel18ClassId())
            return true;
        return BaseIsKindOf((CJObjectBase*)a, classId);
    }

    internal static void WriteClassIdsLevel18(ObjectLevel18* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, ObjectLevel18ClassId());
        BaseWriteClassIds((CJObjectBase*)a, rContainer);
    }

    /// <summary>
    /// Delegates to IsKindOfLevel20, which checks ObjectLevel20, ObjectLevel21, ObjectLevel22 and
    /// root.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsKindOfLevel19(BlockHn* a, uint classId)
    {
        if (classId == BlockHnClassId())
            return true;
        return IsKindOfLevel20((ObjectLevel20*)a, classId);
    }

    /// <summary>
    /// Five ids: BlockHn followed by the four that IsKindOfLevel20 checks.
    /// </summary>
    internal static void WriteClassIdsLevel19(BlockHn* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, BlockHnClassId());
        AddClassId(rContainer, ObjectLevel20ClassId());
        AddClassId(rContainer, ObjectLevel21ClassId());
        AddClassId(rContainer, ObjectLevel22ClassId());
        AddClassId(rContainer, RootClassId());
        BaseWriteClassIds((CJObjectBase*)a, rContainer);
    }

    /// <summary>
    /// Casts to CJObject* and calls DispatchMessageOnObject rather than DispatchMessageOnBase,
    /// which the BlockGr, BlockHl and InteractorHandle dispatchers use. The map level is still
    /// raised by one.
    /// </summary>
    internal static int DispatchMessageLevel19(BlockHn* a, CJObjectBase* rMsg, uint uMsgMapLevel)
    {
        return DispatchMessageOnObject((CJObject*)a, rMsg, uMsgMapLevel + 1);
    }

    /// <summary>
    /// Lists ObjectLevel21, ObjectLevel22 and root inline.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsKindOfLevel20(ObjectLevel20* a, uint classId)
    {
        if (classId == ObjectLevel20ClassId())
            return true;
        return (classId == ObjectLevel21ClassId() || classId == ObjectLevel22ClassId() || classId == RootClassId() || BaseIsKindOf((CJObjectBase*)a, classId));
    }

    internal static void WriteClassIdsLevel20(ObjectLevel20* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, ObjectLevel20ClassId());
        AddClassId(rContainer, ObjectLevel21ClassId());
        AddClassId(rContainer, ObjectLevel22ClassId());
        AddClassId(rContainer, RootClassId());
        BaseWriteClassIds((CJObjectBase*)a, rContainer);
    }

    /// <summary>
    /// Tests ObjectLevel22 and root after its own id.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsKindOfLevel21(ObjectLevel21* a, uint classId)
    {
        if (classId == ObjectLevel21ClassId())
            return true;
        return (classId == ObjectLevel22ClassId() || classId == RootClassId() || BaseIsKindOf((CJObjectBase*)a, classId));
    }

    internal static void WriteClassIdsLevel21(ObjectLevel21* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, ObjectLevel21ClassId());
        AddClassId(rContainer, ObjectLevel22ClassId());
        AddClassId(rContainer, RootClassId());
        BaseWriteClassIds((CJObjectBase*)a, rContainer);
    }

    /// <summary>
    /// Tests only its own id and root before the base.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsKindOfLevel22(ObjectLevel22* a, uint classId)
    {
        if (classId == ObjectLevel22ClassId())
            return true;
        return (classId == RootClassId() || BaseIsKindOf((CJObjectBase*)a, classId));
    }

    internal static void WriteClassIdsLevel22(ObjectLevel22* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, ObjectLevel22ClassId());
        AddClassId(rContainer, RootClassId());
        BaseWriteClassIds((CJObjectBase*)a, rContainer);
    }

    /// <summary>
    /// Delegates to IsKindOfLevel24 after its own-id test, so ObjectLevel24, ObjectLevel25,
    /// ObjectLevel26 and root are all accepted.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsKindOfLevel23(BlockHs* a, uint classId)
    {
        if (classId == BlockHsClassId())
            return true;
        return IsKindOfLevel24((ObjectLevel24*)a, classId);
    }

    /// <summary>
    /// The same five-id pattern as WriteClassIdsLevel19, for the BlockHs chain.
    /// </summary>
    internal static void WriteClassIdsLevel23(BlockHs* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, BlockHsClassId());
        AddClassId(rContainer, ObjectLevel24ClassId());
        AddClassId(rContainer, ObjectLevel25ClassId());
        AddClassId(rContainer, ObjectLevel26ClassId());
        AddClassId(rContainer, RootClassId());
        BaseWriteClassIds((CJObjectBase*)a, rContainer);
    }

    /// <summary>
    /// Goes through DispatchMessageOnObject, like DispatchMessageLevel19.
    /// </summary>
    internal static int DispatchMessageLevel23(BlockHs* a, CJObjectBase* rMsg, uint uMsgMapLevel)
    {
        return DispatchMessageOnObject((CJObject*)a, rMsg, uMsgMapLevel + 1);
    }

    /// <summary>
    /// Lists ObjectLevel25, ObjectLevel26 and root inline.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsKindOfLevel24(ObjectLevel24* a, uint classId)
    {
        if (classId == ObjectLevel24ClassId())
            return true;
        return (classId == ObjectLevel25ClassId() || classId == ObjectLevel26ClassId() || classId == RootClassId() || BaseIsKindOf((CJObjectBase*)a, classId));
    }

    internal static void WriteClassIdsLevel24(ObjectLevel24* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, ObjectLevel24ClassId());
        AddClassId(rContainer, ObjectLevel25ClassId());
        AddClassId(rContainer, ObjectLevel26ClassId());
        AddClassId(rContainer, RootClassId());
        BaseWriteClassIds((CJObjectBase*)a, rContainer);
    }

    /// <summary>
    /// Tests ObjectLevel26 and root after its own id.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsKindOfLevel25(ObjectLevel25* a, uint classId)
    {
        if (classId == ObjectLevel25ClassId())
            return true;
        return (classId == ObjectLevel26ClassId() || classId == RootClassId() || BaseIsKindOf((CJObjectBase*)a, classId));
    }

    internal static void WriteClassIdsLevel25(ObjectLevel25* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, ObjectLevel25ClassId());
        AddClassId(rContainer, ObjectLevel26ClassId());
        AddClassId(rContainer, RootClassId());
        BaseWriteClassIds((CJObjectBase*)a, rContainer);
    }

    /// <summary>
    /// Tests only its own id and root before the base.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsKindOfLevel26(ObjectLevel26* a, uint classId)
    {
        if (classId == ObjectLevel26ClassId())
            return true;
        return (classId == RootClassId() || BaseIsKindOf((CJObjectBase*)a, classId));
    }

    internal static void WriteClassIdsLevel26(ObjectLevel26* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, ObjectLevel26ClassId());
        AddClassId(rContainer, RootClassId());
        BaseWriteClassIds((CJObjectBase*)a, rContainer);
    }

    /// <summary>
    /// Delegates to IsKindOfLevel28. Example: ActionHandlerListHandleClassId() misses
    /// ActionHandlerListImpl; inside IsKindOfLevel28 it misses ObjectLevel28 and ObjectLevel29,
    /// then matches the handle id and returns true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsKindOfLevel27(ActionHandlerListImpl* a, uint classId)
    {
        if (classId == ActionHandlerListImplClassId())
            return true;
        return IsKindOfLevel28((ObjectLevel28*)a, classId);
    }

    /// <summary>
    /// Adds ActionHandlerListImpl, ObjectLevel28, ObjectLevel29, ActionHandlerListHandle and root,
    /// in that order.
    /// </summary>
    internal static void WriteClassIdsLevel27(ActionHandlerListImpl* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, ActionHandlerListImplClassId());
        AddClassId(rContainer, ObjectLevel28ClassId());
        AddClassId(rContainer, ObjectLevel29ClassId());
        AddClassId(rContainer, ActionHandlerListHandleClassId());
        AddClassId(rContainer, RootClassId());
        BaseWriteClassIds((CJObjectBase*)a, rContainer);
    }

    /// <summary>
    /// Forwards through DispatchMessageOnObject with the level raised by one.
    /// </summary>
    internal static int DispatchMessageLevel27(ActionHandlerListImpl* a, CJObjectBase* rMsg, uint uMsgMapLevel)
    {
        return DispatchMessageOnObject((CJObject*)a, rMsg, uMsgMapLevel + 1);
    }

    /// <summary>
    /// Lists ObjectLevel29, ActionHandlerListHandle and root inline.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsKindOfLevel28(ObjectLevel28* a, uint classId)
    {
        if (classId == ObjectLevel28ClassId())
            return true;
        return (classId == ObjectLevel29ClassId() || classId == ActionHandlerListHandleClassId() || classId == RootClassId() || BaseIsKindOf((CJObjectBase*)a, classId));
    }

    internal static void WriteClassIdsLevel28(ObjectLevel28* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, ObjectLevel28ClassId());
        AddClassId(rContainer, ObjectLevel29ClassId());
        AddClassId(rContainer, ActionHandlerListHandleClassId());
        AddClassId(rContainer, RootClassId());
        BaseWriteClassIds((CJObjectBase*)a, rContainer);
    }

    /// <summary>
    /// Tests the handle id and root after its own id.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsKindOfLevel29(ObjectLevel29* a, uint classId)
    {
        if (classId == ObjectLevel29ClassId())
            return true;
        return (classId == ActionHandlerListHandleClassId() || classId == RootClassId() || BaseIsKindOf((CJObjectBase*)a, classId));
    }

    internal static void WriteClassIdsLevel29(ObjectLevel29* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, ObjectLevel29ClassId());
        AddClassId(rContainer, ActionHandlerListHandleClassId());
        AddClassId(rContainer, RootClassId());
        BaseWriteClassIds((CJObjectBase*)a, rContainer);
    }

    /// <summary>
    /// Tests only its own id and root before the base.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsKindOfLevel30(ActionHandlerListHandle* a, uint classId)
    {
        if (classId == ActionHandlerListHandleClassId())
            return true;
        return (classId == RootClassId() || BaseIsKindOf((CJObjectBase*)a, classId));
    }

    internal static void WriteClassIdsLevel30(ActionHandlerListHandle* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, ActionHandlerListHandleClassId());
        AddClassId(rContainer, RootClassId());
        BaseWriteClassIds((CJObjectBase*)a, rContainer);
    }

    /// <summary>
    /// A two-id chain with no root: ActionHandlerPtr and ActionHandlerPtrBase. Every other id goes
    /// to BaseIsKindOf.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsKindOfLevel31(ActionHandlerPtr* a, uint classId)
    {
        if (classId == ActionHandlerPtrClassId())
            return true;
        return (classId == ActionHandlerPtrBaseClassId() || BaseIsKindOf((CJObjectBase*)a, classId));
    }

    /// <summary>
    /// Adds two ids, then the base's ids.
    /// </summary>
    internal static void WriteClassIdsLevel31(ActionHandlerPtr* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, ActionHandlerPtrClassId());
        AddClassId(rContainer, ActionHandlerPtrBaseClassId());
        BaseWriteClassIds((CJObjectBase*)a, rContainer);
    }

    /// <summary>
    /// Delegates to IsKindOfLevel33, which covers InteractionList, InteractionListHandle and root.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsKindOfLevel32(InteractionListImpl* a, uint classId)
    {
        if (classId == InteractionListImplClassId())
            return true;
        return IsKindOfLevel33((ObjectLevel33*)a, classId);
    }

    /// <summary>
    /// Five ids: InteractionListImpl followed by the four that IsKindOfLevel33 compares.
    /// </summary>
    internal static void WriteClassIdsLevel32(InteractionListImpl* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, InteractionListImplClassId());
        AddClassId(rContainer, ObjectLevel33ClassId());
        AddClassId(rContainer, InteractionListClassId());
        AddClassId(rContainer, InteractionListHandleClassId());
        AddClassId(rContainer, RootClassId());
        BaseWriteClassIds((CJObjectBase*)a, rContainer);
    }

    /// <summary>
    /// Forwards through DispatchMessageOnObject with the level raised by one.
    /// </summary>
    internal static int DispatchMessageLevel32(InteractionListImpl* a, CJObjectBase* rMsg, uint uMsgMapLevel)
    {
        return DispatchMessageOnObject((CJObject*)a, rMsg, uMsgMapLevel + 1);
    }

    /// <summary>
    /// Lists InteractionList, InteractionListHandle and root inline.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsKindOfLevel33(ObjectLevel33* a, uint classId)
    {
        if (classId == ObjectLevel33ClassId())
            return true;
        return (classId == InteractionListClassId() || classId == InteractionListHandleClassId() || classId == RootClassId() || BaseIsKindOf((CJObjectBase*)a, classId));
    }

    internal static void WriteClassIdsLevel33(ObjectLevel33* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, ObjectLevel33ClassId());
        AddClassId(rContainer, InteractionListClassId());
        AddClassId(rContainer, InteractionListHandleClassId());
        AddClassId(rContainer, RootClassId());
        BaseWriteClassIds((CJObjectBase*)a, rContainer);
    }

    /// <summary>
    /// Tests the handle id and root after its own id.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsKindOfLevel34(InteractionList* a, uint classId)
    {
        if (classId == InteractionListClassId())
            return true;
        return (classId == InteractionListHandleClassId() || classId == RootClassId() || BaseIsKindOf((CJObjectBase*)a, classId));
    }

    internal static void WriteClassIdsLevel34(InteractionList* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, InteractionListClassId());
        AddClassId(rContainer, InteractionListHandleClassId());
        AddClassId(rContainer, RootClassId());
        BaseWriteClassIds((CJObjectBase*)a, rContainer);
    }

    /// <summary>
    /// Tests only its own id and root before the base.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsKindOfLevel35(InteractionListHandle* a, uint classId)
    {
        if (classId == InteractionListHandleClassId())
            return true;
        return (classId == RootClassId() || BaseIsKindOf((CJObjectBase*)a, classId));
    }

    internal static void WriteClassIdsLevel35(InteractionListHandle* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, InteractionListHandleClassId());
        AddClassId(rContainer, RootClassId());
        BaseWriteClassIds((CJObjectBase*)a, rContainer);
    }

    /// <summary>
    /// Delegates to IsKindOfLevel37, which covers InteractorList, InteractorListHandle and root.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsKindOfLevel36(InteractorListImpl* a, uint classId)
    {
        if (classId == InteractorListImplClassId())
            return true;
        return IsKindOfLevel37((ObjectLevel37*)a, classId);
    }

    /// <summary>
    /// Five ids: InteractorListImpl followed by the four that IsKindOfLevel37 compares.
    /// </summary>
    internal static void WriteClassIdsLevel36(InteractorListImpl* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, InteractorListImplClassId());
        AddClassId(rContainer, ObjectLevel37ClassId());
        AddClassId(rContainer, InteractorListClassId());
        AddClassId(rContainer, InteractorListHandleClassId());
        AddClassId(rContainer, RootClassId());
        BaseWriteClassIds((CJObjectBase*)a, rContainer);
    }

    /// <summary>
    /// Forwards through DispatchMessageOnObject with the level raised by one.
    /// </summary>
    internal static int DispatchMessageLevel36(InteractorListImpl* a, CJObjectBase* rMsg, uint uMsgMapLevel)
    {
        return DispatchMessageOnObject((CJObject*)a, rMsg, uMsgMapLevel + 1);
    }

    /// <summary>
    /// Lists InteractorList, InteractorListHandle and root inline.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsKindOfLevel37(ObjectLevel37* a, uint classId)
    {
        if (classId == ObjectLevel37ClassId())
            return true;
        return (classId == InteractorListClassId() || classId == InteractorListHandleClassId() || classId == RootClassId() || BaseIsKindOf((CJObjectBase*)a, classId));
    }

    internal static void WriteClassIdsLevel37(ObjectLevel37* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, ObjectLevel37ClassId());
        AddClassId(rContainer, InteractorListClassId());
        AddClassId(rContainer, InteractorListHandleClassId());
        AddClassId(rContainer, RootClassId());
        BaseWriteClassIds((CJObjectBase*)a, rContainer);
    }

    /// <summary>
    /// Tests the handle id and root after its own id.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsKindOfLevel38(InteractorList* a, uint classId)
    {
        if (classId == InteractorListClassId())
            return true;
        return (classId == InteractorListHandleClassId() || classId == RootClassId() || BaseIsKindOf((CJObjectBase*)a, classId));
    }

    internal static void WriteClassIdsLevel38(InteractorList* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, InteractorListClassId());
        AddClassId(rContainer, InteractorListHandleClassId());
        AddClassId(rContainer, RootClassId());
        BaseWriteClassIds((CJObjectBase*)a, rContainer);
    }

    /// <summary>
    /// Tests only its own id and root before the base.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsKindOfLevel39(InteractorListHandle* a, uint classId)
    {
        if (classId == InteractorListHandleClassId())
            return true;
        return (classId == RootClassId() || BaseIsKindOf((CJObjectBase*)a, classId));
    }

    internal static void WriteClassIdsLevel39(InteractorListHandle* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, InteractorListHandleClassId());
        AddClassId(rContainer, RootClassId());
        BaseWriteClassIds((CJObjectBase*)a, rContainer);
    }

    /// <summary>
    /// A rootless pair like BlockGr and GuardedPointer: InteractorHandle and InteractorRef are
    /// tested here, and the rest is decided by BaseIsKindOf.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsKindOfLevel40(InteractorHandle* a, uint classId)
    {
        if (classId == InteractorHandleClassId())
            return true;
        return (classId == InteractorRefClassId() || BaseIsKindOf((CJObjectBase*)a, classId));
    }

    internal static void WriteClassIdsLevel40(InteractorHandle* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, InteractorHandleClassId());
        AddClassId(rContainer, InteractorRefClassId());
        BaseWriteClassIds((CJObjectBase*)a, rContainer);
    }

    /// <summary>
    /// Uses DispatchMessageOnBase, like DispatchMessageLevel11 and DispatchMessageLevel17, with the
    /// level raised by one.
    /// </summary>
    internal static int DispatchMessageLevel40(InteractorHandle* a, CJObjectBase* rMsg, uint uMsgMapLevel)
    {
        return DispatchMessageOnBase((CJObjectBase*)a, rMsg, uMsgMapLevel + 1);
    }

    /// <summary>
    /// InteractorRef compares only its own id before the base.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsKindOfLevel41(InteractorRef* a, uint classId)
    {
        if (classId == InteractorRefClassId())
            return true;
        return BaseIsKindOf((CJObjectBase*)a, classId);
    }

    internal static void WriteClassIdsLevel41(InteractorRef* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, InteractorRefClassId());
        BaseWriteClassIds((CJObjectBase*)a, rContainer);
    }

    /// <summary>
    /// Delegates to IsKindOfLevel43, which covers ContextMenuList, ContextMenuListBase and root.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsKindOfLevel42(ContextMenuListImpl* a, uint classId)
    {
        if (classId == ContextMenuListImplClassId())
            return true;
        return IsKindOfLevel43((ObjectLevel43*)a, classId);
    }

    /// <summary>
    /// Five ids: ContextMenuListImpl followed by the four that IsKindOfLevel43 compares.
    /// </summary>
    internal static void WriteClassIdsLevel42(ContextMenuListImpl* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, ContextMenuListImplClassId());
        AddClassId(rContainer, ObjectLevel43ClassId());
        AddClassId(rContainer, ContextMenuListClassId());
        AddClassId(rContainer, ContextMenuListBaseClassId());
        AddClassId(rContainer, RootClassId());
        BaseWriteClassIds((CJObjectBase*)a, rContainer);
    }

    /// <summary>
    /// Forwards through DispatchMessageOnObject with the level raised by one.
    /// </summary>
    internal static int DispatchMessageLevel42(ContextMenuListImpl* a, CJObjectBase* rMsg, uint uMsgMapLevel)
    {
        return DispatchMessageOnObject((CJObject*)a, rMsg, uMsgMapLevel + 1);
    }

    /// <summary>
    /// Lists ContextMenuList, ContextMenuListBase and root inline.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsKindOfLevel43(ObjectLevel43* a, uint classId)
    {
        if (classId == ObjectLevel43ClassId())
            return true;
        return (classId == ContextMenuListClassId() || classId == ContextMenuListBaseClassId() || classId == RootClassId() || BaseIsKindOf((CJObjectBase*)a, classId));
    }

    internal static void WriteClassIdsLevel43(ObjectLevel43* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, ObjectLevel43ClassId());
        AddClassId(rContainer, ContextMenuListClassId());
        AddClassId(rContainer, ContextMenuListBaseClassId());
        AddClassId(rContainer, RootClassId());
        BaseWriteClassIds((CJObjectBase*)a, rContainer);
    }

    /// <summary>
    /// Accepts its own id, ContextMenuListBase or root directly. Any other id goes to BaseIsKindOf,
    /// which runs only after all three comparisons fail.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsKindOfLevel44(ContextMenuList* a, uint classId)
    {
        if (classId == ContextMenuListClassId())
            return true;
        return (classId == ContextMenuListBaseClassId() || classId == RootClassId() || BaseIsKindOf((CJObjectBase*)a, classId));
    }

}
