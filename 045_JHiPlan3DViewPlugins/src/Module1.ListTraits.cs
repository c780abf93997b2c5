/*
 * Supplies the per-type helpers that Module1's object system calls for runtime type tests, message
 * dispatch, handle reference counting, guarded object references and pointer-list traits. Each
 * Is...Class method decides whether a class id belongs to a type or one of its ancestors. The
 * matching Write...Classes method appends the same ids to a ClassIdCollection and ends with
 * WriteBaseClasses, so each pair must list the same ids. The list and traits types are read at
 * fixed byte offsets as 32-bit values: container at 32, head at 36, tail at 40 and count at 44.
 * Element insertion, lookup, removal and swapping forward to shared Module1 routines. The
 * CreateVector-style factories allocate a raw block, construct it in place, and free it again if
 * construction throws.
 */
using System;

internal unsafe partial class Module1 {

    /// <summary>
    /// Appends the ids most-derived first: context menu list, its handle, the generic handle, then
    /// whatever WriteBaseClasses adds for the object base. A ContextMenuList therefore reports
    /// three ids of its own ahead of its base ids.
    /// </summary>
    internal static void WriteIvClasses(ContextMenuList* a, ClassIdCollection* rContainer)
    {
      Module1.AddClassId(rContainer, Module1.ContextMenuListClassId());
      Module1.AddClassId(rContainer, Module1.ContextMenuListHandleClassId());
      Module1.AddClassId(rContainer, Module1.HandleClassId());
      Module1.WriteBaseClasses((CJObjectBase*) a, rContainer);
    }

    /// <summary>
    /// Returns true when classId equals the ContextMenuListHandle id or the generic Handle id; any
    /// other id falls back to IsBaseClass on the object base. The uint id is cast to int before
    /// comparing, so an id above int.MaxValue still matches the same bit pattern returned by the
    /// ClassId function.
    /// </summary>
    internal static bool IsIwClass(ContextMenuListHandle* a, uint classId)
    {
      if ((int) classId == Module1.ContextMenuListHandleClassId())
        return true;
      int num;
      if ((int) classId == Module1.HandleClassId())
      {
        num = 1;
      }
      else
      {
        // Reached only when neither handle id matched, so the base-class walk runs last and direct
        // matches skip it; num just turns its result into 0 or 1.
        bool flag = Module1.IsBaseClass((CJObjectBase*) a, classId);
        num = 0;
        if (flag)
          num = 1;
      }
      return num != 0;
    }

    /// <summary>
    /// Writes the two ids that IsIwClass accepts directly, then the base ids, keeping the list and
    /// the test consistent.
    /// </summary>
    internal static void WriteIwClasses(ContextMenuListHandle* a, ClassIdCollection* rContainer)
    {
      Module1.AddClassId(rContainer, Module1.ContextMenuListHandleClassId());
      Module1.AddClassId(rContainer, Module1.HandleClassId());
      Module1.WriteBaseClasses((CJObjectBase*) a, rContainer);
    }

    /// <summary>
    /// Accepts the VisListImpl id and defers every other id to IsIyClass, with the pointer
    /// reinterpreted as VisListBase. A VisListImpl therefore passes every test a VisListBase
    /// passes.
    /// </summary>
    internal static bool IsIxClass(VisListImpl* a, uint classId)
    {
      return (int) classId == Module1.VisListImplClassId() || Module1.IsIyClass((VisListBase*) a, classId);
    }

    /// <summary>
    /// Writes five ids, from VisListImpl down to the generic Handle, matching what IsIxClass
    /// accepts through IsIyClass. A new id added to that chain has to go into both this list and
    /// IsIyClass.
    /// </summary>
    internal static void WriteIxClasses(VisListImpl* a, ClassIdCollection* rContainer)
    {
      Module1.AddClassId(rContainer, Module1.VisListImplClassId());
      Module1.AddClassId(rContainer, Module1.VisListBaseClassId());
      Module1.AddClassId(rContainer, Module1.VisListClassId());
      Module1.AddClassId(rContainer, Module1.VisListHandleClassId());
      Module1.AddClassId(rContainer, Module1.HandleClassId());
      Module1.WriteBaseClasses((CJObjectBase*) a, rContainer);
    }

    /// <summary>
    /// Forwards the message to DispatchObjectMessage with the map level raised by one, so a message
    /// arriving at level 0 is handled there at level 1. Unlike the handle dispatchers further down,
    /// this one goes through the CJObject path, not the object-base path.
    /// </summary>
    internal static int DispatchIxMessage(VisListImpl* a, CJObjectBase* rMsg, uint uMsgMapLevel)
    {
      return Module1.DispatchObjectMessage((CJObject*) a, rMsg, uMsgMapLevel + 1U);
    }

    /// <summary>
    /// Checks four ids in order (VisListBase, VisList, VisListHandle, Handle) and only then asks
    /// IsBaseClass. The nested num1 and num2 only carry a 0 or 1 out of each branch. For example,
    /// the VisListHandle id sets num2 to 1, which is copied into num1 and returned as true.
    /// </summary>
    internal static bool IsIyClass(VisListBase* a, uint classId)
    {
      if ((int) classId == Module1.VisListBaseClassId())
        return true;
      int num1;
      if ((int) classId == Module1.VisListClassId())
      {
        num1 = 1;
      }
      else
      {
        int num2;
        if ((int) classId == Module1.VisListHandleClassId())
        {
          num2 = 1;
        }
        else
        {
          if ((int) classId == Module1.HandleClassId())
          {
            num1 = 1;
          }
          else
          {
            // Reached only when none of the four ids matched; the base-class walk alone decides
            // the answer.
            bool flag = Module1.IsBaseClass((CJObjectBase*) a, classId);
            num1 = 0;
            if (flag)
              num1 = 1;
          }
          num2 = num1;
        }
        num1 = num2;
      }
      return num1 != 0;
    }

    /// <summary>
    /// Writes the ids in the same order IsIyClass tests them, with base ids last.
    /// </summary>
    internal static void WriteIyClasses(VisListBase* a, ClassIdCollection* rContainer)
    {
      Module1.AddClassId(rContainer, Module1.VisListBaseClassId());
      Module1.AddClassId(rContainer, Module1.VisListClassId());
      Module1.AddClassId(rContainer, Module1.VisListHandleClassId());
      Module1.AddClassId(rContainer, Module1.HandleClassId());
      Module1.WriteBaseClasses((CJObjectBase*) a, rContainer);
    }

