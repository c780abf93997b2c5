/*
 * Provides static helpers that work on native objects through raw pointers, usually taking the
 * object as the first argument. A small group handles raw memory: comparing a character, zeroing
 * an iterator, placement new and delete, reading the text out of standard error objects, and
 * field-by-field copies of points and containers. Most of the code implements a class-id scheme.
 * Each type's GetClassId returns its own id, its Is method accepts its own id or any ancestor's,
 * and its RegisterClassIds adds those same ids to a CJContainer before deferring to CJObjectBase.
 * The HandleMessage helpers pass a message on to a base handler one map level deeper.
 */
using System;

namespace JHiOpticalSurfaceUIPlugins
{
    internal partial class PluginModule
    {
        #region Hilfsfunktionen

        /// <summary>
        /// The sbyte is cast to byte before widening, so a negative value compares as its unsigned
        /// byte. For example, ch = -23 becomes 233 and matches only the code unit 0x00E9, never
        /// 0xFFE9. Only the first 16 bits at c are read.
        /// </summary>
        internal static unsafe bool QChar_EqualsChar(QChar* c, sbyte ch)
        {
            return (byte)ch == *(ushort*)c;
        }

        /// <summary>
        /// Zeroes only the first four bytes of the iterator base; any memory past them keeps what
        /// it held. Returning the same pointer lets a caller construct and use the iterator in one
        /// expression.
        /// </summary>
        internal static unsafe std._Iterator_base* IteratorBase_Construct(std._Iterator_base* iterator)
        {
            *(int*)iterator = 0;
            return iterator;
        }

        /// <summary>
        /// Placement form of allocation. No memory is obtained and size is ignored, so the caller
        /// must already own enough space at where, and that same address is returned.
        /// </summary>
        internal static unsafe void* OperatorNew(uint size, void* where)
        {
            return where;
        }

        /// <summary>
        /// Release counterpart of the placement form. It frees nothing because OperatorNew never
        /// allocated, so the memory at where stays with its owner.
        /// </summary>
        internal static unsafe void OperatorDelete(void* pointer, void* where)
        {
        }

        internal static unsafe sbyte* LogicError_What(std.logic_error* error)
        {
            // Reads the text through StdString_CStr from the string located 12 bytes into the
            // error object. No copy is made here, so the result points into that embedded string.
            return StdString_CStr((std.basic_string*)((nint)error + 12));
        }

        internal static unsafe sbyte* RuntimeError_What(std.runtime_error* error)
        {
            // Uses the same 12-byte offset as LogicError_What, so both error kinds yield their
            // text the same way.
            return StdString_CStr((std.basic_string*)((nint)error + 12));
        }

        /// <summary>
        /// Copies three consecutive doubles from source to target, at byte offsets 0, 8 and 16, and
        /// returns target so assignments can be nested.
        /// </summary>
        internal static unsafe TordaDex.Geometry.Point3* Point3_Assign(TordaDex.Geometry.Point3* target, TordaDex.Geometry.Point3* source)
        {
            // Self-assignment is detected by address alone. When target equals source, nothing is
            // written and target is still returned.
            if ((nint)target != (nint)source)
            {
                *(double*)target = *(double*)source;
                *(double*)((nint)target + 8) = *(double*)((nint)source + 8);
                *(double*)((nint)target + 16) = *(double*)((nint)source + 16);
            }
            // Returning target allows a chained form such as Point3_Assign(a, Point3_Assign(b,
            // c)), which copies c into b and then b into a.
            return target;
        }

        /// <summary>
        /// Two-dimensional version of Point3_Assign. It copies the doubles at offsets 0 and 8 and
        /// skips the copy when both pointers are the same.
        /// </summary>
        internal static unsafe TordaDex.Geometry.Point2* Point2_Assign(TordaDex.Geometry.Point2* target, TordaDex.Geometry.Point2* source)
        {
            // Unequal addresses are copied in order, offset 0 and then offset 8, even if the two
            // ranges overlap.
            if ((nint)target != (nint)source)
            {
                *(double*)target = *(double*)source;
                *(double*)((nint)target + 8) = *(double*)((nint)source + 8);
            }
            return target;
        }

        /// <summary>
        /// The derived container adds no copy step of its own. Everything is copied through
        /// ContainerBase_Assign, and the derived pointer is returned so the caller keeps the
        /// derived type.
        /// </summary>
        internal static unsafe std.DerivedContainer* DerivedContainer_Assign(std.DerivedContainer* target, std.DerivedContainer* source)
        {
            ContainerBase_Assign((std.ContainerBase*)target, (std.ContainerBase*)source);
            return target;
        }

        /// <summary>
        /// Tears down the QString that sits at the very start of the item. No other part of the
        /// item is released by this call.
        /// </summary>
        internal static unsafe void ImplantDialogItem_Destroy(ImplantDialogItem* item)
        {
            QString_Destroy((QString*)item);
        }

        #endregion

        #region Nachrichten

        /// <summary>
        /// Returns the fixed id of this message type. msg is never read, so every instance gives
        /// the same value.
        /// </summary>
        internal static unsafe uint CJMsgGuardedPtrDeleting_GetClassId(CJMsgGuardedPtrDeleting* msg)
        {
            return CJMsgGuardedPtrDeleting_ClassId();
        }

        /// <summary>
        /// Accepts the type's own id and otherwise defers to CJObjectBase_Is. The message types
        /// check no CJObject id of their own, so a CJObject id passes only if the base check
        /// accepts it.
        /// </summary>
        internal static unsafe bool CJMsgGuardedPtrDeleting_Is(CJMsgGuardedPtrDeleting* msg, uint classId)
        {
            return classId == CJMsgGuardedPtrDeleting_ClassId()
                || CJObjectBase_Is((CJObjectBase*)msg, classId);
        }

        /// <summary>
        /// Adds the message's own id first, then lets CJObjectBase add its ids. The resulting set
        /// is exactly what CJMsgGuardedPtrDeleting_Is accepts.
        /// </summary>
        internal static unsafe void CJMsgGuardedPtrDeleting_RegisterClassIds(CJMsgGuardedPtrDeleting* msg, CJContainer* rContainer)
        {
            CJContainer_AddClassId(rContainer, CJMsgGuardedPtrDeleting_ClassId());
            CJObjectBase_RegisterClassIds((CJObjectBase*)msg, rContainer);
        }

        /// <summary>
        /// Has no message-specific teardown: the object is destroyed as a CJObjectBase.
        /// </summary>
        internal static unsafe void CJMsgGuardedPtrDeleting_Destroy(CJMsgGuardedPtrDeleting* msg)
        {
            CJObjectBase_Destroy((CJObjectBase*)msg);
        }

        /// <summary>
        /// Like the guarded-pointer message, this ignores msg and returns the constant id of the
        /// type.
        /// </summary>
        internal static unsafe uint CJMsgContainerObjectInserted_GetClassId(CJMsgContainerObjectInserted* msg)
        {
            return CJMsgContainerObjectInserted_ClassId();
        }

