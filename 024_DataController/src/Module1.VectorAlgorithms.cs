/*
 * Low-level helpers over raw native memory that back a polyline's point storage, double buffers,
 * linked nodes and a scan controller's managed state. Each helper reads and writes fields at fixed
 * byte offsets with 4-byte pointers. The iterator helpers keep an owner pointer at offset 0 and a
 * position at offset 4, and report through _invalid_parameter_noinfo when owners are missing or
 * differ, or when a position falls outside its container. TryGetSegmentIndex and TryGetSegmentT
 * convert between a global parameter in [0, 1] over a polyline and a segment index plus local
 * parameter, and SetPositionAndUpdate uses the first of these to keep a LengthTracker's cached
 * segment current. The scan controller helpers reach managed objects through GCHandle values
 * stored in native fields, and move ScanProperties to and from an XML string with
 * GenericSerializer.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using norvaLin.Utilities.Serialization;
using norvaLin.Utilities.Logging;
using TordaDex.Geometry;

internal partial class Module1
{
    /// <summary>
    /// Returns 536870911, which is 4294967295 divided by 8 and rounded down. GetMaxDoubleCount,
    /// GetMaxListSize and GetMaxAllocatorSize return the same constant, and the vector argument is
    /// not read.
    /// </summary>
    internal static unsafe uint GetMaxAllocCount(std.DoubleVector* vector)
    {
        return 536870911u;
    }

    /// <summary>
    /// The body is empty, so releasing a range does no work for any pair of pointers, including an
    /// empty range.
    /// </summary>
    internal static unsafe void ReleaseRange(std.DoubleVector* vector, double* _First, double* _Last)
    {
    }

    /// <summary>
    /// Writes *_Val into _Count consecutive doubles starting at _Ptr and returns the slot just past
    /// them. For example, _Count 3 fills _Ptr[0] to _Ptr[2] and returns _Ptr + 3, and _Count 0
    /// writes nothing and returns _Ptr itself.
    /// </summary>
    internal static unsafe double* FillDoubles(std.DoubleVector* vector, double* _Ptr, uint _Count, double* _Val)
    {
        double* _First_2;
        uint _UCount_2 = _Count;
        _First_2 = _Ptr;
        // The guard is needed because the do-while body runs at least once. Without it, a zero
        // count would write one slot and then count down from the wrapped unsigned value
        // 4294967295.
        if (0 < _Count)
        {
            do
            {
                *_First_2 = *_Val;
                _UCount_2 = _UCount_2 - 1;
                _First_2 += 1;
            }
            while (_UCount_2 > 0);
        }
        // The result comes from the untouched _Ptr and _Count rather than from the loop cursor,
        // which ends at the same address.
        return _Ptr + _Count;
    }

    internal static unsafe void DeallocateDoubles(std.NativeVectorHandle* handle, double* _Ptr, uint count)
    {
        // Only _Ptr is used, so the whole block is freed whatever count is passed.
        delete(_Ptr);
    }

    internal static unsafe std.NodeValueRef* GetNodeValue(std.NodeList._Node* _Pnode)
    {
        // The node's value sits 12 bytes past the node's start, and GetValuePointer then
        // reinterprets that address as an int pointer.
        return (std.NodeValueRef*)((byte*)_Pnode + 12);
    }

    internal static unsafe uint GetListSize(std.DoubleList* list)
    {
        // Reads the element count, which is stored as a uint at byte offset 8 of the list.
        return *(uint*)((byte*)list + 8);
    }

    internal static unsafe std.IterBase* InitIterBase(std.IterBase* iterBase, std.Allocator* _Parg, std.NativeStringHandle* _Al)
    {
        // Copies the allocator argument into a local and returns iterBase without writing any of
        // its fields. InitRangeBase and InitNodes follow the same pattern.
        std.Allocator _Arg = *_Parg;
        return iterBase;
    }

    internal static unsafe int* GetValuePointer(std.NodeValueRef* _Val)
    {
        return (int*)_Val;
    }

    [SpecialName]
    internal static unsafe std.NativeStringHandle* CopyAllocator(std.NativeStringHandle* allocator, std.NativeStringHandle* other)
    {
        return allocator;
    }

    internal static unsafe void InitNodePointer(std.NodePointerRef* nodePointer, std.NodeList._Node** _Ptr)
    {
    }

    /// <summary>
    /// Produces an empty iterator by clearing both the owner slot at offset 0 and the position slot
    /// at offset 4.
    /// </summary>
    internal static unsafe std.DoubleList.iterator* InitIterator(std.DoubleList.iterator* iterator)
    {
        *(void**)iterator = null;
        *(void**)((byte*)iterator + 4) = null;
        return iterator;
    }

    internal static unsafe std.DoubleList.iterator* DestroyIterator(std.DoubleList.iterator* iterator)
    {
        // Uses OrphanConstIterator, the same routine as ResetConstIterator, and treats the
        // iterator as a const_iterator. Both kinds keep the owner at offset 0 and the node at
        // offset 4.
        OrphanConstIterator((std.DoubleList.const_iterator*)iterator);
        return iterator;
    }

    /// <summary>
    /// Builds a list iterator with the node pointer at offset 4 and the owning list at offset 0.
    /// The owner is cleared first, and a null _Plist is reported through _invalid_parameter_noinfo
    /// before _Plist is stored.
    /// </summary>
    internal static unsafe std.DoubleList.const_iterator* InitConstIterator(std.DoubleList.const_iterator* iterator, std.NodeList._Node* _Pnode, std.DoubleList* _Plist)
    {
        *(void**)iterator = null;
        *(std.NodeList._Node**)((byte*)iterator + 4) = _Pnode;
        if (_Plist == null)
        {
            _invalid_parameter_noinfo();
        }
        *(std.DoubleList**)iterator = _Plist;
        return iterator;
    }

    internal static unsafe std.DoubleList.const_iterator* DestroyConstIterator(std.DoubleList.const_iterator* iterator)
    {
        // Unlike DestroyIterator, this one goes through ReleaseConstIterator instead of
        // OrphanConstIterator.
        ReleaseConstIterator(iterator);
        return iterator;
    }

    internal static unsafe std.DoubleIterator* InitDoubleVectorIterator(std.DoubleIterator* iterator, double* _Ptr, std._Container_base* _Pvector)
    {
        *(void**)iterator = null;
        // _Ptr must lie between the container's begin and end pointers at offsets 4 and 8. The end
        // is inclusive, so an end iterator passes. InitPointVector and InitPointRange apply the
        // same check to 24-byte Vector3D elements.
        if (_Pvector == null || *(double**)((byte*)_Pvector + 4) > _Ptr || _Ptr > *(double**)((byte*)_Pvector + 8))
        {
            _invalid_parameter_noinfo();
        }
        *(std._Container_base**)iterator = _Pvector;
        *(double**)((byte*)iterator + 4) = _Ptr;
        return iterator;
    }

    /// <summary>
    /// Clears only the first pointer slot. InitIterEnd and ResetIteratorReset do the same for their
    /// types.
    /// </summary>
    internal static unsafe std.IterCore* InitIterCore(std.IterCore* core)
    {
        *(void**)core = null;
        return core;
    }

    internal static unsafe std.IterEnd* InitIterEnd(std.IterEnd* end)
    {
        *(void**)end = null;
        return end;
    }

    internal static unsafe std.PointRangeIterator* BeginRange(std.PointRange* range, std.PointRangeIterator* iterator)
    {
        // Builds a begin iterator by reading the first-element pointer at offset 4. It reports
        // through _invalid_parameter_noinfo if that pointer is past the end pointer at offset 8,
        // then stores the range as owner and the first pointer as position.
        Vector3D* _Tmp1 = *(Vector3D**)((byte*)range + 4);
        *(void**)iterator = null;
        if (_Tmp1 > *(Vector3D**)((byte*)range + 8))
        {
            _invalid_parameter_noinfo();
        }
        *(std.PointRange**)iterator = range;
        *(Vector3D**)((byte*)iterator + 4) = _Tmp1;
        return iterator;
    }

    internal static unsafe std.PointRangeIterator* EndRange(std.PointRange* range, std.PointRangeIterator* iterator)
    {
        // Mirrors BeginRange but positions the iterator on the end pointer at offset 8, with the
        // same check that begin is not past end.
        Vector3D* _Tmp1 = *(Vector3D**)((byte*)range + 8);
        *(void**)iterator = null;
        if (*(Vector3D**)((byte*)range + 4) > _Tmp1)
        {
            _invalid_parameter_noinfo();
        }
        *(std.PointRange**)iterator = range;
        *(Vector3D**)((byte*)iterator + 4) = _Tmp1;
        return iterator;
    }

    internal static unsafe uint GetMaxRangeSize(std.PointRange* range)
    {
        // Returns 178956970, which is 4294967295 divided by 24 and rounded down; 24 is the
        // Vector3D stride used throughout this file. GetMaxAllocatorCount returns the same value.
        return 178956970u;
    }

    internal static unsafe uint GetMaxDoubleCount(std.NativeVectorHandle* handle)
    {
        return 536870911u;
    }

    internal static unsafe uint GetMaxListSize(std.DoubleList* list)
    {
        return 536870911u;
    }

    internal static unsafe std.RangeBase* InitRangeBase(std.RangeBase* rangeBase, std.Allocator* _Parg, std.NativeStringHandle* _Al)
    {
        std.Allocator _Arg = *_Parg;
        return rangeBase;
    }

    internal static unsafe std.DoubleList.const_iterator* InitEmptyConstIterator(std.DoubleList.const_iterator* iterator)
    {
        *(void**)iterator = null;
        *(void**)((byte*)iterator + 4) = null;
        return iterator;
    }

    internal static unsafe std.DoubleList.const_iterator* ResetConstIterator(std.DoubleList.const_iterator* iterator)
    {
        OrphanConstIterator(iterator);
        return iterator;
    }

    internal static unsafe std.PointVectorRef* InitPointVector(std.PointVectorRef* iterator, Vector3D* _Ptr, std._Container_base* _Pvector)
    {
        *(void**)iterator = null;
        if (_Pvector == null || *(Vector3D**)((byte*)_Pvector + 4) > _Ptr || _Ptr > *(Vector3D**)((byte*)_Pvector + 8))
        {
            _invalid_parameter_noinfo();
        }
        *(std._Container_base**)iterator = _Pvector;
        *(Vector3D**)((byte*)iterator + 4) = _Ptr;
        return iterator;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool RangeEquals(std.PointRangeIterator* left, std.PointRangeIterator* _Right)
    {
        uint container = *(uint*)left;
        // Both iterators must carry the same non-null owner at offset 0, or
        // _invalid_parameter_noinfo is reported before the positions are compared.
        if (container == 0 || container != *(uint*)_Right)
        {
            _invalid_parameter_noinfo();
        }
        // Returns true when the two positions at offset 4 differ, so the result answers "not
        // equal". RangeIsEqual runs the same owner check and returns true when the positions
        // match.
        return *(Vector3D**)((byte*)left + 4) != *(Vector3D**)((byte*)_Right + 4);
    }

    internal static unsafe uint GetMaxAllocatorCount(std.TrivialNative* allocator)
    {
        return 178956970u;
    }

    /// <summary>
    /// Deletes a chain of nodes. For each node it first recurses into the node linked at offset 8,
    /// then reads the next node from offset 0 and deletes the current one. The walk stops at a node
    /// whose byte at offset 21 is nonzero, and that node is never deleted, so calling this on such
    /// a node frees nothing.
    /// </summary>
    internal static unsafe void FreeListNodes(std.DoubleList* list, std.NodeList._Node* _Rootnode)
    {
        std.NodeList._Node* _Tmp1;
        _Tmp1 = _Rootnode;
        if (*((sbyte*)_Rootnode + 21) == 0)
        {
            do
            {
                // The child at offset 8 is handled before the current node is deleted, and the
                // link at offset 0 is read into _Tmp1 before the delete, so neither link is read
                // from freed memory.
                FreeListNodes(list, *(std.NodeList._Node**)((byte*)_Tmp1 + 8));
                _Tmp1 = *(std.NodeList._Node**)_Tmp1;
                delete(_Rootnode);
                _Rootnode = _Tmp1;
            }
            while (*((sbyte*)_Tmp1 + 21) == 0);
        }
    }

    internal static unsafe std.NodeList* InitNodes(std.NodeList* nodes, std.Allocator* _Parg, std.NativeStringHandle* _Al)
    {
        std.Allocator _Arg = *_Parg;
        return nodes;
    }

    internal static unsafe uint GetMaxAllocatorSize(std.NativeStringHandle* allocator)
    {
        return 536870911u;
    }

    internal static unsafe void CopyNodePointer(std.NodePointerRef* nodePointer, std.NodeList._Node** _Ptr, std.NodeList._Node** _Val)
    {
        // Copies *_Val into *_Ptr only when _Ptr is non-null, so a null target is skipped.
        // CopyNodePointers does the same without the unused first argument.
        if (_Ptr != null)
        {
            *_Ptr = *_Val;
        }
    }

    internal static unsafe std.PointRangeIterator* InitPointRange(std.PointRangeIterator* iterator, Vector3D* _Ptr, std._Container_base* _Pvector)
    {
        *(void**)iterator = null;
        if (_Pvector == null || *(Vector3D**)((byte*)_Pvector + 4) > _Ptr || _Ptr > *(Vector3D**)((byte*)_Pvector + 8))
        {
            _invalid_parameter_noinfo();
        }
        *(std._Container_base**)iterator = _Pvector;
        *(Vector3D**)((byte*)iterator + 4) = _Ptr;
        return iterator;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool RangeIsEqual(std.PointRangeIterator* left, std.PointRangeIterator* _Right)
    {
        uint container = *(uint*)left;
        if (container == 0 || container != *(uint*)_Right)
        {
            _invalid_parameter_noinfo();
        }
        return *(Vector3D**)((byte*)left + 4) == *(Vector3D**)((byte*)_Right + 4);
    }

    internal static unsafe std.IteratorReset* ResetIteratorReset(std.IteratorReset* reset)
    {
        *(void**)reset = null;
        return reset;
    }

    internal static unsafe std.ArgHolder* InitArgHolder(std.ArgHolder* holder, std.Allocator _Parg)
    {
        return holder;
    }

    internal static unsafe void AddPoint(Polyline* polyline, Vector3D* point)
    {
        // The polyline's point range begins 4 bytes into the object, and ClearPoints hands the
        // same range to CompactBuffer. TryGetSegmentIndex reads this range's begin and end
        // pointers at polyline offsets 8 and 12.
        AppendPoint((std.PointRange*)((byte*)polyline + 4), point);
    }

    internal static unsafe void ClearPoints(Polyline* polyline)
    {
        CompactBuffer((std.PointRange*)((byte*)polyline + 4));
    }

    /// <summary>
    /// BorderOptions fields as used here are the position double at offset 8, the looped flag byte
    /// at offset 17 and the delta step double at offset 24.
    /// </summary>
    internal static unsafe void SetPosition(BorderOptions* options, double dPos)
    {
        *(double*)((byte*)options + 8) = dPos;
    }

    internal static unsafe double GetPosition(BorderOptions* options)
    {
        return *(double*)((byte*)options + 8);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsLooped(BorderOptions* options)
    {
        // Any nonzero byte counts as looped.
        return *((byte*)options + 17) != 0;
    }

    internal static unsafe void SetDeltaStep(BorderOptions* options, double dDeltaStep)
    {
        *(double*)((byte*)options + 24) = dDeltaStep;
    }

    internal static unsafe double GetDeltaStep(BorderOptions* options)
    {
        return *(double*)((byte*)options + 24);
    }

    /// <summary>
    /// LengthTracker fields as used here are the position at 8, the border flag at 16, the curve at
    /// 32, the step at 40, the local parameter at 48, the segment index at 56 and the segment
    /// length at 64.
    /// </summary>
    internal static unsafe void SetStep(LengthTracker* tracker, double dStep)
    {
        *(double*)((byte*)tracker + 40) = dStep;
    }

    internal static unsafe double GetStep(LengthTracker* tracker)
    {
        return *(double*)((byte*)tracker + 40);
    }

    /// <summary>
    /// Stores the new global position and then refreshes the cached segment. TryGetSegmentIndex
    /// writes the index and local parameter into the tracker, and GetDistanceBetween for that index
    /// and the next is cached at offset 64.
    /// </summary>
    internal static unsafe void SetPositionAndUpdate(LengthTracker* tracker, double dPos)
    {
        *(double*)((byte*)tracker + 8) = dPos;
        uint* nIndex = (uint*)((byte*)tracker + 56);
        Polyline* curve = *(Polyline**)((byte*)tracker + 32);
        // The boolean result is not checked. When dPos is outside [0, 1], the index and local
        // parameter keep their earlier values, and offset 64 is recomputed from that earlier
        // index.
        TryGetSegmentIndex(curve, dPos, nIndex, (double*)((byte*)tracker + 48), *((byte*)tracker + 16) != 0);
        uint index = *nIndex;
        *(double*)((byte*)tracker + 64) = GetDistanceBetween(curve, index, index + 1);
    }

    internal static unsafe void ReleaseNode(std.NodeList._Node* _Ptr)
    {
    }

    internal static unsafe void DestroyPointRange(Vector3D* _First, Vector3D* _Last, std.TrivialNative* _Al)
    {
    }

    internal static unsafe void DestroyDoubleRange(double* _First, double* _Last, std.NativeVectorHandle* _Al)
    {
    }

    /// <summary>
    /// Runs the same count-down fill as FillDoubles but returns nothing, and the handle is not
    /// used. FillDoubleRangeTagged, FillDoubleCount, FillDoubleRandomAccess and
    /// FillDoubleRangeChecked repeat this loop with different unused parameters.
    /// </summary>
    internal static unsafe void FillDoubleRange(double* _First, uint _Count, double* _Val, std.NativeVectorHandle* _Al)
    {
        double* _First_2;
        uint _UCount_2 = _Count;
        _First_2 = _First;
        if (0 < _Count)
        {
            do
            {
                *_First_2 = *_Val;
                _UCount_2 = _UCount_2 - 1;
                _First_2 += 1;
            }
            while (_UCount_2 > 0);
        }
    }

    internal static unsafe void ReleaseNodePointer(std.NodeList._Node** _Ptr)
    {
    }

    internal static unsafe std.NodePointerRef* InitNodePointerAlloc(std.NodePointerRef* nodePointer, std.NativeStringHandle* _Al)
    {
        return nodePointer;
    }

    internal static unsafe std.NodeDeallocator* InitVectorAlloc(std.NodeDeallocator* deallocator, std.NativeStringHandle* _Al)
    {
        return deallocator;
    }

    internal static unsafe void CopyNodePointers(std.NodeList._Node** _Ptr, std.NodeList._Node** _Val)
    {
        if (_Ptr != null)
        {
            *_Ptr = *_Val;
        }
    }

    internal static double GetUnitValue()
    {
        return 1.0;
    }

    /// <summary>
    /// Returns the distance between two positions in Vector3D elements, taken as the byte
    /// difference divided by 24. For example, positions 72 bytes apart give 3, and the result is
    /// negative when x lies before _Right. Both must share a non-null owner. GetRangeCountDiff
    /// computes the same result.
    /// </summary>
    internal static unsafe int GetPointCountDiff(std.PointVectorRef* x, std.PointRangeIterator* _Right)
    {
        uint container = *(uint*)x;
        if (container == 0 || container != *(uint*)_Right)
        {
            _invalid_parameter_noinfo();
        }
        return (int)(*(byte**)((byte*)x + 4) - *(byte**)((byte*)_Right + 4)) / 24;
    }

    internal static unsafe int GetRangeCountDiff(std.PointRangeIterator* x, std.PointRangeIterator* _Right)
    {
        uint container = *(uint*)x;
        if (container == 0 || container != *(uint*)_Right)
        {
            _invalid_parameter_noinfo();
        }
        return (int)(*(byte**)((byte*)x + 4) - *(byte**)((byte*)_Right + 4)) / 24;
    }

    /// <summary>
    /// Maps dGlobalT in [0, 1] to a segment index and a local parameter. Every segment gets an
    /// equal share of 1 / numCurveSegments, whatever its length. When bIncludeBorderSegments is
    /// false, the first and last segments are left out and the index is shifted afterwards so that
    /// it still counts points of the whole curve.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TryGetSegmentIndex(Polyline* curve, double dGlobalT, uint* ruLocalIndex, double* rdLocalT, [MarshalAs(UnmanagedType.U1)] bool bIncludeBorderSegments)
    {
        double dFactor;
        if (!(dGlobalT < 0.0) && !(dGlobalT > 1.0))
        {
            byte* firstPoint = *(byte**)((byte*)curve + 8);
            // The point count is the byte distance between the begin and end pointers divided by
            // 24. A null begin pointer means zero points.
            int pointCount = firstPoint == null ? 0 : (int)((*(byte**)((byte*)curve + 12) - firstPoint) / 24);
            uint numCurveSegments;
            if (bIncludeBorderSegments)
            {
                numCurveSegments = (uint)(pointCount - 1);
            }
            else
            {
                // For example, 5 points give 2 interior segments here instead of 4.
                numCurveSegments = (uint)(pointCount - 3);
            }
            // Reading the count back as int catches curves with too few points. One point with
            // border segments gives 0, and zero points give (uint)(-1), which reads as -1; both
            // cases return false.
            if ((int)numCurveSegments < 1)
            {
                return false;
            }
            double dSingletonLen;
            dSingletonLen = 1.0 / numCurveSegments;
            if (dSingletonLen < 0.0)
            {
                return false;
            }
            double dLocalPosF;
            // Worked example with 5 points and border segments: the share is 0.25, so dGlobalT 0.6
            // gives 2.4, which becomes index 2 and local 0.4 up to rounding. Without border
            // segments the share is 0.5, so 0.6 gives 1.2, which becomes index 1 and local 0.2,
            // and the index is later shifted to 2.
            dLocalPosF = dGlobalT / dSingletonLen;
            uint uLocalPosF;
            // Truncating toward zero equals floor here, because dLocalPosF is never negative.
            uLocalPosF = (uint)dLocalPosF;
            *ruLocalIndex = uLocalPosF;
            dFactor = dLocalPosF - uLocalPosF;
            *rdLocalT = dFactor;
            if (!(dFactor < 0.0) && !(dFactor > 1.0))
            {
                // Interior segment 0 starts at point 1, so the index moves up by one to count from
                // the curve's first point.
                if (!bIncludeBorderSegments)
                {
                    *ruLocalIndex = *ruLocalIndex + 1;
                }
                uint uTmp1 = *ruLocalIndex;
                // At dGlobalT 1.0 the division lands exactly on a boundary with local 0. When the
                // index equals GetGeometryCount(curve) - 1, it is stepped back one and the local
                // parameter is set to 1.0, so the position is reported as the end of the previous
                // segment.
                if (uTmp1 == GetGeometryCount(curve) - 1)
                {
                    *ruLocalIndex = uTmp1 - 1;
                    *rdLocalT = 1.0;
                }
                return true;
            }
            return false;
        }
        return false;
    }

    /// <summary>
    /// Reverses TryGetSegmentIndex by turning an index and local parameter back into a global
    /// parameter. It returns false when the curve has too few points or when the result is outside
    /// [0, 1]. For example, with 5 points and border segments, uIndex 2 and dT 0.4 give 2.4 / 4 =
    /// 0.6.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TryGetSegmentT(Polyline* curve, uint uIndex, double dT, double* rdGlobalT, [MarshalAs(UnmanagedType.U1)] bool bIncludeBorderSegments)
    {
        if (!bIncludeBorderSegments)
        {
            // Undoes the one-point shift; for example, uIndex 2 and dT 0.2 with 5 points give 1.2
            // / 2 = 0.6. A uIndex of 0 wraps to 4294967295, so the result lands far above 1 and
            // the method returns false.
            uIndex = uIndex - 1;
        }
        double dThis;
        double dThis2 = uIndex + dT;
        byte* firstPoint = *(byte**)((byte*)curve + 8);
        int pointCount = firstPoint == null ? 0 : (int)((*(byte**)((byte*)curve + 12) - firstPoint) / 24);
        uint numCurveSegments;
        if (bIncludeBorderSegments)
        {
            numCurveSegments = (uint)(pointCount - 1);
        }
        else
        {
            numCurveSegments = (uint)(pointCount - 3);
        }
        if ((int)numCurveSegments < 1)
        {
            return false;
        }
        dThis = dThis2 / numCurveSegments;
        *rdGlobalT = dThis;
        if (!(dThis < 0.0) && !(dThis > 1.0))
        {
            return true;
        }
        return false;
    }

    internal static unsafe Vector3D* GetPointPointer(Vector3D** _It)
    {
        Vector3D* _Tmp1 = *_It;
        return _Tmp1;
    }

    internal static unsafe std.random_access_iterator_tag* InitRandomAccessTag(std.random_access_iterator_tag* tag, Vector3D** first, Vector3D** last)
    {
        return tag;
    }

    internal static unsafe std._Nonscalar_ptr_iterator_tag GetNonscalarTag(Vector3D** first, Vector3D** last)
    {
        std._Nonscalar_ptr_iterator_tag _Cat = default(std._Nonscalar_ptr_iterator_tag);
        return _Cat;
    }

    /// <summary>
    /// Copies the points in [_First, _Last) to _Dest from front to back. It returns _Dest advanced
    /// by the same number of 24-byte elements, computed before the loop; for example, two points
    /// return _Dest + 48 bytes. An element whose source and destination addresses coincide is not
    /// rewritten.
    /// </summary>
    internal static unsafe Vector3D* CopyPointRange(Vector3D* _First, Vector3D* _Last, Vector3D* _Dest, std.random_access_iterator_tag iteratorTag, std._Nonscalar_ptr_iterator_tag pointerTag, std._Range_checked_iterator_tag checkedTag)
    {
        Vector3D* _Tmp1 = (Vector3D*)((byte*)_Dest + ((byte*)_Last - (byte*)_First) / 24 * 24);
        byte* _Tmp2 = (byte*)_First;
        if (_First != _Last)
        {
            // _Tmp3 points at the z field (offset 16) of the current destination element, and _Off
            // is the fixed distance from destination to source. So _Tmp3 + _Off is the z field of
            // the matching source element.
            byte* _Tmp3 = (byte*)_Dest + 16;
            long _Off = (byte*)_First - (byte*)_Dest;
            do
            {
                // Copying front to back stays correct on overlapping ranges only when the
                // destination starts at or before the source.
                if (_Tmp3 - 16 != _Tmp2)
                {
                    *(double*)(_Tmp3 - 16) = *(double*)_Tmp2;
                    *(double*)(_Tmp3 - 8) = *(double*)(_Tmp2 + 8);
                    *(double*)_Tmp3 = *(double*)(_Tmp3 + _Off);
                }
                _Tmp2 += 24;
                _Tmp3 += 24;
            }
            while (_Tmp2 != (byte*)_Last);
        }
        return _Tmp1;
    }

    internal static unsafe void DestroyPointRangeTagged(Vector3D* _First, Vector3D* _Last, std.TrivialNative* _Al, std._Nonscalar_ptr_iterator_tag pointerTag)
    {
    }

    internal static unsafe double* GetDoublePointer(double** _It)
    {
        double* _Tmp1 = *_It;
        return _Tmp1;
    }

    internal static unsafe std._Scalar_ptr_iterator_tag GetScalarTag(double** first, double** last)
    {
        std._Scalar_ptr_iterator_tag _Cat = default(std._Scalar_ptr_iterator_tag);
        return _Cat;
    }

    internal static unsafe void DestroyDoubleRangeTagged(double* _First, double* _Last, std.NativeVectorHandle* _Al, std._Scalar_ptr_iterator_tag pointerTag)
    {
    }

    internal static unsafe void FillDoubleRangeTagged(double* _First, uint _Count, double* _Val, std.NativeVectorHandle* _Al, std._Scalar_ptr_iterator_tag pointerTag, std._Range_checked_iterator_tag checkedTag)
    {
        double* _First_2;
        uint _UCount_2 = _Count;
        _First_2 = _First;
        if (0 < _Count)
        {
            do
            {
                *_First_2 = *_Val;
                _UCount_2 = _UCount_2 - 1;
                _First_2 += 1;
            }
            while (_UCount_2 > 0);
        }
    }

    /// <summary>
    /// Writes *_Val into every 24-byte point in [_First, _Last), skipping any element at _Val's own
    /// address. An empty range writes nothing.
    /// </summary>
    internal static unsafe void AssignPointRange(Vector3D* _First, Vector3D* _Last, Vector3D* _Val)
    {
        Vector3D* _Tmp1 = _First;
        if (_First != _Last)
        {
            do
            {
                if (_Tmp1 != _Val)
                {
                    *(double*)_Tmp1 = *(double*)_Val;
                    *((double*)_Tmp1 + 1) = *((double*)_Val + 1);
                    *((double*)_Tmp1 + 2) = *((double*)_Val + 2);
                }
                _Tmp1 = (Vector3D*)((byte*)_Tmp1 + 24);
            }
            while (_Tmp1 != _Last);
        }
    }

    /// <summary>
    /// Copies the three doubles of *_Val into _Ptr when _Ptr is non-null. A null slot is skipped
    /// but still counts as constructed. The finally block deletes the slot only if an exception
    /// escapes before the flag is set. ConstructPointAt is the same without the allocator.
    /// </summary>
    internal static unsafe void ConstructPoint(std.TrivialNative* allocator, Vector3D* _Ptr, Vector3D* _Val)
    {
        Vector3D* _Tmp1 = _Ptr;
        void* _Tmp2 = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                *(double*)_Ptr = *(double*)_Val;
                *((double*)_Ptr + 1) = *((double*)_Val + 1);
                *((double*)_Ptr + 2) = *((double*)_Val + 2);
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(_Tmp1, _Tmp2);
            }
        }
    }

    internal static unsafe void DestroyPoint(std.TrivialNative* allocator, Vector3D* _Ptr)
    {
    }

    internal static unsafe double* GetDoubleIteratorBase(std.DoubleIterator* _It)
    {
        // Returns the raw position at offset 4 without checking the owner.
        // GetDoubleIteratorChecked and GetDoubleIteratorEnd read the same slot.
        double* _Tmp1 = *(double**)((byte*)_It + 4);
        return _Tmp1;
    }

    internal static unsafe std._Scalar_ptr_iterator_tag GetScalarTagFromIter(std.DoubleIterator* iterator, double** pointer)
    {
        std._Scalar_ptr_iterator_tag _Cat = default(std._Scalar_ptr_iterator_tag);
        return _Cat;
    }

    /// <summary>
    /// Moves the doubles in [_First, _Last) to _Dest with memmove_s, which tolerates overlapping
    /// ranges, and returns the slot past the last moved double. Shifting the byte count right by 3
    /// gives the element count; for example, 40 bytes give 5 doubles and an _Off of 40.
    /// </summary>
    internal static unsafe double* MoveDoubles(double* _First, double* _Last, double* _Dest, std.NativeVectorHandle* _Al, std._Scalar_ptr_iterator_tag pointerTag, std._Range_checked_iterator_tag checkedTag)
    {
        int _Off;
        uint _Num = (uint)(((byte*)_Last - (byte*)_First) >> 3);
        _Off = (int)_Num * 8;
        double* _Tmp1 = (double*)((byte*)_Dest + _Off);
        // For an empty range memmove_s is not called, and the returned end equals _Dest.
        if (_Num > 0)
        {
            memmove_s(_Dest, (uint)_Off, _First, (uint)_Off);
        }
        return _Tmp1;
    }

    internal static unsafe Vector3D* GetPointPointerChecked(Vector3D** _It, std._Unchanged_checked_iterator_base_type_tag checkedTag)
    {
        Vector3D* _Tmp1 = *_It;
        return _Tmp1;
    }

    /// <summary>
    /// Performs the same forward element copy as CopyPointRange, but advances both pointers
    /// directly and returns the advanced _Dest as the end.
    /// </summary>
    internal static unsafe Vector3D* CopyPointForward(Vector3D* _First, Vector3D* _Last, Vector3D* _Dest, std.forward_iterator_tag iteratorTag, std._Nonscalar_ptr_iterator_tag pointerTag, std._Range_checked_iterator_tag checkedTag)
    {
        if (_First != _Last)
        {
            do
            {
                if (_Dest != _First)
                {
                    *(double*)_Dest = *(double*)_First;
                    *((double*)_Dest + 1) = *((double*)_First + 1);
                    *((double*)_Dest + 2) = *((double*)_First + 2);
                }
                _Dest = (Vector3D*)((byte*)_Dest + 24);
                _First = (Vector3D*)((byte*)_First + 24);
            }
            while (_First != _Last);
        }
        return _Dest;
    }

    internal static unsafe Vector3D* GetRangeEnd(std.PointRangeIterator* _It)
    {
        // Returns the position slot at offset 4 without an owner check. GetPointIteratorChecked
        // and GetPointIteratorEnd read the same slot.
        Vector3D* _Tmp1 = *(Vector3D**)((byte*)_It + 4);
        return _Tmp1;
    }

    internal static unsafe std._Nonscalar_ptr_iterator_tag GetNonscalarTagFromRange(std.PointRangeIterator* iterator, Vector3D** pointer)
    {
        std._Nonscalar_ptr_iterator_tag _Cat = default(std._Nonscalar_ptr_iterator_tag);
        return _Cat;
    }

    internal static unsafe double* GetDoublePointerChecked(double** _It, std._Unchanged_checked_iterator_base_type_tag checkedTag)
    {
        double* _Tmp1 = *_It;
        return _Tmp1;
    }

    internal static unsafe void FillDoubleCount(double* _First, uint _Count, double* _Val)
    {
        double* _First_2;
        uint _UCount_2 = _Count;
        _First_2 = _First;
        if (0 < _Count)
        {
            do
            {
                *_First_2 = *_Val;
                _UCount_2 = _UCount_2 - 1;
                _First_2 += 1;
            }
            while (_UCount_2 > 0);
        }
    }

    /// <summary>
    /// Assigns values the same way as AssignPointRange, but advances _First itself instead of a
    /// separate cursor.
    /// </summary>
    internal static unsafe void AssignPointRangeForward(Vector3D* _First, Vector3D* _Last, Vector3D* _Val)
    {
        if (_First != _Last)
        {
            do
            {
                if (_First != _Val)
                {
                    *(double*)_First = *(double*)_Val;
                    *((double*)_First + 1) = *((double*)_Val + 1);
                    *((double*)_First + 2) = *((double*)_Val + 2);
                }
                _First = (Vector3D*)((byte*)_First + 24);
            }
            while (_First != _Last);
        }
    }

    internal static unsafe std._Undefined_move_tag GetUndefinedMoveTag(Vector3D** pointer)
    {
        std._Undefined_move_tag _Cat = default(std._Undefined_move_tag);
        return _Cat;
    }

    internal static unsafe void ConstructPointAt(Vector3D* _Ptr, Vector3D* _Val)
    {
        Vector3D* _Tmp1 = _Ptr;
        void* _Tmp2 = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                *(double*)_Ptr = *(double*)_Val;
                *((double*)_Ptr + 1) = *((double*)_Val + 1);
                *((double*)_Ptr + 2) = *((double*)_Val + 2);
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(_Tmp1, _Tmp2);
            }
        }
    }

    internal static unsafe void DestroyPointAt(Vector3D* _Ptr)
    {
    }

    /// <summary>
    /// Deletes _First only when bit 0 of _Count is set, and returns _First in both cases.
    /// </summary>
    internal static unsafe void* FreePointBlock(Vector3D* _First, uint _Count)
    {
        if ((_Count & 1) != 0)
        {
            delete(_First);
        }
        return _First;
    }

    internal static unsafe double* GetDoubleIteratorChecked(std.DoubleIterator* _It, std._Different_checked_iterator_base_type_tag checkedTag)
    {
        double* _Tmp1 = *(double**)((byte*)_It + 4);
        return _Tmp1;
    }

    internal static unsafe Vector3D* GetPointIteratorChecked(std.PointRangeIterator* _It, std._Different_checked_iterator_base_type_tag checkedTag)
    {
        Vector3D* _Tmp1 = *(Vector3D**)((byte*)_It + 4);
        return _Tmp1;
    }

    internal static unsafe std.random_access_iterator_tag* InitRandomAccessTagDouble(std.random_access_iterator_tag* tag, double** pointer)
    {
        return tag;
    }

    internal static unsafe void FillDoubleRandomAccess(double* _First, uint _Count, double* _Val, std.random_access_iterator_tag iteratorTag, std._Range_checked_iterator_tag checkedTag)
    {
        double* _First_2;
        uint _UCount_2 = _Count;
        _First_2 = _First;
        if (0 < _Count)
        {
            do
            {
                *_First_2 = *_Val;
                _UCount_2 = _UCount_2 - 1;
                _First_2 += 1;
            }
            while (_UCount_2 > 0);
        }
    }

    /// <summary>
    /// Copies [_First, _Last) from back to front into the block that ends at _Dest and returns the
    /// start of that block; for example, two points return _Dest - 48 bytes. This order stays
    /// correct on overlapping ranges when the destination ends after the source.
    /// </summary>
    internal static unsafe Vector3D* CopyPointBackward(Vector3D* _First, Vector3D* _Last, Vector3D* _Dest, std.random_access_iterator_tag iteratorTag, std._Nonscalar_ptr_iterator_tag pointerTag, std._Range_checked_iterator_tag checkedTag)
    {
        Vector3D* _Tmp1 = (Vector3D*)((byte*)_Dest - ((byte*)_Last - (byte*)_First) / 24 * 24);
        byte* _Tmp2 = (byte*)_Last;
        if (_First != _Last)
        {
            byte* _Tmp3 = (byte*)_Dest + 16;
            // _Off is the source end minus the destination end. After both cursors step back,
            // _Tmp3 + _Off still lands on the source element's z field.
            long _Off = (byte*)_Last - (byte*)_Dest;
            do
            {
                _Tmp2 -= 24;
                _Tmp3 -= 24;
                if (_Tmp3 - 16 != _Tmp2)
                {
                    *(double*)(_Tmp3 - 16) = *(double*)_Tmp2;
                    *(double*)(_Tmp3 - 8) = *(double*)(_Tmp2 + 8);
                    *(double*)_Tmp3 = *(double*)(_Tmp3 + _Off);
                }
            }
            while (_Tmp2 != (byte*)_First);
        }
        return _Tmp1;
    }

    internal static unsafe double* GetDoubleIteratorEnd(std.DoubleIterator* iterator)
    {
        double* _Tmp1 = *(double**)((byte*)iterator + 4);
        return _Tmp1;
    }

    internal static unsafe Vector3D* GetPointIteratorEnd(std.PointRangeIterator* iterator)
    {
        Vector3D* _Tmp1 = *(Vector3D**)((byte*)iterator + 4);
        return _Tmp1;
    }

    internal static unsafe void FillDoubleRangeChecked(double* _First, uint _Count, double* _Val, std._Range_checked_iterator_tag checkedTag)
    {
        if (0 < _Count)
        {
            do
            {
                *_First = *_Val;
                _Count = _Count - 1;
                _First += 1;
            }
            while (_Count > 0);
        }
    }

    /// <summary>
    /// Performs the same back-to-front copy as CopyPointBackward, stepping _Last and _Dest
    /// together. The final _Dest is returned as the start of the written block.
    /// </summary>
    internal static unsafe Vector3D* CopyPointBackwardForward(Vector3D* _First, Vector3D* _Last, Vector3D* _Dest, std.forward_iterator_tag iteratorTag, std._Nonscalar_ptr_iterator_tag pointerTag, std._Range_checked_iterator_tag checkedTag)
    {
        if (_First != _Last)
        {
            do
            {
                _Last = (Vector3D*)((byte*)_Last - 24);
                _Dest = (Vector3D*)((byte*)_Dest - 24);
                if (_Dest != _Last)
                {
                    *(double*)_Dest = *(double*)_Last;
                    *((double*)_Dest + 1) = *((double*)_Last + 1);
                    *((double*)_Dest + 2) = *((double*)_Last + 2);
                }
            }
            while (_Last != _First);
        }
        return _Dest;
    }

    internal static unsafe TordaDex.NImage.ImageBuffer* GetProjectionImage(norvaLin.DataController.ProjectionController* controller)
    {
        // The image buffer pointer is stored at controller offset 12.
        return *(TordaDex.NImage.ImageBuffer**)((byte*)controller + 12);
    }

    /// <summary>
    /// Makes target share the source's managed state. For each of the five GCHandle slots at
    /// offsets 4 through 20, it reads the source's object and stores that same reference in the
    /// target's existing handle. Afterwards both controllers refer to one string, one
    /// ScanProperties, one Logger and the same two ArrayLists. The target's handles must already be
    /// allocated.
    /// </summary>
    internal static unsafe norvaLin.DataController.ScanController* CopyScanControllerState(norvaLin.DataController.ScanController* target, norvaLin.DataController.ScanController* source)
    {
        string xmlMessage = (string)GCHandle.FromIntPtr(new IntPtr(*(int*)((byte*)source + 4))).Target;
        GCHandle xmlHandle = GCHandle.FromIntPtr(new IntPtr(*(int*)((byte*)target + 4)));
        xmlHandle.Target = xmlMessage;

        norvaLin.DataController.ScanProperties properties = (norvaLin.DataController.ScanProperties)GCHandle.FromIntPtr(new IntPtr(*(int*)((byte*)source + 8))).Target;
        GCHandle propertiesHandle = GCHandle.FromIntPtr(new IntPtr(*(int*)((byte*)target + 8)));
        propertiesHandle.Target = properties;

        Logger log = (Logger)GCHandle.FromIntPtr(new IntPtr(*(int*)((byte*)source + 12))).Target;
        GCHandle logHandle = GCHandle.FromIntPtr(new IntPtr(*(int*)((byte*)target + 12)));
        logHandle.Target = log;

        ArrayList updaterList = (ArrayList)GCHandle.FromIntPtr(new IntPtr(*(int*)((byte*)source + 16))).Target;
        GCHandle updaterHandle = GCHandle.FromIntPtr(new IntPtr(*(int*)((byte*)target + 16)));
        updaterHandle.Target = updaterList;

        ArrayList callBackList = (ArrayList)GCHandle.FromIntPtr(new IntPtr(*(int*)((byte*)source + 20))).Target;
        GCHandle callBackHandle = GCHandle.FromIntPtr(new IntPtr(*(int*)((byte*)target + 20)));
        callBackHandle.Target = callBackList;

        // The three native buffers at offsets 24, 52 and 80, spaced 28 bytes apart, are passed to
        // bdh with target first and source second.
        bdh((std.NativeCharBuffer*)((byte*)target + 24), (std.NativeCharBuffer*)((byte*)source + 24));
        bdh((std.NativeCharBuffer*)((byte*)target + 52), (std.NativeCharBuffer*)((byte*)source + 52));
        bdh((std.NativeCharBuffer*)((byte*)target + 80), (std.NativeCharBuffer*)((byte*)source + 80));
        return target;
    }

    /// <summary>
    /// Calls ReleaseScanController first, then frees the controller memory only when bit 0 of flags
    /// is set. The pointer is returned in both cases, so it must not be dereferenced after a call
    /// with that bit set.
    /// </summary>
    internal static unsafe void* DestroyScanController(norvaLin.DataController.ScanController* controller, uint flags)
    {
        ReleaseScanController(controller);
        if ((flags & 1) != 0)
        {
            delete(controller);
        }
        return controller;
    }

    internal static unsafe void ResetScanProperties(norvaLin.DataController.ScanController* controller)
    {
        // Defaults are applied in place to the object held at offset 8, and the handle itself is
        // left unchanged.
        GCHandle propertiesHandle = GCHandle.FromIntPtr(new IntPtr(*(int*)((byte*)controller + 8)));
        ((norvaLin.DataController.ScanProperties)propertiesHandle.Target).SetDefaultValues();
    }

    /// <summary>
    /// Parses the XML string in the handle at offset 4 into a new ScanProperties and points the
    /// handle at offset 8 at it. The earlier properties object is no longer referenced by this
    /// controller.
    /// </summary>
    internal static unsafe void LoadScanPropertiesFromXml(norvaLin.DataController.ScanController* controller)
    {
        GenericSerializer<norvaLin.DataController.ScanProperties> serializer = new GenericSerializer<norvaLin.DataController.ScanProperties>();
        GCHandle xmlHandle = GCHandle.FromIntPtr(new IntPtr(*(int*)((byte*)controller + 4)));
        string xmlMessage = (string)xmlHandle.Target;
        norvaLin.DataController.ScanProperties properties = serializer.FromXmlStringIgnoreParentName(xmlMessage);
        GCHandle propertiesHandle = GCHandle.FromIntPtr(new IntPtr(*(int*)((byte*)controller + 8)));
        propertiesHandle.Target = properties;
    }

    /// <summary>
    /// Serializes the properties held at offset 8 and stores the resulting string in the handle at
    /// offset 4, replacing the previous message. LoadScanPropertiesFromXml reads that slot back.
    /// </summary>
    internal static unsafe void SaveScanPropertiesToXml(norvaLin.DataController.ScanController* controller)
    {
        GenericSerializer<norvaLin.DataController.ScanProperties> serializer = new GenericSerializer<norvaLin.DataController.ScanProperties>();
        GCHandle propertiesHandle = GCHandle.FromIntPtr(new IntPtr(*(int*)((byte*)controller + 8)));
        norvaLin.DataController.ScanProperties properties = (norvaLin.DataController.ScanProperties)propertiesHandle.Target;
        string xmlMessage = serializer.GetXmlString(properties);
        GCHandle xmlHandle = GCHandle.FromIntPtr(new IntPtr(*(int*)((byte*)controller + 4)));
        xmlHandle.Target = xmlMessage;
    }
}
