/*
 * Works directly on raw native object memory at fixed byte offsets, with pointers read as 32-bit
 * ints. Factory routines allocate a block of fixed size with @new and run a construct call inside
 * try/finally, so the block is freed if construction throws. Class-id helpers form chains:
 * GetXClassId returns the type's own id, IsXKindOf checks that id and then named base ids before
 * deferring to a base check, and AddXClassIds appends the same ids, most-derived first, before a
 * base routine adds the rest. Two pointer-keyed balanced trees, one for polymesh slices and one
 * for triangle-mesh slices, are reached through helpers that share one node layout: left link at
 * 0, parent at 4, right at 8, value at 12, colour byte at 20, nil flag at 21. A few geometry
 * helpers add 2D vectors, test a point against a box and read a vertex from a packed array.
 */
using std;

using Microsoft.VisualC;



using System.Runtime.InteropServices;

using System.Security;

using System.Windows.Forms;

using TordaDex;

using TordaDex.Geometry;

using TordaDex.GeomObjects;

internal partial class Module1
{
    /// <summary>
    /// Returns null without allocating when edr rejects pParentVis; otherwise allocates a 224-byte
    /// interactor and hands it to eyt before returning it.
    /// </summary>
    internal static unsafe CJHiInteractor* CreatePanoramaInteractor(le* self, CJHiVis* pParentVis)
    {
        if (edr(pParentVis))
        {
            // If @new returns null, the constructor is skipped and the method goes on with a null
            // interactor.
            CJHiInteractorSurfaceModelPanorama* memory = (CJHiInteractorSurfaceModelPanorama*)@new(224u);
            bool constructed = false;
            CJHiInteractorSurfaceModelPanorama* interactor;
            try
            {
                if (memory != null)
                {
                    interactor = edo(memory, pParentVis);
                }
                else
                {
                    interactor = null;
                }
                // Set only after the constructor call returns, so a throw from edo leaves it
                // false.
                constructed = true;
            }
            finally
            {
                // Frees the raw block only when construction threw; the exception then keeps
                // propagating. On success the block is returned, not freed.
                if (!constructed)
                {
                    delete((void*)memory);
                }
            }
            // eyt is reached on every path past the gate, including the one where allocation gave
            // null.
            eyt((CJObject*)(void*)interactor);
            return (CJHiInteractor*)(void*)interactor;
        }
        return null;
    }

    /// <summary>
    /// Empty body, so calling it has no effect on the object. The same holds for DestroyKzBase.
    /// </summary>
    internal static unsafe void DestroyKz(kz* self)
    {
    }

    internal static unsafe void DestroyKzBase(kz* self)
    {
    }

    /// <summary>
    /// The int at offset 4 is a handle and the int at offset 8 goes along with it. A zero handle
    /// skips the call, so a never-set slot is passed over.
    /// </summary>
    internal static unsafe void ReleaseKy(ky* self)
    {
        uint handle = (uint)(*(int*)((byte*)self + 4));
        if (handle != 0)
        {
            eyr(handle, *(int*)((byte*)self + 8));
        }
    }

    /// <summary>
    /// Same guard as ReleaseKy, but calls eyq with b set to true instead of eyr.
    /// </summary>
    internal static unsafe void ReleaseKyForced(ky* self)
    {
        uint handle = (uint)(*(int*)((byte*)self + 4));
        if (handle != 0)
        {
            eyq(handle, *(int*)((byte*)self + 8), b: true);
        }
    }

    internal static unsafe void DestroyLb(lb* self)
    {
    }

    internal static unsafe void DestroyLbBase(lb* self)
    {
    }

    /// <summary>
    /// Same layout and zero-handle guard as ReleaseKy: handle at offset 4, companion int at offset
    /// 8.
    /// </summary>
    internal static unsafe void ReleaseLa(la* self)
    {
        uint handle = (uint)(*(int*)((byte*)self + 4));
        if (handle != 0)
        {
            eyr(handle, *(int*)((byte*)self + 8));
        }
    }

    /// <summary>
    /// Forced counterpart of ReleaseLa. It passes b: true to eyq, matching ReleaseKyForced.
    /// </summary>
    internal static unsafe void ReleaseLaForced(la* self)
    {
        uint handle = (uint)(*(int*)((byte*)self + 4));
        if (handle != 0)
        {
            eyq(handle, *(int*)((byte*)self + 8), b: true);
        }
    }

    /// <summary>
    /// Appends eha, edb, ecv and chp in that order, then lets ezg append the ids of the object
    /// base. The pan-slice and slice builders reuse this list after adding their own id.
    /// </summary>
    internal static unsafe void AddSliceBaseClassIds(CJHiInteractorSurfaceModelSliceBase* self, bg* rContainer)
    {
        ezn(rContainer, eha());
        ezn(rContainer, edb());
        ezn(rContainer, ecv());
        ezn(rContainer, chp());
        ezg((CJObjectBase*)self, rContainer);
    }

    /// <summary>
    /// True for the pan slice's own id ehe or the slice-base id eha. Any other id goes to edc on
    /// the standard interactor. For example, passing eha returns true without calling edc.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsPanSliceKindOf(CJHiInteractorSurfaceModelPanSlice* self, uint classId)
    {
        if (classId == ehe())
        {
            return true;
        }
        bool isKind;
        if (classId == eha())
        {
            isKind = true;
        }
        else
        {
            isKind = edc((CJHiStandardInteractor*)self, classId);
        }
        return isKind;
    }