        /// <summary>
        /// For example, passing CJMsgContainerObjectInserted_ClassId() returns true without calling
        /// CJObjectBase_Is. Any other id is decided entirely by the base check.
        /// </summary>
        internal static unsafe bool CJMsgContainerObjectInserted_Is(CJMsgContainerObjectInserted* msg, uint classId)
        {
            return classId == CJMsgContainerObjectInserted_ClassId()
                || CJObjectBase_Is((CJObjectBase*)msg, classId);
        }

        /// <summary>
        /// Keep this list in step with CJMsgContainerObjectInserted_Is. An id registered here but
        /// not accepted there would be listed in a container, yet fail the type's own Is test.
        /// </summary>
        internal static unsafe void CJMsgContainerObjectInserted_RegisterClassIds(CJMsgContainerObjectInserted* msg, CJContainer* rContainer)
        {
            CJContainer_AddClassId(rContainer, CJMsgContainerObjectInserted_ClassId());
            CJObjectBase_RegisterClassIds((CJObjectBase*)msg, rContainer);
        }

        /// <summary>
        /// Destroys the object as a CJObjectBase, with no message-specific step.
        /// </summary>
        internal static unsafe void CJMsgContainerObjectInserted_Destroy(CJMsgContainerObjectInserted* msg)
        {
            CJObjectBase_Destroy((CJObjectBase*)msg);
        }

        /// <summary>
        /// Returns the constant id of the removal message; msg is unused.
        /// </summary>
        internal static unsafe uint CJMsgContainerObjectRemoved_GetClassId(CJMsgContainerObjectRemoved* msg)
        {
            return CJMsgContainerObjectRemoved_ClassId();
        }

        /// <summary>
        /// Uses the same two-step test as the other message types: first the own id, then
        /// CJObjectBase_Is.
        /// </summary>
        internal static unsafe bool CJMsgContainerObjectRemoved_Is(CJMsgContainerObjectRemoved* msg, uint classId)
        {
            return classId == CJMsgContainerObjectRemoved_ClassId()
                || CJObjectBase_Is((CJObjectBase*)msg, classId);
        }

        /// <summary>
        /// Registers the removal message's id, followed by whatever CJObjectBase registers.
        /// </summary>
        internal static unsafe void CJMsgContainerObjectRemoved_RegisterClassIds(CJMsgContainerObjectRemoved* msg, CJContainer* rContainer)
        {
            CJContainer_AddClassId(rContainer, CJMsgContainerObjectRemoved_ClassId());
            CJObjectBase_RegisterClassIds((CJObjectBase*)msg, rContainer);
        }

        internal static unsafe void CJMsgContainerObjectRemoved_Destroy(CJMsgContainerObjectRemoved* msg)
        {
            CJObjectBase_Destroy((CJObjectBase*)msg);
        }

        /// <summary>
        /// Returns the constant id of the persistence-changed message without touching msg.
        /// </summary>
        internal static unsafe uint CJMsgOnPostCadCamPersistenceChanged_GetClassId(CJMsgOnPostCadCamPersistenceChanged* msg)
        {
            return CJMsgOnPostCadCamPersistenceChanged_ClassId();
        }

        /// <summary>
        /// Accepts this message's own id directly; every other id is left to CJObjectBase_Is.
        /// </summary>
        internal static unsafe bool CJMsgOnPostCadCamPersistenceChanged_Is(CJMsgOnPostCadCamPersistenceChanged* msg, uint classId)
        {
            return classId == CJMsgOnPostCadCamPersistenceChanged_ClassId()
                || CJObjectBase_Is((CJObjectBase*)msg, classId);
        }

        /// <summary>
        /// The own id is added before the base ids, matching the order used by every
        /// RegisterClassIds helper in this file.
        /// </summary>
        internal static unsafe void CJMsgOnPostCadCamPersistenceChanged_RegisterClassIds(CJMsgOnPostCadCamPersistenceChanged* msg, CJContainer* rContainer)
        {
            CJContainer_AddClassId(rContainer, CJMsgOnPostCadCamPersistenceChanged_ClassId());
            CJObjectBase_RegisterClassIds((CJObjectBase*)msg, rContainer);
        }

        /// <summary>
        /// Delegates destruction to CJObjectBase_Destroy.
        /// </summary>
        internal static unsafe void CJMsgOnPostCadCamPersistenceChanged_Destroy(CJMsgOnPostCadCamPersistenceChanged* msg)
        {
            CJObjectBase_Destroy((CJObjectBase*)msg);
        }

        #endregion

        #region Basisklassen

        /// <summary>
        /// Checks CJObject's own id, then the base. The derived Is helpers below compare
        /// CJObject_ClassId() directly instead of calling this method, so changing this chain does
        /// not change theirs.
        /// </summary>
        internal static unsafe bool CJObject_Is(CJObject* obj, uint classId)
        {
            return classId == CJObject_ClassId()
                || CJObjectBase_Is((CJObjectBase*)obj, classId);
        }

        /// <summary>
        /// Adds CJObject's id and then the CJObjectBase ids. Derived helpers repeat this CJObject
        /// step inline rather than calling this method.
        /// </summary>
        internal static unsafe void CJObject_RegisterClassIds(CJObject* obj, CJContainer* rContainer)
        {
            CJContainer_AddClassId(rContainer, CJObject_ClassId());
            CJObjectBase_RegisterClassIds((CJObjectBase*)obj, rContainer);
        }

        /// <summary>
        /// Returns the constant exception id; the exception pointer is not read.
        /// </summary>
        internal static unsafe uint CJException_GetClassId(CJException* exception)
        {
            return CJException_ClassId();
        }

        /// <summary>
        /// Tests in order: CJException, then CJObject, then the base. For example, a CJObject id
        /// returns true at the second comparison without reaching CJObjectBase_Is.
        /// </summary>
        internal static unsafe bool CJException_Is(CJException* exception, uint classId)
        {
            return classId == CJException_ClassId()
                || classId == CJObject_ClassId()
                || CJObjectBase_Is((CJObjectBase*)exception, classId);
        }

        /// <summary>
        /// Registers CJException and CJObject, then the base ids, which is the same chain that
        /// CJException_Is accepts.
        /// </summary>
        internal static unsafe void CJException_RegisterClassIds(CJException* exception, CJContainer* rContainer)
        {
            CJContainer_AddClassId(rContainer, CJException_ClassId());
            CJContainer_AddClassId(rContainer, CJObject_ClassId());
            CJObjectBase_RegisterClassIds((CJObjectBase*)exception, rContainer);
        }

        /// <summary>
        /// Returns the constant id of the memory exception; the argument is not read.
        /// </summary>
        internal static unsafe uint CJMemException_GetClassId(CJMemException* exception)
        {
            return CJMemException_ClassId();
        }