    /// <summary>
    /// Accepts the VisList, VisListHandle or Handle id, then falls back to IsBaseClass. The ||
    /// short-circuits, so a Handle id never triggers the base walk.
    /// </summary>
    internal static bool IsIzClass(VisList* a, uint classId)
    {
      if ((int) classId == Module1.VisListClassId())
        return true;
      int num;
      if ((int) classId == Module1.VisListHandleClassId())
      {
        num = 1;
      }
      else
      {
        bool flag = (int) classId == Module1.HandleClassId() || Module1.IsBaseClass((CJObjectBase*) a, classId);
        num = 0;
        if (flag)
          num = 1;
      }
      return num != 0;
    }

    /// <summary>
    /// Writes the three ids IsIzClass accepts directly, then the base ids.
    /// </summary>
    internal static void WriteIzClasses(VisList* a, ClassIdCollection* rContainer)
    {
      Module1.AddClassId(rContainer, Module1.VisListClassId());
      Module1.AddClassId(rContainer, Module1.VisListHandleClassId());
      Module1.AddClassId(rContainer, Module1.HandleClassId());
      Module1.WriteBaseClasses((CJObjectBase*) a, rContainer);
    }

    /// <summary>
    /// Same shape as IsIwClass, but rooted at VisListHandle: the VisListHandle and Handle ids match
    /// directly and anything else goes to IsBaseClass.
    /// </summary>
    internal static bool IsJaClass(VisListHandle* a, uint classId)
    {
      if ((int) classId == Module1.VisListHandleClassId())
        return true;
      int num;
      if ((int) classId == Module1.HandleClassId())
      {
        num = 1;
      }
      else
      {
        bool flag = Module1.IsBaseClass((CJObjectBase*) a, classId);
        num = 0;
        if (flag)
          num = 1;
      }
      return num != 0;
    }

    internal static void WriteJaClasses(VisListHandle* a, ClassIdCollection* rContainer)
    {
      Module1.AddClassId(rContainer, Module1.VisListHandleClassId());
      Module1.AddClassId(rContainer, Module1.HandleClassId());
      Module1.WriteBaseClasses((CJObjectBase*) a, rContainer);
    }

    /// <summary>
    /// A PluginPtr matches both its own id and the PluginRef id, so it is accepted wherever a
    /// PluginRef is asked for. Other ids go to IsBaseClass.
    /// </summary>
    internal static bool IsJbClass(PluginPtr* a, uint classId)
    {
      if ((int) classId == Module1.PluginPtrClassId())
        return true;
      int num;
      if ((int) classId == Module1.PluginRefClassId())
      {
        num = 1;
      }
      else
      {
        bool flag = Module1.IsBaseClass((CJObjectBase*) a, classId);
        num = 0;
        if (flag)
          num = 1;
      }
      return num != 0;
    }

    /// <summary>
    /// Writes PluginPtr then PluginRef, mirroring IsJbClass.
    /// </summary>
    internal static void WriteJbClasses(PluginPtr* a, ClassIdCollection* rContainer)
    {
      Module1.AddClassId(rContainer, Module1.PluginPtrClassId());
      Module1.AddClassId(rContainer, Module1.PluginRefClassId());
      Module1.WriteBaseClasses((CJObjectBase*) a, rContainer);
    }

    /// <summary>
    /// A PluginRef matches only its own id directly and does not claim the PluginPtr id, so the
    /// relation set up by IsJbClass runs one way.
    /// </summary>
    internal static bool IsJcClass(PluginRef* a, uint classId)
    {
      return (int) classId == Module1.PluginRefClassId() || Module1.IsBaseClass((CJObjectBase*) a, classId);
    }

    internal static void WriteJcClasses(PluginRef* a, ClassIdCollection* rContainer)
    {
      Module1.AddClassId(rContainer, Module1.PluginRefClassId());
      Module1.WriteBaseClasses((CJObjectBase*) a, rContainer);
    }

    /// <summary>
    /// Accepts the VisPluginPtr and VisPluginPtrRef ids before trying the base-class walk.
    /// </summary>
    internal static bool IsJdClass(VisPluginPtr* a, uint classId)
    {
      if ((int) classId == Module1.VisPluginPtrClassId())
        return true;
      int num;
      if ((int) classId == Module1.VisPluginPtrRefClassId())
      {
        num = 1;
      }
      else
      {
        bool flag = Module1.IsBaseClass((CJObjectBase*) a, classId);
        num = 0;
        if (flag)
          num = 1;
      }
      return num != 0;
    }

    internal static void WriteJdClasses(VisPluginPtr* a, ClassIdCollection* rContainer)
    {
      Module1.AddClassId(rContainer, Module1.VisPluginPtrClassId());
      Module1.AddClassId(rContainer, Module1.VisPluginPtrRefClassId());
      Module1.WriteBaseClasses((CJObjectBase*) a, rContainer);
    }

    /// <summary>
    /// Accepts the VisRefHandle id and the VisPluginRef id; any other id is decided by IsBaseClass.
    /// </summary>
    internal static bool IsJeClass(VisRefHandle* a, uint classId)
    {
      if ((int) classId == Module1.VisRefHandleClassId())
        return true;
      int num;
      if ((int) classId == Module1.VisPluginRefClassId())
      {
        num = 1;
      }
      else
      {
        bool flag = Module1.IsBaseClass((CJObjectBase*) a, classId);
        num = 0;
        if (flag)
          num = 1;
      }
      return num != 0;
    }

    /// <summary>
    /// Writes the two ids IsJeClass accepts, then the base ids.
    /// </summary>
    internal static void WriteJeClasses(VisRefHandle* a, ClassIdCollection* rContainer)
    {
      Module1.AddClassId(rContainer, Module1.VisRefHandleClassId());
      Module1.AddClassId(rContainer, Module1.VisPluginRefClassId());
      Module1.WriteBaseClasses((CJObjectBase*) a, rContainer);
    }

