/*
 * Works on contiguous arrays of fixed-size records through raw pointers, using int-cast address
 * arithmetic: sleeve models are 96 bytes, abutment models 120, angulation texts 16 and sleeve
 * positions 32. The two-word iterators keep their owning container at offset 0 and the element
 * pointer at offset 4. Their comparison and distance helpers check the container before reading
 * the pointers, while the unwrap and get-pointer helpers read offset 4 directly. The range helpers
 * walk forward from _First or backward from _Last, hand each element or pair of elements to
 * per-type helpers, and return the edge of the range they wrote. The rest edits project, plan,
 * list and entry records by field offset, including a name-conflict path that may ask the user and
 * store the answer in the project.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using JHiPlanCore;

internal partial class Module1
{
    /// <summary>
    /// Returns a fixed limit that is the same for every allocator passed in, so any count checked
    /// against it for sleeve positions meets one bound.
    /// </summary>
    internal static unsafe uint GetMaxSizeKc(std.SleevePositionAllocator* allocator)
    {
        return 0x7ffffff;
    }

    /// <summary>
    /// Same fixed-limit contract as GetMaxSizeKc, here for abutment models.
    /// </summary>
    internal static unsafe uint GetMaxSizeKe(std.AbutmentModelAllocator* allocator)
    {
        return 0x2222222;
    }

    /// <summary>
    /// Same fixed-limit contract, here for angulation texts.
    /// </summary>
    internal static unsafe uint GetMaxSizeKg(std.AngulationTextAllocator* allocator)
    {
        return 0xfffffff;
    }

    /// <summary>
    /// Gives the signed number of 96-byte sleeve records from _Right up to iterator. A null
    /// container word, or a container that differs between the two iterators, calls
    /// _invalid_parameter_noinfo before any element pointer is used. Example: element pointers
    /// 0x11C0 and 0x1100 differ by 192 bytes, which gives 2; swapping the arguments gives -2,
    /// because C# integer division truncates toward zero.
    /// </summary>
    internal static unsafe int CountSleevesBetween(std.SleeveModelIterator* iterator, std.SleeveModelIterator* _Right)
    {
        uint container;
        // The container is the iterator's first word; zero stands for an iterator bound to no
        // container.
        container = (uint) *(int*) iterator;
        if ((container == 0) || ((int) container != *(int*) _Right))
        {
            _invalid_parameter_noinfo();
        }
        return (*(int*) (((int) iterator) + 4) - *(int*) (((int) _Right) + 4)) / 96;
    }

    /// <summary>
    /// True when two position iterators on the same container point at different elements. It
    /// applies the same container rule as CountSleevesBetween and compares only the element words
    /// at offset 4.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool AreIteratorsNotEqual(std.SleevePositionIterator* iterator, std.SleevePositionIterator* _Right)
    {
        uint container;
        container = (uint) *(int*) iterator;
        if ((container == 0) || ((int) container != *(int*) _Right))
        {
            _invalid_parameter_noinfo();
        }
        // The inner test yields 1 on equal pointers and the outer test flips it, so the method
        // returns true exactly when the pointers differ.
        return (((byte)((byte)(*(int*) (((int) iterator) + 4) == *(int*) (((int) _Right) + 4) ? 1 : 0) == 0 ? 1 : 0)) != 0);
    }

    /// <summary>
    /// Equality for abutment iterators. After the shared-container check, it returns true only when
    /// both element pointers hold the same address.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool AreAbutmentIteratorsEqual(std.AbutmentModelIterator* iterator, std.AbutmentModelIterator* _Right)
    {
        uint container;
        container = (uint) *(int*) iterator;
        if ((container == 0) || ((int) container != *(int*) _Right))
        {
            _invalid_parameter_noinfo();
        }
        return (((byte)(*(int*) (((int) iterator) + 4) == *(int*) (((int) _Right) + 4) ? 1 : 0)) != 0);
    }

    /// <summary>
    /// Distance in 16-byte angulation records, with the same container validation as the sleeve
    /// distance.
    /// </summary>
    internal static unsafe int CountAngulationsBetween(std.AngulationTextIterator* iterator, std.AngulationTextIterator* _Right)
    {
        uint container;
        container = (uint) *(int*) iterator;
        if ((container == 0) || ((int) container != *(int*) _Right))
        {
            _invalid_parameter_noinfo();
        }
        // An arithmetic shift right by 4 divides by 16 and rounds toward negative infinity. For
        // whole-record distances this matches plain division: 48 bytes gives 3, and -48 gives -3.
        return ((((int)*(int*) (((int) iterator) + 4) - (int) *(int*) (((int) _Right) + 4))>>4));
    }

    /// <summary>
    /// Equality for angulation iterators: a container check, then a comparison of the element
    /// pointers at offset 4.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool AreAngulationIteratorsEqual(std.AngulationTextIterator* iterator, std.AngulationTextIterator* _Right)
    {
        uint container;
        container = (uint) *(int*) iterator;
        if ((container == 0) || ((int) container != *(int*) _Right))
        {
            _invalid_parameter_noinfo();
        }
        return (((byte)(*(int*) (((int) iterator) + 4) == *(int*) (((int) _Right) + 4) ? 1 : 0)) != 0);
    }

    /// <summary>
    /// Builds a position iterator over _Pvector at _Ptr and returns the same iterator pointer. The
    /// container word is zeroed first. _Ptr must then lie in the inclusive range bounded by the
    /// words at offsets 4 and 8 of _Pvector. Because the upper bound itself is accepted, an end
    /// position can be formed. Example: with bounds 0x2000 and 0x2080, 0x2080 passes and 0x2090
    /// fails.
    /// </summary>
    internal static unsafe std.SleevePositionEndIterator* CreatePositionIterator(std.SleevePositionEndIterator* iterator, CSleevePosition* _Ptr, std._Container_base* _Pvector)
    {
        *(int*) iterator = 0;
        // A null _Pvector is tested first, so the offset reads after it are reached only for a
        // non-null container.
        if ((_Pvector == null) || (*(uint*) (((int) _Pvector) + 4) > (uint) ((int) _Ptr)) || ((uint) ((int) _Ptr) > *(uint*) (((int) _Pvector) + 8)))
        {
            _invalid_parameter_noinfo();
        }
        *(int*) iterator = (int) _Pvector;
        *(int*) (((int) iterator) + 4) = ((int) _Ptr);
        return iterator;
    }

    /// <summary>
    /// Equality for position iterators, with the same container check and pointer comparison as the
    /// other equality helpers.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ArePositionIteratorsEqual(std.SleevePositionIterator* iterator, std.SleevePositionIterator* _Right)
    {
        uint container;
        container = (uint) *(int*) iterator;
        if ((container == 0) || ((int) container != *(int*) _Right))
        {
            _invalid_parameter_noinfo();
        }
        return (((byte)(*(int*) (((int) iterator) + 4) == *(int*) (((int) _Right) + 4) ? 1 : 0)) != 0);
    }

    /// <summary>
    /// Walks [_First, _Last) forward in 120-byte steps and calls ctq with each destination slot and
    /// its source record. It returns the address just past the last destination slot.
    /// </summary>
    internal static unsafe CAbutmentModel* RelocateAbutmentRange(CAbutmentModel* _First, CAbutmentModel* _Last, CAbutmentModel* _Dest)
    {
        CAbutmentModel* current;
        int offset;
        CAbutmentModel* result;
        // The result is computed before the loop, so an empty range still returns _Dest. Example:
        // _First 0x1000 and _Last 0x10F0 span 240 bytes, or two records; with _Dest 0x4000 the
        // result is 0x40F0.
        result = (CAbutmentModel*) ((((int) _Last - (int) _First) / 120 * 120) + ((int) _Dest));
        current = _First;
        if (current == _Last)
        {
            return result;
        }
        // One fixed byte distance maps every source address to its destination, so the loop
        // advances only current. In the example above the offset is 0x3000, and the second call
        // pairs 0x4078 with 0x1078.
        offset = ((int) _Dest - (int) _First);
        do
        {
            ctq((CAbutmentModel*) (offset + ((int) current)), current);
            current = (CAbutmentModel*) (((int) current) + 120);
        }
        while (current != _Last);
        return result;
    }

    /// <summary>
    /// Same forward walk for 16-byte angulation records. The double at offset 0 is copied directly,
    /// and the QString slot at offset 8 goes through dlb with the destination first.
    /// </summary>
    internal static unsafe AngulationText* RelocateAngulationRange(AngulationText* _First, AngulationText* _Last, AngulationText* _Dest)
    {
        AngulationText* current;
        AngulationText* result;
        int offset;
        AngulationText* text;
        // The shift and the multiply round the byte length down to whole records before it is
        // added to _Dest. For example, 48 bytes gives _Dest + 48.
        result = (AngulationText*) (((((int) _Last - (int) _First) >> 4) * 16) + ((int) _Dest));
        current = _First;
        if (current == _Last)
        {
            return result;
        }
        offset = ((int) _Dest - (int) _First);
        do
        {
            *(double*) (offset + ((int) current)) = *(double*) current;
            text = (AngulationText*) (((int) current) + 8);
            dlb((QString*) (offset + ((int) text)), (QString*) text);
            current = (AngulationText*) (((int) current) + 0x10);
        }
        while (current != _Last);
        return result;
    }

    /// <summary>
    /// Calls csz for every 96-byte record in [_First, _Last), each time with the same _Val as the
    /// second argument. An empty range makes no call.
    /// </summary>
    internal static unsafe void FillSleeveRange(CSleeveModel* _First, CSleeveModel* _Last, CSleeveModel* _Val)
    {
        CSleeveModel* current;
        current = _First;
        if (current == _Last)
        {
            return;
        }
        do
        {
            csz(current, _Val);
            current = (CSleeveModel*) (((int) current) + 0x60);
        }
        while (current != _Last);
    }

    /// <summary>
    /// Walks [_First, _Last) from the back and calls csz with each destination slot and its source
    /// record. _Dest marks the end of the destination range, not its start, and the return value is
    /// the lowest destination address used.
    /// </summary>
    internal static unsafe CSleeveModel* MoveSleevesBackward(CSleeveModel* _First, CSleeveModel* _Last, CSleeveModel* _Dest)
    {
        CSleeveModel* current;
        CSleeveModel* result;
        int offset;
        // Example: _First 0x1000 and _Last 0x10C0 hold two 96-byte records; with _Dest 0x3000 this
        // gives 0x2F40, the slot paired with _First.
        result = (CSleeveModel*) (((int) _Dest) - (((int) _Last - (int) _First) / 96 * 96));
        current = _Last;
        if (current == _First)
        {
            return result;
        }
        // The offset is taken from _Last, so stepping current down also steps the destination
        // down. On the first pass current is 0x1060, which targets 0x2FA0.
        offset = ((int)_Dest - (int) _Last);
        do
        {
            // Decrementing before the call treats _Last as exclusive, and the loop stops right
            // after it processes _First.
            current = (CSleeveModel*) (((int) current) - 96);
            csz((CSleeveModel*) (offset + ((int) current)), current);
        }
        while (current != _First);
        return result;
    }

    /// <summary>
    /// Calls dko on the QString slot at offset 8 of each 16-byte record in the range. The double at
    /// offset 0 gets no call.
    /// </summary>
    internal static unsafe void DestroyAngulationRange(AngulationText* _First, AngulationText* _Last, std.AngulationTextAllocator* _Al)
    {
        AngulationText* current;
        current = _First;
        if (current == _Last)
        {
            return;
        }
        do
        {
            dko((QString*) (((int) current) + 8));
            current = (AngulationText*) (((int) current) + 0x10);
        }
        while (current != _Last);
    }

    /// <summary>
    /// Gives every record in the range _Val's double, and passes each record's string slot together
    /// with _Val's string slot to dlb.
    /// </summary>
    internal static unsafe void FillAngulationRange(AngulationText* _First, AngulationText* _Last, AngulationText* _Val)
    {
        AngulationText* current;
        AngulationText* text;
        current = _First;
        if (current == _Last)
        {
            return;
        }
        // The source string slot is the same on every pass, so it is computed once, before the
        // loop.
        text = (AngulationText*) (((int) _Val) + 8);
        do
        {
            *(double*) current = *(double*) _Val;
            dlb((QString*) (((int) current) + 8), (QString*) text);
            current = (AngulationText*) (((int) current) + 0x10);
        }
        while (current != _Last);
    }

    /// <summary>
    /// Backward walk over 16-byte records, with the same contract as MoveSleevesBackward: _Dest is
    /// the end of the destination, and the result is _Dest minus the whole-record length.
    /// </summary>
    internal static unsafe AngulationText* MoveAngulationsBackward(AngulationText* _First, AngulationText* _Last, AngulationText* _Dest)
    {
        AngulationText* current;
        AngulationText* text;
        int offset;
        AngulationText* result;
        result = (AngulationText*) (((int) _Dest) - ((((int) _Last - (int) _First) >> 4) * 16));
        current = _Last;
        if (current == _First)
        {
            return result;
        }
        offset = ((int)_Dest - (int) _Last);
        do
        {
            // Stepping down before copying makes the first record handled the one just below
            // _Last.
            current = (AngulationText*) (((int) current) - 0x10);
            *(double*) (offset + ((int) current)) = *(double*) current;
            text = (AngulationText*) (((int) current) + 8);
            dlb((QString*) (offset + ((int) text)), (QString*) text);
        }
        while (current != _First);
        return result;
    }

    /// <summary>
    /// Reads the element pointer stored where _It points, with no bounds or container check.
    /// </summary>
    internal static unsafe CSleevePosition* DereferencePositionIterator(CSleevePosition** _It)
    {
        return (CSleevePosition*) *(int*) _It;
    }

    /// <summary>
    /// Returns the tag pointer it was given; the result does not depend on first or last.
    /// </summary>
    internal static unsafe std.random_access_iterator_tag* PositionIteratorCategory(std.random_access_iterator_tag* tag, CSleevePosition** first, CSleevePosition** last)
    {
        return tag;
    }

    /// <summary>
    /// Returns a default tag value, whatever first and last hold.
    /// </summary>
    internal static unsafe std._Nonscalar_ptr_iterator_tag PositionIteratorTag(CSleevePosition** first, CSleevePosition** last)
    {
        std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
        return tag;
    }

    /// <summary>
    /// Returns a default tag value for sleeve pointer ranges, independent of the arguments.
    /// </summary>
    internal static unsafe std._Nonscalar_ptr_iterator_tag SleeveIteratorTag(CSleeveModel** first, CSleeveModel** last)
    {
        std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
        return tag;
    }

    /// <summary>
    /// Reads the abutment pointer stored where _It points.
    /// </summary>
    internal static unsafe CAbutmentModel* DereferenceAbutmentIterator(CAbutmentModel** _It)
    {
        return (CAbutmentModel*) *(int*) _It;
    }

    /// <summary>
    /// Returns the given tag pointer unchanged.
    /// </summary>
    internal static unsafe std.random_access_iterator_tag* AbutmentIteratorCategory(std.random_access_iterator_tag* tag, CAbutmentModel** first, CAbutmentModel** last)
    {
        return tag;
    }

    /// <summary>
    /// Returns a default tag value for abutment pointer ranges.
    /// </summary>
    internal static unsafe std._Nonscalar_ptr_iterator_tag AbutmentIteratorTag(CAbutmentModel** first, CAbutmentModel** last)
    {
        std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
        return tag;
    }

    /// <summary>
    /// Computes the same result and makes the same ctq calls as RelocateAbutmentRange for the same
    /// three pointers; the tag parameters do not enter the arithmetic.
    /// </summary>
    internal static unsafe CAbutmentModel* RelocateAbutmentRangeTagged(CAbutmentModel* _First, CAbutmentModel* _Last, CAbutmentModel* _Dest, std.random_access_iterator_tag iteratorCategory, std._Nonscalar_ptr_iterator_tag pointerCategory, std._Range_checked_iterator_tag checkedCategory)
    {
        CAbutmentModel* current;
        int offset;
        CAbutmentModel* result;
        result = (CAbutmentModel*) ((((int) _Last - (int) _First) / 120 * 120) + ((int) _Dest));
        current = _First;
        if (current == _Last)
        {
            return result;
        }
        offset = ((int) _Dest - (int) _First);
        do
        {
            ctq((CAbutmentModel*) (offset + ((int) current)), current);
            current = (CAbutmentModel*) (((int) current) + 120);
        }
        while (current != _Last);
        return result;
    }

    /// <summary>
    /// Reads the angulation pointer stored where _It points.
    /// </summary>
    internal static unsafe AngulationText* DereferenceAngulationIterator(AngulationText** _It)
    {
        return (AngulationText*) *(int*) _It;
    }

    /// <summary>
    /// Returns the given tag pointer unchanged.
    /// </summary>
    internal static unsafe std.random_access_iterator_tag* AngulationIteratorCategory(std.random_access_iterator_tag* tag, AngulationText** first, AngulationText** last)
    {
        return tag;
    }

    /// <summary>
    /// Returns a default tag value for angulation pointer ranges.
    /// </summary>
    internal static unsafe std._Nonscalar_ptr_iterator_tag AngulationIteratorTag(AngulationText** first, AngulationText** last)
    {
        std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
        return tag;
    }

    /// <summary>
    /// Same walk and result as RelocateAngulationRange; the tags play no part in the computation.
    /// </summary>
    internal static unsafe AngulationText* RelocateAngulationRangeTagged(AngulationText* _First, AngulationText* _Last, AngulationText* _Dest, std.random_access_iterator_tag iteratorCategory, std._Nonscalar_ptr_iterator_tag pointerCategory, std._Range_checked_iterator_tag checkedCategory)
    {
        AngulationText* current;
        AngulationText* result;
        int offset;
        AngulationText* text;
        result = (AngulationText*) (((((int) _Last - (int) _First) >> 4) * 16) + ((int) _Dest));
        current = _First;
        if (current == _Last)
        {
            return result;
        }
        offset = ((int) _Dest - (int) _First);
        do
        {
            *(double*) (offset + ((int) current)) = *(double*) current;
            text = (AngulationText*) (((int) current) + 8);
            dlb((QString*) (offset + ((int) text)), (QString*) text);
            current = (AngulationText*) (((int) current) + 0x10);
        }
        while (current != _Last);
        return result;
    }

    /// <summary>
    /// Reads the sleeve pointer stored where _It points.
    /// </summary>
    internal static unsafe CSleeveModel* DereferenceSleeveIterator(CSleeveModel** _It)
    {
        return (CSleeveModel*) *(int*) _It;
    }

    /// <summary>
    /// Same calls as FillSleeveRange, but it advances _First itself. The pointer parameter is a
    /// copy, so the caller's pointer does not move.
    /// </summary>
    internal static unsafe void FillSleeveRangeUnchecked(CSleeveModel* _First, CSleeveModel* _Last, CSleeveModel* _Val)
    {
        if (_First == _Last)
        {
            return;
        }
        do
        {
            csz(_First, _Val);
            _First = (CSleeveModel*) (((int) _First) + 0x60);
        }
        while (_First != _Last);
    }

    /// <summary>
    /// Returns the given tag pointer unchanged.
    /// </summary>
    internal static unsafe std.random_access_iterator_tag* SleeveIteratorCategory(std.random_access_iterator_tag* tag, CSleeveModel** first, CSleeveModel** last)
    {
        return tag;
    }

    /// <summary>
    /// Returns a default move tag whatever the iterator holds.
    /// </summary>
    internal static unsafe std._Undefined_move_tag SleeveMoveTag(CSleeveModel** iterator)
    {
        std._Undefined_move_tag tag = default(std._Undefined_move_tag);
        return tag;
    }

    /// <summary>
    /// Same backward walk and returned start address as MoveSleevesBackward; the three tags do not
    /// change the computation.
    /// </summary>
    internal static unsafe CSleeveModel* MoveSleevesBackwardTagged(CSleeveModel* _First, CSleeveModel* _Last, CSleeveModel* _Dest, std.random_access_iterator_tag _First_dest_cat, std._Undefined_move_tag moveCategory, std._Range_checked_iterator_tag checkedCategory)
    {
        CSleeveModel* current;
        CSleeveModel* result;
        int offset;
        result = (CSleeveModel*) (((int) _Dest) - (((int) _Last - (int) _First) / 96 * 96));
        current = _Last;
        if (current == _First)
        {
            return result;
        }
        offset = ((int)_Dest - (int) _Last);
        do
        {
            current = (CSleeveModel*) (((int) current) - 96);
            csz((CSleeveModel*) (offset + ((int) current)), current);
        }
        while (current != _First);
        return result;
    }

    /// <summary>
    /// Calls dko on each record's string slot, like DestroyAngulationRange, and advances the
    /// parameter copy instead of a local.
    /// </summary>
    internal static unsafe void DestroyAngulationRangeTagged(AngulationText* _First, AngulationText* _Last, std.AngulationTextAllocator* _Al, std._Nonscalar_ptr_iterator_tag pointerCategory)
    {
        if (_First == _Last)
        {
            return;
        }
        do
        {
            dko((QString*) (((int) _First) + 8));
            _First = (AngulationText*) (((int) _First) + 0x10);
        }
        while (_First != _Last);
    }

    /// <summary>
    /// Same effect as FillAngulationRange: each record gets _Val's double, and its string slot goes
    /// to dlb paired with _Val's.
    /// </summary>
    internal static unsafe void FillAngulationRangeTagged(AngulationText* _First, AngulationText* _Last, AngulationText* _Val)
    {
        AngulationText* text;
        if (_First == _Last)
        {
            return;
        }
        text = (AngulationText*) (((int) _Val) + 8);
        do
        {
            *(double*) _First = *(double*) _Val;
            dlb((QString*) (((int) _First) + 8), (QString*) text);
            _First = (AngulationText*) (((int) _First) + 0x10);
        }
        while (_First != _Last);
    }

    /// <summary>
    /// Returns a default move tag whatever the iterator holds.
    /// </summary>
    internal static unsafe std._Undefined_move_tag AngulationMoveTag(AngulationText** iterator)
    {
        std._Undefined_move_tag tag = default(std._Undefined_move_tag);
        return tag;
    }

    /// <summary>
    /// Backward angulation walk, identical in effect and result to MoveAngulationsBackward.
    /// </summary>
    internal static unsafe AngulationText* MoveAngulationsBackwardTagged(AngulationText* _First, AngulationText* _Last, AngulationText* _Dest, std.random_access_iterator_tag _First_dest_cat, std._Undefined_move_tag moveCategory, std._Range_checked_iterator_tag checkedCategory)
    {
        AngulationText* current;
        AngulationText* text;
        int offset;
        AngulationText* result;
        result = (AngulationText*) (((int) _Dest) - ((((int) _Last - (int) _First) >> 4) * 16));
        current = _Last;
        if (current == _First)
        {
            return result;
        }
        offset = ((int)_Dest - (int) _Last);
        do
        {
            current = (AngulationText*) (((int) current) - 0x10);
            *(double*) (offset + ((int) current)) = *(double*) current;
            text = (AngulationText*) (((int) current) + 8);
            dlb((QString*) (offset + ((int) text)), (QString*) text);
        }
        while (current != _First);
        return result;
    }

    /// <summary>
    /// Copies one 16-byte record: the double directly and the string slot through dlb. It returns
    /// target so that calls can be chained.
    /// </summary>
    internal static unsafe AngulationText* CopyAngulation(AngulationText* target, AngulationText* source)
    {
        *(double*) target = *(double*) source;
        dlb((QString*) (((int) target) + 8), (QString*) (((int) source) + 8));
        return target;
    }

    /// <summary>
    /// Does nothing when _Ptr is null. Otherwise it runs csy on _Ptr and _Val. The constructed flag
    /// is set only after csy returns, so the finally block calls the two-argument delete only when
    /// csy threw, and the exception still propagates to the caller.
    /// </summary>
    internal static unsafe void ConstructSleeveAt(std.SleeveModelAllocator* allocator, CSleeveModel* _Ptr, CSleeveModel* _Val)
    {
        bool constructed;
        if (_Ptr == null)
        {
            return;
        }
        constructed = false;
        try
        {
            csy(_Ptr, _Val);
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*) _Ptr, (void*) _Ptr);
            }
        }
    }

    /// <summary>
    /// Same guarded pattern for an angulation record. The double is written before dkn runs, so if
    /// dkn throws, offset 0 already holds _Val's double when delete is called.
    /// </summary>
    internal static unsafe void ConstructAngulationAt(std.AngulationTextAllocator* allocator, AngulationText* _Ptr, AngulationText* _Val)
    {
        bool constructed;
        if (_Ptr == null)
        {
            return;
        }
        constructed = false;
        try
        {
            *(double*) _Ptr = *(double*) _Val;
            dkn((QString*) (((int) _Ptr) + 8), (QString*) (((int) _Val) + 8));
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*) _Ptr, (void*) _Ptr);
            }
        }
    }

    /// <summary>
    /// Calls dko on the record's string slot at offset 8 and nothing else.
    /// </summary>
    internal static unsafe void DestroyAngulationAt(std.AngulationTextAllocator* allocator, AngulationText* _Ptr)
    {
        dko((QString*) (((int) _Ptr) + 8));
    }

    /// <summary>
    /// Returns the element pointer at offset 4 without the container checks the comparison helpers
    /// make.
    /// </summary>
    internal static unsafe CSleeveModel* UnwrapSleeveIterator(std.SleeveModelIterator* _It)
    {
        return (CSleeveModel*) *(int*) (((int) _It) + 4);
    }

    /// <summary>
    /// Returns a default tag value, independent of both arguments.
    /// </summary>
    internal static unsafe std._Nonscalar_ptr_iterator_tag SleeveCheckedIteratorTag(std.SleeveModelIterator* iterator, CSleeveModel** pointer)
    {
        std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
        return tag;
    }

    /// <summary>
    /// Returns a position iterator's element pointer at offset 4, unchecked.
    /// </summary>
    internal static unsafe CSleevePosition* UnwrapPositionIterator(std.SleevePositionIterator* _It)
    {
        return (CSleevePosition*) *(int*) (((int) _It) + 4);
    }

    /// <summary>
    /// Returns a default tag value, independent of both arguments.
    /// </summary>
    internal static unsafe std._Nonscalar_ptr_iterator_tag PositionCheckedIteratorTag(std.SleevePositionIterator* iterator, CSleevePosition** pointer)
    {
        std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
        return tag;
    }

    /// <summary>
    /// Reads the pointer stored where _It points; the tag only selects this overload.
    /// </summary>
    internal static unsafe CSleevePosition* DereferencePositionIteratorChecked(CSleevePosition** _It, std._Unchanged_checked_iterator_base_type_tag baseTypeTag)
    {
        return (CSleevePosition*) *(int*) _It;
    }

    /// <summary>
    /// Forward copy of 32-byte position records. It returns _Dest advanced past the last record
    /// written, or _Dest itself for an empty range. For each record it copies the int at offset 8
    /// and the double at 0x10, passes the QString slot at 0x18 to dlb, and copies the byte at 0x1C.
    /// Bytes 0 to 7 of each destination are not written here.
    /// </summary>
    internal static unsafe CSleevePosition* CopyPositionsForward(CSleevePosition* _First, CSleevePosition* _Last, CSleevePosition* _Dest, std.forward_iterator_tag iteratorCategory, std._Nonscalar_ptr_iterator_tag pointerCategory, std._Range_checked_iterator_tag checkedCategory)
    {
        if (_First == _Last)
        {
            return _Dest;
        }
        do
        {
            *(int*) (((int) _Dest) + 8) = *(int*) (((int) _First) + 8);
            *(double*) (((int) _Dest) + 0x10) = *(double*) (((int) _First) + 0x10);
            dlb((QString*) (((int) _Dest) + 0x18), (QString*) (((int) _First) + 0x18));
            *(byte*) (((int) _Dest) + 0x1c) = *(byte*) (((int) _First) + 0x1c);
            // The destination and source advance together, so the output keeps the same record
            // order as the input.
            _Dest = (CSleevePosition*) (((int) _Dest) + 0x20);
            _First = (CSleevePosition*) (((int) _First) + 0x20);
        }
        while (_First != _Last);
        return _Dest;
    }

    /// <summary>
    /// Returns an abutment iterator's element pointer at offset 4, unchecked.
    /// </summary>
    internal static unsafe CAbutmentModel* UnwrapAbutmentIterator(std.AbutmentModelIterator* _It)
    {
        return (CAbutmentModel*) *(int*) (((int) _It) + 4);
    }

    /// <summary>
    /// Returns a default tag value, independent of both arguments.
    /// </summary>
    internal static unsafe std._Nonscalar_ptr_iterator_tag AbutmentCheckedIteratorTag(std.AbutmentModelIterator* iterator, CAbutmentModel** pointer)
    {
        std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
        return tag;
    }

    /// <summary>
    /// Returns an angulation iterator's element pointer at offset 4, unchecked.
    /// </summary>
    internal static unsafe AngulationText* UnwrapAngulationIterator(std.AngulationTextIterator* _It)
    {
        return (AngulationText*) *(int*) (((int) _It) + 4);
    }

    /// <summary>
    /// Returns a default tag value, independent of both arguments.
    /// </summary>
    internal static unsafe std._Nonscalar_ptr_iterator_tag AngulationCheckedIteratorTag(std.AngulationTextIterator* iterator, AngulationText** pointer)
    {
        std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
        return tag;
    }

    /// <summary>
    /// Reads the abutment pointer stored where _It points.
    /// </summary>
    internal static unsafe CAbutmentModel* DereferenceAbutmentIteratorChecked(CAbutmentModel** _It, std._Unchanged_checked_iterator_base_type_tag baseTypeTag)
    {
        return (CAbutmentModel*) *(int*) _It;
    }

    /// <summary>
    /// Forward walk over 120-byte records, passing each destination and source pair to ctq. It
    /// returns the destination address just past the last record.
    /// </summary>
    internal static unsafe CAbutmentModel* CopyAbutmentsForward(CAbutmentModel* _First, CAbutmentModel* _Last, CAbutmentModel* _Dest, std.forward_iterator_tag iteratorCategory, std._Nonscalar_ptr_iterator_tag pointerCategory, std._Range_checked_iterator_tag checkedCategory)
    {
        if (_First == _Last)
        {
            return _Dest;
        }
        do
        {
            ctq(_Dest, _First);
            _Dest = (CAbutmentModel*) (((int) _Dest) + 120);
            _First = (CAbutmentModel*) (((int) _First) + 120);
        }
        while (_First != _Last);
        return _Dest;
    }

    /// <summary>
    /// Reads the angulation pointer stored where _It points.
    /// </summary>
    internal static unsafe AngulationText* DereferenceAngulationIteratorChecked(AngulationText** _It, std._Unchanged_checked_iterator_base_type_tag baseTypeTag)
    {
        return (AngulationText*) *(int*) _It;
    }

    /// <summary>
    /// Forward copy of 16-byte records: the double directly and the string slot through dlb. It
    /// returns the end of the destination.
    /// </summary>
    internal static unsafe AngulationText* CopyAngulationsForward(AngulationText* _First, AngulationText* _Last, AngulationText* _Dest, std.forward_iterator_tag iteratorCategory, std._Nonscalar_ptr_iterator_tag pointerCategory, std._Range_checked_iterator_tag checkedCategory)
    {
        if (_First == _Last)
        {
            return _Dest;
        }
        do
        {
            *(double*) _Dest = *(double*) _First;
            dlb((QString*) (((int) _Dest) + 8), (QString*) (((int) _First) + 8));
            _Dest = (AngulationText*) (((int) _Dest) + 0x10);
            _First = (AngulationText*) (((int) _First) + 0x10);
        }
        while (_First != _Last);
        return _Dest;
    }

    /// <summary>
    /// Reads the sleeve pointer stored where _It points.
    /// </summary>
    internal static unsafe CSleeveModel* DereferenceSleeveIteratorChecked(CSleeveModel** _It, std._Unchanged_checked_iterator_base_type_tag baseTypeTag)
    {
        return (CSleeveModel*) *(int*) _It;
    }

    /// <summary>
    /// Same backward walk and result as MoveSleevesBackward, whatever the tags passed.
    /// </summary>
    internal static unsafe CSleeveModel* MoveSleevesBackwardUnchecked(CSleeveModel* _First, CSleeveModel* _Last, CSleeveModel* _Dest, std.random_access_iterator_tag iteratorCategory, std._Nonscalar_ptr_iterator_tag pointerCategory, std._Range_checked_iterator_tag checkedCategory)
    {
        CSleeveModel* current;
        CSleeveModel* result;
        int offset;
        result = (CSleeveModel*) (((int) _Dest) - (((int) _Last - (int) _First) / 96 * 96));
        current = _Last;
        if (current == _First)
        {
            return result;
        }
        offset = ((int)_Dest - (int) _Last);
        do
        {
            current = (CSleeveModel*) (((int) current) - 96);
            csz((CSleeveModel*) (offset + ((int) current)), current);
        }
        while (current != _First);
        return result;
    }

    /// <summary>
    /// Same backward walk and result as MoveAngulationsBackward, whatever the tags passed.
    /// </summary>
    internal static unsafe AngulationText* MoveAngulationsBackwardUnchecked(AngulationText* _First, AngulationText* _Last, AngulationText* _Dest, std.random_access_iterator_tag iteratorCategory, std._Nonscalar_ptr_iterator_tag pointerCategory, std._Range_checked_iterator_tag checkedCategory)
    {
        AngulationText* current;
        AngulationText* text;
        int offset;
        AngulationText* result;
        result = (AngulationText*) (((int) _Dest) - ((((int) _Last - (int) _First) >> 4) * 16));
        current = _Last;
        if (current == _First)
        {
            return result;
        }
        offset = ((int)_Dest - (int) _Last);
        do
        {
            current = (AngulationText*) (((int) current) - 0x10);
            *(double*) (offset + ((int) current)) = *(double*) current;
            text = (AngulationText*) (((int) current) + 8);
            dlb((QString*) (offset + ((int) text)), (QString*) text);
        }
        while (current != _First);
        return result;
    }

    /// <summary>
    /// Guarded csy call like ConstructSleeveAt, without an allocator argument. A null _Ptr returns
    /// at once, and the delete in the finally block runs only if csy throws.
    /// </summary>
    internal static unsafe void ConstructSleeve(CSleeveModel* _Ptr, CSleeveModel* _Val)
    {
        bool constructed;
        if (_Ptr == null)
        {
            return;
        }
        constructed = false;
        try
        {
            csy(_Ptr, _Val);
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*) _Ptr, (void*) _Ptr);
            }
        }
    }

    /// <summary>
    /// Guarded copy like ConstructAngulationAt, without an allocator argument. The double is
    /// written first, then the string slot goes to dkn.
    /// </summary>
    internal static unsafe void ConstructAngulation(AngulationText* _Ptr, AngulationText* _Val)
    {
        bool constructed;
        if (_Ptr == null)
        {
            return;
        }
        constructed = false;
        try
        {
            *(double*) _Ptr = *(double*) _Val;
            dkn((QString*) (((int) _Ptr) + 8), (QString*) (((int) _Val) + 8));
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*) _Ptr, (void*) _Ptr);
            }
        }
    }

    /// <summary>
    /// Calls dko on the record's string slot at offset 8.
    /// </summary>
    internal static unsafe void DestroyAngulation(AngulationText* _Ptr)
    {
        dko((QString*) (((int) _Ptr) + 8));
    }

    /// <summary>
    /// Calls dko on the string slot, then frees the record only when bit 0 of flags is set. Flags 0
    /// leaves the memory in place, while 1 or 3 frees it. The original address is returned either
    /// way, so after a free it must not be dereferenced.
    /// </summary>
    internal static unsafe void* DeleteAngulation(AngulationText* text, uint flags)
    {
        dko((QString*) (((int) text) + 8));
        if ((flags & 1) != 0)
        {
            delete((void*) text);
        }
        return text;
    }

    /// <summary>
    /// Hands _Ptr and _Val straight to ddj.
    /// </summary>
    internal static unsafe void AssignPosition(std.SleevePositionAllocator* allocator, CSleevePosition* _Ptr, CSleevePosition* _Val)
    {
        ddj(_Ptr, _Val);
    }

    /// <summary>
    /// Guarded ctp call. A null _Ptr returns at once, and the two-argument delete runs only if ctp
    /// throws before the flag is set.
    /// </summary>
    internal static unsafe void ConstructAbutmentAt(std.AbutmentModelAllocator* allocator, CAbutmentModel* _Ptr, CAbutmentModel* _Val)
    {
        bool constructed;
        if (_Ptr == null)
        {
            return;
        }
        constructed = false;
        try
        {
            ctp(_Ptr, _Val);
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*) _Ptr, (void*) _Ptr);
            }
        }
    }

    /// <summary>
    /// Returns the element pointer at offset 4; the tag only picks this overload, and no container
    /// check is made.
    /// </summary>
    internal static unsafe CSleeveModel* UnwrapSleeveIteratorChecked(std.SleeveModelIterator* _It, std._Different_checked_iterator_base_type_tag baseTypeTag)
    {
        return (CSleeveModel*) *(int*) (((int) _It) + 4);
    }

    /// <summary>
    /// Returns a position iterator's element pointer at offset 4.
    /// </summary>
    internal static unsafe CSleevePosition* UnwrapPositionIteratorChecked(std.SleevePositionIterator* _It, std._Different_checked_iterator_base_type_tag baseTypeTag)
    {
        return (CSleevePosition*) *(int*) (((int) _It) + 4);
    }

    /// <summary>
    /// Returns an abutment iterator's element pointer at offset 4.
    /// </summary>
    internal static unsafe CAbutmentModel* UnwrapAbutmentIteratorChecked(std.AbutmentModelIterator* _It, std._Different_checked_iterator_base_type_tag baseTypeTag)
    {
        return (CAbutmentModel*) *(int*) (((int) _It) + 4);
    }

    /// <summary>
    /// Returns an angulation iterator's element pointer at offset 4.
    /// </summary>
    internal static unsafe AngulationText* UnwrapAngulationIteratorChecked(std.AngulationTextIterator* _It, std._Different_checked_iterator_base_type_tag baseTypeTag)
    {
        return (AngulationText*) *(int*) (((int) _It) + 4);
    }

    /// <summary>
    /// Copies backward by stepping both _Last and _Dest down 96 bytes before each csz call. _Dest
    /// is therefore the end of the destination, and the returned pointer is its start. Example: two
    /// records with _Dest 0x3000 return 0x2F40, the same address MoveSleevesBackward computes up
    /// front.
    /// </summary>
    internal static unsafe CSleeveModel* CopySleevesBackward(CSleeveModel* _First, CSleeveModel* _Last, CSleeveModel* _Dest, std.forward_iterator_tag iteratorCategory, std._Nonscalar_ptr_iterator_tag pointerCategory, std._Range_checked_iterator_tag checkedCategory)
    {
        if (_First == _Last)
        {
            return _Dest;
        }
        do
        {
            _Last = (CSleeveModel*) (((int) _Last) - 96);
            _Dest = (CSleeveModel*) (((int) _Dest) - 96);
            csz(_Dest, _Last);
        }
        while (_Last != _First);
        return _Dest;
    }

    /// <summary>
    /// The 16-byte version of CopySleevesBackward. It copies the double directly and passes the
    /// string slot to dlb, and it returns the lowest destination address written.
    /// </summary>
    internal static unsafe AngulationText* CopyAngulationsBackward(AngulationText* _First, AngulationText* _Last, AngulationText* _Dest, std.forward_iterator_tag iteratorCategory, std._Nonscalar_ptr_iterator_tag pointerCategory, std._Range_checked_iterator_tag checkedCategory)
    {
        if (_First == _Last)
        {
            return _Dest;
        }
        do
        {
            _Last = (AngulationText*) (((int) _Last) - 0x10);
            _Dest = (AngulationText*) (((int) _Dest) - 0x10);
            *(double*) _Dest = *(double*) _Last;
            dlb((QString*) (((int) _Dest) + 8), (QString*) (((int) _Last) + 8));
        }
        while (_Last != _First);
        return _Dest;
    }

    /// <summary>
    /// Guarded ctp call like ConstructAbutmentAt, without an allocator argument.
    /// </summary>
    internal static unsafe void ConstructAbutment(CAbutmentModel* _Ptr, CAbutmentModel* _Val)
    {
        bool constructed;
        if (_Ptr == null)
        {
            return;
        }
        constructed = false;
        try
        {
            ctp(_Ptr, _Val);
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*) _Ptr, (void*) _Ptr);
            }
        }
    }

    /// <summary>
    /// Returns the element pointer at offset 4 without validation.
    /// </summary>
    internal static unsafe CSleeveModel* GetSleevePointerFromIterator(std.SleeveModelIterator* iterator)
    {
        return (CSleeveModel*) *(int*) (((int) iterator) + 4);
    }

    /// <summary>
    /// Returns a position iterator's element pointer at offset 4.
    /// </summary>
    internal static unsafe CSleevePosition* GetPositionPointerFromIterator(std.SleevePositionIterator* iterator)
    {
        return (CSleevePosition*) *(int*) (((int) iterator) + 4);
    }

    /// <summary>
    /// Returns an abutment iterator's element pointer at offset 4.
    /// </summary>
    internal static unsafe CAbutmentModel* GetAbutmentPointerFromIterator(std.AbutmentModelIterator* iterator)
    {
        return (CAbutmentModel*) *(int*) (((int) iterator) + 4);
    }

    /// <summary>
    /// Returns an angulation iterator's element pointer at offset 4.
    /// </summary>
    internal static unsafe AngulationText* GetAngulationPointerFromIterator(std.AngulationTextIterator* iterator)
    {
        return (AngulationText*) *(int*) (((int) iterator) + 4);
    }

    /// <summary>
    /// Passes the five QString slots at offsets 4, 8, 12, 16 and 20, in that order, from source to
    /// target through dlb. The word at offset 0 is not touched. It returns target so the call can
    /// be chained.
    /// </summary>
    internal static unsafe CHiPlanPlan* CopyPlanFields(CHiPlanPlan* target, CHiPlanPlan* source)
    {
        dlb((QString*) (((int) target) + 4), (QString*) (((int) source) + 4));
        dlb((QString*) (((int) target) + 8), (QString*) (((int) source) + 8));
        dlb((QString*) (((int) target) + 12), (QString*) (((int) source) + 12));
        dlb((QString*) (((int) target) + 16), (QString*) (((int) source) + 16));
        dlb((QString*) (((int) target) + 20), (QString*) (((int) source) + 20));
        return target;
    }

    /// <summary>
    /// Runs dpm on the plan, then frees it only when bit 0 of flags is set. The plan address is
    /// returned in both cases.
    /// </summary>
    internal static unsafe void* DeletePlan(CHiPlanPlan* plan, uint flags)
    {
        dpm(plan);
        if ((flags & 1) != 0)
        {
            delete((void*) plan);
        }
        return plan;
    }

    /// <summary>
    /// Runs ded on the project, then frees it only when bit 0 of flags is set. The project address
    /// is returned in both cases.
    /// </summary>
    internal static unsafe void* DeleteProject(CHiPlanProject* project, uint flags)
    {
        ded(project);
        if ((flags & 1) != 0)
        {
            delete((void*) project);
        }
        return project;
    }

    /// <summary>
    /// Project string slots used in this file: name at offset 4, ID at 8, data source at 20 and
    /// title at 40. Each setter passes its slot and the argument to dlb.
    /// </summary>
    internal static unsafe void SetProjectName(CHiPlanProject* project, QString* szName)
    {
        dlb((QString*) (((int) project) + 4), szName);
    }

    /// <summary>
    /// Passes the ID slot at offset 8 and szID to dlb.
    /// </summary>
    internal static unsafe void SetProjectId(CHiPlanProject* project, QString* szID)
    {
        dlb((QString*) (((int) project) + 8), szID);
    }

    /// <summary>
    /// Returns the address of the map root embedded in the project at offset 0x20, so callers work
    /// on the project's own root. GetActivePlan, by contrast, reads the pointer stored at 0x24.
    /// </summary>
    internal static unsafe MapRoot* GetPlanCollection(CHiPlanProject* project)
    {
        return (MapRoot*) (((int) project) + 0x20);
    }

    /// <summary>
    /// Reads the plan pointer held in the project's word at 0x24; no null check is made here.
    /// </summary>
    internal static unsafe CHiPlanPlan* GetActivePlan(CHiPlanProject* project)
    {
        return (CHiPlanPlan*) *(int*) (((int) project) + 0x24);
    }

    /// <summary>
    /// Settles a plan-name clash using a choice kept in the project at offset 0x1C, where -1 means
    /// no choice is remembered. In that case a HiPlanImportDialog built from ctk(szPlanName) is
    /// shown, and only an OK result makes the method act and return true. Choice 1 calls dfc,
    /// choice 2 calls dep, and any other choice calls neither. A remembered 1 or 2 calls the same
    /// routine without a dialog and returns false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ResolvePlanNameConflict(CHiPlanProject* project, QString* szPlanName, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bSameID, QString* szPlanIDWithSameName, CHiPlanPlan* plan)
    {
        int choice;
        HiPlanImportDialog dialog;
        int savedChoice;
        bool flag;
        flag = false;
        savedChoice = *(int*) (((int) project) + 0x1c);
        // Example: with 2 stored, a call goes straight to dep and returns false. With -1 stored,
        // if the user picks 1 and asks to remember it, dfc runs, 1 is stored, and later calls skip
        // the dialog.
        if (savedChoice == -1)
        {
            dialog = new HiPlanImportDialog(ctk(szPlanName));
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                choice = dialog.GetChoice();
                if (choice == 1)
                {
                    dfc(project, bSameID, szPlanIDWithSameName, plan);
                }
                else if (choice == 2)
                {
                    dep(project, bSameID, szPlanIDWithSameName, plan);
                }
                // The choice is stored after the action, and even when it is neither 1 nor 2; such
                // a stored value makes later calls take no branch at all.
                if (dialog.RememberChoice())
                {
                    *(int*) (((int) project) + 0x1c) = choice;
                }
                // Cancel, or any result other than OK, leaves flag false and the stored choice at
                // -1.
                flag = true;
            }
        }
        else if (savedChoice == 1)
        {
            dfc(project, bSameID, szPlanIDWithSameName, plan);
        }
        else if (savedChoice == 2)
        {
            dep(project, bSameID, szPlanIDWithSameName, plan);
        }
        return flag;
    }

    /// <summary>
    /// Passes the data-source slot at offset 20 and szDataSource to dlb.
    /// </summary>
    internal static unsafe void SetDataSource(CHiPlanProject* project, QString* szDataSource)
    {
        dlb((QString*) (((int) project) + 20), szDataSource);
    }

    /// <summary>
    /// Passes the title slot at offset 40 and szName to dlb.
    /// </summary>
    internal static unsafe void SetProjectTitle(CHiPlanProject* project, QString* szName)
    {
        dlb((QString*) (((int) project) + 40), szName);
    }

    internal static unsafe MapRoot* InitializePlanList(MapRoot* list)
    {
        MapNode* node;
        MapNode* head;
        bool constructed;
        node = (MapNode*) @new((uint) 16);
        constructed = false;
        try
        {
            if (node != null)
            {
                head = dgt(node);
            }
            else
            {
                head = null;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*) node);
            }
        }
        *(int*) list = (int) head;
        return list;
    }

    /// <summary>
    /// Copies other's head pointer into list, so both roots refer to the same head. It then passes
    /// the head address plus 4 to dnz.
    /// </summary>
    [SpecialName]
    internal static unsafe MapRoot* CopyPlanList(MapRoot* list, MapRoot* other)
    {
        int num;
        num = *(int*) other;
        *(int*) list = num;
        dnz((int) (num + 4));
        return list;
    }

    /// <summary>
    /// A PlanIterator is one word holding a node pointer; clearing it sets that word to zero.
    /// </summary>
    internal static unsafe PlanIterator* ClearIterator(PlanIterator* iterator)
    {
        *(int*) iterator = 0;
        return iterator;
    }

    /// <summary>
    /// Copies the single node word, so both iterators refer to the same node.
    /// </summary>
    [SpecialName]
    internal static unsafe PlanIterator* CopyIterator(PlanIterator* iterator, PlanIterator* it)
    {
        *(int*) iterator = *(int*) it;
        return iterator;
    }

    /// <summary>
    /// Compares the single node words. Unlike the two-word iterators, there is no container check.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IteratorsNotEqual(PlanIterator* iterator, PlanIterator* it)
    {
        uint num;
        int num2;
        if (*(int*) iterator == *(int*) it)
        {
            num2 = 0;
        }
        else
        {
            num2 = 1;
        }
        num = (uint) num2;
        return (num != 0);
    }

    /// <summary>
    /// The plan value sits 12 bytes into a node, so a node at 0x5000 yields 0x500C. An iterator
    /// whose word is zero yields address 12.
    /// </summary>
    internal static unsafe CHiPlanPlan* GetIteratorValueAddress(PlanIterator* iterator)
    {
        return (CHiPlanPlan*) (*(int*) iterator + 12);
    }

    /// <summary>
    /// Same pattern as InitializePlanList, with a 12-byte node and dgy. A null allocation stores
    /// null, and a throw from dgy frees the node before propagating.
    /// </summary>
    internal static unsafe EntryBucket* InitializeHeadNode(EntryBucket* bucket)
    {
        EntryBucketNode* node;
        EntryBucketNode* head;
        bool constructed;
        node = (EntryBucketNode*) @new((uint) 12);
        constructed = false;
        try
        {
            if (node != null)
            {
                head = dgy(node);
            }
            else
            {
                head = null;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*) node);
            }
        }
        *(int*) bucket = (int) head;
        return bucket;
    }

    /// <summary>
    /// Frees the head node only when doa, given the head word, returns true. The node then goes
    /// through dgi before delete. The bucket word is left as it was, so it still holds the old
    /// address afterwards.
    /// </summary>
    internal static unsafe void ReleaseHeadNode(EntryBucket* bucket)
    {
        EntryBucketNode* node;
        if (!doa(*(int*) bucket))
        {
            return;
        }
        node = (EntryBucketNode*) *(int*) bucket;
        if (node != null)
        {
            dgi(node);
            delete((void*) node);
        }
    }

    /// <summary>
    /// Runs dgi on the node, then frees it only when bit 0 of flags is set. The node address is
    /// returned in both cases.
    /// </summary>
    internal static unsafe void* DeleteNode(EntryBucketNode* node, uint flags)
    {
        dgi(node);
        if ((flags & 1) != 0)
        {
            delete((void*) node);
        }
        return node;
    }

    /// <summary>
    /// Stores p as the iterator's single node word and returns the iterator.
    /// </summary>
    internal static unsafe PlanIterator* BindIterator(PlanIterator* iterator, PlanNode* p)
    {
        *(int*) iterator = (int) p;
        return iterator;
    }

    /// <summary>
    /// Passes the bucket's head word, entry and key to dha, then returns the caller's entry pointer
    /// unchanged.
    /// </summary>
    internal static unsafe EntryRecord* InsertWithKey(EntryBucket* bucket, EntryRecord* entry, QString* key)
    {
        dha(*(int*) bucket, entry, key);
        return entry;
    }

    /// <summary>
    /// Compares only the first words of the two records.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool AreEntriesNotEqual(EntryRecord* entry, EntryRecord* it)
    {
        uint num;
        int num2;
        if (*(int*) entry == *(int*) it)
        {
            num2 = 0;
        }
        else
        {
            num2 = 1;
        }
        num = (uint) num2;
        return (num != 0);
    }

    /// <summary>
    /// Calls dko on the QString slot at offset 20, then frees the record only when bit 0 of flags
    /// is set. The address is returned either way.
    /// </summary>
    internal static unsafe void* DeleteEntry(EntryRecordData* data, uint flags)
    {
        dko((QString*) (((int) data) + 20));
        if ((flags & 1) != 0)
        {
            delete((void*) data);
        }
        return data;
    }
}