        /// <summary>
        /// Four levels are hard-coded: CJMemException, CJException, CJObject and the base. A change
        /// to CJException_Is is not picked up here.
        /// </summary>
        internal static unsafe bool CJMemException_Is(CJMemException* exception, uint classId)
        {
            return classId == CJMemException_ClassId()
                || classId == CJException_ClassId()
                || classId == CJObject_ClassId()
                || CJObjectBase_Is((CJObjectBase*)exception, classId);
        }

        /// <summary>
        /// Adds the ids from most to least derived, ending with CJObjectBase. This mirrors
        /// CJMemException_Is exactly.
        /// </summary>
        internal static unsafe void CJMemException_RegisterClassIds(CJMemException* exception, CJContainer* rContainer)
        {
            CJContainer_AddClassId(rContainer, CJMemException_ClassId());
            CJContainer_AddClassId(rContainer, CJException_ClassId());
            CJContainer_AddClassId(rContainer, CJObject_ClassId());
            CJObjectBase_RegisterClassIds((CJObjectBase*)exception, rContainer);
        }

        /// <summary>
        /// A container accepts its own id, the CJObject id, and whatever the base accepts.
        /// </summary>
        internal static unsafe bool CJContainer_Is(CJContainer* container, uint classId)
        {
            return classId == CJContainer_ClassId()
                || classId == CJObject_ClassId()
                || CJObjectBase_Is((CJObjectBase*)container, classId);
        }

        /// <summary>
        /// rContainer receives the ids, while container only supplies the object whose base ids are
        /// added. The two may be the same object.
        /// </summary>
        internal static unsafe void CJContainer_RegisterClassIds(CJContainer* container, CJContainer* rContainer)
        {
            CJContainer_AddClassId(rContainer, CJContainer_ClassId());
            CJContainer_AddClassId(rContainer, CJObject_ClassId());
            CJObjectBase_RegisterClassIds((CJObjectBase*)container, rContainer);
        }

        #endregion

        #region Action Handler

        /// <summary>
        /// Registers CJHiActionHandler, CJObject and the base ids.
        /// CJHiActionHandlerOpticalSurfaceUI_RegisterClassIds reuses this list.
        /// </summary>
        internal static unsafe void CJHiActionHandler_RegisterClassIds(CJHiActionHandler* handler, CJContainer* rContainer)
        {
            CJContainer_AddClassId(rContainer, CJHiActionHandler_ClassId());
            CJContainer_AddClassId(rContainer, CJObject_ClassId());
            CJObjectBase_RegisterClassIds((CJObjectBase*)handler, rContainer);
        }

        /// <summary>
        /// pAction is neither read nor stored, so a call has no effect.
        /// </summary>
        internal static unsafe void CJHiActionHandler_OnAction(CJHiActionHandler* handler, VJUIAction* pAction)
        {
        }

        /// <summary>
        /// Returns the constant id of the optical-surface action handler; handler is not read.
        /// </summary>
        internal static unsafe uint CJHiActionHandlerOpticalSurfaceUI_GetClassId(CJHiActionHandlerOpticalSurfaceUI* handler)
        {
            return CJHiActionHandlerOpticalSurfaceUI_ClassId();
        }

        /// <summary>
        /// The full chain is hard-coded: own id, CJHiActionHandler, CJObject, then the base. It
        /// must be kept equal to what the registration below produces.
        /// </summary>
        internal static unsafe bool CJHiActionHandlerOpticalSurfaceUI_Is(CJHiActionHandlerOpticalSurfaceUI* handler, uint classId)
        {
            return classId == CJHiActionHandlerOpticalSurfaceUI_ClassId()
                || classId == CJHiActionHandler_ClassId()
                || classId == CJObject_ClassId()
                || CJObjectBase_Is((CJObjectBase*)handler, classId);
        }

        /// <summary>
        /// Unlike the other registration helpers, this one adds only its own id and hands the rest
        /// to CJHiActionHandler_RegisterClassIds. The result is the own id, CJHiActionHandler,
        /// CJObject, then the base ids. Changes to the parent's list carry over here automatically,
        /// but the Is method above must be updated by hand.
        /// </summary>
        internal static unsafe void CJHiActionHandlerOpticalSurfaceUI_RegisterClassIds(CJHiActionHandlerOpticalSurfaceUI* handler, CJContainer* rContainer)
        {
            CJContainer_AddClassId(rContainer, CJHiActionHandlerOpticalSurfaceUI_ClassId());
            CJHiActionHandler_RegisterClassIds((CJHiActionHandler*)handler, rContainer);
        }

        internal static unsafe void CJHiActionHandlerOpticalSurfaceUI_ResetGuardedPtr(CJHiActionHandlerOpticalSurfaceUI* handler)
        {
            // Clears the GuardedPtr stored 76 bytes into the handler by assigning 0 through
            // GuardedPtr_Assign, rather than writing that memory directly.
            GuardedPtr_Assign((GuardedPtr*)((nint)handler + 76), 0);
        }

        #endregion

        #region Dialog Handler

        /// <summary>
        /// Checks only its own id and lets DialogHandlerBase_Is cover the rest.
        /// DialogHandler_RegisterClassIds spells all ids out, so the two must still agree.
        /// </summary>
        internal static unsafe bool DialogHandler_Is(DialogHandler* handler, uint classId)
        {
            return classId == DialogHandler_ClassId()
                || DialogHandlerBase_Is((DialogHandlerBase*)handler, classId);
        }

        /// <summary>
        /// Adds five ids from most to least derived: DialogHandler, DialogHandlerBase,
        /// UIHandlerBase, HandlerObject and CJObject, then the base ids.
        /// </summary>
        internal static unsafe void DialogHandler_RegisterClassIds(DialogHandler* handler, CJContainer* rContainer)
        {
            CJContainer_AddClassId(rContainer, DialogHandler_ClassId());
            CJContainer_AddClassId(rContainer, DialogHandlerBase_ClassId());
            CJContainer_AddClassId(rContainer, UIHandlerBase_ClassId());
            CJContainer_AddClassId(rContainer, HandlerObject_ClassId());
            CJContainer_AddClassId(rContainer, CJObject_ClassId());
            CJObjectBase_RegisterClassIds((CJObjectBase*)handler, rContainer);
        }

        /// <summary>
        /// For example, UIHandlerBase_ClassId() fails the first test and matches on the second.
        /// </summary>
        internal static unsafe bool DialogHandlerBase_Is(DialogHandlerBase* handler, uint classId)
        {
            return classId == DialogHandlerBase_ClassId()
                || classId == UIHandlerBase_ClassId()
                || classId == HandlerObject_ClassId()
                || classId == CJObject_ClassId()
                || CJObjectBase_Is((CJObjectBase*)handler, classId);
        }