    /// <summary>
    /// Passes the message to DispatchBaseMessage on the object base with uMsgMapLevel plus one, so
    /// a call at level 2 reaches the base at level 3. The addition is on uint, so uint.MaxValue
    /// wraps to 0.
    /// </summary>
    internal static int DispatchJeMessage(VisRefHandle* a, CJObjectBase* rMsg, uint uMsgMapLevel)
    {
      return Module1.DispatchBaseMessage((CJObjectBase*) a, rMsg, uMsgMapLevel + 1U);
    }

    /// <summary>
    /// Matches the VisPluginRef id directly; otherwise defers to IsBaseClass.
    /// </summary>
    internal static bool IsJfClass(VisPluginRef* a, uint classId)
    {
      return (int) classId == Module1.VisPluginRefClassId() || Module1.IsBaseClass((CJObjectBase*) a, classId);
    }

    internal static void WriteJfClasses(VisPluginRef* a, ClassIdCollection* rContainer)
    {
      Module1.AddClassId(rContainer, Module1.VisPluginRefClassId());
      Module1.WriteBaseClasses((CJObjectBase*) a, rContainer);
    }

    /// <summary>
    /// Accepts the DataViewSyncRefHandle and DataViewSyncRef ids before the base check.
    /// </summary>
    internal static bool IsJgClass(DataViewSyncRefHandle* a, uint classId)
    {
      if ((int) classId == Module1.DataViewSyncRefHandleClassId())
        return true;
      int num;
      if ((int) classId == Module1.DataViewSyncRefClassId())
      {
        num = 1;
      }
      else
      {
        bool flag = Module1.IsBaseClass((CJObjectBase*) a, classId);
        num = 0;
        if (flag)
          num = 1;
      }
      return num != 0;
    }

    internal static void WriteJgClasses(DataViewSyncRefHandle* a, ClassIdCollection* rContainer)
    {
      Module1.AddClassId(rContainer, Module1.DataViewSyncRefHandleClassId());
      Module1.AddClassId(rContainer, Module1.DataViewSyncRefClassId());
      Module1.WriteBaseClasses((CJObjectBase*) a, rContainer);
    }

    /// <summary>
    /// Same one-level-deeper forwarding to DispatchBaseMessage as DispatchJeMessage.
    /// </summary>
    internal static int DispatchJgMessage(DataViewSyncRefHandle* a, CJObjectBase* rMsg, uint uMsgMapLevel)
    {
      return Module1.DispatchBaseMessage((CJObjectBase*) a, rMsg, uMsgMapLevel + 1U);
    }

    /// <summary>
    /// Matches only the DataViewSyncRef id directly, then defers to IsBaseClass.
    /// </summary>
    internal static bool IsJhClass(DataViewSyncRef* a, uint classId)
    {
      return (int) classId == Module1.DataViewSyncRefClassId() || Module1.IsBaseClass((CJObjectBase*) a, classId);
    }

    internal static void WriteJhClasses(DataViewSyncRef* a, ClassIdCollection* rContainer)
    {
      Module1.AddClassId(rContainer, Module1.DataViewSyncRefClassId());
      Module1.WriteBaseClasses((CJObjectBase*) a, rContainer);
    }

    /// <summary>
    /// Copies the 32-bit handle at the start of p into a. For a nonzero handle it then calls
    /// AdjustRefCount with the handle plus 40, so a handle of 1000 leads to AdjustRefCount(1040). A
    /// zero handle is copied but never passed on. Returns a so calls can chain like an assignment.
    /// </summary>
    internal static SharedPtr* AssignJiHandle(SharedPtr* a, SharedPtr* p)
    {
      // Only the first four bytes of the SharedPtr are read or written; they hold the handle.
      int num = *(int*) p;
      *(int*) a = num;
      if (num != 0)
        Module1.AdjustRefCount(num + 40);
      return a;
    }

    /// <summary>
    /// Reports empty when the stored handle is zero or ResolveHandle maps it to zero. The ||
    /// short-circuits, so ResolveHandle never receives a zero handle.
    /// </summary>
    internal static bool IsJiEmpty(SharedPtr* a)
    {
      uint num = (uint) *(int*) a;
      return num == 0U || (int) Module1.ResolveHandle(num) == 0;
    }

    /// <summary>
    /// Does nothing for a zero handle; otherwise passes the handle plus 40 to AdjustRefCount, the
    /// same address AssignJiHandle uses. The stored handle itself stays in place.
    /// </summary>
    internal static void ReleaseJiHandle(SharedPtr* a)
    {
      uint num = (uint) *(int*) a;
      if (num == 0U)
        return;
      Module1.AdjustRefCount(num + 40U);
    }

    /// <summary>
    /// Accepts the ViewRefHandle and ViewRef ids directly before asking IsBaseClass.
    /// </summary>
    internal static bool IsJjClass(ViewRefHandle* a, uint classId)
    {
      if ((int) classId == Module1.ViewRefHandleClassId())
        return true;
      int num;
      if ((int) classId == Module1.ViewRefClassId())
      {
        num = 1;
      }
      else
      {
        bool flag = Module1.IsBaseClass((CJObjectBase*) a, classId);
        num = 0;
        if (flag)
          num = 1;
      }
      return num != 0;
    }

    internal static void WriteJjClasses(ViewRefHandle* a, ClassIdCollection* rContainer)
    {
      Module1.AddClassId(rContainer, Module1.ViewRefHandleClassId());
      Module1.AddClassId(rContainer, Module1.ViewRefClassId());
      Module1.WriteBaseClasses((CJObjectBase*) a, rContainer);
    }

    /// <summary>
    /// Same one-level-deeper forwarding to DispatchBaseMessage as the other handle dispatchers.
    /// </summary>
    internal static int DispatchJjMessage(ViewRefHandle* a, CJObjectBase* rMsg, uint uMsgMapLevel)
    {
      return Module1.DispatchBaseMessage((CJObjectBase*) a, rMsg, uMsgMapLevel + 1U);
    }