    /// <summary>
    /// The resulting order is ehe, eha, edb, ecv, chp, followed by whatever ezg adds.
    /// </summary>
    internal static unsafe void AddPanSliceClassIds(CJHiInteractorSurfaceModelPanSlice* self, bg* rContainer)
    {
        ezn(rContainer, ehe());
        AddSliceBaseClassIds((CJHiInteractorSurfaceModelSliceBase*)self, rContainer);
    }

    /// <summary>
    /// Returns false whatever self holds.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool PanSliceFlag(CJHiInteractorSurfaceModelPanSlice* self)
    {
        return false;
    }

    /// <summary>
    /// Treats each bz as two doubles, x at offset 0 and y at offset 8, and writes the sum into
    /// result. It returns result so calls can nest. Example: self (1, 2) and V (3, 4) give result
    /// (4, 6).
    /// </summary>
    internal static unsafe bz* AddVectors(bz* self, bz* result, bz* V)
    {
        *(double*)result = 0.0;
        *(double*)((byte*)result + 8) = 0.0;
        *(double*)result = *(double*)V + *(double*)self;
        *(double*)((byte*)result + 8) = *(double*)((byte*)V + 8) + *(double*)((byte*)self + 8);
        return result;
    }

    /// <summary>
    /// Builds the end iterator in place. The owning tree goes at offset 0 and the head node
    /// pointer, read from self+4, goes at offset 4. PolymeshIteratorsEqual reads these same two
    /// slots.
    /// </summary>
    internal static unsafe std.lg.iterator* GetPolymeshMapEnd(std.lg* self, std.lg.iterator* result)
    {
        *(int*)((byte*)result + 4) = *(int*)((byte*)self + 4);
        *(int*)result = (int)self;
        return result;
    }

    /// <summary>
    /// Advances in place through ejl and returns the same iterator, so it acts as a pre-increment.
    /// </summary>
    internal static unsafe std.lg.iterator* IncrementPolymeshIterator(std.lg.iterator* self)
    {
        ejl((std.lg.const_iterator*)self);
        return self;
    }

    /// <summary>
    /// eiv is the id that IsLlKindOf and AddLlClassIds also treat as ll's own.
    /// </summary>
    internal static unsafe uint GetLlClassId(ll* self)
    {
        return eiv();
    }

    /// <summary>
    /// Matches eiv, then dhb, then defers to ezf on the object base. AddLlClassIds lists the same
    /// two ids in the same order.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsLlKindOf(ll* self, uint classId)
    {
        if (classId == eiv())
        {
            return true;
        }
        bool isKind;
        if (classId == dhb())
        {
            isKind = true;
        }
        else
        {
            isKind = ezf((CJObjectBase*)self, classId);
        }
        return isKind;
    }

    /// <summary>
    /// Appends eiv then dhb, and ezg appends the base ids after them.
    /// </summary>
    internal static unsafe void AddLlClassIds(ll* self, bg* rContainer)
    {
        ezn(rContainer, eiv());
        ezn(rContainer, dhb());
        ezg((CJObjectBase*)self, rContainer);
    }

    internal static unsafe uint GetLmClassId(lm* self)
    {
        return eiw();
    }

    /// <summary>
    /// Accepts eiw or chp directly before deferring to ezf. chp is also a base id in the slice-base
    /// and factory lists.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsLmKindOf(lm* self, uint classId)
    {
        if (classId == eiw())
        {
            return true;
        }
        bool isKind;
        if (classId == chp())
        {
            isKind = true;
        }
        else
        {
            isKind = ezf((CJObjectBase*)self, classId);
        }
        return isKind;
    }

    /// <summary>
    /// Same order as IsLmKindOf checks: eiw, then chp, then ezg's ids.
    /// </summary>
    internal static unsafe void AddLmClassIds(lm* self, bg* rContainer)
    {
        ezn(rContainer, eiw());
        ezn(rContainer, chp());
        ezg((CJObjectBase*)self, rContainer);
    }

    internal static unsafe uint GetLnClassId(ln* self)
    {
        return eix();
    }

    /// <summary>
    /// The base id eiy is the id GetLoClassId returns, so ln reports lo as its direct base before
    /// deferring to ezf.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsLnKindOf(ln* self, uint classId)
    {
        if (classId == eix())
        {
            return true;
        }
        bool isKind;
        if (classId == eiy())
        {
            isKind = true;
        }
        else
        {
            isKind = ezf((CJObjectBase*)self, classId);
        }
        return isKind;
    }

    /// <summary>
    /// Appends eix then eiy, then ezg adds the base ids.
    /// </summary>
    internal static unsafe void AddLnClassIds(ln* self, bg* rContainer)
    {
        ezn(rContainer, eix());
        ezn(rContainer, eiy());
        ezg((CJObjectBase*)self, rContainer);
    }

    internal static unsafe uint GetLoClassId(lo* self)
    {
        return eiy();
    }

    /// <summary>
    /// lo has no intermediate base here: only eiy is matched before ezf.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsLoKindOf(lo* self, uint classId)
    {
        if (classId == eiy())
        {
            return true;
        }
        return ezf((CJObjectBase*)self, classId);
    }