        /// <summary>
        /// Registers the four-level dialog-handler chain, then the base ids.
        /// </summary>
        internal static unsafe void DialogHandlerBase_RegisterClassIds(DialogHandlerBase* handler, CJContainer* rContainer)
        {
            CJContainer_AddClassId(rContainer, DialogHandlerBase_ClassId());
            CJContainer_AddClassId(rContainer, UIHandlerBase_ClassId());
            CJContainer_AddClassId(rContainer, HandlerObject_ClassId());
            CJContainer_AddClassId(rContainer, CJObject_ClassId());
            CJObjectBase_RegisterClassIds((CJObjectBase*)handler, rContainer);
        }

        /// <summary>
        /// Accepts UIHandlerBase, HandlerObject, CJObject or any id the base accepts.
        /// </summary>
        internal static unsafe bool UIHandlerBase_Is(UIHandlerBase* handler, uint classId)
        {
            return classId == UIHandlerBase_ClassId()
                || classId == HandlerObject_ClassId()
                || classId == CJObject_ClassId()
                || CJObjectBase_Is((CJObjectBase*)handler, classId);
        }

        /// <summary>
        /// Adds the same three ids that UIHandlerBase_Is checks, then the base ids.
        /// </summary>
        internal static unsafe void UIHandlerBase_RegisterClassIds(UIHandlerBase* handler, CJContainer* rContainer)
        {
            CJContainer_AddClassId(rContainer, UIHandlerBase_ClassId());
            CJContainer_AddClassId(rContainer, HandlerObject_ClassId());
            CJContainer_AddClassId(rContainer, CJObject_ClassId());
            CJObjectBase_RegisterClassIds((CJObjectBase*)handler, rContainer);
        }

        /// <summary>
        /// HandlerObject sits directly on CJObject in this chain.
        /// </summary>
        internal static unsafe bool HandlerObject_Is(HandlerObject* handler, uint classId)
        {
            return classId == HandlerObject_ClassId()
                || classId == CJObject_ClassId()
                || CJObjectBase_Is((CJObjectBase*)handler, classId);
        }

        /// <summary>
        /// Registers HandlerObject and CJObject, then the base ids.
        /// </summary>
        internal static unsafe void HandlerObject_RegisterClassIds(HandlerObject* handler, CJContainer* rContainer)
        {
            CJContainer_AddClassId(rContainer, HandlerObject_ClassId());
            CJContainer_AddClassId(rContainer, CJObject_ClassId());
            CJObjectBase_RegisterClassIds((CJObjectBase*)handler, rContainer);
        }

        #endregion

        #region Seiten

        /// <summary>
        /// Returns the constant id of the tabbed page; page is not read.
        /// </summary>
        internal static unsafe uint TabbedPage_GetClassId(TabbedPage* page)
        {
            return TabbedPage_ClassId();
        }

        /// <summary>
        /// Chain: TabbedPage, Page, PageBase, CJObject, then the base. For example,
        /// PageBase_ClassId() fails the first two tests and matches on the third.
        /// </summary>
        internal static unsafe bool TabbedPage_Is(TabbedPage* page, uint classId)
        {
            return classId == TabbedPage_ClassId()
                || classId == Page_ClassId()
                || classId == PageBase_ClassId()
                || classId == CJObject_ClassId()
                || CJObjectBase_Is((CJObjectBase*)page, classId);
        }

        /// <summary>
        /// Registers the same four ids, in the same order that TabbedPage_Is tests them.
        /// </summary>
        internal static unsafe void TabbedPage_RegisterClassIds(TabbedPage* page, CJContainer* rContainer)
        {
            CJContainer_AddClassId(rContainer, TabbedPage_ClassId());
            CJContainer_AddClassId(rContainer, Page_ClassId());
            CJContainer_AddClassId(rContainer, PageBase_ClassId());
            CJContainer_AddClassId(rContainer, CJObject_ClassId());
            CJObjectBase_RegisterClassIds((CJObjectBase*)page, rContainer);
        }

        /// <summary>
        /// Returns the constant page id without reading page.
        /// </summary>
        internal static unsafe uint Page_GetClassId(Page* page)
        {
            return Page_ClassId();
        }

        /// <summary>
        /// Page accepts its own id, PageBase, CJObject, or any id the base accepts.
        /// </summary>
        internal static unsafe bool Page_Is(Page* page, uint classId)
        {
            return classId == Page_ClassId()
                || classId == PageBase_ClassId()
                || classId == CJObject_ClassId()
                || CJObjectBase_Is((CJObjectBase*)page, classId);
        }

        /// <summary>
        /// Adds Page, PageBase and CJObject, then the base ids.
        /// </summary>
        internal static unsafe void Page_RegisterClassIds(Page* page, CJContainer* rContainer)
        {
            CJContainer_AddClassId(rContainer, Page_ClassId());
            CJContainer_AddClassId(rContainer, PageBase_ClassId());
            CJContainer_AddClassId(rContainer, CJObject_ClassId());
            CJObjectBase_RegisterClassIds((CJObjectBase*)page, rContainer);
        }

        /// <summary>
        /// PageBase is the shared root of both page branches in this file.
        /// </summary>
        internal static unsafe bool PageBase_Is(PageBase* page, uint classId)
        {
            return classId == PageBase_ClassId()
                || classId == CJObject_ClassId()
                || CJObjectBase_Is((CJObjectBase*)page, classId);
        }

        /// <summary>
        /// Registers PageBase and CJObject, then the base ids.
        /// </summary>
        internal static unsafe void PageBase_RegisterClassIds(PageBase* page, CJContainer* rContainer)
        {
            CJContainer_AddClassId(rContainer, PageBase_ClassId());
            CJContainer_AddClassId(rContainer, CJObject_ClassId());
            CJObjectBase_RegisterClassIds((CJObjectBase*)page, rContainer);
        }

        /// <summary>
        /// This branch reaches PageBase through DerivedPageBase, not through Page. A Page id
        /// therefore matches neither DerivedPage_Is nor DerivedPageBase_Is unless CJObjectBase_Is
        /// accepts it.
        /// </summary>
        internal static unsafe bool DerivedPage_Is(DerivedPage* page, uint classId)
        {
            return classId == DerivedPage_ClassId()
                || classId == DerivedPageBase_ClassId()
                || classId == PageBase_ClassId()
                || classId == CJObject_ClassId()
                || CJObjectBase_Is((CJObjectBase*)page, classId);
        }

        /// <summary>
        /// Adds DerivedPage, DerivedPageBase, PageBase and CJObject, then the base ids.
        /// </summary>
        internal static unsafe void DerivedPage_RegisterClassIds(DerivedPage* page, CJContainer* rContainer)
        {
            CJContainer_AddClassId(rContainer, DerivedPage_ClassId());
            CJContainer_AddClassId(rContainer, DerivedPageBase_ClassId());
            CJContainer_AddClassId(rContainer, PageBase_ClassId());
            CJContainer_AddClassId(rContainer, CJObject_ClassId());
            CJObjectBase_RegisterClassIds((CJObjectBase*)page, rContainer);
        }