    /// <summary>
    /// Matches the ViewRef id directly, otherwise defers to IsBaseClass.
    /// </summary>
    internal static bool IsJkClass(ViewRef* a, uint classId)
    {
      return (int) classId == Module1.ViewRefClassId() || Module1.IsBaseClass((CJObjectBase*) a, classId);
    }

    internal static void WriteJkClasses(ViewRef* a, ClassIdCollection* rContainer)
    {
      Module1.AddClassId(rContainer, Module1.ViewRefClassId());
      Module1.WriteBaseClasses((CJObjectBase*) a, rContainer);
    }

    /// <summary>
    /// Same copy-and-count logic as AssignJiHandle, applied to SharedRef. The first 32 bits are
    /// copied, and a nonzero handle plus 40 goes to AdjustRefCount.
    /// </summary>
    internal static SharedRef* AssignJrHandle(SharedRef* a, SharedRef* p)
    {
      int num = *(int*) p;
      *(int*) a = num;
      if (num != 0)
        Module1.AdjustRefCount(num + 40);
      return a;
    }

    /// <summary>
    /// Empty when the handle is zero or resolves to zero; ResolveHandle is skipped for zero.
    /// </summary>
    internal static bool IsJrEmpty(SharedRef* a)
    {
      uint num = (uint) *(int*) a;
      return num == 0U || (int) Module1.ResolveHandle(num) == 0;
    }

    /// <summary>
    /// A zero handle is ignored; otherwise the handle plus 40 goes to AdjustRefCount, as in
    /// AssignJrHandle.
    /// </summary>
    internal static void ReleaseJrHandle(SharedRef* a)
    {
      uint num = (uint) *(int*) a;
      if (num == 0U)
        return;
      Module1.AdjustRefCount(num + 40U);
    }

    /// <summary>
    /// Stores pContainer as a 32-bit value at byte offset 32 of the traits object.
    /// </summary>
    internal static void SetContainer(ObjectBaseListTraits* a, ObjectBaseListTraits* pContainer)
    {
      *(int*) ((IntPtr) a + 32) = (int) pContainer;
    }

    /// <summary>
    /// Always returns false whatever the elements, so range comparisons through these traits never
    /// report equality.
    /// </summary>
    internal static bool IsRangeEqual(ObjectBaseListTraits* a, CJObjectBase** rElement1, CJObjectBase** rElement2)
    {
      return false;
    }

    /// <summary>
    /// Always returns false, so no range is ever reported as ordered before another.
    /// </summary>
    internal static bool IsRangeLess(ObjectBaseListTraits* a, CJObjectBase** rElement1, CJObjectBase** rElement2)
    {
      return false;
    }

    /// <summary>
    /// Has no body, so range insert notifications through these traits change nothing.
    /// </summary>
    internal static void InsertRange(ObjectBaseListTraits* a, CJObjectBase** pData, void* posStart, uint uCount)
    {
    }

    internal static void RemoveRange(ObjectBaseListTraits* a, CJObjectBase** pData, void* posStartOld, uint uCount)
    {
    }

    internal static void ClearRange(ObjectBaseListTraits* a, CJObjectBase** rData)
    {
    }

    /// <summary>
    /// Has no body; none of the arguments, including uCount and bReverse, are read.
    /// </summary>
    internal static void MoveRange(
      ObjectBaseListTraits* a,
      CJObjectBase** pDestData,
      CJObjectBase** pSrcData,
      uint uCount,
      bool bReverse)
    {
    }

    /// <summary>
    /// Reads the element count as the 32-bit value at byte offset 44, reinterpreted as unsigned.
    /// </summary>
    internal static uint Count(ObjectBaseList* a)
    {
      return (uint) *(int*) ((IntPtr) a + 44);
    }

    /// <summary>
    /// Returns the first position, stored at byte offset 36. Positions are opaque pointers that
    /// callers hand back to InsertAt, ElementAt and the other position-based helpers.
    /// </summary>
    internal static void* Head(ObjectBaseList* a)
    {
      return (void*) *(int*) ((IntPtr) a + 36);
    }

    /// <summary>
    /// Returns the last position, stored at byte offset 40.
    /// </summary>
    internal static void* Tail(ObjectBaseList* a)
    {
      return (void*) *(int*) ((IntPtr) a + 40);
    }

    /// <summary>
    /// Hands the position and element to InsertElement and returns the position it yields.
    /// </summary>
    internal static void* InsertAt(ObjectBaseList* a, void** rPos, CJObjectBase** rElement)
    {
      return Module1.InsertElement(a, rPos, rElement);
    }

    /// <summary>
    /// Returns the slot holding the element, so a caller can overwrite it in place; ElementAt below
    /// returns the element value instead.
    /// </summary>
    internal static CJObjectBase** ElementRefAt(ObjectBaseList* a, void** rPos) => Module1.GetElementRef(a, rPos);

    internal static CJObjectBase* ElementAt(ObjectBaseList* a, void** rPos) => Module1.GetElement(a, rPos);

    /// <summary>
    /// Takes a reference to the element to remove, not a position.
    /// </summary>
    internal static void RemoveAt(ObjectBaseList* a, CJObjectBase** rElemen) => Module1.RemoveElement(a, rElemen);

    internal static void SwapAt(ObjectBaseList* a, void** rPos1, void** rPos2) => Module1.SwapElements(a, rPos1, rPos2);

    /// <summary>
    /// Copies one 32-bit element value from the source slot to the destination slot. uCount and
    /// bReverse are not read, so exactly one element is copied per call.
    /// </summary>
    internal static void CopyElement(
      ObjectBaseList* a,
      CJObjectBase** pDestData,
      CJObjectBase** pSrcData,
      uint uCount,
      bool bReverse)
    {
      *(int*) pDestData = *(int*) pSrcData;
    }

    internal static ObjectBaseListTraits* CreateVector(BlockEt* a)
    {
      BlockEt* block = (BlockEt*) Module1.@new(52U);
      // flag is never set to true here, so the catch always deletes the block.
      bool flag = false;
      try
      {
        return block != null ? (ObjectBaseListTraits*) Module1.ConstructBlock(block) : (ObjectBaseListTraits*) 0;
      }
      catch
      {
        if (!flag)
          Module1.delete((void*) block);
        throw;
      }
    }

