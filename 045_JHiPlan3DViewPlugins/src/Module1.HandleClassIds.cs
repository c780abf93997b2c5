using System;
using System.Runtime.InteropServices;
using A10Proto.DataLayerCLI;

internal partial class Module1
{
    /// <summary>
    /// Returns ClassLevel01ClassId() without reading or dereferencing a, so the result is the same
    /// for every pointer passed in. Most Get*Id helpers below follow this shape.
    /// </summary>
    internal static unsafe uint GetClassLevel01Id(ClassLevel01* a)
    {
        return ClassLevel01ClassId();
    }

    /// <summary>
    /// Matching runs in three steps: the class's own id, then each ancestor id listed inline, then
    /// IsKindOfBase for anything else. For example, passing ClassLevel02ClassId() returns true at
    /// the second check without calling the base routine.
    /// </summary>
    internal static unsafe bool IsClassLevel01(ClassLevel01* a, uint classId)
    {
        // The class's own id is tested first, so the most likely match returns before any other id
        // is computed.
        if (classId == ClassLevel01ClassId())
            return true;
        bool isKindOf;
        // ClassLevel02 is matched inline here. Write01 adds the same id, so the membership test
        // and the written id list stay the same set.
        if (classId == ClassLevel02ClassId())
            isKindOf = true;
        else
            isKindOf = IsKindOfBase((CJObjectBase*)a, classId);
        return isKindOf;
    }