        /// <summary>
        /// Accepts DerivedPageBase, PageBase, CJObject or any id the base accepts.
        /// </summary>
        internal static unsafe bool DerivedPageBase_Is(DerivedPageBase* page, uint classId)
        {
            return classId == DerivedPageBase_ClassId()
                || classId == PageBase_ClassId()
                || classId == CJObject_ClassId()
                || CJObjectBase_Is((CJObjectBase*)page, classId);
        }

        /// <summary>
        /// Registers the same three ids that DerivedPageBase_Is tests.
        /// </summary>
        internal static unsafe void DerivedPageBase_RegisterClassIds(DerivedPageBase* page, CJContainer* rContainer)
        {
            CJContainer_AddClassId(rContainer, DerivedPageBase_ClassId());
            CJContainer_AddClassId(rContainer, PageBase_ClassId());
            CJContainer_AddClassId(rContainer, CJObject_ClassId());
            CJObjectBase_RegisterClassIds((CJObjectBase*)page, rContainer);
        }

        #endregion

        #region Nachrichtenempfaenger

        /// <summary>
        /// Sink types carry no CJObject id. The chain is MessageSink, then MessageSinkBase, then
        /// only what CJObjectBase_Is accepts.
        /// </summary>
        internal static unsafe bool MessageSink_Is(MessageSink* sink, uint classId)
        {
            return classId == MessageSink_ClassId()
                || classId == MessageSinkBase_ClassId()
                || CJObjectBase_Is((CJObjectBase*)sink, classId);
        }

        /// <summary>
        /// Adds MessageSink and MessageSinkBase, then the base ids, with no CJObject entry.
        /// </summary>
        internal static unsafe void MessageSink_RegisterClassIds(MessageSink* sink, CJContainer* rContainer)
        {
            CJContainer_AddClassId(rContainer, MessageSink_ClassId());
            CJContainer_AddClassId(rContainer, MessageSinkBase_ClassId());
            CJObjectBase_RegisterClassIds((CJObjectBase*)sink, rContainer);
        }

        /// <summary>
        /// Passes the message to the CJObjectBase handler with uMsgMapLevel raised by one and
        /// returns that handler's result unchanged. For example, a call at level 0 reaches the base
        /// at level 1. At uint.MaxValue the increment wraps to 0 unless the build enables overflow
        /// checking.
        /// </summary>
        internal static unsafe int MessageSink_HandleMessage(MessageSink* sink, CJObjectBase* rMsg, uint uMsgMapLevel)
        {
            return CJObjectBase_HandleMessage((CJObjectBase*)sink, rMsg, uMsgMapLevel + 1u);
        }

        /// <summary>
        /// The shortest chain in the file: its own id, then the base.
        /// </summary>
        internal static unsafe bool MessageSinkBase_Is(MessageSinkBase* sink, uint classId)
        {
            return classId == MessageSinkBase_ClassId()
                || CJObjectBase_Is((CJObjectBase*)sink, classId);
        }

        /// <summary>
        /// Registers MessageSinkBase and then the base ids.
        /// </summary>
        internal static unsafe void MessageSinkBase_RegisterClassIds(MessageSinkBase* sink, CJContainer* rContainer)
        {
            CJContainer_AddClassId(rContainer, MessageSinkBase_ClassId());
            CJObjectBase_RegisterClassIds((CJObjectBase*)sink, rContainer);
        }

        #endregion

        #region Bridge Handler

        /// <summary>
        /// Checks its own id and leaves the rest to BridgeHandlerBase_Is.
        /// </summary>
        internal static unsafe bool BridgeHandler_Is(BridgeHandler* handler, uint classId)
        {
            return classId == BridgeHandler_ClassId()
                || BridgeHandlerBase_Is((BridgeHandlerBase*)handler, classId);
        }

        /// <summary>
        /// Adds five ids: BridgeHandler, BridgeHandlerBase, SingleHandlerBase, SingleHandlerObject
        /// and CJObject, then the base ids.
        /// </summary>
        internal static unsafe void BridgeHandler_RegisterClassIds(BridgeHandler* handler, CJContainer* rContainer)
        {
            CJContainer_AddClassId(rContainer, BridgeHandler_ClassId());
            CJContainer_AddClassId(rContainer, BridgeHandlerBase_ClassId());
            CJContainer_AddClassId(rContainer, SingleHandlerBase_ClassId());
            CJContainer_AddClassId(rContainer, SingleHandlerObject_ClassId());
            CJContainer_AddClassId(rContainer, CJObject_ClassId());
            CJObjectBase_RegisterClassIds((CJObjectBase*)handler, rContainer);
        }

        /// <summary>
        /// For example, SingleHandlerObject_ClassId() matches at the third comparison.
        /// </summary>
        internal static unsafe bool BridgeHandlerBase_Is(BridgeHandlerBase* handler, uint classId)
        {
            return classId == BridgeHandlerBase_ClassId()
                || classId == SingleHandlerBase_ClassId()
                || classId == SingleHandlerObject_ClassId()
                || classId == CJObject_ClassId()
                || CJObjectBase_Is((CJObjectBase*)handler, classId);
        }

        /// <summary>
        /// Registers the same four ids that BridgeHandlerBase_Is tests.
        /// </summary>
        internal static unsafe void BridgeHandlerBase_RegisterClassIds(BridgeHandlerBase* handler, CJContainer* rContainer)
        {
            CJContainer_AddClassId(rContainer, BridgeHandlerBase_ClassId());
            CJContainer_AddClassId(rContainer, SingleHandlerBase_ClassId());
            CJContainer_AddClassId(rContainer, SingleHandlerObject_ClassId());
            CJContainer_AddClassId(rContainer, CJObject_ClassId());
            CJObjectBase_RegisterClassIds((CJObjectBase*)handler, rContainer);
        }

        /// <summary>
        /// Accepts SingleHandlerBase, SingleHandlerObject, CJObject or any id the base accepts.
        /// </summary>
        internal static unsafe bool SingleHandlerBase_Is(SingleHandlerBase* handler, uint classId)
        {
            return classId == SingleHandlerBase_ClassId()
                || classId == SingleHandlerObject_ClassId()
                || classId == CJObject_ClassId()
                || CJObjectBase_Is((CJObjectBase*)handler, classId);
        }

        /// <summary>
        /// Adds three ids, then the base ids.
        /// </summary>
        internal static unsafe void SingleHandlerBase_RegisterClassIds(SingleHandlerBase* handler, CJContainer* rContainer)
        {
            CJContainer_AddClassId(rContainer, SingleHandlerBase_ClassId());
            CJContainer_AddClassId(rContainer, SingleHandlerObject_ClassId());
            CJContainer_AddClassId(rContainer, CJObject_ClassId());
            CJObjectBase_RegisterClassIds((CJObjectBase*)handler, rContainer);
        }