    /// <summary>
    /// Compares the two stored pointers for identity, so two distinct objects with equal contents
    /// still count as unequal.
    /// </summary>
    internal static bool ElementsEqual(BlockEt* a, CJObjectBase** rElement1, CJObjectBase** rElement2)
    {
      return *(IntPtr*) rElement1 == *(IntPtr*) rElement2;
    }

    /// <summary>
    /// Orders elements by address, comparing the values as unsigned 32-bit numbers widened to long.
    /// For example, 0x80000000 sorts after 0x00000010, which a signed int comparison would reverse.
    /// </summary>
    internal static bool ElementLess(BlockEt* a, CJObjectBase** rElement1, CJObjectBase** rElement2)
    {
      return (long) (uint) *(IntPtr*) rElement1 < (long) (uint) *(IntPtr*) rElement2;
    }

    /// <summary>
    /// Stores the container as a 32-bit value at byte offset 32, as the other SetContainer
    /// overloads do.
    /// </summary>
    internal static void SetContainer(ObjectListBase* a, ObjectListBase* pContainer)
    {
      *(int*) ((IntPtr) a + 32) = (int) pContainer;
    }

    /// <summary>
    /// Both range comparisons for ObjectListBase always return false.
    /// </summary>
    internal static bool IsRangeEqual(ObjectListBase* a, void** rElement1, void** rElement2) => false;

    internal static bool IsRangeLess(ObjectListBase* a, void** rElement1, void** rElement2) => false;

    /// <summary>
    /// The four range hooks below have no body and leave the list untouched.
    /// </summary>
    internal static void InsertRange(ObjectListBase* a, void** pData, void* posStart, uint uCount)
    {
    }

    internal static void RemoveRange(ObjectListBase* a, void** pData, void* posStartOld, uint uCount)
    {
    }

    internal static void ClearRange(ObjectListBase* a, void** rData)
    {
    }

    internal static void MoveRange(
      ObjectListBase* a,
      void** pDestData,
      void** pSrcData,
      uint uCount,
      bool bReverse)
    {
    }

    /// <summary>
    /// PointerList uses the same layout: count at offset 44, head at 36, tail at 40.
    /// </summary>
    internal static uint Count(PointerList* a)
    {
      return (uint) *(int*) ((IntPtr) a + 44);
    }

    internal static void* Head(PointerList* a)
    {
      return (void*) *(int*) ((IntPtr) a + 36);
    }

    internal static void* Tail(PointerList* a)
    {
      return (void*) *(int*) ((IntPtr) a + 40);
    }

    /// <summary>
    /// Forwards to InsertElement and returns the new position.
    /// </summary>
    internal static void* InsertAt(PointerList* a, void** rPos, void** rElement)
    {
      return Module1.InsertElement(a, rPos, rElement);
    }

    internal static void** ElementRefAt(PointerList* a, void** rPos) => Module1.GetElementRef(a, rPos);

    internal static void* ElementAt(PointerList* a, void** rPos) => Module1.GetElement(a, rPos);

    internal static void RemoveAt(PointerList* a, void** rElemen) => Module1.RemoveElement(a, rElemen);

    internal static void SwapAt(PointerList* a, void** rPos1, void** rPos2) => Module1.SwapElements(a, rPos1, rPos2);

    /// <summary>
    /// Copies a single 32-bit pointer value; the count and direction arguments are not used.
    /// </summary>
    internal static void CopyElement(
      PointerList* a,
      void** pDestData,
      void** pSrcData,
      uint uCount,
      bool bReverse)
    {
      *(int*) pDestData = *(int*) pSrcData;
    }

    /// <summary>
    /// Same allocate, construct or free pattern as the BlockEt factory, but with a 48-byte block.
    /// </summary>
    internal static ObjectListBase* CreateVector(PointerListFactory* a)
    {
      PointerListFactory* block = (PointerListFactory*) Module1.@new(48U);
      bool flag = false;
      try
      {
        return block != null ? (ObjectListBase*) Module1.ConstructBlock(block) : (ObjectListBase*) 0;
      }
      catch
      {
        if (!flag)
          Module1.delete((void*) block);
        throw;
      }
    }

    /// <summary>
    /// Equal only when both slots hold the same pointer.
    /// </summary>
    internal static bool ElementsEqual(PointerListFactory* a, void** rElement1, void** rElement2)
    {
      return *(IntPtr*) rElement1 == *(IntPtr*) rElement2;
    }

    /// <summary>
    /// Unsigned address order, as in the other ElementLess overloads.
    /// </summary>
    internal static bool ElementLess(PointerListFactory* a, void** rElement1, void** rElement2)
    {
      return (long) (uint) *(IntPtr*) rElement1 < (long) (uint) *(IntPtr*) rElement2;
    }

    /// <summary>
    /// Both ObjectRef guard hooks have no body, so creating or destroying an ObjectRef runs no
    /// extra code here.
    /// </summary>
    internal static void ConstructGuard(ObjectRef* a)
    {
    }

    internal static void DestroyGuard(ObjectRef* a)
    {
    }

    /// <summary>
    /// Reads the 32-bit value at byte offset 8 of the guard and passes it, with pObject, to
    /// AddGuardedRef; bMultiplyTest is forwarded unchanged.
    /// </summary>
    internal static void AddObjectRef(BlockFe* a, CJObject* pObject, bool bMultiplyTest)
    {
      Module1.AddGuardedRef(*(int*) ((IntPtr) a + 8), pObject, bMultiplyTest);
    }

    /// <summary>
    /// Counterpart of AddObjectRef: the same offset-8 value and pObject go to RemoveGuardedRef.
    /// </summary>
    internal static void RemoveObjectRef(BlockFe* a, CJObject* pObject)
    {
      Module1.RemoveGuardedRef(*(int*) ((IntPtr) a + 8), pObject);
    }

    /// <summary>
    /// Returns the guarded list found through the same offset-8 value.
    /// </summary>
    internal static ObjectListHandle* GetObjectRef(BlockFe* a) => Module1.GetGuardedList(*(int*) ((IntPtr) a + 8));

