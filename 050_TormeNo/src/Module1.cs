/*
 * Gives each native object record class a runtime type check and an archive write sequence,
 * working on raw pointers. Each class has a TypeId method that returns its id from a parameterless
 * helper. Its IsA method matches its own id, then walks a fixed chain of ancestor ids, and finally
 * falls back to dpq or to a sibling IsA. Its Write method passes its own id and then each ancestor
 * id to dpz, in that order, before the object reaches dpr. The IsAId and WriteFinal variants
 * repeat the same chains without an instance. A few helpers read native strings, zero fields at
 * fixed byte offsets, forward messages at a raised map level, and store a plugin pointer in the
 * static wy.
 */
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Ignores self. The id comes only from bam(), so every instance reports the same value and the
    /// pointer is never dereferenced.
    /// </summary>
    internal static unsafe uint GuardedPtrDeletingTypeId(CJMsgGuardedPtrDeleting* self)
    {
        uint result = bam();
        return result;
    }

    /// <summary>
    /// Returns true when classId equals bam(). Any other id goes to dpq on the same object viewed
    /// as CJObjectBase. The MarshalAs attribute makes the bool cross a native boundary as a single
    /// byte.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool GuardedPtrDeletingIsA(CJMsgGuardedPtrDeleting* self, uint classId)
    {
        bool result;
        if (classId == bam())
        {
            result = true;
        }
        else
        {
            result = dpq((CJObjectBase*)self, classId);
        }
        return result;
    }

    /// <summary>
    /// Passes bam() to dpz before self is handed to dpr. This order fixes the sequence in which the
    /// two calls reach rContainer.
    /// </summary>
    internal static unsafe void GuardedPtrDeletingWrite(CJMsgGuardedPtrDeleting* self, ArchiveContainer* rContainer)
    {
        dpz(rContainer, bam());
        dpr((CJObjectBase*)self, rContainer);
    }

    /// <summary>
    /// Forwards self, cast to CJObjectBase, to dpp. No other cleanup is done here.
    /// </summary>
    internal static unsafe void GuardedPtrDeletingRelease(CJMsgGuardedPtrDeleting* self)
    {
        dpp((CJObjectBase*)self);
    }

    /// <summary>
    /// Same shape as the GuardedPtrDeleting group, but keyed on bax().
    /// </summary>
    internal static unsafe uint ContainerObjectInsertedTypeId(CJMsgContainerObjectInserted* self)
    {
        uint result = bax();
        return result;
    }

    /// <summary>
    /// One direct test against bax(). Every other id is decided by dpq.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ContainerObjectInsertedIsA(CJMsgContainerObjectInserted* self, uint classId)
    {
        bool result;
        if (classId == bax())
        {
            result = true;
        }
        else
        {
            result = dpq((CJObjectBase*)self, classId);
        }
        return result;
    }

    /// <summary>
    /// bax() reaches dpz first, then dpr gets the object.
    /// </summary>
    internal static unsafe void ContainerObjectInsertedWrite(CJMsgContainerObjectInserted* self, ArchiveContainer* rContainer)
    {
        dpz(rContainer, bax());
        dpr((CJObjectBase*)self, rContainer);
    }

    /// <summary>
    /// Release goes straight to dpp, as in the other message groups.
    /// </summary>
    internal static unsafe void ContainerObjectInsertedRelease(CJMsgContainerObjectInserted* self)
    {
        dpp((CJObjectBase*)self);
    }

    /// <summary>
    /// Same shape again, keyed on bbi().
    /// </summary>
    internal static unsafe uint ContainerObjectRemovedTypeId(CJMsgContainerObjectRemoved* self)
    {
        uint result = bbi();
        return result;
    }

    /// <summary>
    /// Matches bbi() directly. Any other id is decided by dpq.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ContainerObjectRemovedIsA(CJMsgContainerObjectRemoved* self, uint classId)
    {
        bool result;
        if (classId == bbi())
        {
            result = true;
        }
        else
        {
            result = dpq((CJObjectBase*)self, classId);
        }
        return result;
    }

    /// <summary>
    /// Passes bbi() to dpz, then hands self to dpr.
    /// </summary>
    internal static unsafe void ContainerObjectRemovedWrite(CJMsgContainerObjectRemoved* self, ArchiveContainer* rContainer)
    {
        dpz(rContainer, bbi());
        dpr((CJObjectBase*)self, rContainer);
    }

    /// <summary>
    /// Forwards self to dpp.
    /// </summary>
    internal static unsafe void ContainerObjectRemovedRelease(CJMsgContainerObjectRemoved* self)
    {
        dpp((CJObjectBase*)self);
    }

    /// <summary>
    /// bbt() is the id that many of the IsA chains below test last before dpq. It is also the id
    /// that many Write chains pass to dpz just before dpr.
    /// </summary>
    internal static unsafe uint ObjectTypeId(CJObject* self)
    {
        uint result = bbt();
        return result;
    }

    /// <summary>
    /// A single-level check: bbt() itself, otherwise dpq.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ObjectIsA(CJObject* self, uint classId)
    {
        bool result;
        if (classId == bbt())
        {
            result = true;
        }
        else
        {
            result = dpq((CJObjectBase*)self, classId);
        }
        return result;
    }

    /// <summary>
    /// Same first test as ObjectIsA, but with no instance. The fallback is dps(classId) instead of
    /// dpq. ShapeIsAId uses the same fallback.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool ObjectIsAId(uint classId)
    {
        bool result;
        if (classId == bbt())
        {
            result = true;
        }
        else
        {
            result = dps(classId);
        }
        return result;
    }

    /// <summary>
    /// Passes bbt() to dpz, then hands self to dpr.
    /// </summary>
    internal static unsafe void ObjectWrite(CJObject* self, ArchiveContainer* rContainer)
    {
        dpz(rContainer, bbt());
        dpr((CJObjectBase*)self, rContainer);
    }

    /// <summary>
    /// Takes no object. After passing bbt() to dpz, it ends with dpt(rContainer), where ObjectWrite
    /// calls dpr with self.
    /// </summary>
    internal static unsafe void ObjectWriteFinal(ArchiveContainer* rContainer)
    {
        dpz(rContainer, bbt());
        dpt(rContainer);
    }

    /// <summary>
    /// Returns bcd(). MemoryExceptionIsA also tests this value as its second step.
    /// </summary>
    internal static unsafe uint ExceptionTypeId(CJException* self)
    {
        uint result = bcd();
        return result;
    }

    /// <summary>
    /// A two-level chain. bcd() matches directly, bbt() matches as the next level, and only other
    /// ids reach dpq. Example: classId == bbt() sets parentMatch to 1 and returns true without
    /// calling dpq.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ExceptionIsA(CJException* self, uint classId)
    {
        // parentMatch holds only 1 or 0, and the result is true exactly when it is 1. The bool
        // from dpq is folded into the same byte.
        byte parentMatch;
        bool result;
        if (classId == bcd())
        {
            result = true;
        }
        else
        {
            if (classId == bbt())
            {
                parentMatch = 1;
            }
            else
            {
                parentMatch = (byte)(dpq((CJObjectBase*)self, classId) ? 1 : 0);
            }
            result = parentMatch != 0;
        }
        return result;
    }

    /// <summary>
    /// Passes bcd() and then bbt() to dpz, most specific first, then calls dpr.
    /// MemoryExceptionWrite relies on this to finish its own sequence.
    /// </summary>
    internal static unsafe void ExceptionWrite(CJException* self, ArchiveContainer* rContainer)
    {
        dpz(rContainer, bcd());
        dpz(rContainer, bbt());
        dpr((CJObjectBase*)self, rContainer);
    }

    /// <summary>
    /// Returns bcl(), the first id in the memory exception chain.
    /// </summary>
    internal static unsafe uint MemoryExceptionTypeId(CJMemException* self)
    {
        uint result = bcl();
        return result;
    }

    /// <summary>
    /// Tests bcl(), then bcd(), then bbt(), then dpq, and stops at the first match. It repeats
    /// ExceptionIsA's tests inline instead of calling it, so a change to ExceptionIsA does not
    /// reach this method. Example: classId == bcd() sets parentMatch to 1, so the result is true
    /// and neither bbt() nor dpq is consulted.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool MemoryExceptionIsA(CJMemException* self, uint classId)
    {
        byte baseMatch, parentMatch;
        bool result;
        if (classId == bcl())
        {
            result = true;
        }
        else
        {
            if (classId == bcd())
            {
                parentMatch = 1;
            }
            else
            {
                if (classId == bbt())
                {
                    baseMatch = 1;
                }
                else
                {
                    // Reached only when classId matches none of the three ids above.
                    baseMatch = (byte)(dpq((CJObjectBase*)self, classId) ? 1 : 0);
                }
                // The result of the inner test, 1 or 0, is carried up into parentMatch unchanged.
                parentMatch = baseMatch;
            }
            result = parentMatch != 0;
        }
        return result;
    }

    /// <summary>
    /// Prepends bcl() and reuses ExceptionWrite. The full dpz sequence is bcl(), bcd(), bbt(),
    /// followed by dpr on the same object.
    /// </summary>
    internal static unsafe void MemoryExceptionWrite(CJMemException* self, ArchiveContainer* rContainer)
    {
        dpz(rContainer, bcl());
        ExceptionWrite((CJException*)self, rContainer);
    }

    /// <summary>
    /// Zeroes the first 4 bytes of the iterator base through an int pointer and touches nothing
    /// else. It returns the same pointer, so the call can be chained.
    /// </summary>
    internal static unsafe std._Iterator_base* ResetIterator(std._Iterator_base* self)
    {
        *((int*)self) = 0;
        return self;
    }

    /// <summary>
    /// Allocates nothing. size is ignored and the caller's buffer comes back unchanged, so the
    /// caller owns place and must supply at least size bytes.
    /// </summary>
    internal static unsafe void* PlacementNew(uint size, void* place)
    {
        void* result = place;
        return result;
    }

    /// <summary>
    /// Empty counterpart of PlacementNew. No memory was obtained, so there is nothing to release.
    /// </summary>
    internal static unsafe void delete(void* pointer, void* place)
    {
    }

    /// <summary>
    /// Treats the address 12 bytes past self as a std.ca and returns what dnx gives for it. The
    /// offset is fixed, so it relies on the native layout of the error object.
    /// </summary>
    internal static unsafe sbyte* LogicErrorMessage(std.logic_error* self)
    {
        sbyte* result = dnx((std.ca*)((nint)self + 12));
        return result;
    }

    /// <summary>
    /// Uses the same 12-byte offset and the same dnx call as LogicErrorMessage. Both error kinds
    /// read their text from the same position.
    /// </summary>
    internal static unsafe sbyte* RuntimeErrorMessage(std.runtime_error* self)
    {
        sbyte* result = dnx((std.ca*)((nint)self + 12));
        return result;
    }

    /// <summary>
    /// Passes beg() and then bbt() to dpz, then calls dpr. VolumeGenerationHandlerWrite builds on
    /// this sequence, so any change here changes that method's output too.
    /// </summary>
    internal static unsafe void ActionHandlerWrite(CJHiActionHandler* self, ArchiveContainer* rContainer)
    {
        dpz(rContainer, beg());
        dpz(rContainer, bbt());
        dpr((CJObjectBase*)self, rContainer);
    }

    /// <summary>
    /// Takes both pointers but uses neither, so a start notification has no effect here.
    /// </summary>
    internal static unsafe void OnUiActionStarted(CJHiActionHandler* self, VJUIAction* pAction)
    {
    }

    /// <summary>
    /// Also empty. An end notification changes no state.
    /// </summary>
    internal static unsafe void OnUiActionEnded(CJHiActionHandler* self, VJUIAction* pAction)
    {
    }

    /// <summary>
    /// Returns null when dnp reports true for the string. Otherwise it copies UTF-16 code units
    /// from dnl's buffer, taking exactly dnq's count, into a new managed string. Because a length
    /// is given, PtrToStringUni does not stop at an embedded zero char. Example: a count of 3 gives
    /// a 3-char string, even if one of the chars is zero.
    /// </summary>
    internal static unsafe string ReadNativeString(QString* szString)
    {
        string result, text;
        // Both locals start as null, and only one of them becomes the result, depending on the
        // branch taken.
        string empty = null;
        text = null;
        if (dnp(szString))
        {
            empty = null;
            result = empty;
        }
        else
        {
            nint pointer;
            // The QChar buffer is read as UTF-16 code units. PtrToStringUni copies them into a
            // managed string, so the result does not depend on the buffer afterwards.
            QChar* chars = dnl(szString);
            pointer = new System.IntPtr((void*)chars);
            text = System.Runtime.InteropServices.Marshal.PtrToStringUni(pointer, (int)dnq(szString));
            result = text;
        }
        return result;
    }

    /// <summary>
    /// Returns bfa(). self is not read.
    /// </summary>
    internal static unsafe uint VolumeGenerationStartTypeId(CJMsgHiVolumeGenerationStart* self)
    {
        uint result = bfa();
        return result;
    }

    /// <summary>
    /// Matches bfa() directly. Any other id goes to dpq.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool VolumeGenerationStartIsA(CJMsgHiVolumeGenerationStart* self, uint classId)
    {
        bool result;
        if (classId == bfa())
        {
            result = true;
        }
        else
        {
            result = dpq((CJObjectBase*)self, classId);
        }
        return result;
    }

    /// <summary>
    /// Passes bfa() to dpz, then hands self to dpr. No ancestor ids are passed here.
    /// </summary>
    internal static unsafe void VolumeGenerationStartWrite(CJMsgHiVolumeGenerationStart* self, ArchiveContainer* rContainer)
    {
        dpz(rContainer, bfa());
        dpr((CJObjectBase*)self, rContainer);
    }

    /// <summary>
    /// Forwards self to dpp, like the other message Release methods.
    /// </summary>
    internal static unsafe void VolumeGenerationStartRelease(CJMsgHiVolumeGenerationStart* self)
    {
        dpp((CJObjectBase*)self);
    }

    /// <summary>
    /// Returns bfl(), the first id of the volume generation handler chain.
    /// </summary>
    internal static unsafe uint VolumeGenerationHandlerTypeId(CJHiActionHandlerVolumeGeneration* self)
    {
        uint result = bfl();
        return result;
    }

    /// <summary>
    /// Tests bfl(), then beg(), then bbt(), then dpq. This mirrors the dpz order produced by
    /// VolumeGenerationHandlerWrite. Example: classId == beg() sets parentMatch to 1 and returns
    /// true.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool VolumeGenerationHandlerIsA(CJHiActionHandlerVolumeGeneration* self, uint classId)
    {
        byte baseMatch, parentMatch;
        bool result;
        if (classId == bfl())
        {
            result = true;
        }
        else
        {
            if (classId == beg())
            {
                parentMatch = 1;
            }
            else
            {
                if (classId == bbt())
                {
                    baseMatch = 1;
                }
                else
                {
                    // Only ids outside the three-level chain reach dpq.
                    baseMatch = (byte)(dpq((CJObjectBase*)self, classId) ? 1 : 0);
                }
                parentMatch = baseMatch;
            }
            result = parentMatch != 0;
        }
        return result;
    }

    /// <summary>
    /// Prepends bfl() to ActionHandlerWrite. The full sequence is bfl(), beg(), bbt(), then dpr.
    /// </summary>
    internal static unsafe void VolumeGenerationHandlerWrite(CJHiActionHandlerVolumeGeneration* self, ArchiveContainer* rContainer)
    {
        dpz(rContainer, bfl());
        ActionHandlerWrite((CJHiActionHandler*)self, rContainer);
    }

    /// <summary>
    /// Passes the message to dot with the map level raised by one, so a level of 0 arrives as 1. At
    /// uint.MaxValue the addition wraps to 0 in C#'s default unchecked context.
    /// </summary>
    internal static unsafe int RouteVolumeGenerationMessage(CJHiActionHandlerVolumeGeneration* self, CJObjectBase* rMsg, uint uMsgMapLevel)
    {
        int result = dot((CJObject*)self, rMsg, uMsgMapLevel + 1u);
        return result;
    }

    /// <summary>
    /// Clears three 4-byte ints at offsets 36, 40 and 44 and a single byte at offset 48. It then
    /// calls doo with the result of dqc(), self, and true.
    /// </summary>
    internal static unsafe void ResetVolumeGenerationHandler(CJHiActionHandlerVolumeGeneration* self)
    {
        *((int*)((nint)self + 36)) = 0;
        *((int*)((nint)self + 40)) = 0;
        *((int*)((nint)self + 44)) = 0;
        *((sbyte*)((nint)self + 48)) = 0;
        // Runs after the stores, so doo already sees the zeroed fields. dqc() is called anew on
        // each reset.
        doo((CJObject*)dqc(), (CJObject*)self, true);
    }

    /// <summary>
    /// Overwrites the static wy with the given pointer. A later call replaces it, and null is
    /// stored as is.
    /// </summary>
    internal static unsafe void SetPlugin(CJPlugin* pPlugin)
    {
        wy = pPlugin;
    }

    /// <summary>
    /// Returns bqr(), the outermost id of the element chain.
    /// </summary>
    internal static unsafe uint ElementTypeId(ElementRecord* self)
    {
        uint result = bqr();
        return result;
    }

    /// <summary>
    /// Matches bqr() itself, then delegates to ElementSlotIsA, which tests bqs(), bqt() and bbt()
    /// before dpq. Example: classId == bqt() fails here and on the first test there, then matches
    /// as parentMatch in ElementSlotIsA.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ElementIsA(ElementRecord* self, uint classId)
    {
        bool result;
        if (classId == bqr())
        {
            result = true;
        }
        else
        {
            result = ElementSlotIsA((ElementSlotRecord*)self, classId);
        }
        return result;
    }

    /// <summary>
    /// Passes bqr() and bqs() itself and then jumps to ElementChainWrite, skipping
    /// ElementSlotWrite. The resulting sequence bqr(), bqs(), bqt(), bbt() is the same one a call
    /// through ElementSlotWrite would give.
    /// </summary>
    internal static unsafe void ElementWrite(ElementRecord* self, ArchiveContainer* rContainer)
    {
        dpz(rContainer, bqr());
        dpz(rContainer, bqs());
        ElementChainWrite((ElementChainRecord*)self, rContainer);
    }

    /// <summary>
    /// Returns bqs(). ElementIsA reaches this level through ElementSlotIsA.
    /// </summary>
    internal static unsafe uint ElementSlotTypeId(ElementSlotRecord* self)
    {
        uint result = bqs();
        return result;
    }

    /// <summary>
    /// Tests bqs(), bqt() and bbt() in order before dpq. CounterSlotIsA uses the same bqt() and
    /// bbt() levels.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ElementSlotIsA(ElementSlotRecord* self, uint classId)
    {
        byte baseMatch, parentMatch;
        bool result;
        if (classId == bqs())
        {
            result = true;
        }
        else
        {
            if (classId == bqt())
            {
                parentMatch = 1;
            }
            else
            {
                if (classId == bbt())
                {
                    baseMatch = 1;
                }
                else
                {
                    // dpq decides only ids outside the slot, chain and base levels.
                    baseMatch = (byte)(dpq((CJObjectBase*)self, classId) ? 1 : 0);
                }
                parentMatch = baseMatch;
            }
            result = parentMatch != 0;
        }
        return result;
    }

    /// <summary>
    /// Passes bqs() to dpz, then ElementChainWrite adds bqt(), bbt() and dpr.
    /// </summary>
    internal static unsafe void ElementSlotWrite(ElementSlotRecord* self, ArchiveContainer* rContainer)
    {
        dpz(rContainer, bqs());
        ElementChainWrite((ElementChainRecord*)self, rContainer);
    }

    /// <summary>
    /// Returns bqt(), the level shared by the element and counter chains.
    /// </summary>
    internal static unsafe uint ElementChainTypeId(ElementChainRecord* self)
    {
        uint result = bqt();
        return result;
    }

    /// <summary>
    /// A two-level check: bqt() directly, bbt() next, and otherwise dpq.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ElementChainIsA(ElementChainRecord* self, uint classId)
    {
        byte parentMatch;
        bool result;
        if (classId == bqt())
        {
            result = true;
        }
        else
        {
            if (classId == bbt())
            {
                parentMatch = 1;
            }
            else
            {
                parentMatch = (byte)(dpq((CJObjectBase*)self, classId) ? 1 : 0);
            }
            result = parentMatch != 0;
        }
        return result;
    }

    /// <summary>
    /// The end of both the element and counter write chains: bqt(), then bbt(), then dpr on self.
    /// </summary>
    internal static unsafe void ElementChainWrite(ElementChainRecord* self, ArchiveContainer* rContainer)
    {
        dpz(rContainer, bqt());
        dpz(rContainer, bbt());
        dpr((CJObjectBase*)self, rContainer);
    }

    /// <summary>
    /// Returns bgy(), the outermost counter id.
    /// </summary>
    internal static unsafe uint CounterTypeId(CounterRecord* self)
    {
        uint result = bgy();
        return result;
    }

    /// <summary>
    /// Matches bgy(), then hands off to CounterSlotIsA, which continues with bqu(), bqt(), bbt()
    /// and dpq.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CounterIsA(CounterRecord* self, uint classId)
    {
        bool result;
        if (classId == bgy())
        {
            result = true;
        }
        else
        {
            result = CounterSlotIsA((CounterSlotRecord*)self, classId);
        }
        return result;
    }

    /// <summary>
    /// Instance-free check. After bgy() it goes straight to bqv(classId), without repeating the
    /// bqu(), bqt() or bbt() tests inline.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool CounterIsAId(uint classId)
    {
        bool result;
        if (classId == bgy())
        {
            result = true;
        }
        else
        {
            result = bqv(classId);
        }
        return result;
    }

    /// <summary>
    /// Returns bqu(). This is the id CounterWrite passes second and the one CounterSlotIsA matches
    /// first.
    /// </summary>
    internal static uint CounterSlotClassId()
    {
        uint result = bqu();
        return result;
    }

    /// <summary>
    /// Sequence bgy(), bqu(), then ElementChainWrite adds bqt(), bbt() and dpr. The counter chain
    /// shares its last two levels with the element chain.
    /// </summary>
    internal static unsafe void CounterWrite(CounterRecord* self, ArchiveContainer* rContainer)
    {
        dpz(rContainer, bgy());
        dpz(rContainer, bqu());
        ElementChainWrite((ElementChainRecord*)self, rContainer);
    }

    /// <summary>
    /// Instance-free. It passes the same first two ids, then ends with bum(rContainer) instead of
    /// the element chain tail.
    /// </summary>
    internal static unsafe void CounterWriteFinal(ArchiveContainer* rContainer)
    {
        dpz(rContainer, bgy());
        dpz(rContainer, bqu());
        bum(rContainer);
    }

    /// <summary>
    /// Returns bqu(), the same value as CounterSlotClassId.
    /// </summary>
    internal static unsafe uint CounterSlotTypeId(CounterSlotRecord* self)
    {
        uint result = bqu();
        return result;
    }

    /// <summary>
    /// Tests bqu(), then bqt(), then bbt(), then dpq, stopping at the first match.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CounterSlotIsA(CounterSlotRecord* self, uint classId)
    {
        byte baseMatch, parentMatch;
        bool result;
        if (classId == bqu())
        {
            result = true;
        }
        else
        {
            if (classId == bqt())
            {
                parentMatch = 1;
            }
            else
            {
                if (classId == bbt())
                {
                    baseMatch = 1;
                }
                else
                {
                    baseMatch = (byte)(dpq((CJObjectBase*)self, classId) ? 1 : 0);
                }
                parentMatch = baseMatch;
            }
            result = parentMatch != 0;
        }
        return result;
    }

    /// <summary>
    /// Passes bqu() to dpz, then continues through ElementChainWrite.
    /// </summary>
    internal static unsafe void CounterSlotWrite(CounterSlotRecord* self, ArchiveContainer* rContainer)
    {
        dpz(rContainer, bqu());
        ElementChainWrite((ElementChainRecord*)self, rContainer);
    }

    /// <summary>
    /// Returns bqy(), the outermost nested id.
    /// </summary>
    internal static unsafe uint NestedTypeId(NestedRecord* self)
    {
        uint result = bqy();
        return result;
    }

    /// <summary>
    /// Tests bqy(), then bqz(), then goes to NestedLeafIsA, which checks bra(), brb(), bbt() and
    /// dpq. NestedChainIsA follows the same path after bqz(), so the two methods agree for every id
    /// other than bqy().
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool NestedIsA(NestedRecord* self, uint classId)
    {
        byte parentMatch;
        bool result;
        if (classId == bqy())
        {
            result = true;
        }
        else
        {
            if (classId == bqz())
            {
                parentMatch = 1;
            }
            else
            {
                parentMatch = (byte)(NestedLeafIsA((NestedLeafRecord*)self, classId) ? 1 : 0);
            }
            result = parentMatch != 0;
        }
        return result;
    }

    /// <summary>
    /// Passes bqy() to dpz, then NestedChainWrite continues. The full sequence is bqy(), bqz(),
    /// bra(), brb(), bbt(), then dpr.
    /// </summary>
    internal static unsafe void NestedWrite(NestedRecord* self, ArchiveContainer* rContainer)
    {
        dpz(rContainer, bqy());
        NestedChainWrite((NestedChainRecord*)self, rContainer);
    }

    /// <summary>
    /// Returns bqz(), the second level of the nested chain.
    /// </summary>
    internal static unsafe uint NestedChainTypeId(NestedChainRecord* self)
    {
        uint result = bqz();
        return result;
    }

    /// <summary>
    /// Matches bqz() directly, otherwise defers to NestedLeafIsA.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool NestedChainIsA(NestedChainRecord* self, uint classId)
    {
        bool result;
        if (classId == bqz())
        {
            result = true;
        }
        else
        {
            result = NestedLeafIsA((NestedLeafRecord*)self, classId);
        }
        return result;
    }

    /// <summary>
    /// Passes bqz() and bra() itself and jumps to NestedTailWrite. This gives the same sequence a
    /// route through NestedLeafWrite would.
    /// </summary>
    internal static unsafe void NestedChainWrite(NestedChainRecord* self, ArchiveContainer* rContainer)
    {
        dpz(rContainer, bqz());
        dpz(rContainer, bra());
        NestedTailWrite((NestedTailRecord*)self, rContainer);
    }

    /// <summary>
    /// Returns bra(), the third nested level.
    /// </summary>
    internal static unsafe uint NestedLeafTypeId(NestedLeafRecord* self)
    {
        uint result = bra();
        return result;
    }

    /// <summary>
    /// Tests bra(), brb(), bbt(), then dpq. Example: classId == brb() sets parentMatch to 1, and
    /// dpq is not called.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool NestedLeafIsA(NestedLeafRecord* self, uint classId)
    {
        byte baseMatch, parentMatch;
        bool result;
        if (classId == bra())
        {
            result = true;
        }
        else
        {
            if (classId == brb())
            {
                parentMatch = 1;
            }
            else
            {
                if (classId == bbt())
                {
                    baseMatch = 1;
                }
                else
                {
                    baseMatch = (byte)(dpq((CJObjectBase*)self, classId) ? 1 : 0);
                }
                parentMatch = baseMatch;
            }
            result = parentMatch != 0;
        }
        return result;
    }

    /// <summary>
    /// Passes bra() to dpz, then NestedTailWrite adds brb(), bbt() and dpr.
    /// </summary>
    internal static unsafe void NestedLeafWrite(NestedLeafRecord* self, ArchiveContainer* rContainer)
    {
        dpz(rContainer, bra());
        NestedTailWrite((NestedTailRecord*)self, rContainer);
    }

    /// <summary>
    /// Returns brb(), the last nested level before the base id.
    /// </summary>
    internal static unsafe uint NestedTailTypeId(NestedTailRecord* self)
    {
        uint result = brb();
        return result;
    }

    /// <summary>
    /// A two-level check: brb(), then bbt(), then dpq.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool NestedTailIsA(NestedTailRecord* self, uint classId)
    {
        byte parentMatch;
        bool result;
        if (classId == brb())
        {
            result = true;
        }
        else
        {
            if (classId == bbt())
            {
                parentMatch = 1;
            }
            else
            {
                parentMatch = (byte)(dpq((CJObjectBase*)self, classId) ? 1 : 0);
            }
            result = parentMatch != 0;
        }
        return result;
    }

    /// <summary>
    /// The end of the nested write chain: brb(), bbt(), then dpr on self.
    /// </summary>
    internal static unsafe void NestedTailWrite(NestedTailRecord* self, ArchiveContainer* rContainer)
    {
        dpz(rContainer, brb());
        dpz(rContainer, bbt());
        dpr((CJObjectBase*)self, rContainer);
    }

    /// <summary>
    /// Returns bhx(), the outermost list id.
    /// </summary>
    internal static unsafe uint ListTypeId(ListRecord* self)
    {
        uint result = bhx();
        return result;
    }

    /// <summary>
    /// Tests bhx(), then brc(), then ListChainIsA, which checks brg(), brh(), bbt() and dpq.
    /// Example: classId == brh() passes the first two tests, then matches as parentMatch inside
    /// ListChainIsA.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ListIsA(ListRecord* self, uint classId)
    {
        byte parentMatch;
        bool result;
        if (classId == bhx())
        {
            result = true;
        }
        else
        {
            if (classId == brc())
            {
                parentMatch = 1;
            }
            else
            {
                parentMatch = (byte)(ListChainIsA((ListChainRecord*)self, classId) ? 1 : 0);
            }
            result = parentMatch != 0;
        }
        return result;
    }

    /// <summary>
    /// Instance-free check. It repeats the bhx() and brc() tests, then falls back to buw(classId).
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool ListIsAId(uint classId)
    {
        byte parentMatch;
        bool result;
        if (classId == bhx())
        {
            result = true;
        }
        else
        {
            if (classId == brc())
            {
                parentMatch = 1;
            }
            else
            {
                parentMatch = (byte)(buw(classId) ? 1 : 0);
            }
            result = parentMatch != 0;
        }
        return result;
    }

    /// <summary>
    /// Returns brc(), the second id in the list chain.
    /// </summary>
    internal static uint ListClassId()
    {
        uint result = brc();
        return result;
    }

    /// <summary>
    /// Passes bhx() to dpz, then ListSlotWrite continues. The full sequence is bhx(), brc(), brg(),
    /// brh(), bbt(), then dpr.
    /// </summary>
    internal static unsafe void ListWrite(ListRecord* self, ArchiveContainer* rContainer)
    {
        dpz(rContainer, bhx());
        ListSlotWrite((ListSlotRecord*)self, rContainer);
    }

    /// <summary>
    /// Passes only bhx() itself and leaves the rest to bre(rContainer). Unlike CounterWriteFinal,
    /// no second id is passed here.
    /// </summary>
    internal static unsafe void ListWriteFinal(ArchiveContainer* rContainer)
    {
        dpz(rContainer, bhx());
        bre(rContainer);
    }

    /// <summary>
    /// Returns brc(), the same value as ListClassId.
    /// </summary>
    internal static unsafe uint ListSlotTypeId(ListSlotRecord* self)
    {
        uint result = brc();
        return result;
    }

    /// <summary>
    /// Matches brc(), otherwise defers to ListChainIsA.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ListSlotIsA(ListSlotRecord* self, uint classId)
    {
        bool result;
        if (classId == brc())
        {
            result = true;
        }
        else
        {
            result = ListChainIsA((ListChainRecord*)self, classId);
        }
        return result;
    }

    /// <summary>
    /// Passes brc() and brg() itself, then jumps to ListTailWrite. This gives the sequence a route
    /// through ListChainWrite would.
    /// </summary>
    internal static unsafe void ListSlotWrite(ListSlotRecord* self, ArchiveContainer* rContainer)
    {
        dpz(rContainer, brc());
        dpz(rContainer, brg());
        ListTailWrite((ListTailRecord*)self, rContainer);
    }

    /// <summary>
    /// Returns brg(), the third list level.
    /// </summary>
    internal static unsafe uint ListChainTypeId(ListChainRecord* self)
    {
        uint result = brg();
        return result;
    }

    /// <summary>
    /// Tests brg(), then brh(), then bbt(), then dpq.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ListChainIsA(ListChainRecord* self, uint classId)
    {
        byte baseMatch, parentMatch;
        bool result;
        if (classId == brg())
        {
            result = true;
        }
        else
        {
            if (classId == brh())
            {
                parentMatch = 1;
            }
            else
            {
                if (classId == bbt())
                {
                    baseMatch = 1;
                }
                else
                {
                    baseMatch = (byte)(dpq((CJObjectBase*)self, classId) ? 1 : 0);
                }
                parentMatch = baseMatch;
            }
            result = parentMatch != 0;
        }
        return result;
    }

    /// <summary>
    /// Passes brg() to dpz, then ListTailWrite adds brh(), bbt() and dpr.
    /// </summary>
    internal static unsafe void ListChainWrite(ListChainRecord* self, ArchiveContainer* rContainer)
    {
        dpz(rContainer, brg());
        ListTailWrite((ListTailRecord*)self, rContainer);
    }

    /// <summary>
    /// Returns brh(), the list level just above the base id.
    /// </summary>
    internal static unsafe uint ListTailTypeId(ListTailRecord* self)
    {
        uint result = brh();
        return result;
    }

    /// <summary>
    /// A two-level check: brh(), then bbt(), then dpq.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ListTailIsA(ListTailRecord* self, uint classId)
    {
        byte parentMatch;
        bool result;
        if (classId == brh())
        {
            result = true;
        }
        else
        {
            if (classId == bbt())
            {
                parentMatch = 1;
            }
            else
            {
                parentMatch = (byte)(dpq((CJObjectBase*)self, classId) ? 1 : 0);
            }
            result = parentMatch != 0;
        }
        return result;
    }

    /// <summary>
    /// The end of the list write chain: brh(), bbt(), then dpr.
    /// </summary>
    internal static unsafe void ListTailWrite(ListTailRecord* self, ArchiveContainer* rContainer)
    {
        dpz(rContainer, brh());
        dpz(rContainer, bbt());
        dpr((CJObjectBase*)self, rContainer);
    }

    /// <summary>
    /// Returns biq(), the outermost table id.
    /// </summary>
    internal static unsafe uint TableTypeId(TableRecord* self)
    {
        uint result = biq();
        return result;
    }

    /// <summary>
    /// Matches biq(), then uses TableSlotIsA for bri(), brm(), bbt() and dpq.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TableIsA(TableRecord* self, uint classId)
    {
        bool result;
        if (classId == biq())
        {
            result = true;
        }
        else
        {
            result = TableSlotIsA((TableSlotRecord*)self, classId);
        }
        return result;
    }

    /// <summary>
    /// Instance-free check. After biq() it relies on brj(classId) alone.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool TableIsAId(uint classId)
    {
        bool result;
        if (classId == biq())
        {
            result = true;
        }
        else
        {
            result = brj(classId);
        }
        return result;
    }

    /// <summary>
    /// Returns bri(), the second table level.
    /// </summary>
    internal static uint TableClassId()
    {
        uint result = bri();
        return result;
    }

    /// <summary>
    /// Passes biq() and bri() itself, then ContainerWrite adds brm(), bbt() and dpr. The record
    /// goes in as ContainerWrite's self, and rContainer remains the target.
    /// </summary>
    internal static unsafe void TableWrite(TableRecord* self, ArchiveContainer* rContainer)
    {
        dpz(rContainer, biq());
        dpz(rContainer, bri());
        ContainerWrite((ArchiveContainer*)self, rContainer);
    }

    /// <summary>
    /// Instance-free. It passes biq() and bri(), then ends with bvd(rContainer).
    /// </summary>
    internal static unsafe void TableWriteFinal(ArchiveContainer* rContainer)
    {
        dpz(rContainer, biq());
        dpz(rContainer, bri());
        bvd(rContainer);
    }

    /// <summary>
    /// Returns bri(), the same value as TableClassId.
    /// </summary>
    internal static unsafe uint TableSlotTypeId(TableSlotRecord* self)
    {
        uint result = bri();
        return result;
    }

    /// <summary>
    /// Tests bri(), then brm(), then bbt(), then dpq. Example: classId == brm() gives parentMatch =
    /// 1.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TableSlotIsA(TableSlotRecord* self, uint classId)
    {
        byte baseMatch, parentMatch;
        bool result;
        if (classId == bri())
        {
            result = true;
        }
        else
        {
            if (classId == brm())
            {
                parentMatch = 1;
            }
            else
            {
                if (classId == bbt())
                {
                    baseMatch = 1;
                }
                else
                {
                    baseMatch = (byte)(dpq((CJObjectBase*)self, classId) ? 1 : 0);
                }
                parentMatch = baseMatch;
            }
            result = parentMatch != 0;
        }
        return result;
    }

    /// <summary>
    /// Passes bri() to dpz, then continues through ContainerWrite.
    /// </summary>
    internal static unsafe void TableSlotWrite(TableSlotRecord* self, ArchiveContainer* rContainer)
    {
        dpz(rContainer, bri());
        ContainerWrite((ArchiveContainer*)self, rContainer);
    }

    /// <summary>
    /// Returns brm(). self is not read.
    /// </summary>
    internal static unsafe uint ContainerTypeId(ArchiveContainer* self)
    {
        uint result = brm();
        return result;
    }

    /// <summary>
    /// A two-level check: brm(), then bbt(), then dpq.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ContainerIsA(ArchiveContainer* self, uint classId)
    {
        byte parentMatch;
        bool result;
        if (classId == brm())
        {
            result = true;
        }
        else
        {
            if (classId == bbt())
            {
                parentMatch = 1;
            }
            else
            {
                parentMatch = (byte)(dpq((CJObjectBase*)self, classId) ? 1 : 0);
            }
            result = parentMatch != 0;
        }
        return result;
    }

    /// <summary>
    /// self and rContainer are separate parameters: self is the object passed to dpr, and
    /// rContainer receives the ids. TableWrite and TableSlotWrite pass their record as self.
    /// </summary>
    internal static unsafe void ContainerWrite(ArchiveContainer* self, ArchiveContainer* rContainer)
    {
        dpz(rContainer, brm());
        dpz(rContainer, bbt());
        dpr((CJObjectBase*)self, rContainer);
    }

    /// <summary>
    /// Returns bjg(), the outermost script id.
    /// </summary>
    internal static unsafe uint ScriptTypeId(ScriptRecord* self)
    {
        uint result = bjg();
        return result;
    }

    /// <summary>
    /// Tests bjg(), then brn(), then ScriptChainIsA, which covers brr(), brs(), bbt() and dpq.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ScriptIsA(ScriptRecord* self, uint classId)
    {
        byte parentMatch;
        bool result;
        if (classId == bjg())
        {
            result = true;
        }
        else
        {
            if (classId == brn())
            {
                parentMatch = 1;
            }
            else
            {
                parentMatch = (byte)(ScriptChainIsA((ScriptChainRecord*)self, classId) ? 1 : 0);
            }
            result = parentMatch != 0;
        }
        return result;
    }

    /// <summary>
    /// Instance-free check. It repeats the bjg() and brn() tests, then falls back to bvh(classId).
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool ScriptIsAId(uint classId)
    {
        byte parentMatch;
        bool result;
        if (classId == bjg())
        {
            result = true;
        }
        else
        {
            if (classId == brn())
            {
                parentMatch = 1;
            }
            else
            {
                parentMatch = (byte)(bvh(classId) ? 1 : 0);
            }
            result = parentMatch != 0;
        }
        return result;
    }

    /// <summary>
    /// Returns brn(), the second level of the script chain.
    /// </summary>
    internal static uint ScriptClassId()
    {
        uint result = brn();
        return result;
    }

    /// <summary>
    /// Passes bjg() to dpz, then ScriptSlotWrite continues. The full sequence is bjg(), brn(),
    /// brr(), brs(), bbt(), then dpr.
    /// </summary>
    internal static unsafe void ScriptWrite(ScriptRecord* self, ArchiveContainer* rContainer)
    {
        dpz(rContainer, bjg());
        ScriptSlotWrite((ScriptSlotRecord*)self, rContainer);
    }

    /// <summary>
    /// Passes only bjg() itself, then hands rContainer to brp.
    /// </summary>
    internal static unsafe void ScriptWriteFinal(ArchiveContainer* rContainer)
    {
        dpz(rContainer, bjg());
        brp(rContainer);
    }

    /// <summary>
    /// Returns brn(), the same value as ScriptClassId.
    /// </summary>
    internal static unsafe uint ScriptSlotTypeId(ScriptSlotRecord* self)
    {
        uint result = brn();
        return result;
    }

    /// <summary>
    /// Matches brn(), otherwise defers to ScriptChainIsA.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ScriptSlotIsA(ScriptSlotRecord* self, uint classId)
    {
        bool result;
        if (classId == brn())
        {
            result = true;
        }
        else
        {
            result = ScriptChainIsA((ScriptChainRecord*)self, classId);
        }
        return result;
    }

    /// <summary>
    /// Passes brn() and brr() itself, then jumps to ScriptTailWrite. The sequence matches a route
    /// through ScriptChainWrite.
    /// </summary>
    internal static unsafe void ScriptSlotWrite(ScriptSlotRecord* self, ArchiveContainer* rContainer)
    {
        dpz(rContainer, brn());
        dpz(rContainer, brr());
        ScriptTailWrite((ScriptTailRecord*)self, rContainer);
    }

    /// <summary>
    /// Returns brr(), the third script level.
    /// </summary>
    internal static unsafe uint ScriptChainTypeId(ScriptChainRecord* self)
    {
        uint result = brr();
        return result;
    }

    /// <summary>
    /// Tests brr(), brs(), bbt(), then dpq, stopping at the first match.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ScriptChainIsA(ScriptChainRecord* self, uint classId)
    {
        byte baseMatch, parentMatch;
        bool result;
        if (classId == brr())
        {
            result = true;
        }
        else
        {
            if (classId == brs())
            {
                parentMatch = 1;
            }
            else
            {
                if (classId == bbt())
                {
                    baseMatch = 1;
                }
                else
                {
                    baseMatch = (byte)(dpq((CJObjectBase*)self, classId) ? 1 : 0);
                }
                parentMatch = baseMatch;
            }
            result = parentMatch != 0;
        }
        return result;
    }

    /// <summary>
    /// Passes brr() to dpz, then ScriptTailWrite adds brs(), bbt() and dpr.
    /// </summary>
    internal static unsafe void ScriptChainWrite(ScriptChainRecord* self, ArchiveContainer* rContainer)
    {
        dpz(rContainer, brr());
        ScriptTailWrite((ScriptTailRecord*)self, rContainer);
    }

    /// <summary>
    /// Returns brs(), the script level just above the base id.
    /// </summary>
    internal static unsafe uint ScriptTailTypeId(ScriptTailRecord* self)
    {
        uint result = brs();
        return result;
    }

    /// <summary>
    /// A two-level check: brs(), then bbt(), then dpq.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ScriptTailIsA(ScriptTailRecord* self, uint classId)
    {
        byte parentMatch;
        bool result;
        if (classId == brs())
        {
            result = true;
        }
        else
        {
            if (classId == bbt())
            {
                parentMatch = 1;
            }
            else
            {
                parentMatch = (byte)(dpq((CJObjectBase*)self, classId) ? 1 : 0);
            }
            result = parentMatch != 0;
        }
        return result;
    }

    /// <summary>
    /// The end of the script write chain: brs(), bbt(), then dpr.
    /// </summary>
    internal static unsafe void ScriptTailWrite(ScriptTailRecord* self, ArchiveContainer* rContainer)
    {
        dpz(rContainer, brs());
        dpz(rContainer, bbt());
        dpr((CJObjectBase*)self, rContainer);
    }

    /// <summary>
    /// Returns bjz(), the outer shape id.
    /// </summary>
    internal static unsafe uint ShapeTypeId(ShapeRecord* self)
    {
        uint result = bjz();
        return result;
    }

    /// <summary>
    /// Tests only bjz() and brt() before dpq. There is no direct bbt() test here, so that id is
    /// decided by dpq.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ShapeIsA(ShapeRecord* self, uint classId)
    {
        byte parentMatch;
        bool result;
        if (classId == bjz())
        {
            result = true;
        }
        else
        {
            if (classId == brt())
            {
                parentMatch = 1;
            }
            else
            {
                parentMatch = (byte)(dpq((CJObjectBase*)self, classId) ? 1 : 0);
            }
            result = parentMatch != 0;
        }
        return result;
    }

    /// <summary>
    /// Instance-free check. It tests bjz() and brt(), then falls back to dps, the same fallback
    /// ObjectIsAId uses.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool ShapeIsAId(uint classId)
    {
        byte parentMatch;
        bool result;
        if (classId == bjz())
        {
            result = true;
        }
        else
        {
            if (classId == brt())
            {
                parentMatch = 1;
            }
            else
            {
                parentMatch = (byte)(dps(classId) ? 1 : 0);
            }
            result = parentMatch != 0;
        }
        return result;
    }

    /// <summary>
    /// Returns brt(), the inner shape id.
    /// </summary>
    internal static uint ShapeClassId()
    {
        uint result = brt();
        return result;
    }

    /// <summary>
    /// Passes bjz() and brt() to dpz, then calls dpr. Unlike the deeper chains, bbt() is not
    /// passed.
    /// </summary>
    internal static unsafe void ShapeWrite(ShapeRecord* self, ArchiveContainer* rContainer)
    {
        dpz(rContainer, bjz());
        dpz(rContainer, brt());
        dpr((CJObjectBase*)self, rContainer);
    }

    /// <summary>
    /// Instance-free. It passes the same two ids and ends with dpt(rContainer), as ObjectWriteFinal
    /// does.
    /// </summary>
    internal static unsafe void ShapeWriteFinal(ArchiveContainer* rContainer)
    {
        dpz(rContainer, bjz());
        dpz(rContainer, brt());
        dpt(rContainer);
    }

    /// <summary>
    /// Forwards the message to dpy with the map level raised by one. For example, a level of 2
    /// arrives as 3. This differs from RouteVolumeGenerationMessage only in the callee: dpy here,
    /// dot there.
    /// </summary>
    internal static unsafe int ShapeRouteMessage(ShapeRecord* self, CJObjectBase* rMsg, uint uMsgMapLevel)
    {
        int result = dpy((CJObjectBase*)self, rMsg, uMsgMapLevel + 1u);
        return result;
    }

    /// <summary>
    /// Returns brt(), the same value as ShapeClassId.
    /// </summary>
    internal static unsafe uint ShapeLeafTypeId(ShapeLeafRecord* self)
    {
        uint result = brt();
        return result;
    }

    /// <summary>
    /// A one-level check on brt(). Every other id goes to dpq.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ShapeLeafIsA(ShapeLeafRecord* self, uint classId)
    {
        bool result;
        if (classId == brt())
        {
            result = true;
        }
        else
        {
            result = dpq((CJObjectBase*)self, classId);
        }
        return result;
    }

    /// <summary>
    /// Passes brt() to dpz, then calls dpr. ShapeWrite is the same sequence with bjz() in front.
    /// </summary>
    internal static unsafe void ShapeLeafWrite(ShapeLeafRecord* self, ArchiveContainer* rContainer)
    {
        dpz(rContainer, brt());
        dpr((CJObjectBase*)self, rContainer);
    }

    /// <summary>
    /// Returns bkn(), the outermost map id.
    /// </summary>
    internal static unsafe uint MapTypeId(MapRecord* self)
    {
        uint result = bkn();
        return result;
    }

    /// <summary>
    /// Tests bkn(), then brx(), then MapChainIsA, which checks bsb(), bsc(), bbt() and dpq.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool MapIsA(MapRecord* self, uint classId)
    {
        byte parentMatch;
        bool result;
        if (classId == bkn())
        {
            result = true;
        }
        else
        {
            if (classId == brx())
            {
                parentMatch = 1;
            }
            else
            {
                parentMatch = (byte)(MapChainIsA((MapChainRecord*)self, classId) ? 1 : 0);
            }
            result = parentMatch != 0;
        }
        return result;
    }

    /// <summary>
    /// Instance-free check. It repeats the bkn() and brx() tests, then uses bvp(classId).
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool MapIsAId(uint classId)
    {
        byte parentMatch;
        bool result;
        if (classId == bkn())
        {
            result = true;
        }
        else
        {
            if (classId == brx())
            {
                parentMatch = 1;
            }
            else
            {
                parentMatch = (byte)(bvp(classId) ? 1 : 0);
            }
            result = parentMatch != 0;
        }
        return result;
    }

    /// <summary>
    /// Returns brx(), the second map level.
    /// </summary>
    internal static uint MapClassId()
    {
        uint result = brx();
        return result;
    }

    /// <summary>
    /// Passes bkn() to dpz, then MapSlotWrite continues. The full sequence is bkn(), brx(), bsb(),
    /// bsc(), bbt(), then dpr.
    /// </summary>
    internal static unsafe void MapWrite(MapRecord* self, ArchiveContainer* rContainer)
    {
        dpz(rContainer, bkn());
        MapSlotWrite((MapSlotRecord*)self, rContainer);
    }

    /// <summary>
    /// Passes bkn() itself, then leaves the rest to brz(rContainer).
    /// </summary>
    internal static unsafe void MapWriteFinal(ArchiveContainer* rContainer)
    {
        dpz(rContainer, bkn());
        brz(rContainer);
    }

    /// <summary>
    /// Returns brx(), the same value as MapClassId.
    /// </summary>
    internal static unsafe uint MapSlotTypeId(MapSlotRecord* self)
    {
        uint result = brx();
        return result;
    }

    /// <summary>
    /// Matches brx(), otherwise defers to MapChainIsA.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool MapSlotIsA(MapSlotRecord* self, uint classId)
    {
        bool result;
        if (classId == brx())
        {
            result = true;
        }
        else
        {
            result = MapChainIsA((MapChainRecord*)self, classId);
        }
        return result;
    }

    /// <summary>
    /// Passes brx() and bsb() itself, then jumps to MapTailWrite. The sequence matches a route
    /// through MapChainWrite.
    /// </summary>
    internal static unsafe void MapSlotWrite(MapSlotRecord* self, ArchiveContainer* rContainer)
    {
        dpz(rContainer, brx());
        dpz(rContainer, bsb());
        MapTailWrite((MapTailRecord*)self, rContainer);
    }

    /// <summary>
    /// Returns bsb(), the third map level.
    /// </summary>
    internal static unsafe uint MapChainTypeId(MapChainRecord* self)
    {
        uint result = bsb();
        return result;
    }

    /// <summary>
    /// Tests bsb(), bsc(), bbt(), then dpq. Example: classId == bbt() sets baseMatch to 1, so the
    /// result is true without calling dpq.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool MapChainIsA(MapChainRecord* self, uint classId)
    {
        byte baseMatch, parentMatch;
        bool result;
        if (classId == bsb())
        {
            result = true;
        }
        else
        {
            if (classId == bsc())
            {
                parentMatch = 1;
            }
            else
            {
                if (classId == bbt())
                {
                    baseMatch = 1;
                }
                else
                {
                    baseMatch = (byte)(dpq((CJObjectBase*)self, classId) ? 1 : 0);
                }
                parentMatch = baseMatch;
            }
            result = parentMatch != 0;
        }
        return result;
    }

    /// <summary>
    /// Passes bsb() to dpz, then MapTailWrite adds bsc(), bbt() and dpr.
    /// </summary>
    internal static unsafe void MapChainWrite(MapChainRecord* self, ArchiveContainer* rContainer)
    {
        dpz(rContainer, bsb());
        MapTailWrite((MapTailRecord*)self, rContainer);
    }

    /// <summary>
    /// Returns bsc(), the map level just above the base id.
    /// </summary>
    internal static unsafe uint MapTailTypeId(MapTailRecord* self)
    {
        uint result = bsc();
        return result;
    }

    /// <summary>
    /// A two-level check: bsc(), then bbt(), then dpq.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool MapTailIsA(MapTailRecord* self, uint classId)
    {
        byte parentMatch;
        bool result;
        if (classId == bsc())
        {
            result = true;
        }
        else
        {
            if (classId == bbt())
            {
                parentMatch = 1;
            }
            else
            {
                parentMatch = (byte)(dpq((CJObjectBase*)self, classId) ? 1 : 0);
            }
            result = parentMatch != 0;
        }
        return result;
    }

    /// <summary>
    /// The end of the map write chain: bsc(), bbt(), then dpr.
    /// </summary>
    internal static unsafe void MapTailWrite(MapTailRecord* self, ArchiveContainer* rContainer)
    {
        dpz(rContainer, bsc());
        dpz(rContainer, bbt());
        dpr((CJObjectBase*)self, rContainer);
    }

    /// <summary>
    /// Returns blg(), the outer grid id.
    /// </summary>
    internal static unsafe uint GridTypeId(GridRecord* self)
    {
        uint result = blg();
        return result;
    }

    /// <summary>
    /// Tests blg(), then bsd(). Any remaining id goes to blv with self viewed as a GridSlotRecord.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool GridIsA(GridRecord* self, uint classId)
    {
        byte parentMatch;
        bool result;
        if (classId == blg())
        {
            result = true;
        }
        else
        {
            if (classId == bsd())
            {
                parentMatch = 1;
            }
            else
            {
                parentMatch = (byte)(blv((GridSlotRecord*)self, classId) ? 1 : 0);
            }
            result = parentMatch != 0;
        }
        return result;
    }

    /// <summary>
    /// Instance-free check. It repeats the blg() and bsd() tests, then falls back to bvv(classId).
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool GridIsAId(uint classId)
    {
        byte parentMatch;
        bool result;
        if (classId == blg())
        {
            result = true;
        }
        else
        {
            if (classId == bsd())
            {
                parentMatch = 1;
            }
            else
            {
                parentMatch = (byte)(bvv(classId) ? 1 : 0);
            }
            result = parentMatch != 0;
        }
        return result;
    }
}