        /// <summary>
        /// SingleHandlerObject sits directly on CJObject in this chain.
        /// </summary>
        internal static unsafe bool SingleHandlerObject_Is(SingleHandlerObject* handler, uint classId)
        {
            return classId == SingleHandlerObject_ClassId()
                || classId == CJObject_ClassId()
                || CJObjectBase_Is((CJObjectBase*)handler, classId);
        }

        /// <summary>
        /// Registers SingleHandlerObject and CJObject, then the base ids.
        /// </summary>
        internal static unsafe void SingleHandlerObject_RegisterClassIds(SingleHandlerObject* handler, CJContainer* rContainer)
        {
            CJContainer_AddClassId(rContainer, SingleHandlerObject_ClassId());
            CJContainer_AddClassId(rContainer, CJObject_ClassId());
            CJObjectBase_RegisterClassIds((CJObjectBase*)handler, rContainer);
        }

        #endregion

        #region Nachrichtendialoge

        /// <summary>
        /// Checks its own id, then delegates to MessageDialogBase_Is.
        /// </summary>
        internal static unsafe bool MessageDialog_Is(MessageDialog* dialog, uint classId)
        {
            return classId == MessageDialog_ClassId()
                || MessageDialogBase_Is((MessageDialogBase*)dialog, classId);
        }

        /// <summary>
        /// Adds MessageDialog, MessageDialogBase, MessageDialogCore, MessageDialogObject and
        /// CJObject, then the base ids.
        /// </summary>
        internal static unsafe void MessageDialog_RegisterClassIds(MessageDialog* dialog, CJContainer* rContainer)
        {
            CJContainer_AddClassId(rContainer, MessageDialog_ClassId());
            CJContainer_AddClassId(rContainer, MessageDialogBase_ClassId());
            CJContainer_AddClassId(rContainer, MessageDialogCore_ClassId());
            CJContainer_AddClassId(rContainer, MessageDialogObject_ClassId());
            CJContainer_AddClassId(rContainer, CJObject_ClassId());
            CJObjectBase_RegisterClassIds((CJObjectBase*)dialog, rContainer);
        }

        /// <summary>
        /// Forwards to CJObject_HandleMessage with the level raised by one.
        /// MessageSink_HandleMessage goes straight to CJObjectBase instead.
        /// </summary>
        internal static unsafe int MessageDialog_HandleMessage(MessageDialog* dialog, CJObjectBase* rMsg, uint uMsgMapLevel)
        {
            return CJObject_HandleMessage((CJObject*)dialog, rMsg, uMsgMapLevel + 1u);
        }

        /// <summary>
        /// Accepts four hard-coded ids before falling back to CJObjectBase_Is.
        /// </summary>
        internal static unsafe bool MessageDialogBase_Is(MessageDialogBase* dialog, uint classId)
        {
            return classId == MessageDialogBase_ClassId()
                || classId == MessageDialogCore_ClassId()
                || classId == MessageDialogObject_ClassId()
                || classId == CJObject_ClassId()
                || CJObjectBase_Is((CJObjectBase*)dialog, classId);
        }

        /// <summary>
        /// Registers the four ids that MessageDialogBase_Is tests, then the base ids.
        /// </summary>
        internal static unsafe void MessageDialogBase_RegisterClassIds(MessageDialogBase* dialog, CJContainer* rContainer)
        {
            CJContainer_AddClassId(rContainer, MessageDialogBase_ClassId());
            CJContainer_AddClassId(rContainer, MessageDialogCore_ClassId());
            CJContainer_AddClassId(rContainer, MessageDialogObject_ClassId());
            CJContainer_AddClassId(rContainer, CJObject_ClassId());
            CJObjectBase_RegisterClassIds((CJObjectBase*)dialog, rContainer);
        }

        /// <summary>
        /// Accepts MessageDialogCore, MessageDialogObject, CJObject or any id the base accepts.
        /// </summary>
        internal static unsafe bool MessageDialogCore_Is(MessageDialogCore* dialog, uint classId)
        {
            return classId == MessageDialogCore_ClassId()
                || classId == MessageDialogObject_ClassId()
                || classId == CJObject_ClassId()
                || CJObjectBase_Is((CJObjectBase*)dialog, classId);
        }

        /// <summary>
        /// Adds three ids, then the base ids.
        /// </summary>
        internal static unsafe void MessageDialogCore_RegisterClassIds(MessageDialogCore* dialog, CJContainer* rContainer)
        {
            CJContainer_AddClassId(rContainer, MessageDialogCore_ClassId());
            CJContainer_AddClassId(rContainer, MessageDialogObject_ClassId());
            CJContainer_AddClassId(rContainer, CJObject_ClassId());
            CJObjectBase_RegisterClassIds((CJObjectBase*)dialog, rContainer);
        }

        /// <summary>
        /// MessageDialogObject sits directly on CJObject in this chain.
        /// </summary>
        internal static unsafe bool MessageDialogObject_Is(MessageDialogObject* dialog, uint classId)
        {
            return classId == MessageDialogObject_ClassId()
                || classId == CJObject_ClassId()
                || CJObjectBase_Is((CJObjectBase*)dialog, classId);
        }

        /// <summary>
        /// Registers MessageDialogObject and CJObject, then the base ids.
        /// </summary>
        internal static unsafe void MessageDialogObject_RegisterClassIds(MessageDialogObject* dialog, CJContainer* rContainer)
        {
            CJContainer_AddClassId(rContainer, MessageDialogObject_ClassId());
            CJContainer_AddClassId(rContainer, CJObject_ClassId());
            CJObjectBase_RegisterClassIds((CJObjectBase*)dialog, rContainer);
        }

        #endregion

        #region CAD Handler

        /// <summary>
        /// Returns the constant CAD handler id; handler is not read.
        /// </summary>
        internal static unsafe uint CadHandler_GetClassId(CadHandler* handler)
        {
            return CadHandler_ClassId();
        }

        /// <summary>
        /// Checks its own id and leaves the rest to CadHandlerBase_Is.
        /// </summary>
        internal static unsafe bool CadHandler_Is(CadHandler* handler, uint classId)
        {
            return classId == CadHandler_ClassId()
                || CadHandlerBase_Is((CadHandlerBase*)handler, classId);
        }

        /// <summary>
        /// Adds CadHandler, CadHandlerBase, CadHandlerCore, CadHandlerObject and CJObject, then the
        /// base ids.
        /// </summary>
        internal static unsafe void CadHandler_RegisterClassIds(CadHandler* handler, CJContainer* rContainer)
        {
            CJContainer_AddClassId(rContainer, CadHandler_ClassId());
            CJContainer_AddClassId(rContainer, CadHandlerBase_ClassId());
            CJContainer_AddClassId(rContainer, CadHandlerCore_ClassId());
            CJContainer_AddClassId(rContainer, CadHandlerObject_ClassId());
            CJContainer_AddClassId(rContainer, CJObject_ClassId());
            CJObjectBase_RegisterClassIds((CJObjectBase*)handler, rContainer);
        }