    /// <summary>
    /// Reads the object held by rGuardedPtr and stores it into a through SetGuardedObject, treating
    /// both guards as ObjectRef; returns a for chaining. The three overloads differ only in where
    /// the new object comes from.
    /// </summary>
    internal static BlockFe* AssignGuard(BlockFe* a, BlockFe* rGuardedPtr)
    {
      Module1.SetGuardedObject((ObjectRef*) a, (CJObjectBase*) Module1.GetGuardedObject((ObjectRef*) rGuardedPtr));
      return a;
    }

    internal static BlockFe* AssignGuard(BlockFe* a, ObjectRef* rObjectPtr)
    {
      Module1.SetGuardedObject((ObjectRef*) a, (CJObjectBase*) Module1.GetGuardedObject(rObjectPtr));
      return a;
    }

    /// <summary>
    /// Stores pObject directly, passing it to SetGuardedObject as given, including null.
    /// </summary>
    internal static BlockFe* AssignGuard(BlockFe* a, CJObject* pObject)
    {
      Module1.SetGuardedObject((ObjectRef*) a, (CJObjectBase*) pObject);
      return a;
    }

    /// <summary>
    /// Looks up the guarded object slot; a zero slot means nothing to detach. Otherwise it calls
    /// RemoveGuardedRef with the slot value first and the offset-8 value second, the reverse of the
    /// order RemoveObjectRef uses.
    /// </summary>
    internal static void ReleaseGuard(BlockFe* a)
    {
      CJObject** cjObjectPtrPtr = Module1.GuardedObjectSlot((ObjectRef*) a);
      if (*(int*) cjObjectPtrPtr == 0)
        return;
      Module1.RemoveGuardedRef(*(int*) cjObjectPtrPtr, (CJObject*) *(int*) ((IntPtr) a + 8));
    }

    /// <summary>
    /// Same zero check as ReleaseGuard, but calls AddGuardedRef with the multiply flag set to true
    /// instead of removing the reference.
    /// </summary>
    internal static void ReleaseGuardMultiply(BlockFe* a)
    {
      CJObject** cjObjectPtrPtr = Module1.GuardedObjectSlot((ObjectRef*) a);
      if (*(int*) cjObjectPtrPtr == 0)
        return;
      Module1.AddGuardedRef(*(int*) cjObjectPtrPtr, (CJObject*) *(int*) ((IntPtr) a + 8), true);
    }

    /// <summary>
    /// Container stored at byte offset 32, as for the other traits types.
    /// </summary>
    internal static void SetContainer(MsgItemListTraits* a, MsgItemListTraits* pContainer)
    {
      *(int*) ((IntPtr) a + 32) = (int) pContainer;
    }

    /// <summary>
    /// Range equality and ordering for message items always return false.
    /// </summary>
    internal static bool IsRangeEqual(
      MsgItemListTraits* a,
      SJOCSMsgItem** rElement1,
      SJOCSMsgItem** rElement2)
    {
      return false;
    }

    internal static bool IsRangeLess(
      MsgItemListTraits* a,
      SJOCSMsgItem** rElement1,
      SJOCSMsgItem** rElement2)
    {
      return false;
    }

    /// <summary>
    /// The range hooks below have no body.
    /// </summary>
    internal static void InsertRange(MsgItemListTraits* a, SJOCSMsgItem** pData, void* posStart, uint uCount)
    {
    }

    internal static void RemoveRange(MsgItemListTraits* a, SJOCSMsgItem** pData, void* posStartOld, uint uCount)
    {
    }

    internal static void ClearRange(MsgItemListTraits* a, SJOCSMsgItem** rData)
    {
    }

    internal static void MoveRange(
      MsgItemListTraits* a,
      SJOCSMsgItem** pDestData,
      SJOCSMsgItem** pSrcData,
      uint uCount,
      bool bReverse)
    {
    }

    /// <summary>
    /// Count at offset 44, head at 36 and tail at 40, matching the other list types.
    /// </summary>
    internal static uint Count(MsgItemList* a)
    {
      return (uint) *(int*) ((IntPtr) a + 44);
    }

    internal static void* Head(MsgItemList* a)
    {
      return (void*) *(int*) ((IntPtr) a + 36);
    }

    internal static void* Tail(MsgItemList* a)
    {
      return (void*) *(int*) ((IntPtr) a + 40);
    }

    /// <summary>
    /// Forwards to InsertElement and returns the position it yields.
    /// </summary>
    internal static void* InsertAt(MsgItemList* a, void** rPos, SJOCSMsgItem** rElement)
    {
      return Module1.InsertElement(a, rPos, rElement);
    }

    internal static SJOCSMsgItem** ElementRefAt(MsgItemList* a, void** rPos) => Module1.GetElementRef(a, rPos);

    internal static SJOCSMsgItem* ElementAt(MsgItemList* a, void** rPos) => Module1.GetElement(a, rPos);

    internal static void RemoveAt(MsgItemList* a, SJOCSMsgItem** rElemen) => Module1.RemoveElement(a, rElemen);

    internal static void SwapAt(MsgItemList* a, void** rPos1, void** rPos2) => Module1.SwapElements(a, rPos1, rPos2);

    /// <summary>
    /// Copies the stored item pointer only, so both slots then refer to the same SJOCSMsgItem.
    /// </summary>
    internal static void CopyElement(
      MsgItemList* a,
      SJOCSMsgItem** pDestData,
      SJOCSMsgItem** pSrcData,
      uint uCount,
      bool bReverse)
    {
      *(int*) pDestData = *(int*) pSrcData;
    }

    /// <summary>
    /// Allocates and constructs a 52-byte block, deleting it and rethrowing if construction throws.
    /// </summary>
    internal static MsgItemListTraits* CreateVector(BlockFg* a)
    {
      BlockFg* block = (BlockFg*) Module1.@new(52U);
      bool flag = false;
      try
      {
        return block != null ? (MsgItemListTraits*) Module1.ConstructBlock(block) : (MsgItemListTraits*) 0;
      }
      catch
      {
        if (!flag)
          Module1.delete((void*) block);
        throw;
      }
    }