    /// <summary>
    /// Fills rContainer from the most specific id outward: ClassLevel01, then ClassLevel02, then
    /// whatever WriteBaseClassIds adds. Callers that read the ids in order therefore see this
    /// class's own id first.
    /// </summary>
    internal static unsafe void WriteClassLevel01(ClassLevel01* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, ClassLevel01ClassId());
        AddClassId(rContainer, ClassLevel02ClassId());
        // The base ids are written last, after this class's own ids. The cast only reinterprets a;
        // the pointer value is unchanged.
        WriteBaseClassIds((CJObjectBase*)a, rContainer);
    }

    /// <summary>
    /// Same constant-id form as GetClassLevel01Id, with no dependence on a.
    /// </summary>
    internal static unsafe uint GetClassLevel02Id(ClassLevel02* a)
    {
        return ClassLevel02ClassId();
    }

    /// <summary>
    /// Only the class's own id is matched inline; every other id goes straight to IsKindOfBase.
    /// This matches WriteClassLevel02, which adds a single id before the base ids.
    /// </summary>
    internal static unsafe bool IsClassLevel02(ClassLevel02* a, uint classId)
    {
        if (classId == ClassLevel02ClassId())
            return true;
        return IsKindOfBase((CJObjectBase*)a, classId);
    }

    /// <summary>
    /// Writes one id, ClassLevel02, then the base ids. Write01, Write17 and Write18 also add
    /// ClassLevel02 as their second id.
    /// </summary>
    internal static unsafe void WriteClassLevel02(ClassLevel02* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, ClassLevel02ClassId());
        WriteBaseClassIds((CJObjectBase*)a, rContainer);
    }

    internal static unsafe uint GetClassLevel03Id(ClassLevel03* a)
    {
        return ClassLevel03ClassId();
    }

    /// <summary>
    /// Same shape as IsClassLevel01, with ClassLevel04 as the inline ancestor. IsClassLevel16
    /// matches the same ancestor inline.
    /// </summary>
    internal static unsafe bool IsClassLevel03(ClassLevel03* a, uint classId)
    {
        if (classId == ClassLevel03ClassId())
            return true;
        bool isKindOf;
        if (classId == ClassLevel04ClassId())
            isKindOf = true;
        else
            isKindOf = IsKindOfBase((CJObjectBase*)a, classId);
        return isKindOf;
    }

    /// <summary>
    /// The two ids are added in the same order as IsClassLevel03 tests them.
    /// </summary>
    internal static unsafe void WriteClassLevel03(ClassLevel03* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, ClassLevel03ClassId());
        AddClassId(rContainer, ClassLevel04ClassId());
        WriteBaseClassIds((CJObjectBase*)a, rContainer);
    }

    internal static unsafe uint GetClassLevel04Id(ClassLevel04* a)
    {
        return ClassLevel04ClassId();
    }

    /// <summary>
    /// Only the class's own id is matched inline. The rest is decided by IsKindOfBase.
    /// </summary>
    internal static unsafe bool IsClassLevel04(ClassLevel04* a, uint classId)
    {
        if (classId == ClassLevel04ClassId())
            return true;
        return IsKindOfBase((CJObjectBase*)a, classId);
    }

    internal static unsafe void WriteClassLevel04(ClassLevel04* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, ClassLevel04ClassId());
        WriteBaseClassIds((CJObjectBase*)a, rContainer);
    }

    /// <summary>
    /// Allocates a normal GCHandle whose target starts as null and stores its IntPtr, narrowed to
    /// int, in the first four bytes of *a. Returns the same pointer it was given. The handle keeps
    /// its target reachable until FreeVolumeHandle releases it. Call this first, then
    /// SetVolumeHandleTarget and GetVolumeHandleTarget, and FreeVolumeHandle last.
    /// </summary>
    internal static unsafe VolumeHandle* AllocVolumeHandle(VolumeHandle* a)
    {
        // Allocating with a null target lets the slot exist before any VolumeCLI is attached.
        // GetVolumeHandleTarget called at this point returns null.
        IntPtr handle = GCHandle.ToIntPtr(GCHandle.Alloc(null));
        *(int*)a = handle.ToInt32();
        return a;
    }

    /// <summary>
    /// Rebuilds the GCHandle from the stored int, frees it, and writes 0 back into the slot. The
    /// zero means a later FromIntPtr on this slot throws InvalidOperationException instead of
    /// reaching a handle that no longer exists.
    /// </summary>
    internal static unsafe void FreeVolumeHandle(VolumeHandle* a)
    {
        IntPtr handle = new IntPtr(*(int*)a);
        GCHandle gcHandle = GCHandle.FromIntPtr(handle);
        // The handle must be freed before the slot is zeroed, because freeing needs the stored
        // value.
        gcHandle.Free();
        *(int*)a = 0;
    }

    /// <summary>
    /// Replaces the target of the existing handle in place, so the stored int stays the same and
    /// other copies of the slot see the new target. Passing null detaches the current VolumeCLI
    /// without freeing the handle.
    /// </summary>
    internal static unsafe VolumeHandle* SetVolumeHandleTarget(VolumeHandle* a, VolumeCLI t)
    {
        IntPtr handle = new IntPtr(*(int*)a);
        GCHandle gcHandle = GCHandle.FromIntPtr(handle);
        gcHandle.Target = t;
        return a;
    }

    /// <summary>
    /// Reads the current target through the stored handle. A null target comes back as null. A
    /// target of any other type makes the cast throw InvalidCastException.
    /// </summary>
    internal static unsafe VolumeCLI GetVolumeHandleTarget(VolumeHandle* a)
    {
        IntPtr handle = new IntPtr(*(int*)a);
        GCHandle gcHandle = GCHandle.FromIntPtr(handle);
        return (VolumeCLI)gcHandle.Target;
    }

    /// <summary>
    /// Same pattern as IsClassLevel01, with ClassLevel06 matched inline as the only ancestor.
    /// </summary>
    internal static unsafe bool IsClassLevel05(ClassLevel05* a, uint classId)
    {
        if (classId == ClassLevel05ClassId())
            return true;
        bool isKindOf;
        if (classId == ClassLevel06ClassId())
            isKindOf = true;
        else
            isKindOf = IsKindOfBase((CJObjectBase*)a, classId);
        return isKindOf;
    }

    /// <summary>
    /// Adds ClassLevel05 and ClassLevel06 in the same order IsClassLevel05 tests them, then the
    /// base ids.
    /// </summary>
    internal static unsafe void WriteClassLevel05(ClassLevel05* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, ClassLevel05ClassId());
        AddClassId(rContainer, ClassLevel06ClassId());
        WriteBaseClassIds((CJObjectBase*)a, rContainer);
    }

    /// <summary>
    /// Only the class's own id is matched inline; everything else goes to IsKindOfBase.
    /// </summary>
    internal static unsafe bool IsClassLevel06(ClassLevel06* a, uint classId)
    {
        if (classId == ClassLevel06ClassId())
            return true;
        return IsKindOfBase((CJObjectBase*)a, classId);
    }

    internal static unsafe void WriteClassLevel06(ClassLevel06* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, ClassLevel06ClassId());
        WriteBaseClassIds((CJObjectBase*)a, rContainer);
    }

    /// <summary>
    /// Same shape as IsClassLevel05, with ClassLevel08 as the inline ancestor.
    /// </summary>
    internal static unsafe bool IsClassLevel07(ClassLevel07* a, uint classId)
    {
        if (classId == ClassLevel07ClassId())
            return true;
        bool isKindOf;
        if (classId == ClassLevel08ClassId())
            isKindOf = true;
        else
            isKindOf = IsKindOfBase((CJObjectBase*)a, classId);
        return isKindOf;
    }

    /// <summary>
    /// Must add the same ids IsClassLevel07 matches inline: ClassLevel07, then ClassLevel08.
    /// </summary>
    internal static unsafe void WriteClassLevel07(ClassLevel07* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, ClassLevel07ClassId());
        AddClassId(rContainer, ClassLevel08ClassId());
        WriteBaseClassIds((CJObjectBase*)a, rContainer);
    }

    internal static unsafe bool IsClassLevel08(ClassLevel08* a, uint classId)
    {
        if (classId == ClassLevel08ClassId())
            return true;
        return IsKindOfBase((CJObjectBase*)a, classId);
    }

    internal static unsafe void WriteClassLevel08(ClassLevel08* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, ClassLevel08ClassId());
        WriteBaseClassIds((CJObjectBase*)a, rContainer);
    }

    /// <summary>
    /// Instead of listing ancestors itself, this reinterprets a as ClassLevel10* and passes the id
    /// to IsClassLevel10. For example, CommonBaseClassId() fails the first check here, then matches
    /// the fourth inline test in IsClassLevel10 and returns true.
    /// </summary>
    internal static unsafe bool IsClassLevel09(ClassLevel09* a, uint classId)
    {
        if (classId == ClassLevel09ClassId())
            return true;
        // The cast changes only the pointer's static type, not its address. IsClassLevel10 reaches
        // a only through its own cast to CJObjectBase*.
        return IsClassLevel10((ClassLevel10*)a, classId);
    }

    /// <summary>
    /// Writes five ids in a row: ClassLevel09, ClassLevel10, ClassLevel11, ClassLevel12, then
    /// CommonBaseClassId. This is the set IsClassLevel09 accepts through IsClassLevel10, plus the
    /// base ids.
    /// </summary>
    internal static unsafe void WriteClassLevel09(ClassLevel09* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, ClassLevel09ClassId());
        AddClassId(rContainer, ClassLevel10ClassId());
        AddClassId(rContainer, ClassLevel11ClassId());
        AddClassId(rContainer, ClassLevel12ClassId());
        AddClassId(rContainer, CommonBaseClassId());
        WriteBaseClassIds((CJObjectBase*)a, rContainer);
    }

    /// <summary>
    /// Forwards the message to DispatchBaseMessage with the map level raised by one, so level 0
    /// becomes 1. The addition is uint and unchecked, so uint.MaxValue wraps to 0.
    /// </summary>
    internal static unsafe int DispatchClassLevel09Message(ClassLevel09* a, CJObjectBase* rMsg, uint uMsgMapLevel)
    {
        return DispatchBaseMessage((CJObject*)a, rMsg, uMsgMapLevel + 1u);
    }

    /// <summary>
    /// Has the longest inline list in this group. An id is tested against ClassLevel10,
    /// ClassLevel11, ClassLevel12 and CommonBaseClassId, in that order, before IsKindOfBase is
    /// called. Passing ClassLevel12ClassId() returns true at the third test.
    /// </summary>
    internal static unsafe bool IsClassLevel10(ClassLevel10* a, uint classId)
    {
        if (classId == ClassLevel10ClassId())
            return true;
        bool isKindOf;
        if (classId == ClassLevel11ClassId())
            isKindOf = true;
        else if (classId == ClassLevel12ClassId())
            isKindOf = true;
        else if (classId == CommonBaseClassId())
            isKindOf = true;
        else
            isKindOf = IsKindOfBase((CJObjectBase*)a, classId);
        return isKindOf;
    }

    /// <summary>
    /// Writes the same four ids IsClassLevel10 matches, in the same order, then the base ids.
    /// WriteClassLevel09 repeats this list after its own id.
    /// </summary>
    internal static unsafe void WriteClassLevel10(ClassLevel10* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, ClassLevel10ClassId());
        AddClassId(rContainer, ClassLevel11ClassId());
        AddClassId(rContainer, ClassLevel12ClassId());
        AddClassId(rContainer, CommonBaseClassId());
        WriteBaseClassIds((CJObjectBase*)a, rContainer);
    }

    /// <summary>
    /// Matches ClassLevel11, then ClassLevel12 and CommonBaseClassId inline; any other id goes to
    /// IsKindOfBase.
    /// </summary>
    internal static unsafe bool IsClassLevel11(ClassLevel11* a, uint classId)
    {
        if (classId == ClassLevel11ClassId())
            return true;
        bool isKindOf;
        if (classId == ClassLevel12ClassId())
            isKindOf = true;
        else if (classId == CommonBaseClassId())
            isKindOf = true;
        else
            isKindOf = IsKindOfBase((CJObjectBase*)a, classId);
        return isKindOf;
    }

    /// <summary>
    /// Adds ClassLevel11, ClassLevel12 and CommonBaseClassId, then the base ids.
    /// </summary>
    internal static unsafe void WriteClassLevel11(ClassLevel11* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, ClassLevel11ClassId());
        AddClassId(rContainer, ClassLevel12ClassId());
        AddClassId(rContainer, CommonBaseClassId());
        WriteBaseClassIds((CJObjectBase*)a, rContainer);
    }

    /// <summary>
    /// Matches ClassLevel12 and CommonBaseClassId inline. This is the tail shared by IsClassLevel10
    /// and IsClassLevel11.
    /// </summary>
    internal static unsafe bool IsClassLevel12(ClassLevel12* a, uint classId)
    {
        if (classId == ClassLevel12ClassId())
            return true;
        bool isKindOf;
        if (classId == CommonBaseClassId())
            isKindOf = true;
        else
            isKindOf = IsKindOfBase((CJObjectBase*)a, classId);
        return isKindOf;
    }

    /// <summary>
    /// Adds the two ids IsClassLevel12 matches inline, then the base ids.
    /// </summary>
    internal static unsafe void WriteClassLevel12(ClassLevel12* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, ClassLevel12ClassId());
        AddClassId(rContainer, CommonBaseClassId());
        WriteBaseClassIds((CJObjectBase*)a, rContainer);
    }

    /// <summary>
    /// Copies the 32-bit handle from *p into *a and returns a. When the handle is non-zero it also
    /// passes handle + 40 to UpdateRefCount. For example, a handle of 1000 produces a call with
    /// 1040. A zero handle is copied with no call.
    /// </summary>
    internal static unsafe RefHandle01* CopyRefHandle01(RefHandle01* a, RefHandle01* p)
    {
        // The value is read from p before a is written, so passing the same pointer for a and p
        // still works. The value is written back unchanged and UpdateRefCount runs once.
        int handle = *(int*)p;
        *(int*)a = handle;
        // Zero is the empty handle. Skipping it keeps UpdateRefCount from being called with the
        // bare offset 40.
        if (handle != 0)
            UpdateRefCount(handle + 40);
        return a;
    }

    /// <summary>
    /// Reports empty when the stored value is 0 or when ResolveComponent returns null for it. A
    /// non-zero handle can still count as empty.
    /// </summary>
    internal static unsafe bool IsRefHandle01Empty(RefHandle01* a)
    {
        uint component = (uint)(*(int*)a);
        // The || short-circuits, so ResolveComponent is never called with 0.
        return component == 0u || ResolveComponent(component) == null;
    }

    /// <summary>
    /// Reads the handle as uint and, when it is non-zero, passes handle + 40 to UpdateRefCount, the
    /// same offset the copy helper uses. The stored value is not cleared here.
    /// </summary>
    internal static unsafe void ReleaseRefHandle01(RefHandle01* a)
    {
        uint handle = (uint)(*(int*)a);
        if (handle != 0u)
            UpdateRefCount(handle + 40u);
    }

    /// <summary>
    /// Same logic as CopyRefHandle01: read from p, write to a, and call UpdateRefCount at handle +
    /// 40 only for non-zero values.
    /// </summary>
    internal static unsafe RefHandle02* CopyRefHandle02(RefHandle02* a, RefHandle02* p)
    {
        int handle = *(int*)p;
        *(int*)a = handle;
        if (handle != 0)
            UpdateRefCount(handle + 40);
        return a;
    }

    /// <summary>
    /// Empty when the value is 0 or ResolveComponent yields null. ResolveComponent is never called
    /// with 0.
    /// </summary>
    internal static unsafe bool IsRefHandle02Empty(RefHandle02* a)
    {
        uint component = (uint)(*(int*)a);
        return component == 0u || ResolveComponent(component) == null;
    }

    /// <summary>
    /// Same as ReleaseRefHandle01; a zero handle causes no call.
    /// </summary>
    internal static unsafe void ReleaseRefHandle02(RefHandle02* a)
    {
        uint handle = (uint)(*(int*)a);
        if (handle != 0u)
            UpdateRefCount(handle + 40u);
    }

    /// <summary>
    /// Same as CopyRefHandle01, including the read-before-write order that allows a and p to be the
    /// same pointer.
    /// </summary>
    internal static unsafe RefHandle03* CopyRefHandle03(RefHandle03* a, RefHandle03* p)
    {
        int handle = *(int*)p;
        *(int*)a = handle;
        if (handle != 0)
            UpdateRefCount(handle + 40);
        return a;
    }

    /// <summary>
    /// Same two-part empty test as IsRefHandle01Empty.
    /// </summary>
    internal static unsafe bool IsRefHandle03Empty(RefHandle03* a)
    {
        uint component = (uint)(*(int*)a);
        return component == 0u || ResolveComponent(component) == null;
    }

    /// <summary>
    /// Same zero guard and +40 offset as ReleaseRefHandle01.
    /// </summary>
    internal static unsafe void ReleaseRefHandle03(RefHandle03* a)
    {
        uint handle = (uint)(*(int*)a);
        if (handle != 0u)
            UpdateRefCount(handle + 40u);
    }

    /// <summary>
    /// Same as CopyRefHandle01; a handle of 0 is copied without a call.
    /// </summary>
    internal static unsafe RefHandle04* CopyRefHandle04(RefHandle04* a, RefHandle04* p)
    {
        int handle = *(int*)p;
        *(int*)a = handle;
        if (handle != 0)
            UpdateRefCount(handle + 40);
        return a;
    }

    /// <summary>
    /// Same empty test as the other RefHandle types.
    /// </summary>
    internal static unsafe bool IsRefHandle04Empty(RefHandle04* a)
    {
        uint component = (uint)(*(int*)a);
        return component == 0u || ResolveComponent(component) == null;
    }

    /// <summary>
    /// Same as ReleaseRefHandle01.
    /// </summary>
    internal static unsafe void ReleaseRefHandle04(RefHandle04* a)
    {
        uint handle = (uint)(*(int*)a);
        if (handle != 0u)
            UpdateRefCount(handle + 40u);
    }

    /// <summary>
    /// Same as CopyRefHandle01.
    /// </summary>
    internal static unsafe RefHandle05* CopyRefHandle05(RefHandle05* a, RefHandle05* p)
    {
        int handle = *(int*)p;
        *(int*)a = handle;
        if (handle != 0)
            UpdateRefCount(handle + 40);
        return a;
    }

    /// <summary>
    /// Same empty test as IsRefHandle01Empty.
    /// </summary>
    internal static unsafe bool IsRefHandle05Empty(RefHandle05* a)
    {
        uint component = (uint)(*(int*)a);
        return component == 0u || ResolveComponent(component) == null;
    }

    /// <summary>
    /// Same as ReleaseRefHandle01.
    /// </summary>
    internal static unsafe void ReleaseRefHandle05(RefHandle05* a)
    {
        uint handle = (uint)(*(int*)a);
        if (handle != 0u)
            UpdateRefCount(handle + 40u);
    }

    /// <summary>
    /// Same as CopyRefHandle01.
    /// </summary>
    internal static unsafe RefHandle06* CopyRefHandle06(RefHandle06* a, RefHandle06* p)
    {
        int handle = *(int*)p;
        *(int*)a = handle;
        if (handle != 0)
            UpdateRefCount(handle + 40);
        return a;
    }

    /// <summary>
    /// Same empty test as IsRefHandle01Empty.
    /// </summary>
    internal static unsafe bool IsRefHandle06Empty(RefHandle06* a)
    {
        uint component = (uint)(*(int*)a);
        return component == 0u || ResolveComponent(component) == null;
    }

    /// <summary>
    /// Same as ReleaseRefHandle01.
    /// </summary>
    internal static unsafe void ReleaseRefHandle06(RefHandle06* a)
    {
        uint handle = (uint)(*(int*)a);
        if (handle != 0u)
            UpdateRefCount(handle + 40u);
    }

    /// <summary>
    /// Uses ClassLevel41ParentClassId as the single inline ancestor, rather than another numbered
    /// class.
    /// </summary>
    internal static unsafe bool IsClassLevel41(ClassLevel41* a, uint classId)
    {
        if (classId == ClassLevel41ClassId())
            return true;
        bool isKindOf;
        if (classId == ClassLevel41ParentClassId())
            isKindOf = true;
        else
            isKindOf = IsKindOfBase((CJObjectBase*)a, classId);
        return isKindOf;
    }

    /// <summary>
    /// Adds ClassLevel41 and ClassLevel41ParentClassId, in the same order IsClassLevel41 tests
    /// them, then the base ids.
    /// </summary>
    internal static unsafe void WriteClassLevel41(ClassLevel41* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, ClassLevel41ClassId());
        AddClassId(rContainer, ClassLevel41ParentClassId());
        WriteBaseClassIds((CJObjectBase*)a, rContainer);
    }

    /// <summary>
    /// Returns ClassLevel13ClassId() without reading a.
    /// </summary>
    internal static unsafe uint GetClassLevel13Id(ClassLevel13* a)
    {
        return ClassLevel13ClassId();
    }

    /// <summary>
    /// Matches ClassLevel13, then ClassLevel14 inline. IsClassLevel15 and IsClassLevel19 also list
    /// ClassLevel14 as their inline ancestor.
    /// </summary>
    internal static unsafe bool IsClassLevel13(ClassLevel13* a, uint classId)
    {
        if (classId == ClassLevel13ClassId())
            return true;
        bool isKindOf;
        if (classId == ClassLevel14ClassId())
            isKindOf = true;
        else
            isKindOf = IsKindOfBase((CJObjectBase*)a, classId);
        return isKindOf;
    }

    /// <summary>
    /// Adds the same two ids IsClassLevel13 checks, then the base ids.
    /// </summary>
    internal static unsafe void WriteClassLevel13(ClassLevel13* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, ClassLevel13ClassId());
        AddClassId(rContainer, ClassLevel14ClassId());
        WriteBaseClassIds((CJObjectBase*)a, rContainer);
    }

    internal static unsafe uint GetClassLevel14Id(ClassLevel14* a)
    {
        return ClassLevel14ClassId();
    }

    /// <summary>
    /// Only ClassLevel14 itself is matched inline; any other id is left to IsKindOfBase.
    /// </summary>
    internal static unsafe bool IsClassLevel14(ClassLevel14* a, uint classId)
    {
        if (classId == ClassLevel14ClassId())
            return true;
        return IsKindOfBase((CJObjectBase*)a, classId);
    }

    internal static unsafe void WriteClassLevel14(ClassLevel14* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, ClassLevel14ClassId());
        WriteBaseClassIds((CJObjectBase*)a, rContainer);
    }

    internal static unsafe uint GetClassLevel15Id(ClassLevel15* a)
    {
        return ClassLevel15ClassId();
    }

    /// <summary>
    /// Shares ClassLevel14 as its inline ancestor with ClassLevel13 and ClassLevel19. Changing
    /// ClassLevel14's ancestry therefore affects all three pairs.
    /// </summary>
    internal static unsafe bool IsClassLevel15(ClassLevel15* a, uint classId)
    {
        if (classId == ClassLevel15ClassId())
            return true;
        bool isKindOf;
        if (classId == ClassLevel14ClassId())
            isKindOf = true;
        else
            isKindOf = IsKindOfBase((CJObjectBase*)a, classId);
        return isKindOf;
    }

    /// <summary>
    /// Adds ClassLevel15, then ClassLevel14, then the base ids.
    /// </summary>
    internal static unsafe void WriteClassLevel15(ClassLevel15* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, ClassLevel15ClassId());
        AddClassId(rContainer, ClassLevel14ClassId());
        WriteBaseClassIds((CJObjectBase*)a, rContainer);
    }

    internal static unsafe uint GetClassLevel16Id(ClassLevel16* a)
    {
        return ClassLevel16ClassId();
    }

    /// <summary>
    /// Matches ClassLevel04 inline, the same ancestor IsClassLevel03 uses.
    /// </summary>
    internal static unsafe bool IsClassLevel16(ClassLevel16* a, uint classId)
    {
        if (classId == ClassLevel16ClassId())
            return true;
        bool isKindOf;
        if (classId == ClassLevel04ClassId())
            isKindOf = true;
        else
            isKindOf = IsKindOfBase((CJObjectBase*)a, classId);
        return isKindOf;
    }

    /// <summary>
    /// Adds ClassLevel16, then ClassLevel04, then the base ids.
    /// </summary>
    internal static unsafe void WriteClassLevel16(ClassLevel16* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, ClassLevel16ClassId());
        AddClassId(rContainer, ClassLevel04ClassId());
        WriteBaseClassIds((CJObjectBase*)a, rContainer);
    }

    internal static unsafe uint GetClassLevel17Id(ClassLevel17* a)
    {
        return ClassLevel17ClassId();
    }

    /// <summary>
    /// Matches ClassLevel02 inline, as do IsClassLevel01 and IsClassLevel18.
    /// </summary>
    internal static unsafe bool IsClassLevel17(ClassLevel17* a, uint classId)
    {
        if (classId == ClassLevel17ClassId())
            return true;
        bool isKindOf;
        if (classId == ClassLevel02ClassId())
            isKindOf = true;
        else
            isKindOf = IsKindOfBase((CJObjectBase*)a, classId);
        return isKindOf;
    }

    /// <summary>
    /// Adds ClassLevel17, then ClassLevel02, then the base ids.
    /// </summary>
    internal static unsafe void WriteClassLevel17(ClassLevel17* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, ClassLevel17ClassId());
        AddClassId(rContainer, ClassLevel02ClassId());
        WriteBaseClassIds((CJObjectBase*)a, rContainer);
    }

    internal static unsafe uint GetClassLevel18Id(ClassLevel18* a)
    {
        return ClassLevel18ClassId();
    }

    /// <summary>
    /// Same shape as IsClassLevel17, with ClassLevel02 as the shared inline ancestor.
    /// </summary>
    internal static unsafe bool IsClassLevel18(ClassLevel18* a, uint classId)
    {
        if (classId == ClassLevel18ClassId())
            return true;
        bool isKindOf;
        if (classId == ClassLevel02ClassId())
            isKindOf = true;
        else
            isKindOf = IsKindOfBase((CJObjectBase*)a, classId);
        return isKindOf;
    }

    /// <summary>
    /// Adds ClassLevel18, then ClassLevel02, then the base ids.
    /// </summary>
    internal static unsafe void WriteClassLevel18(ClassLevel18* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, ClassLevel18ClassId());
        AddClassId(rContainer, ClassLevel02ClassId());
        WriteBaseClassIds((CJObjectBase*)a, rContainer);
    }

    internal static unsafe uint GetClassLevel19Id(ClassLevel19* a)
    {
        return ClassLevel19ClassId();
    }

    /// <summary>
    /// Matches ClassLevel14 inline, the third class to do so after ClassLevel13 and ClassLevel15.
    /// </summary>
    internal static unsafe bool IsClassLevel19(ClassLevel19* a, uint classId)
    {
        if (classId == ClassLevel19ClassId())
            return true;
        bool isKindOf;
        if (classId == ClassLevel14ClassId())
            isKindOf = true;
        else
            isKindOf = IsKindOfBase((CJObjectBase*)a, classId);
        return isKindOf;
    }

    /// <summary>
    /// Adds ClassLevel19, then ClassLevel14, then the base ids.
    /// </summary>
    internal static unsafe void WriteClassLevel19(ClassLevel19* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, ClassLevel19ClassId());
        AddClassId(rContainer, ClassLevel14ClassId());
        WriteBaseClassIds((CJObjectBase*)a, rContainer);
    }

    internal static unsafe uint GetClassLevel20Id(ClassLevel20* a)
    {
        return ClassLevel20ClassId();
    }

    /// <summary>
    /// Matches ClassLevel20, then ClassLevel21 inline, before IsKindOfBase.
    /// </summary>
    internal static unsafe bool IsClassLevel20(ClassLevel20* a, uint classId)
    {
        if (classId == ClassLevel20ClassId())
            return true;
        bool isKindOf;
        if (classId == ClassLevel21ClassId())
            isKindOf = true;
        else
            isKindOf = IsKindOfBase((CJObjectBase*)a, classId);
        return isKindOf;
    }

    /// <summary>
    /// Adds ClassLevel20 and ClassLevel21 in the same order IsClassLevel20 tests them.
    /// </summary>
    internal static unsafe void WriteClassLevel20(ClassLevel20* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, ClassLevel20ClassId());
        AddClassId(rContainer, ClassLevel21ClassId());
        WriteBaseClassIds((CJObjectBase*)a, rContainer);
    }

    internal static unsafe uint GetClassLevel21Id(ClassLevel21* a)
    {
        return ClassLevel21ClassId();
    }

    /// <summary>
    /// Only ClassLevel21 itself is matched inline.
    /// </summary>
    internal static unsafe bool IsClassLevel21(ClassLevel21* a, uint classId)
    {
        if (classId == ClassLevel21ClassId())
            return true;
        return IsKindOfBase((CJObjectBase*)a, classId);
    }

    internal static unsafe void WriteClassLevel21(ClassLevel21* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, ClassLevel21ClassId());
        WriteBaseClassIds((CJObjectBase*)a, rContainer);
    }

    internal static unsafe uint GetClassLevel22Id(ClassLevel22* a)
    {
        return ClassLevel22ClassId();
    }

    /// <summary>
    /// Like IsClassLevel41, the inline ancestor id comes from a dedicated ParentClassId function.
    /// </summary>
    internal static unsafe bool IsClassLevel22(ClassLevel22* a, uint classId)
    {
        if (classId == ClassLevel22ClassId())
            return true;
        bool isKindOf;
        if (classId == ClassLevel22ParentClassId())
            isKindOf = true;
        else
            isKindOf = IsKindOfBase((CJObjectBase*)a, classId);
        return isKindOf;
    }

    /// <summary>
    /// Adds ClassLevel22, then ClassLevel22ParentClassId, then the base ids.
    /// </summary>
    internal static unsafe void WriteClassLevel22(ClassLevel22* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, ClassLevel22ClassId());
        AddClassId(rContainer, ClassLevel22ParentClassId());
        WriteBaseClassIds((CJObjectBase*)a, rContainer);
    }

    internal static unsafe uint GetClassLevel23Id(ClassLevel23* a)
    {
        return ClassLevel23ClassId();
    }

    /// <summary>
    /// Matches ClassLevel23, then ClassLevel24 inline.
    /// </summary>
    internal static unsafe bool IsClassLevel23(ClassLevel23* a, uint classId)
    {
        if (classId == ClassLevel23ClassId())
            return true;
        bool isKindOf;
        if (classId == ClassLevel24ClassId())
            isKindOf = true;
        else
            isKindOf = IsKindOfBase((CJObjectBase*)a, classId);
        return isKindOf;
    }

    /// <summary>
    /// Adds ClassLevel23 and ClassLevel24, then the base ids.
    /// </summary>
    internal static unsafe void WriteClassLevel23(ClassLevel23* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, ClassLevel23ClassId());
        AddClassId(rContainer, ClassLevel24ClassId());
        WriteBaseClassIds((CJObjectBase*)a, rContainer);
    }

    internal static unsafe uint GetClassLevel24Id(ClassLevel24* a)
    {
        return ClassLevel24ClassId();
    }

    /// <summary>
    /// Only ClassLevel24 itself is matched inline.
    /// </summary>
    internal static unsafe bool IsClassLevel24(ClassLevel24* a, uint classId)
    {
        if (classId == ClassLevel24ClassId())
            return true;
        return IsKindOfBase((CJObjectBase*)a, classId);
    }

    internal static unsafe void WriteClassLevel24(ClassLevel24* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, ClassLevel24ClassId());
        WriteBaseClassIds((CJObjectBase*)a, rContainer);
    }

    internal static unsafe uint GetClassLevel25Id(ClassLevel25* a)
    {
        return ClassLevel25ClassId();
    }

    /// <summary>
    /// Matches ClassLevel25, then ClassLevel26 inline.
    /// </summary>
    internal static unsafe bool IsClassLevel25(ClassLevel25* a, uint classId)
    {
        if (classId == ClassLevel25ClassId())
            return true;
        bool isKindOf;
        if (classId == ClassLevel26ClassId())
            isKindOf = true;
        else
            isKindOf = IsKindOfBase((CJObjectBase*)a, classId);
        return isKindOf;
    }

    /// <summary>
    /// Adds ClassLevel25 and ClassLevel26, then the base ids.
    /// </summary>
    internal static unsafe void WriteClassLevel25(ClassLevel25* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, ClassLevel25ClassId());
        AddClassId(rContainer, ClassLevel26ClassId());
        WriteBaseClassIds((CJObjectBase*)a, rContainer);
    }

    internal static unsafe uint GetClassLevel26Id(ClassLevel26* a)
    {
        return ClassLevel26ClassId();
    }

    /// <summary>
    /// Only ClassLevel26 itself is matched inline.
    /// </summary>
    internal static unsafe bool IsClassLevel26(ClassLevel26* a, uint classId)
    {
        if (classId == ClassLevel26ClassId())
            return true;
        return IsKindOfBase((CJObjectBase*)a, classId);
    }

    internal static unsafe void WriteClassLevel26(ClassLevel26* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, ClassLevel26ClassId());
        WriteBaseClassIds((CJObjectBase*)a, rContainer);
    }

    internal static unsafe uint GetClassLevel27Id(ClassLevel27* a)
    {
        return ClassLevel27ClassId();
    }

    /// <summary>
    /// Matches ClassLevel27, then ClassLevel28. IsClassLevel29 shares the same inline ancestor.
    /// </summary>
    internal static unsafe bool IsClassLevel27(ClassLevel27* a, uint classId)
    {
        if (classId == ClassLevel27ClassId())
            return true;
        bool isKindOf;
        if (classId == ClassLevel28ClassId())
            isKindOf = true;
        else
            isKindOf = IsKindOfBase((CJObjectBase*)a, classId);
        return isKindOf;
    }

    /// <summary>
    /// Adds ClassLevel27 and ClassLevel28, then the base ids.
    /// </summary>
    internal static unsafe void WriteClassLevel27(ClassLevel27* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, ClassLevel27ClassId());
        AddClassId(rContainer, ClassLevel28ClassId());
        WriteBaseClassIds((CJObjectBase*)a, rContainer);
    }

    internal static unsafe uint GetClassLevel28Id(ClassLevel28* a)
    {
        return ClassLevel28ClassId();
    }

    /// <summary>
    /// Only ClassLevel28 itself is matched inline.
    /// </summary>
    internal static unsafe bool IsClassLevel28(ClassLevel28* a, uint classId)
    {
        if (classId == ClassLevel28ClassId())
            return true;
        return IsKindOfBase((CJObjectBase*)a, classId);
    }

    internal static unsafe void WriteClassLevel28(ClassLevel28* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, ClassLevel28ClassId());
        WriteBaseClassIds((CJObjectBase*)a, rContainer);
    }

    internal static unsafe uint GetClassLevel29Id(ClassLevel29* a)
    {
        return ClassLevel29ClassId();
    }

    /// <summary>
    /// Matches ClassLevel29, then ClassLevel28 inline, the same ancestor as IsClassLevel27.
    /// </summary>
    internal static unsafe bool IsClassLevel29(ClassLevel29* a, uint classId)
    {
        if (classId == ClassLevel29ClassId())
            return true;
        bool isKindOf;
        if (classId == ClassLevel28ClassId())
            isKindOf = true;
        else
            isKindOf = IsKindOfBase((CJObjectBase*)a, classId);
        return isKindOf;
    }

    /// <summary>
    /// Adds ClassLevel29 and ClassLevel28, then the base ids.
    /// </summary>
    internal static unsafe void WriteClassLevel29(ClassLevel29* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, ClassLevel29ClassId());
        AddClassId(rContainer, ClassLevel28ClassId());
        WriteBaseClassIds((CJObjectBase*)a, rContainer);
    }

    internal static unsafe uint GetClassLevel30Id(ClassLevel30* a)
    {
        return ClassLevel30ClassId();
    }

    /// <summary>
    /// Matches ClassLevel30, then ClassLevel31. IsClassLevel32 shares the same inline ancestor.
    /// </summary>
    internal static unsafe bool IsClassLevel30(ClassLevel30* a, uint classId)
    {
        if (classId == ClassLevel30ClassId())
            return true;
        bool isKindOf;
        if (classId == ClassLevel31ClassId())
            isKindOf = true;
        else
            isKindOf = IsKindOfBase((CJObjectBase*)a, classId);
        return isKindOf;
    }

    /// <summary>
    /// Adds ClassLevel30 and ClassLevel31, then the base ids.
    /// </summary>
    internal static unsafe void WriteClassLevel30(ClassLevel30* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, ClassLevel30ClassId());
        AddClassId(rContainer, ClassLevel31ClassId());
        WriteBaseClassIds((CJObjectBase*)a, rContainer);
    }

    internal static unsafe uint GetClassLevel31Id(ClassLevel31* a)
    {
        return ClassLevel31ClassId();
    }

    /// <summary>
    /// Only ClassLevel31 itself is matched inline.
    /// </summary>
    internal static unsafe bool IsClassLevel31(ClassLevel31* a, uint classId)
    {
        if (classId == ClassLevel31ClassId())
            return true;
        return IsKindOfBase((CJObjectBase*)a, classId);
    }

    internal static unsafe void WriteClassLevel31(ClassLevel31* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, ClassLevel31ClassId());
        WriteBaseClassIds((CJObjectBase*)a, rContainer);
    }

    internal static unsafe uint GetClassLevel32Id(ClassLevel32* a)
    {
        return ClassLevel32ClassId();
    }

    /// <summary>
    /// Matches ClassLevel32, then ClassLevel31 inline.
    /// </summary>
    internal static unsafe bool IsClassLevel32(ClassLevel32* a, uint classId)
    {
        if (classId == ClassLevel32ClassId())
            return true;
        bool isKindOf;
        if (classId == ClassLevel31ClassId())
            isKindOf = true;
        else
            isKindOf = IsKindOfBase((CJObjectBase*)a, classId);
        return isKindOf;
    }

    /// <summary>
    /// Adds ClassLevel32 and ClassLevel31, then the base ids.
    /// </summary>
    internal static unsafe void WriteClassLevel32(ClassLevel32* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, ClassLevel32ClassId());
        AddClassId(rContainer, ClassLevel31ClassId());
        WriteBaseClassIds((CJObjectBase*)a, rContainer);
    }

    internal static unsafe uint GetClassLevel33Id(ClassLevel33* a)
    {
        return ClassLevel33ClassId();
    }

    /// <summary>
    /// Matches ClassLevel33, then ClassLevel34. IsClassLevel37 and IsClassLevel38 also use
    /// ClassLevel34 as their inline ancestor.
    /// </summary>
    internal static unsafe bool IsClassLevel33(ClassLevel33* a, uint classId)
    {
        if (classId == ClassLevel33ClassId())
            return true;
        bool isKindOf;
        if (classId == ClassLevel34ClassId())
            isKindOf = true;
        else
            isKindOf = IsKindOfBase((CJObjectBase*)a, classId);
        return isKindOf;
    }

    /// <summary>
    /// Adds ClassLevel33 and ClassLevel34, then the base ids.
    /// </summary>
    internal static unsafe void WriteClassLevel33(ClassLevel33* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, ClassLevel33ClassId());
        AddClassId(rContainer, ClassLevel34ClassId());
        WriteBaseClassIds((CJObjectBase*)a, rContainer);
    }

    internal static unsafe uint GetClassLevel34Id(ClassLevel34* a)
    {
        return ClassLevel34ClassId();
    }

    /// <summary>
    /// Only ClassLevel34 itself is matched inline.
    /// </summary>
    internal static unsafe bool IsClassLevel34(ClassLevel34* a, uint classId)
    {
        if (classId == ClassLevel34ClassId())
            return true;
        return IsKindOfBase((CJObjectBase*)a, classId);
    }

    internal static unsafe void WriteClassLevel34(ClassLevel34* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, ClassLevel34ClassId());
        WriteBaseClassIds((CJObjectBase*)a, rContainer);
    }

    internal static unsafe uint GetClassLevel35Id(ClassLevel35* a)
    {
        return ClassLevel35ClassId();
    }

    /// <summary>
    /// Matches ClassLevel35, then ClassLevel36 inline.
    /// </summary>
    internal static unsafe bool IsClassLevel35(ClassLevel35* a, uint classId)
    {
        if (classId == ClassLevel35ClassId())
            return true;
        bool isKindOf;
        if (classId == ClassLevel36ClassId())
            isKindOf = true;
        else
            isKindOf = IsKindOfBase((CJObjectBase*)a, classId);
        return isKindOf;
    }

    /// <summary>
    /// Adds ClassLevel35 and ClassLevel36, then the base ids.
    /// </summary>
    internal static unsafe void WriteClassLevel35(ClassLevel35* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, ClassLevel35ClassId());
        AddClassId(rContainer, ClassLevel36ClassId());
        WriteBaseClassIds((CJObjectBase*)a, rContainer);
    }

    internal static unsafe uint GetClassLevel36Id(ClassLevel36* a)
    {
        return ClassLevel36ClassId();
    }

    /// <summary>
    /// Only ClassLevel36 itself is matched inline.
    /// </summary>
    internal static unsafe bool IsClassLevel36(ClassLevel36* a, uint classId)
    {
        if (classId == ClassLevel36ClassId())
            return true;
        return IsKindOfBase((CJObjectBase*)a, classId);
    }

    internal static unsafe void WriteClassLevel36(ClassLevel36* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, ClassLevel36ClassId());
        WriteBaseClassIds((CJObjectBase*)a, rContainer);
    }

    internal static unsafe uint GetClassLevel37Id(ClassLevel37* a)
    {
        return ClassLevel37ClassId();
    }

    /// <summary>
    /// Matches ClassLevel37, then ClassLevel34 inline.
    /// </summary>
    internal static unsafe bool IsClassLevel37(ClassLevel37* a, uint classId)
    {
        if (classId == ClassLevel37ClassId())
            return true;
        bool isKindOf;
        if (classId == ClassLevel34ClassId())
            isKindOf = true;
        else
            isKindOf = IsKindOfBase((CJObjectBase*)a, classId);
        return isKindOf;
    }

    /// <summary>
    /// Adds ClassLevel37 and ClassLevel34, then the base ids.
    /// </summary>
    internal static unsafe void WriteClassLevel37(ClassLevel37* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, ClassLevel37ClassId());
        AddClassId(rContainer, ClassLevel34ClassId());
        WriteBaseClassIds((CJObjectBase*)a, rContainer);
    }

    internal static unsafe uint GetClassLevel38Id(ClassLevel38* a)
    {
        return ClassLevel38ClassId();
    }

    /// <summary>
    /// Matches ClassLevel38, then ClassLevel34 inline.
    /// </summary>
    internal static unsafe bool IsClassLevel38(ClassLevel38* a, uint classId)
    {
        if (classId == ClassLevel38ClassId())
            return true;
        bool isKindOf;
        if (classId == ClassLevel34ClassId())
            isKindOf = true;
        else
            isKindOf = IsKindOfBase((CJObjectBase*)a, classId);
        return isKindOf;
    }

    /// <summary>
    /// Adds ClassLevel38 and ClassLevel34, then the base ids.
    /// </summary>
    internal static unsafe void WriteClassLevel38(ClassLevel38* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, ClassLevel38ClassId());
        AddClassId(rContainer, ClassLevel34ClassId());
        WriteBaseClassIds((CJObjectBase*)a, rContainer);
    }

    internal static unsafe uint GetClassLevel39Id(ClassLevel39* a)
    {
        return ClassLevel39ClassId();
    }

    /// <summary>
    /// Like IsClassLevel09, this delegates everything except its own id, here to IsClassLevel40
    /// through a pointer cast that leaves the address unchanged.
    /// </summary>
    internal static unsafe bool IsClassLevel39(ClassLevel39* a, uint classId)
    {
        if (classId == ClassLevel39ClassId())
            return true;
        return IsClassLevel40((ClassLevel40*)a, classId);
    }

    /// <summary>
    /// Writes ClassLevel39, then four ids: ClassLevel40, its parent, its grandparent and
    /// CommonBaseClassId, followed by the base ids. Any change to the ids IsClassLevel40 accepts
    /// has to be mirrored in this list.
    /// </summary>
    internal static unsafe void WriteClassLevel39(ClassLevel39* a, ClassIdCollection* rContainer)
    {
        AddClassId(rContainer, ClassLevel39ClassId());
        AddClassId(rContainer, ClassLevel40ClassId());
        AddClassId(rContainer, ClassLevel40ParentClassId());
        AddClassId(rContainer, ClassLevel40GrandparentClassId());
        AddClassId(rContainer, CommonBaseClassId());
        WriteBaseClassIds((CJObjectBase*)a, rContainer);
    }

    /// <summary>
    /// Returns ClassLevel40ClassId() without reading a.
    /// </summary>
    internal static unsafe uint GetClassLevel40Id(ClassLevel40* a)
    {
        return ClassLevel40ClassId();
    }
}