        /// <summary>
        /// Returns the constant id of CadHandlerBase, whatever object is passed.
        /// </summary>
        internal static unsafe uint CadHandlerBase_GetClassId(CadHandlerBase* handler)
        {
            return CadHandlerBase_ClassId();
        }

        /// <summary>
        /// For example, CadHandlerObject_ClassId() fails the first two tests and matches on the
        /// third.
        /// </summary>
        internal static unsafe bool CadHandlerBase_Is(CadHandlerBase* handler, uint classId)
        {
            return classId == CadHandlerBase_ClassId()
                || classId == CadHandlerCore_ClassId()
                || classId == CadHandlerObject_ClassId()
                || classId == CJObject_ClassId()
                || CJObjectBase_Is((CJObjectBase*)handler, classId);
        }

        /// <summary>
        /// Registers the same four ids that CadHandlerBase_Is tests.
        /// </summary>
        internal static unsafe void CadHandlerBase_RegisterClassIds(CadHandlerBase* handler, CJContainer* rContainer)
        {
            CJContainer_AddClassId(rContainer, CadHandlerBase_ClassId());
            CJContainer_AddClassId(rContainer, CadHandlerCore_ClassId());
            CJContainer_AddClassId(rContainer, CadHandlerObject_ClassId());
            CJContainer_AddClassId(rContainer, CJObject_ClassId());
            CJObjectBase_RegisterClassIds((CJObjectBase*)handler, rContainer);
        }

        /// <summary>
        /// Returns the constant CadHandlerCore id without reading handler.
        /// </summary>
        internal static unsafe uint CadHandlerCore_GetClassId(CadHandlerCore* handler)
        {
            return CadHandlerCore_ClassId();
        }

        /// <summary>
        /// Accepts CadHandlerCore, CadHandlerObject, CJObject or any id the base accepts.
        /// </summary>
        internal static unsafe bool CadHandlerCore_Is(CadHandlerCore* handler, uint classId)
        {
            return classId == CadHandlerCore_ClassId()
                || classId == CadHandlerObject_ClassId()
                || classId == CJObject_ClassId()
                || CJObjectBase_Is((CJObjectBase*)handler, classId);
        }

        /// <summary>
        /// Adds three ids, then the base ids.
        /// </summary>
        internal static unsafe void CadHandlerCore_RegisterClassIds(CadHandlerCore* handler, CJContainer* rContainer)
        {
            CJContainer_AddClassId(rContainer, CadHandlerCore_ClassId());
            CJContainer_AddClassId(rContainer, CadHandlerObject_ClassId());
            CJContainer_AddClassId(rContainer, CJObject_ClassId());
            CJObjectBase_RegisterClassIds((CJObjectBase*)handler, rContainer);
        }

        /// <summary>
        /// Returns the constant CadHandlerObject id without reading handler.
        /// </summary>
        internal static unsafe uint CadHandlerObject_GetClassId(CadHandlerObject* handler)
        {
            return CadHandlerObject_ClassId();
        }

        /// <summary>
        /// CadHandlerObject sits directly on CJObject in this chain.
        /// </summary>
        internal static unsafe bool CadHandlerObject_Is(CadHandlerObject* handler, uint classId)
        {
            return classId == CadHandlerObject_ClassId()
                || classId == CJObject_ClassId()
                || CJObjectBase_Is((CJObjectBase*)handler, classId);
        }

        /// <summary>
        /// Registers CadHandlerObject and CJObject, then the base ids.
        /// </summary>
        internal static unsafe void CadHandlerObject_RegisterClassIds(CadHandlerObject* handler, CJContainer* rContainer)
        {
            CJContainer_AddClassId(rContainer, CadHandlerObject_ClassId());
            CJContainer_AddClassId(rContainer, CJObject_ClassId());
            CJObjectBase_RegisterClassIds((CJObjectBase*)handler, rContainer);
        }

        #endregion

        #region Bridge CAD Handler

        /// <summary>
        /// Checks its own id and leaves the rest to BridgeCadHandlerBase_Is.
        /// </summary>
        internal static unsafe bool BridgeCadHandler_Is(BridgeCadHandler* handler, uint classId)
        {
            return classId == BridgeCadHandler_ClassId()
                || BridgeCadHandlerBase_Is((BridgeCadHandlerBase*)handler, classId);
        }

        /// <summary>
        /// Adds five ids, from BridgeCadHandler down to CJObject, then the base ids.
        /// </summary>
        internal static unsafe void BridgeCadHandler_RegisterClassIds(BridgeCadHandler* handler, CJContainer* rContainer)
        {
            CJContainer_AddClassId(rContainer, BridgeCadHandler_ClassId());
            CJContainer_AddClassId(rContainer, BridgeCadHandlerBase_ClassId());
            CJContainer_AddClassId(rContainer, BridgeCadHandlerCore_ClassId());
            CJContainer_AddClassId(rContainer, BridgeCadHandlerObject_ClassId());
            CJContainer_AddClassId(rContainer, CJObject_ClassId());
            CJObjectBase_RegisterClassIds((CJObjectBase*)handler, rContainer);
        }

        /// <summary>
        /// Accepts four hard-coded ids before falling back to CJObjectBase_Is.
        /// </summary>
        internal static unsafe bool BridgeCadHandlerBase_Is(BridgeCadHandlerBase* handler, uint classId)
        {
            return classId == BridgeCadHandlerBase_ClassId()
                || classId == BridgeCadHandlerCore_ClassId()
                || classId == BridgeCadHandlerObject_ClassId()
                || classId == CJObject_ClassId()
                || CJObjectBase_Is((CJObjectBase*)handler, classId);
        }

        /// <summary>
        /// Registers the four ids that BridgeCadHandlerBase_Is tests.
        /// </summary>
        internal static unsafe void BridgeCadHandlerBase_RegisterClassIds(BridgeCadHandlerBase* handler, CJContainer* rContainer)
        {
            CJContainer_AddClassId(rContainer, BridgeCadHandlerBase_ClassId());
            CJContainer_AddClassId(rContainer, BridgeCadHandlerCore_ClassId());
            CJContainer_AddClassId(rContainer, BridgeCadHandlerObject_ClassId());
            CJContainer_AddClassId(rContainer, CJObject_ClassId());
            CJObjectBase_RegisterClassIds((CJObjectBase*)handler, rContainer);
        }

        /// <summary>
        /// Accepts BridgeCadHandlerCore, BridgeCadHandlerObject, CJObject or any id the base
        /// accepts.
        /// </summary>
        internal static unsafe bool BridgeCadHandlerCore_Is(BridgeCadHandlerCore* handler, uint classId)
        {
            return classId == BridgeCadHandlerCore_ClassId()
                || classId == BridgeCadHandlerObject_ClassId()
                || classId == CJObject_ClassId()
                || CJObjectBase_Is((CJObjectBase*)handler, classId);
        }