    /// <summary>
    /// Frees one message item held in a slot; a null slot value returns at once. Otherwise the
    /// guard embedded four bytes into the item is disposed first and the item memory is deleted
    /// after, so the guard is never disposed inside freed memory. The slot itself is not cleared.
    /// </summary>
    internal static void ReleaseMsgItem(BlockFg* a, SJOCSMsgItem** rData)
    {
      SJOCSMsgItem* sjocsMsgItemPtr = (SJOCSMsgItem*) *(int*) rData;
      if (sjocsMsgItemPtr == null)
        return;
      Module1.DisposeGuard((BlockFe*) ((IntPtr) sjocsMsgItemPtr + 4));
      Module1.delete((void*) sjocsMsgItemPtr);
    }

    /// <summary>
    /// Pointer identity comparison.
    /// </summary>
    internal static bool ElementsEqual(BlockFg* a, SJOCSMsgItem** rElement1, SJOCSMsgItem** rElement2)
    {
      return *(IntPtr*) rElement1 == *(IntPtr*) rElement2;
    }

    /// <summary>
    /// Unsigned address comparison of the two stored pointers.
    /// </summary>
    internal static bool ElementLess(BlockFg* a, SJOCSMsgItem** rElement1, SJOCSMsgItem** rElement2)
    {
      return (long) (uint) *(IntPtr*) rElement1 < (long) (uint) *(IntPtr*) rElement2;
    }

    /// <summary>
    /// Container stored at byte offset 32.
    /// </summary>
    internal static void SetContainer(PluginFactoryListTraits* a, PluginFactoryListTraits* pContainer)
    {
      *(int*) ((IntPtr) a + 32) = (int) pContainer;
    }

    /// <summary>
    /// Range comparisons for plugin factories always return false.
    /// </summary>
    internal static bool IsRangeEqual(PluginFactoryListTraits* a, CJPluginFactory** rElement1, CJPluginFactory** rElement2)
    {
      return false;
    }

    internal static bool IsRangeLess(PluginFactoryListTraits* a, CJPluginFactory** rElement1, CJPluginFactory** rElement2)
    {
      return false;
    }

    /// <summary>
    /// The range hooks below have no body.
    /// </summary>
    internal static void InsertRange(PluginFactoryListTraits* a, CJPluginFactory** pData, void* posStart, uint uCount)
    {
    }

    internal static void RemoveRange(PluginFactoryListTraits* a, CJPluginFactory** pData, void* posStartOld, uint uCount)
    {
    }

    internal static void ClearRange(PluginFactoryListTraits* a, CJPluginFactory** rData)
    {
    }

    internal static void MoveRange(
      PluginFactoryListTraits* a,
      CJPluginFactory** pDestData,
      CJPluginFactory** pSrcData,
      uint uCount,
      bool bReverse)
    {
    }

    /// <summary>
    /// Count at offset 44, head at 36 and tail at 40.
    /// </summary>
    internal static uint Count(PluginFactoryList* a)
    {
      return (uint) *(int*) ((IntPtr) a + 44);
    }

    internal static void* Head(PluginFactoryList* a)
    {
      return (void*) *(int*) ((IntPtr) a + 36);
    }

    internal static void* Tail(PluginFactoryList* a)
    {
      return (void*) *(int*) ((IntPtr) a + 40);
    }

    /// <summary>
    /// Forwards to InsertElement and returns the new position.
    /// </summary>
    internal static void* InsertAt(PluginFactoryList* a, void** rPos, CJPluginFactory** rElement)
    {
      return Module1.InsertElement(a, rPos, rElement);
    }

    internal static CJPluginFactory** ElementRefAt(PluginFactoryList* a, void** rPos) => Module1.GetElementRef(a, rPos);

    internal static CJPluginFactory* ElementAt(PluginFactoryList* a, void** rPos) => Module1.GetElement(a, rPos);

    internal static void RemoveAt(PluginFactoryList* a, CJPluginFactory** rElemen) => Module1.RemoveElement(a, rElemen);

    internal static void SwapAt(PluginFactoryList* a, void** rPos1, void** rPos2) => Module1.SwapElements(a, rPos1, rPos2);

    /// <summary>
    /// Copies the stored factory pointer only; uCount and bReverse are not read.
    /// </summary>
    internal static void CopyElement(
      PluginFactoryList* a,
      CJPluginFactory** pDestData,
      CJPluginFactory** pSrcData,
      uint uCount,
      bool bReverse)
    {
      *(int*) pDestData = *(int*) pSrcData;
    }

    /// <summary>
    /// Allocates and constructs a 52-byte block, deleting it and rethrowing if construction throws.
    /// </summary>
    internal static PluginFactoryListTraits* CreateVector(BlockFk* a)
    {
      BlockFk* block = (BlockFk*) Module1.@new(52U);
      bool flag = false;
      try
      {
        return block != null ? (PluginFactoryListTraits*) Module1.ConstructBlock(block) : (PluginFactoryListTraits*) 0;
      }
      catch
      {
        if (!flag)
          Module1.delete((void*) block);
        throw;
      }
    }

    /// <summary>
    /// Equal only for the same factory pointer.
    /// </summary>
    internal static bool ElementsEqual(BlockFk* a, CJPluginFactory** rElement1, CJPluginFactory** rElement2)
    {
      return *(IntPtr*) rElement1 == *(IntPtr*) rElement2;
    }

    /// <summary>
    /// Unsigned address order.
    /// </summary>
    internal static bool ElementLess(BlockFk* a, CJPluginFactory** rElement1, CJPluginFactory** rElement2)
    {
      return (long) (uint) *(IntPtr*) rElement1 < (long) (uint) *(IntPtr*) rElement2;
    }

    /// <summary>
    /// Container stored at byte offset 32.
    /// </summary>
    internal static void SetContainer(StringPairListTraits* a, StringPairListTraits* pContainer)
    {
      *(int*) ((IntPtr) a + 32) = (int) pContainer;
    }

    /// <summary>
    /// Both range comparisons for string pairs always return false.
    /// </summary>
    internal static bool IsRangeEqual(StringPairListTraits* a, StringPair** rElement1, StringPair** rElement2) => false;

    internal static bool IsRangeLess(StringPairListTraits* a, StringPair** rElement1, StringPair** rElement2) => false;

    /// <summary>
    /// The range hooks below have no body.
    /// </summary>
    internal static void InsertRange(StringPairListTraits* a, StringPair** pData, void* posStart, uint uCount)
    {
    }