    internal static unsafe void AddLoClassIds(lo* self, bg* rContainer)
    {
        ezn(rContainer, eiy());
        ezg((CJObjectBase*)self, rContainer);
    }

    /// <summary>
    /// The value follows the three link pointers at offsets 0, 4 and 8. It is a slice pointer, so
    /// the map is keyed by object address.
    /// </summary>
    internal static unsafe VJHiRendererPanExactPolymeshSlice** GetPolymeshNodeValue(std.lq._Node* _Pnode)
    {
        return (VJHiRendererPanExactPolymeshSlice**)((byte*)_Pnode + 12);
    }

    /// <summary>
    /// Frees the subtree under _Rootnode, leaving the nil sentinel in place. Each step recurses
    /// into the right child, steps to the left child and deletes the current node. Recursion
    /// therefore only goes as deep as right branches, while the left spine is walked in the loop.
    /// Trace: root R has left child L and nil right. The right recursion returns at once, node
    /// becomes L and R is deleted. L's right is nil, node becomes L's nil left and L is deleted,
    /// and the loop stops.
    /// </summary>
    internal static unsafe void ErasePolymeshSubtree(std.lg* self, std.lq._Node* _Rootnode)
    {
        std.lq._Node* node = _Rootnode;
        // A _Rootnode whose nil byte at offset 21 is set is the sentinel, so nothing is freed.
        if (*(sbyte*)((byte*)_Rootnode + 21) == 0)
        {
            do
            {
                ErasePolymeshSubtree(self, *(std.lq._Node**)((byte*)node + 8));
                node = *(std.lq._Node**)node;
                delete((void*)_Rootnode);
                _Rootnode = node;
            }
            while (*(sbyte*)((byte*)node + 21) == 0);
        }
    }

    /// <summary>
    /// The head node pointer sits at self+4, and its right link at +8 holds the rightmost node.
    /// </summary>
    internal static unsafe std.lq._Node** GetPolymeshRightmost(std.lg* self)
    {
        return (std.lq._Node**)(*(int*)((byte*)self + 4) + 8);
    }

    /// <summary>
    /// The root is kept in the head node's parent field at +4, the same offset
    /// GetPolymeshNodeParent uses.
    /// </summary>
    internal static unsafe std.lq._Node** GetPolymeshRoot(std.lg* self)
    {
        return (std.lq._Node**)(*(int*)((byte*)self + 4) + 4);
    }

    /// <summary>
    /// Orders keys by comparing the slice pointers as unsigned 32-bit addresses. 0x1000 sorts
    /// before 0x2000, and two equal pointers are each not less than the other, so they count as
    /// equivalent.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsPolymeshKeyLess(std.lh* self, VJHiRendererPanExactPolymeshSlice** _Left, VJHiRendererPanExactPolymeshSlice** _Right)
    {
        return (byte)(((uint)(*(int*)_Left) < (uint)(*(int*)_Right)) ? 1u : 0u) != 0;
    }

    /// <summary>
    /// Raises the CRT invalid-parameter handler when self has no owning tree (slot 0 is zero) or
    /// the two iterators belong to different trees. Only after that does it compare the node
    /// pointers at offset 4.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool PolymeshIteratorsEqual(std.lg.const_iterator* self, std.lg.const_iterator* _Right)
    {
        uint container = (uint)(*(int*)self);
        if (container == 0 || (int)container != *(int*)_Right)
        {
            _invalid_parameter_noinfo();
        }
        return (byte)((*(int*)((byte*)self + 4) == *(int*)((byte*)_Right + 4)) ? 1u : 0u) != 0;
    }

    /// <summary>
    /// Reads the node pointer from offset 4, the slot GetPolymeshMapEnd fills.
    /// </summary>
    internal static unsafe std.lq._Node* GetPolymeshIteratorNode(std.lg.const_iterator* self)
    {
        return *(std.lq._Node**)((byte*)self + 4);
    }

    /// <summary>
    /// Same gate, allocate and construct pattern as CreatePanoramaInteractor, using ehq as the
    /// gate, a 240-byte block and ehn as the constructor.
    /// </summary>
    internal static unsafe CJHiInteractor* CreatePanSliceInteractor(lp* self, CJHiVis* pParentVis)
    {
        if (ehq(pParentVis))
        {
            CJHiInteractorSurfaceModelPanSlice* memory = (CJHiInteractorSurfaceModelPanSlice*)@new(240u);
            bool constructed = false;
            CJHiInteractorSurfaceModelPanSlice* interactor;
            try
            {
                if (memory != null)
                {
                    interactor = ehn(memory, pParentVis);
                }
                else
                {
                    interactor = null;
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete((void*)memory);
                }
            }
            eyt((CJObject*)(void*)interactor);
            return (CJHiInteractor*)(void*)interactor;
        }
        return null;
    }

    /// <summary>
    /// The nil byte at offset 21 is nonzero only on the sentinel head. ErasePolymeshSubtree stops
    /// on it.
    /// </summary>
    internal static unsafe sbyte* GetPolymeshNodeIsNil(std.lq._Node* _Pnode)
    {
        return (sbyte*)((byte*)_Pnode + 21);
    }