        /// <summary>
        /// Adds three ids, then the base ids.
        /// </summary>
        internal static unsafe void BridgeCadHandlerCore_RegisterClassIds(BridgeCadHandlerCore* handler, CJContainer* rContainer)
        {
            CJContainer_AddClassId(rContainer, BridgeCadHandlerCore_ClassId());
            CJContainer_AddClassId(rContainer, BridgeCadHandlerObject_ClassId());
            CJContainer_AddClassId(rContainer, CJObject_ClassId());
            CJObjectBase_RegisterClassIds((CJObjectBase*)handler, rContainer);
        }

        /// <summary>
        /// BridgeCadHandlerObject sits directly on CJObject in this chain.
        /// </summary>
        internal static unsafe bool BridgeCadHandlerObject_Is(BridgeCadHandlerObject* handler, uint classId)
        {
            return classId == BridgeCadHandlerObject_ClassId()
                || classId == CJObject_ClassId()
                || CJObjectBase_Is((CJObjectBase*)handler, classId);
        }

        /// <summary>
        /// Registers BridgeCadHandlerObject and CJObject, then the base ids.
        /// </summary>
        internal static unsafe void BridgeCadHandlerObject_RegisterClassIds(BridgeCadHandlerObject* handler, CJContainer* rContainer)
        {
            CJContainer_AddClassId(rContainer, BridgeCadHandlerObject_ClassId());
            CJContainer_AddClassId(rContainer, CJObject_ClassId());
            CJObjectBase_RegisterClassIds((CJObjectBase*)handler, rContainer);
        }

        #endregion

        #region Container

        /// <summary>
        /// A container host also passes every CJContainer test because its chain includes
        /// CJContainer_ClassId(). For example, that id matches at the third comparison.
        /// </summary>
        internal static unsafe bool ContainerHost_Is(ContainerHost* host, uint classId)
        {
            return classId == ContainerHost_ClassId()
                || classId == ContainerHostBase_ClassId()
                || classId == CJContainer_ClassId()
                || classId == CJObject_ClassId()
                || CJObjectBase_Is((CJObjectBase*)host, classId);
        }

        /// <summary>
        /// Adds ContainerHost, ContainerHostBase, CJContainer and CJObject, then the base ids.
        /// </summary>
        internal static unsafe void ContainerHost_RegisterClassIds(ContainerHost* host, CJContainer* rContainer)
        {
            CJContainer_AddClassId(rContainer, ContainerHost_ClassId());
            CJContainer_AddClassId(rContainer, ContainerHostBase_ClassId());
            CJContainer_AddClassId(rContainer, CJContainer_ClassId());
            CJContainer_AddClassId(rContainer, CJObject_ClassId());
            CJObjectBase_RegisterClassIds((CJObjectBase*)host, rContainer);
        }

        /// <summary>
        /// Accepts ContainerHostBase, CJContainer, CJObject or any id the base accepts.
        /// </summary>
        internal static unsafe bool ContainerHostBase_Is(ContainerHostBase* host, uint classId)
        {
            return classId == ContainerHostBase_ClassId()
                || classId == CJContainer_ClassId()
                || classId == CJObject_ClassId()
                || CJObjectBase_Is((CJObjectBase*)host, classId);
        }

        /// <summary>
        /// Registers the same three ids that ContainerHostBase_Is tests.
        /// </summary>
        internal static unsafe void ContainerHostBase_RegisterClassIds(ContainerHostBase* host, CJContainer* rContainer)
        {
            CJContainer_AddClassId(rContainer, ContainerHostBase_ClassId());
            CJContainer_AddClassId(rContainer, CJContainer_ClassId());
            CJContainer_AddClassId(rContainer, CJObject_ClassId());
            CJObjectBase_RegisterClassIds((CJObjectBase*)host, rContainer);
        }

        #endregion

        #region Aktionsdialoge

        /// <summary>
        /// Checks its own id and leaves the rest to ActionDialogBase_Is.
        /// </summary>
        internal static unsafe bool ActionDialog_Is(ActionDialog* dialog, uint classId)
        {
            return classId == ActionDialog_ClassId()
                || ActionDialogBase_Is((ActionDialogBase*)dialog, classId);
        }

        /// <summary>
        /// Adds ActionDialog, ActionDialogBase, ActionDialogCore, ActionDialogObject and CJObject,
        /// then the base ids.
        /// </summary>
        internal static unsafe void ActionDialog_RegisterClassIds(ActionDialog* dialog, CJContainer* rContainer)
        {
            CJContainer_AddClassId(rContainer, ActionDialog_ClassId());
            CJContainer_AddClassId(rContainer, ActionDialogBase_ClassId());
            CJContainer_AddClassId(rContainer, ActionDialogCore_ClassId());
            CJContainer_AddClassId(rContainer, ActionDialogObject_ClassId());
            CJContainer_AddClassId(rContainer, CJObject_ClassId());
            CJObjectBase_RegisterClassIds((CJObjectBase*)dialog, rContainer);
        }

        /// <summary>
        /// Like MessageDialog_HandleMessage, this forwards to CJObject_HandleMessage one map level
        /// deeper. For example, level 2 arrives as 3.
        /// </summary>
        internal static unsafe int ActionDialog_HandleMessage(ActionDialog* dialog, CJObjectBase* rMsg, uint uMsgMapLevel)
        {
            return CJObject_HandleMessage((CJObject*)dialog, rMsg, uMsgMapLevel + 1u);
        }

        /// <summary>
        /// Accepts four hard-coded ids before falling back to CJObjectBase_Is.
        /// </summary>
        internal static unsafe bool ActionDialogBase_Is(ActionDialogBase* dialog, uint classId)
        {
            return classId == ActionDialogBase_ClassId()
                || classId == ActionDialogCore_ClassId()
                || classId == ActionDialogObject_ClassId()
                || classId == CJObject_ClassId()
                || CJObjectBase_Is((CJObjectBase*)dialog, classId);
        }

        /// <summary>
        /// Registers the four ids that ActionDialogBase_Is tests, then the base ids.
        /// </summary>
        internal static unsafe void ActionDialogBase_RegisterClassIds(ActionDialogBase* dialog, CJContainer* rContainer)
        {
            CJContainer_AddClassId(rContainer, ActionDialogBase_ClassId());
            CJContainer_AddClassId(rContainer, ActionDialogCore_ClassId());
            CJContainer_AddClassId(rContainer, ActionDialogObject_ClassId());
            CJContainer_AddClassId(rContainer, CJObject_ClassId());
            CJObjectBase_RegisterClassIds((CJObjectBase*)dialog, rContainer);
        }

        #endregion
    }
}