    internal static void RemoveRange(StringPairListTraits* a, StringPair** pData, void* posStartOld, uint uCount)
    {
    }

    internal static void ClearRange(StringPairListTraits* a, StringPair** rData)
    {
    }

    internal static void MoveRange(StringPairListTraits* a, StringPair** pDestData, StringPair** pSrcData, uint uCount, bool bReverse)
    {
    }

    /// <summary>
    /// Count at offset 44, head at 36 and tail at 40.
    /// </summary>
    internal static uint Count(StringPairList* a)
    {
      return (uint) *(int*) ((IntPtr) a + 44);
    }

    internal static void* Head(StringPairList* a)
    {
      return (void*) *(int*) ((IntPtr) a + 36);
    }

    internal static void* Tail(StringPairList* a)
    {
      return (void*) *(int*) ((IntPtr) a + 40);
    }

    /// <summary>
    /// Forwards to InsertElement and returns the new position.
    /// </summary>
    internal static void* InsertAt(StringPairList* a, void** rPos, StringPair** rElement)
    {
      return Module1.InsertElement(a, rPos, rElement);
    }

    internal static StringPair** ElementRefAt(StringPairList* a, void** rPos) => Module1.GetElementRef(a, rPos);

    internal static StringPair* ElementAt(StringPairList* a, void** rPos) => Module1.GetElement(a, rPos);

    internal static void RemoveAt(StringPairList* a, StringPair** rElemen) => Module1.RemoveElement(a, rElemen);

    internal static void SwapAt(StringPairList* a, void** rPos1, void** rPos2) => Module1.SwapElements(a, rPos1, rPos2);

    /// <summary>
    /// Copies the StringPair pointer, not the strings; CopyQStringPair further down copies contents
    /// instead.
    /// </summary>
    internal static void CopyElement(StringPairList* a, StringPair** pDestData, StringPair** pSrcData, uint uCount, bool bReverse)
    {
      *(int*) pDestData = *(int*) pSrcData;
    }

    /// <summary>
    /// Allocates and constructs a 52-byte block, deleting it and rethrowing if construction throws.
    /// </summary>
    internal static StringPairListTraits* CreateVector(StringPairListFactory* a)
    {
      StringPairListFactory* block = (StringPairListFactory*) Module1.@new(52U);
      bool flag = false;
      try
      {
        return block != null ? (StringPairListTraits*) Module1.ConstructBlock(block) : (StringPairListTraits*) 0;
      }
      catch
      {
        if (!flag)
          Module1.delete((void*) block);
        throw;
      }
    }

    /// <summary>
    /// Compares pair pointers, so two pairs with the same strings are still unequal here, unlike
    /// PairsEqual.
    /// </summary>
    internal static bool ElementsEqual(StringPairListFactory* a, StringPair** rElement1, StringPair** rElement2)
    {
      return *(IntPtr*) rElement1 == *(IntPtr*) rElement2;
    }

    /// <summary>
    /// Unsigned address order of the pair pointers.
    /// </summary>
    internal static bool ElementLess(StringPairListFactory* a, StringPair** rElement1, StringPair** rElement2)
    {
      return (long) (uint) *(IntPtr*) rElement1 < (long) (uint) *(IntPtr*) rElement2;
    }

    /// <summary>
    /// A StringPairVector embeds a StringPairList at byte offset 36. These three helpers forward to
    /// the list routines on that embedded list and return results as void pointers.
    /// </summary>
    internal static void** ElementRefAt(StringPairVector* a, void** rPos) => (void**) Module1.GetElementRef((StringPairList*) ((IntPtr) a + 36), rPos);

    internal static void* ElementAt(StringPairVector* a, void** rPos) => (void*) Module1.GetElement((StringPairList*) ((IntPtr) a + 36), rPos);

    internal static void SwapAt(StringPairVector* a, void** rPos1, void** rPos2) => Module1.SwapElements((StringPairList*) ((IntPtr) a + 36), rPos1, rPos2);

    /// <summary>
    /// Copies contents rather than the stored pointer. Both slots hold StringPair pointers, and the
    /// QStrings at offsets 0 and 4 of the source are assigned into the matching fields of the
    /// destination through AssignString. Both slots must already hold valid pairs; uCount and
    /// bReverse are not read.
    /// </summary>
    internal static void CopyQStringPair(StringPairVector* a, void** pDestData, void** pSrcData, uint uCount, bool bReverse)
    {
      StringPair* sourcePair = (StringPair*) *(int*) pSrcData;
      StringPair* destPair = (StringPair*) *(int*) pDestData;
      Module1.AssignString((QString*) destPair, (QString*) sourcePair);
      Module1.AssignString((QString*) ((IntPtr) destPair + 4), (QString*) ((IntPtr) sourcePair + 4));
    }

    /// <summary>
    /// Same allocate, construct or free pattern as the other factories, with an 88-byte block.
    /// </summary>
    internal static ObjectListBase* CreatePairVector(BlockFo* a)
    {
      BlockFo* block = (BlockFo*) Module1.@new(88U);
      bool flag = false;
      try
      {
        return block != null ? (ObjectListBase*) Module1.ConstructBlock(block) : (ObjectListBase*) 0;
      }
      catch
      {
        if (!flag)
          Module1.delete((void*) block);
        throw;
      }
    }

    /// <summary>
    /// Passes the two stored 32-bit values to StringPairEquals and returns its answer, instead of
    /// comparing addresses as ElementsEqual does.
    /// </summary>
    internal static bool PairsEqual(BlockFo* a, void** rElement1, void** rElement2)
    {
      return Module1.StringPairEquals(*(int*) rElement1, *(int*) rElement2);
    }

    /// <summary>
    /// Container stored at byte offset 32.
    /// </summary>
    internal static void SetContainer(VectorBase* a, VectorBase* pContainer)
    {
      *(int*) ((IntPtr) a + 32) = (int) pContainer;
    }

    /// <summary>
    /// Always returns false for any two elements.
    /// </summary>
    internal static bool IsRangeEqual(VectorBase* a, BlockFo** rElement1, BlockFo** rElement2) => false;
}