    /// <summary>
    /// The left link is the node's first field, at offset 0.
    /// </summary>
    internal static unsafe std.lq._Node** GetPolymeshNodeLeft(std.lq._Node* _Pnode)
    {
        return (std.lq._Node**)_Pnode;
    }

    internal static unsafe std.lq._Node** GetPolymeshNodeParent(std.lq._Node* _Pnode)
    {
        return (std.lq._Node**)((byte*)_Pnode + 4);
    }

    internal static unsafe std.lq._Node** GetPolymeshNodeRight(std.lq._Node* _Pnode)
    {
        return (std.lq._Node**)((byte*)_Pnode + 8);
    }

    internal static unsafe VJHiRendererPanExactPolymeshSlice** GetPolymeshKey(std.lk* _Val)
    {
        return (VJHiRendererPanExactPolymeshSlice**)_Val;
    }

    /// <summary>
    /// count is ignored; exactly one node is deleted.
    /// </summary>
    internal static unsafe void FreePolymeshNode(std.ls* self, std.lq._Node* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Steps back in place through eka and returns the same iterator.
    /// </summary>
    internal static unsafe std.lg.iterator* DecrementPolymeshIterator(std.lg.iterator* self)
    {
        eka((std.lg.const_iterator*)self);
        return self;
    }

    /// <summary>
    /// The colour byte sits at offset 20, just before the nil byte.
    /// </summary>
    internal static unsafe sbyte* GetPolymeshNodeColor(std.lq._Node* _Pnode)
    {
        return (sbyte*)((byte*)_Pnode + 20);
    }

    /// <summary>
    /// Inclusive on all three float axes (x at 0, y at 4, z at 8), widened to double before
    /// comparing. Example: point (1, 2, 3) in box (0, 0, 0)–(1, 5, 5) is inside because x equals
    /// the maximum. A NaN coordinate fails every comparison and gives false, as does any axis where
    /// min exceeds max.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsPointInBox(bk* vPoint, bk* vPBoxMin, bk* vPBoxMax)
    {
        int inside;
        if ((double)(*(float*)vPoint) >= (double)(*(float*)vPBoxMin) && (double)(*(float*)vPoint) <= (double)(*(float*)vPBoxMax) && (double)(*(float*)((byte*)vPoint + 4)) >= (double)(*(float*)((byte*)vPBoxMin + 4)) && (double)(*(float*)((byte*)vPoint + 4)) <= (double)(*(float*)((byte*)vPBoxMax + 4)) && (double)(*(float*)((byte*)vPoint + 8)) >= (double)(*(float*)((byte*)vPBoxMin + 8)) && (double)(*(float*)((byte*)vPoint + 8)) <= (double)(*(float*)((byte*)vPBoxMax + 8)))
        {
            inside = 1;
        }
        else
        {
            inside = 0;
        }
        return (byte)inside != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool LmAcceptsAll(lm* self, void* item)
    {
        return true;
    }

    internal static unsafe void DestroyLo(lo* self)
    {
    }

    internal static unsafe void DestroyLoBase(lo* self)
    {
    }

    /// <summary>
    /// Same shape as IsPanSliceKindOf, but with own id elm. Base ids other than eha are left to
    /// edc.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsSliceKindOf(CJHiInteractorSurfaceModelSlice* self, uint classId)
    {
        if (classId == elm())
        {
            return true;
        }
        bool isKind;
        if (classId == eha())
        {
            isKind = true;
        }
        else
        {
            isKind = edc((CJHiStandardInteractor*)self, classId);
        }
        return isKind;
    }

    /// <summary>
    /// Gives elm followed by the slice-base list eha, edb, ecv and chp, then ezg's ids.
    /// </summary>
    internal static unsafe void AddSliceClassIds(CJHiInteractorSurfaceModelSlice* self, bg* rContainer)
    {
        ezn(rContainer, elm());
        AddSliceBaseClassIds((CJHiInteractorSurfaceModelSliceBase*)self, rContainer);
    }

    /// <summary>
    /// Returns false, like PanSliceFlag and SliceBaseFlag.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool SliceFlag(CJHiInteractorSurfaceModelSlice* self)
    {
        return false;
    }

    internal static unsafe uint GetMcClassId(mc* self)
    {
        return emr();
    }

    /// <summary>
    /// Matches emr, then emq, then defers to ezf. AddMcClassIds lists the same pair.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsMcKindOf(mc* self, uint classId)
    {
        if (classId == emr())
        {
            return true;
        }
        bool isKind;
        if (classId == emq())
        {
            isKind = true;
        }
        else
        {
            isKind = ezf((CJObjectBase*)self, classId);
        }
        return isKind;
    }

    internal static unsafe void AddMcClassIds(mc* self, bg* rContainer)
    {
        ezn(rContainer, emr());
        ezn(rContainer, emq());
        ezg((CJObjectBase*)self, rContainer);
    }

    /// <summary>
    /// Same construction as GetPolymeshMapEnd, for the triangle-mesh tree: the owner at 0 and the
    /// head node from self+4 at 4.
    /// </summary>
    internal static unsafe std.lw.iterator* GetTriangleMeshMapEnd(std.lw* self, std.lw.iterator* result)
    {
        *(int*)((byte*)result + 4) = *(int*)((byte*)self + 4);
        *(int*)result = (int)self;
        return result;
    }

    /// <summary>
    /// Advances in place through enr and returns the same iterator.
    /// </summary>
    internal static unsafe std.lw.iterator* IncrementTriangleMeshIterator(std.lw.iterator* self)
    {
        enr((std.lw.const_iterator*)self);
        return self;
    }

    internal static unsafe uint GetMeClassId(me* self)
    {
        return ena();
    }

    /// <summary>
    /// The base id enb is the id GetMfClassId returns, so me reports mf as its base.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsMeKindOf(me* self, uint classId)
    {
        if (classId == ena())
        {
            return true;
        }
        bool isKind;
        if (classId == enb())
        {
            isKind = true;
        }
        else
        {
            isKind = ezf((CJObjectBase*)self, classId);
        }
        return isKind;
    }

    internal static unsafe void AddMeClassIds(me* self, bg* rContainer)
    {
        ezn(rContainer, ena());
        ezn(rContainer, enb());
        ezg((CJObjectBase*)self, rContainer);
    }

    internal static unsafe uint GetMfClassId(mf* self)
    {
        return enb();
    }

    /// <summary>
    /// mf matches only its own id enb before deferring to ezf.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsMfKindOf(mf* self, uint classId)
    {
        if (classId == enb())
        {
            return true;
        }
        return ezf((CJObjectBase*)self, classId);
    }

    internal static unsafe void AddMfClassIds(mf* self, bg* rContainer)
    {
        ezn(rContainer, enb());
        ezg((CJObjectBase*)self, rContainer);
    }

    /// <summary>
    /// Same offset-12 value slot as the polymesh nodes, holding a triangle-mesh slice pointer.
    /// </summary>
    internal static unsafe VJHiRendererTriangleMeshSlice** GetTriangleMeshNodeValue(std.mh._Node* _Pnode)
    {
        return (VJHiRendererTriangleMeshSlice**)((byte*)_Pnode + 12);
    }

    /// <summary>
    /// Same right-recursive, left-iterative teardown as ErasePolymeshSubtree, stopping at nodes
    /// whose nil byte at offset 21 is set.
    /// </summary>
    internal static unsafe void EraseTriangleMeshSubtree(std.lw* self, std.mh._Node* _Rootnode)
    {
        std.mh._Node* node = _Rootnode;
        if (*(sbyte*)((byte*)_Rootnode + 21) == 0)
        {
            do
            {
                EraseTriangleMeshSubtree(self, *(std.mh._Node**)((byte*)node + 8));
                node = *(std.mh._Node**)node;
                delete((void*)_Rootnode);
                _Rootnode = node;
            }
            while (*(sbyte*)((byte*)node + 21) == 0);
        }
    }

    /// <summary>
    /// The rightmost node is the right link (+8) of the head node found at self+4.
    /// </summary>
    internal static unsafe std.mh._Node** GetTriangleMeshRightmost(std.lw* self)
    {
        return (std.mh._Node**)(*(int*)((byte*)self + 4) + 8);
    }

    /// <summary>
    /// The root is stored in the head node's parent field at +4.
    /// </summary>
    internal static unsafe std.mh._Node** GetTriangleMeshRoot(std.lw* self)
    {
        return (std.mh._Node**)(*(int*)((byte*)self + 4) + 4);
    }

    /// <summary>
    /// Orders by unsigned pointer value, as IsPolymeshKeyLess does.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsTriangleMeshKeyLess(std.lx* self, VJHiRendererTriangleMeshSlice** _Left, VJHiRendererTriangleMeshSlice** _Right)
    {
        return (byte)(((uint)(*(int*)_Left) < (uint)(*(int*)_Right)) ? 1u : 0u) != 0;
    }

    /// <summary>
    /// Requires both iterators to share a nonzero owner before comparing the node pointers at
    /// offset 4.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TriangleMeshIteratorsEqual(std.lw.const_iterator* self, std.lw.const_iterator* _Right)
    {
        uint container = (uint)(*(int*)self);
        if (container == 0 || (int)container != *(int*)_Right)
        {
            _invalid_parameter_noinfo();
        }
        return (byte)((*(int*)((byte*)self + 4) == *(int*)((byte*)_Right + 4)) ? 1u : 0u) != 0;
    }

    internal static unsafe std.mh._Node* GetTriangleMeshIteratorNode(std.lw.const_iterator* self)
    {
        return *(std.mh._Node**)((byte*)self + 4);
    }

    /// <summary>
    /// Gate, allocate and construct as in the other interactor factories, with ely as the gate, a
    /// 240-byte block and elv as the constructor.
    /// </summary>
    internal static unsafe CJHiInteractor* CreateSliceInteractor(mg* self, CJHiVis* pParentVis)
    {
        if (ely(pParentVis))
        {
            CJHiInteractorSurfaceModelSlice* memory = (CJHiInteractorSurfaceModelSlice*)@new(240u);
            bool constructed = false;
            CJHiInteractorSurfaceModelSlice* interactor;
            try
            {
                if (memory != null)
                {
                    interactor = elv(memory, pParentVis);
                }
                else
                {
                    interactor = null;
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete((void*)memory);
                }
            }
            eyt((CJObject*)(void*)interactor);
            return (CJHiInteractor*)(void*)interactor;
        }
        return null;
    }

    internal static unsafe sbyte* GetTriangleMeshNodeIsNil(std.mh._Node* _Pnode)
    {
        return (sbyte*)((byte*)_Pnode + 21);
    }

    internal static unsafe std.mh._Node** GetTriangleMeshNodeLeft(std.mh._Node* _Pnode)
    {
        return (std.mh._Node**)_Pnode;
    }

    internal static unsafe std.mh._Node** GetTriangleMeshNodeParent(std.mh._Node* _Pnode)
    {
        return (std.mh._Node**)((byte*)_Pnode + 4);
    }

    internal static unsafe std.mh._Node** GetTriangleMeshNodeRight(std.mh._Node* _Pnode)
    {
        return (std.mh._Node**)((byte*)_Pnode + 8);
    }

    internal static unsafe VJHiRendererTriangleMeshSlice** GetTriangleMeshKey(std.md* _Val)
    {
        return (VJHiRendererTriangleMeshSlice**)_Val;
    }

    /// <summary>
    /// Deletes the single node; count is not used.
    /// </summary>
    internal static unsafe void FreeTriangleMeshNode(std.mj* self, std.mh._Node* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Steps back in place through eoe.
    /// </summary>
    internal static unsafe std.lw.iterator* DecrementTriangleMeshIterator(std.lw.iterator* self)
    {
        eoe((std.lw.const_iterator*)self);
        return self;
    }

    internal static unsafe sbyte* GetTriangleMeshNodeColor(std.mh._Node* _Pnode)
    {
        return (sbyte*)((byte*)_Pnode + 20);
    }

    internal static unsafe void DestroyMf(mf* self)
    {
    }

    internal static unsafe void DestroyMfBase(mf* self)
    {
    }

    /// <summary>
    /// eha is also the id that every slice kind-of check accepts as a base.
    /// </summary>
    internal static unsafe uint GetSliceBaseClassId(CJHiInteractorSurfaceModelSliceBase* self)
    {
        return eha();
    }

    /// <summary>
    /// Only eha is matched here; any other id goes to edc.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsSliceBaseKindOf(CJHiInteractorSurfaceModelSliceBase* self, uint classId)
    {
        if (classId == eha())
        {
            return true;
        }
        return edc((CJHiStandardInteractor*)self, classId);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool SliceBaseFlag(CJHiInteractorSurfaceModelSliceBase* self)
    {
        return false;
    }

    internal static unsafe uint GetHoClassId(ho* self)
    {
        return eqd();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsHoKindOf(ho* self, uint classId)
    {
        if (classId == eqd())
        {
            return true;
        }
        return ezf((CJObjectBase*)self, classId);
    }

    internal static unsafe void AddHoClassIds(ho* self, bg* rContainer)
    {
        ezn(rContainer, eqd());
        ezg((CJObjectBase*)self, rContainer);
    }

    /// <summary>
    /// Reads vertex index from a packed array of 12-byte entries (three floats) whose begin and end
    /// pointers sit at self+36 and self+40. Example: begin 0x100 and end 0x124 give 36 / 12 = 3
    /// vertices, so index 2 is valid and 3 is not. A negative index becomes a huge unsigned value
    /// and also fails. A zero begin pointer counts as empty.
    /// </summary>
    internal static unsafe bk* GetVertex(hr* self, bk* result, int index)
    {
        bool validIndex = false;
        uint u32Begin = (uint)(*(int*)((byte*)self + 32 + 4));
        if (u32Begin != 0)
        {
            int count = (*(int*)((byte*)self + 32 + 8) - (int)u32Begin) / 12;
            validIndex = (uint)index < (uint)count;
        }
        if (!validIndex)
        {
            // The CRT invalid-parameter handler is raised before the read. The read still follows
            // if the handler returns.
            _invalid_parameter_noinfo();
        }
        bk* vertex = (bk*)(index * 12 + *(int*)((byte*)self + 32 + 4));
        *(float*)result = *(float*)vertex;
        *(float*)((byte*)result + 4) = *(float*)((byte*)vertex + 4);
        *(float*)((byte*)result + 8) = *(float*)((byte*)vertex + 8);
        return result;
    }

    internal static unsafe uint GetMmClassId(mm* self)
    {
        return eqe();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsMmKindOf(mm* self, uint classId)
    {
        if (classId == eqe())
        {
            return true;
        }
        bool isKind;
        if (classId == eqd())
        {
            isKind = true;
        }
        else
        {
            isKind = ezf((CJObjectBase*)self, classId);
        }
        return isKind;
    }

    internal static unsafe void AddMmClassIds(mm* self, bg* rContainer)
    {
        ezn(rContainer, eqe());
        ezn(rContainer, eqd());
        ezg((CJObjectBase*)self, rContainer);
    }

    internal static unsafe uint GetMnClassId(mn* self)
    {
        return eqf();
    }

    /// <summary>
    /// Matches eqf, then ees, then defers to ezf.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsMnKindOf(mn* self, uint classId)
    {
        if (classId == eqf())
        {
            return true;
        }
        bool isKind;
        if (classId == ees())
        {
            isKind = true;
        }
        else
        {
            isKind = ezf((CJObjectBase*)self, classId);
        }
        return isKind;
    }

    internal static unsafe void AddMnClassIds(mn* self, bg* rContainer)
    {
        ezn(rContainer, eqf());
        ezn(rContainer, ees());
        ezg((CJObjectBase*)self, rContainer);
    }

    internal static unsafe void DestroyHo(ho* self)
    {
    }

    internal static unsafe void DestroyHoBase(ho* self)
    {
    }

    /// <summary>
    /// Appends erb then chp before ezg. AddFactoryServerClassIds prefixes this with esj.
    /// </summary>
    internal static unsafe void AddFactoryServerBaseClassIds(CJPluginFactoryServerBase* self, bg* rContainer)
    {
        ezn(rContainer, erb());
        ezn(rContainer, chp());
        ezg((CJObjectBase*)self, rContainer);
    }

    internal static unsafe uint GetFactoryServerClassId(_CJPluginFactoryServer* self)
    {
        return esj();
    }

    /// <summary>
    /// Checks esj, then erb and chp (the ids AddFactoryServerBaseClassIds adds), then ezf.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsFactoryServerKindOf(_CJPluginFactoryServer* self, uint classId)
    {
        if (classId == esj())
        {
            return true;
        }
        bool isKind;
        if (classId == erb())
        {
            isKind = true;
        }
        else if (classId == chp())
        {
            isKind = true;
        }
        else
        {
            isKind = ezf((CJObjectBase*)self, classId);
        }
        return isKind;
    }

    internal static unsafe void AddFactoryServerClassIds(_CJPluginFactoryServer* self, bg* rContainer)
    {
        ezn(rContainer, esj());
        AddFactoryServerBaseClassIds((CJPluginFactoryServerBase*)self, rContainer);
    }

    /// <summary>
    /// Returns false, while FactoryServerSecondFlag returns true; neither reads self.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool FactoryServerFirstFlag(_CJPluginFactoryServer* self)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool FactoryServerSecondFlag(_CJPluginFactoryServer* self)
    {
        return true;
    }

    /// <summary>
    /// Checks est, then eqy and chp, then ezf. The plugin factories use eqy where the factory
    /// server uses erb.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsOpticalImpressionFactoryKindOf(c.__l3._CJPluginFactoryCJHiDataOpticalImpression* self, uint classId)
    {
        if (classId == est())
        {
            return true;
        }
        bool isKind;
        if (classId == eqy())
        {
            isKind = true;
        }
        else if (classId == chp())
        {
            isKind = true;
        }
        else
        {
            isKind = ezf((CJObjectBase*)self, classId);
        }
        return isKind;
    }

    internal static unsafe void AddOpticalImpressionFactoryClassIds(c.__l3._CJPluginFactoryCJHiDataOpticalImpression* self, bg* rContainer)
    {
        ezn(rContainer, est());
        ezn(rContainer, eqy());
        ezn(rContainer, chp());
        ezg((CJObjectBase*)self, rContainer);
    }

    internal static unsafe CJPlugin* CreateOpticalImpression(c.__l3._CJPluginFactoryCJHiDataOpticalImpression* self)
    {
        CJHiDataOpticalImpression* memory = (CJHiDataOpticalImpression*)@new(472u);
        bool constructed = false;
        CJHiDataOpticalImpression* plugin;
        try
        {
            if (memory != null)
            {
                plugin = dzr(memory, (CJPluginFactory*)self);
            }
            else
            {
                plugin = null;
            }
            constructed = true;
        }
        finally
        {
            // Frees the block only when dzr threw, leaving the exception to propagate.
            if (!constructed)
            {
                delete(memory);
            }
        }
        return (CJPlugin*)plugin;
    }

    /// <summary>
    /// The answer comes from esf(classId) alone; self is not read.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool OpticalImpressionFactoryCanCreate(c.__l3._CJPluginFactoryCJHiDataOpticalImpression* self, uint classId)
    {
        return esf(classId);
    }

    /// <summary>
    /// Same pattern as the optical impression factory, with own id eth.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsRestorationFactoryKindOf(c.__l5._CJPluginFactoryCJHiDataRestoration* self, uint classId)
    {
        if (classId == eth())
        {
            return true;
        }
        bool isKind;
        if (classId == eqy())
        {
            isKind = true;
        }
        else if (classId == chp())
        {
            isKind = true;
        }
        else
        {
            isKind = ezf((CJObjectBase*)self, classId);
        }
        return isKind;
    }

    internal static unsafe void AddRestorationFactoryClassIds(c.__l5._CJPluginFactoryCJHiDataRestoration* self, bg* rContainer)
    {
        ezn(rContainer, eth());
        ezn(rContainer, eqy());
        ezn(rContainer, chp());
        ezg((CJObjectBase*)self, rContainer);
    }

    /// <summary>
    /// Allocates 216 bytes and constructs them through ecb. The try/finally frees the block only if
    /// construction throws.
    /// </summary>
    internal static unsafe CJPlugin* CreateRestoration(c.__l5._CJPluginFactoryCJHiDataRestoration* self)
    {
        CJHiDataRestoration* memory = (CJHiDataRestoration*)@new(216u);
        bool constructed = false;
        CJHiDataRestoration* plugin;
        try
        {
            if (memory != null)
            {
                plugin = ecb(memory, (CJPluginFactory*)self);
            }
            else
            {
                plugin = null;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(memory);
            }
        }
        return (CJPlugin*)plugin;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool RestorationFactoryCanCreate(c.__l5._CJPluginFactoryCJHiDataRestoration* self, uint classId)
    {
        // Delegates entirely to esh(classId).
        return esh(classId);
    }

    /// <summary>
    /// Own id etv, then the shared factory ids eqy and chp, then ezf.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsLandmarksFactoryKindOf(c.__l7._CJPluginFactoryCJHiDataLandmarks* self, uint classId)
    {
        if (classId == etv())
        {
            return true;
        }
        bool isKind;
        if (classId == eqy())
        {
            isKind = true;
        }
        else if (classId == chp())
        {
            isKind = true;
        }
        else
        {
            isKind = ezf((CJObjectBase*)self, classId);
        }
        return isKind;
    }

    internal static unsafe void AddLandmarksFactoryClassIds(c.__l7._CJPluginFactoryCJHiDataLandmarks* self, bg* rContainer)
    {
        ezn(rContainer, etv());
        ezn(rContainer, eqy());
        ezn(rContainer, chp());
        ezg((CJObjectBase*)self, rContainer);
    }

    internal static unsafe CJPlugin* CreateLandmarks(c.__l7._CJPluginFactoryCJHiDataLandmarks* self)
    {
        CJHiDataLandmarks* memory = (CJHiDataLandmarks*)@new(168u);
        bool constructed = false;
        CJHiDataLandmarks* plugin;
        try
        {
            if (memory != null)
            {
                plugin = dwl(memory, (CJPluginFactory*)self);
            }
            else
            {
                plugin = null;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(memory);
            }
        }
        return (CJPlugin*)plugin;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool LandmarksFactoryCanCreate(c.__l7._CJPluginFactoryCJHiDataLandmarks* self, uint classId)
    {
        // Delegates entirely to eri(classId).
        return eri(classId);
    }

    /// <summary>
    /// Own id euj, then eqy and chp, then ezf.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsLandmarks3DRendererFactoryKindOf(c.__l9._CJPluginFactoryCJHiRendererLandmarks3D* self, uint classId)
    {
        if (classId == euj())
        {
            return true;
        }
        bool isKind;
        if (classId == eqy())
        {
            isKind = true;
        }
        else if (classId == chp())
        {
            isKind = true;
        }
        else
        {
            isKind = ezf((CJObjectBase*)self, classId);
        }
        return isKind;
    }

    internal static unsafe void AddLandmarks3DRendererFactoryClassIds(c.__l9._CJPluginFactoryCJHiRendererLandmarks3D* self, bg* rContainer)
    {
        ezn(rContainer, euj());
        ezn(rContainer, eqy());
        ezn(rContainer, chp());
        ezg((CJObjectBase*)self, rContainer);
    }

    /// <summary>
    /// Allocates 72 bytes and constructs them through ckf, freeing the block only on a throw.
    /// </summary>
    internal static unsafe CJPlugin* CreateLandmarks3DRenderer(c.__l9._CJPluginFactoryCJHiRendererLandmarks3D* self)
    {
        CJHiRendererLandmarks3D* memory = (CJHiRendererLandmarks3D*)@new(72u);
        bool constructed = false;
        CJHiRendererLandmarks3D* plugin;
        try
        {
            if (memory != null)
            {
                plugin = ckf(memory, (CJPluginFactory*)self);
            }
            else
            {
                plugin = null;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(memory);
            }
        }
        return (CJPlugin*)plugin;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool Landmarks3DRendererFactoryCanCreate(c.__l9._CJPluginFactoryCJHiRendererLandmarks3D* self, uint classId)
    {
        // Delegates entirely to ers(classId).
        return ers(classId);
    }

    /// <summary>
    /// Own id eux, then eqy and chp, then ezf.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsCadCamProjectControlFactoryKindOf(c.__l11._CJPluginFactoryCJHiCadCamProjectControl* self, uint classId)
    {
        if (classId == eux())
        {
            return true;
        }
        bool isKind;
        if (classId == eqy())
        {
            isKind = true;
        }
        else if (classId == chp())
        {
            isKind = true;
        }
        else
        {
            isKind = ezf((CJObjectBase*)self, classId);
        }
        return isKind;
    }

    internal static unsafe void AddCadCamProjectControlFactoryClassIds(c.__l11._CJPluginFactoryCJHiCadCamProjectControl* self, bg* rContainer)
    {
        ezn(rContainer, eux());
        ezn(rContainer, eqy());
        ezn(rContainer, chp());
        ezg((CJObjectBase*)self, rContainer);
    }

    /// <summary>
    /// Allocates 100 bytes and constructs them through cxb, with the same null-on-failed-allocation
    /// and free-on-throw handling as the other plugin factories.
    /// </summary>
    internal static unsafe CJPlugin* CreateCadCamProjectControl(c.__l11._CJPluginFactoryCJHiCadCamProjectControl* self)
    {
        CJHiCadCamProjectControl* memory = (CJHiCadCamProjectControl*)@new(100u);
        bool constructed = false;
        CJHiCadCamProjectControl* plugin;
        try
        {
            if (memory != null)
            {
                plugin = cxb(memory, (CJPluginFactory*)self);
            }
            else
            {
                plugin = null;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(memory);
            }
        }
        return (CJPlugin*)plugin;
    }
}
