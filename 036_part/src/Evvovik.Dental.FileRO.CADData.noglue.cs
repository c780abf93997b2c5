/*
 * Answers class-membership queries for a family of object types and lists their class ids, keeps a
 * Version object reachable from unmanaged memory through a GCHandle, and works on raw
 * three-component points and growable arrays by byte offset. Each IsInstanceOf tests a fixed list
 * of ids and falls back to dus on the CJObjectBase view, and the matching AppendClassIds passes
 * the same ids to dvb before calling dut. The array helpers read a start address at offset 4 and
 * an end address at offset 8, and Init and Release also reset a third word at offset 12. The
 * element size comes from the divisor: 12 bytes for arrays of three-float points, 4 bytes for the
 * others. ComputeBounds ties these together, walking the vertex array stored inside a mapper to
 * fill its min and max corners.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module1
{
    // Class hierarchy helpers

    internal static unsafe void AppendClassIds(en* instance, ci* rContainer)
    {
        // Own ids are passed to dvb first, then dut adds whatever the CJObjectBase level
        // contributes, so the container holds this type's ids ahead of the base ones.
        dvb(rContainer, byl());
        dvb(rContainer, bij());
        dut((CJObjectBase*)instance, rContainer);
    }

    /// <summary>
    /// Matches when classId is one of the four ids that AppendClassIds(eo) lists. Because ||
    /// short-circuits, dus is reached only when none of them match. Keep this list identical to the
    /// one in AppendClassIds(eo).
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsInstanceOf(eo* instance, uint classId)
    {
        return classId == bsm()
            || classId == bym()
            || classId == byq()
            || classId == bij()
            || dus((CJObjectBase*)instance, classId);
    }

    /// <summary>
    /// Appends the same four ids that IsInstanceOf(eo) tests, in the same order, and then the base
    /// ids through dut.
    /// </summary>
    internal static unsafe void AppendClassIds(eo* instance, ci* rContainer)
    {
        dvb(rContainer, bsm());
        dvb(rContainer, bym());
        dvb(rContainer, byq());
        dvb(rContainer, bij());
        dut((CJObjectBase*)instance, rContainer);
    }

    /// <summary>
    /// Tests the ids of eo without bsm. The eo, ep and ci lists each drop the first id of the one
    /// before, so membership in the shorter lists follows from the longer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsInstanceOf(ep* instance, uint classId)
    {
        return classId == bym()
            || classId == byq()
            || classId == bij()
            || dus((CJObjectBase*)instance, classId);
    }

    internal static unsafe void AppendClassIds(ep* instance, ci* rContainer)
    {
        dvb(rContainer, bym());
        dvb(rContainer, byq());
        dvb(rContainer, bij());
        dut((CJObjectBase*)instance, rContainer);
    }

    /// <summary>
    /// Shortest list in the eo chain: only byq and bij, then the base check through dus.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsInstanceOf(ci* instance, uint classId)
    {
        return classId == byq()
            || classId == bij()
            || dus((CJObjectBase*)instance, classId);
    }

    internal static unsafe void AppendClassIds(ci* instance, ci* rContainer)
    {
        dvb(rContainer, byq());
        dvb(rContainer, bij());
        dut((CJObjectBase*)instance, rContainer);
    }

    /// <summary>
    /// Only btc is tested here. The rest is handled by reinterpreting the pointer as er and reusing
    /// its check, so a change to the er list also changes the answer for eq.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsInstanceOf(eq* instance, uint classId)
    {
        if (classId == btc())
        {
            return true;
        }
        return IsInstanceOf((er*)instance, classId);
    }

    /// <summary>
    /// The ids are written out in full rather than delegated, so this list must stay equal to btc
    /// followed by the er list (byr, byv, byw, bij).
    /// </summary>
    internal static unsafe void AppendClassIds(eq* instance, ci* rContainer)
    {
        dvb(rContainer, btc());
        dvb(rContainer, byr());
        dvb(rContainer, byv());
        dvb(rContainer, byw());
        dvb(rContainer, bij());
        dut((CJObjectBase*)instance, rContainer);
    }

    /// <summary>
    /// Forwards rMsg to dui on the CJObject view with the level raised by one. For example, a call
    /// with level 0 reaches dui with level 1.
    /// </summary>
    internal static unsafe int HandleMessage(eq* instance, CJObjectBase* rMsg, uint uMsgMapLevel)
    {
        return dui((CJObject*)instance, rMsg, uMsgMapLevel + 1u);
    }

    /// <summary>
    /// Head of the er, es and et chain. Each later type drops the first id of the one before it.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsInstanceOf(er* instance, uint classId)
    {
        return classId == byr()
            || classId == byv()
            || classId == byw()
            || classId == bij()
            || dus((CJObjectBase*)instance, classId);
    }

    internal static unsafe void AppendClassIds(er* instance, ci* rContainer)
    {
        dvb(rContainer, byr());
        dvb(rContainer, byv());
        dvb(rContainer, byw());
        dvb(rContainer, bij());
        dut((CJObjectBase*)instance, rContainer);
    }

    /// <summary>
    /// The er list without byr.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsInstanceOf(es* instance, uint classId)
    {
        return classId == byv()
            || classId == byw()
            || classId == bij()
            || dus((CJObjectBase*)instance, classId);
    }

    internal static unsafe void AppendClassIds(es* instance, ci* rContainer)
    {
        dvb(rContainer, byv());
        dvb(rContainer, byw());
        dvb(rContainer, bij());
        dut((CJObjectBase*)instance, rContainer);
    }

    /// <summary>
    /// The es list without byv.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsInstanceOf(et* instance, uint classId)
    {
        return classId == byw()
            || classId == bij()
            || dus((CJObjectBase*)instance, classId);
    }

    internal static unsafe void AppendClassIds(et* instance, ci* rContainer)
    {
        dvb(rContainer, byw());
        dvb(rContainer, bij());
        dut((CJObjectBase*)instance, rContainer);
    }

    /// <summary>
    /// Head of the eu, ev and ew chain, which follows the same drop-the-first-id pattern as the
    /// other chains.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsInstanceOf(eu* instance, uint classId)
    {
        return classId == btw()
            || classId == byx()
            || classId == bzb()
            || classId == bij()
            || dus((CJObjectBase*)instance, classId);
    }

    internal static unsafe void AppendClassIds(eu* instance, ci* rContainer)
    {
        dvb(rContainer, btw());
        dvb(rContainer, byx());
        dvb(rContainer, bzb());
        dvb(rContainer, bij());
        dut((CJObjectBase*)instance, rContainer);
    }

    /// <summary>
    /// The eu list without btw.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsInstanceOf(ev* instance, uint classId)
    {
        return classId == byx()
            || classId == bzb()
            || classId == bij()
            || dus((CJObjectBase*)instance, classId);
    }

    internal static unsafe void AppendClassIds(ev* instance, ci* rContainer)
    {
        dvb(rContainer, byx());
        dvb(rContainer, bzb());
        dvb(rContainer, bij());
        dut((CJObjectBase*)instance, rContainer);
    }

    /// <summary>
    /// The ev list without byx.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsInstanceOf(ew* instance, uint classId)
    {
        return classId == bzb()
            || classId == bij()
            || dus((CJObjectBase*)instance, classId);
    }

    internal static unsafe void AppendClassIds(ew* instance, ci* rContainer)
    {
        dvb(rContainer, bzb());
        dvb(rContainer, bij());
        dut((CJObjectBase*)instance, rContainer);
    }

    /// <summary>
    /// Tests bum locally and passes every other id to the fm check through a pointer
    /// reinterpretation, following the same pattern as eq and er.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsInstanceOf(fl* instance, uint classId)
    {
        if (classId == bum())
        {
            return true;
        }
        return IsInstanceOf((fm*)instance, classId);
    }

    /// <summary>
    /// Must equal bum followed by the fm list (bzc, bzg, bzh, bij) so that listing and testing
    /// agree.
    /// </summary>
    internal static unsafe void AppendClassIds(fl* instance, ci* rContainer)
    {
        dvb(rContainer, bum());
        dvb(rContainer, bzc());
        dvb(rContainer, bzg());
        dvb(rContainer, bzh());
        dvb(rContainer, bij());
        dut((CJObjectBase*)instance, rContainer);
    }

    /// <summary>
    /// Head of the fm, fn and fo chain that fl builds on.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsInstanceOf(fm* instance, uint classId)
    {
        return classId == bzc()
            || classId == bzg()
            || classId == bzh()
            || classId == bij()
            || dus((CJObjectBase*)instance, classId);
    }

    internal static unsafe void AppendClassIds(fm* instance, ci* rContainer)
    {
        dvb(rContainer, bzc());
        dvb(rContainer, bzg());
        dvb(rContainer, bzh());
        dvb(rContainer, bij());
        dut((CJObjectBase*)instance, rContainer);
    }

    /// <summary>
    /// The fm list without bzc. fo below drops bzg as well.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsInstanceOf(fn* instance, uint classId)
    {
        return classId == bzg()
            || classId == bzh()
            || classId == bij()
            || dus((CJObjectBase*)instance, classId);
    }

    internal static unsafe void AppendClassIds(fn* instance, ci* rContainer)
    {
        dvb(rContainer, bzg());
        dvb(rContainer, bzh());
        dvb(rContainer, bij());
        dut((CJObjectBase*)instance, rContainer);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsInstanceOf(fo* instance, uint classId)
    {
        return classId == bzh()
            || classId == bij()
            || dus((CJObjectBase*)instance, classId);
    }

    internal static unsafe void AppendClassIds(fo* instance, ci* rContainer)
    {
        dvb(rContainer, bzh());
        dvb(rContainer, bij());
        dut((CJObjectBase*)instance, rContainer);
    }

    // Managed handle wrapper for the version object

    [DebuggerStepThrough]
    internal static unsafe gn* InitHandle(gn* handle)
    {
        // The handle starts with a null target and is stored as a 32-bit integer in the first word
        // of handle. InitHandle must run before SetVersion or GetVersion can turn that word back
        // into a GCHandle.
        IntPtr pointer = (IntPtr)GCHandle.Alloc((object)null);
        *(int*)handle = pointer.ToInt32();
        return handle;
    }

    [DebuggerStepThrough]
    internal static unsafe void FreeHandle(gn* handle)
    {
        // Frees the GCHandle and writes zero into the slot, so the slot no longer refers to any
        // handle and the Version it held can be collected.
        IntPtr pointer = new IntPtr(*(int*)handle);
        GCHandle gcHandle = (GCHandle)pointer;
        gcHandle.Free();
        *(int*)handle = 0;
    }

    [DebuggerStepThrough]
    internal static unsafe gn* SetVersion(gn* handle, Norvalin.Isa.Domain.Version version)
    {
        // Replaces the handle's target without allocating, so the same slot can be set repeatedly
        // between InitHandle and FreeHandle.
        IntPtr pointer = new IntPtr(*(int*)handle);
        GCHandle gcHandle = (GCHandle)pointer;
        gcHandle.Target = (object)version;
        return handle;
    }

    internal static unsafe Norvalin.Isa.Domain.Version GetVersion(gn* handle)
    {
        // Returns null when SetVersion has not been called since InitHandle, because the handle
        // was allocated with a null target.
        IntPtr pointer = new IntPtr(*(int*)handle);
        GCHandle gcHandle = (GCHandle)pointer;
        return (Norvalin.Isa.Domain.Version)gcHandle.Target;
    }

    // Geometry helpers

    [SpecialName]
    internal static unsafe TordaDex.Geometry.cw* Assign(TordaDex.Geometry.cw* target, TordaDex.Geometry.cw* source)
    {
        // Copies two doubles, i.e. 16 bytes.
        double* to = (double*)target;
        double* from = (double*)source;
        to[0] = from[0];
        to[1] = from[1];
        return target;
    }

    [SpecialName]
    internal static unsafe TordaDex.Geometry.cy* Assign(TordaDex.Geometry.cy* target, TordaDex.Geometry.cy* source)
    {
        // Copies three doubles, i.e. 24 bytes.
        double* to = (double*)target;
        double* from = (double*)source;
        to[0] = from[0];
        to[1] = from[1];
        to[2] = from[2];
        return target;
    }

    internal static unsafe void Destroy(TordaDex.Geometry.hz* point)
    {
    }

    internal static unsafe TordaDex.Geometry.da* ElementAt(std.ib* vector, uint position)
    {
        // The start address is read as an unsigned value, so zero means no storage. Count is (end
        // minus start) / 12, and the invalid-parameter handler runs when storage is missing or
        // position is not below that count.
        uint first = (uint)(*(int*)((byte*)vector + 4));
        if (first == 0u || position >= (uint)((*(int*)((byte*)vector + 8) - (int)first) / 12))
        {
            _invalid_parameter_noinfo();
        }
        // The element address is start + 12 × position. For example, with start 4096 and position
        // 2 it is 4120.
        return (TordaDex.Geometry.da*)((int)(position * 12u) + *(int*)((byte*)vector + 4));
    }

    internal static unsafe TordaDex.Geometry.da* InitPoint(TordaDex.Geometry.da* point)
    {
        // Zeroes the three float coordinates.
        float* coords = (float*)point;
        coords[0] = 0f;
        coords[1] = 0f;
        coords[2] = 0f;
        return point;
    }

    internal static unsafe void Destroy(TordaDex.Geometry.da* point)
    {
    }

    /// <summary>
    /// Copies the three floats from source into the new point.
    /// </summary>
    internal static unsafe TordaDex.Geometry.da* InitPoint(TordaDex.Geometry.da* point, TordaDex.Geometry.ic* source)
    {
        float* coords = (float*)point;
        float* from = (float*)source;
        coords[0] = from[0];
        coords[1] = from[1];
        coords[2] = from[2];
        return point;
    }

    [SpecialName]
    internal static unsafe TordaDex.Geometry.da* InitPoint(TordaDex.Geometry.da* point, TordaDex.Geometry.da* source)
    {
        float* coords = (float*)point;
        float* from = (float*)source;
        coords[0] = from[0];
        coords[1] = from[1];
        coords[2] = from[2];
        return point;
    }

    /// <summary>
    /// The coordinates are zeroed and then overwritten, so the result is just (*tx, *ty, *tz).
    /// </summary>
    internal static unsafe TordaDex.Geometry.da* InitPoint(TordaDex.Geometry.da* point, float* tx, float* ty, float* tz)
    {
        float* coords = (float*)point;
        coords[0] = 0f;
        coords[1] = 0f;
        coords[2] = 0f;
        coords[0] = *tx;
        coords[1] = *ty;
        coords[2] = *tz;
        return point;
    }

    internal static unsafe void Destroy(TordaDex.Geometry.ic* vector)
    {
    }

    internal static unsafe float* Component(TordaDex.Geometry.ic* vector, int index)
    {
        // index is not range checked. Only 0 to 2 address the three floats that the other helpers
        // read and write.
        return (float*)vector + index;
    }

    internal static unsafe TordaDex.Geometry.ic* Assign(TordaDex.Geometry.ic* target, TordaDex.Geometry.ic* source)
    {
        // When both pointers are equal the copy is skipped, because the values would not change.
        if (target != source)
        {
            float* to = (float*)target;
            float* from = (float*)source;
            to[0] = from[0];
            to[1] = from[1];
            to[2] = from[2];
        }
        return target;
    }

    /// <summary>
    /// Each sum is formed in double and then rounded to float. Parameter order is (left, result,
    /// right), with the output in the middle.
    /// </summary>
    internal static unsafe TordaDex.Geometry.ic* Add(TordaDex.Geometry.ic* left, TordaDex.Geometry.ic* result, TordaDex.Geometry.ic* right)
    {
        float* sum = (float*)result;
        float* a = (float*)left;
        float* b = (float*)right;
        // result is zeroed before left and right are read, so result must not point at either
        // input. With result = left = (1,2,3) and right = (4,5,6) the output would be (4,5,6).
        sum[0] = 0f;
        sum[1] = 0f;
        sum[2] = 0f;
        sum[0] = (float)((double)b[0] + (double)a[0]);
        sum[1] = (float)((double)b[1] + (double)a[1]);
        sum[2] = (float)((double)b[2] + (double)a[2]);
        return result;
    }

    /// <summary>
    /// Computes left minus right per axis through double. As in Add, result is zeroed first, so
    /// aliasing result with left would give the negation of right.
    /// </summary>
    internal static unsafe TordaDex.Geometry.ic* Subtract(TordaDex.Geometry.ic* left, TordaDex.Geometry.ic* result, TordaDex.Geometry.ic* right)
    {
        float* difference = (float*)result;
        float* a = (float*)left;
        float* b = (float*)right;
        difference[0] = 0f;
        difference[1] = 0f;
        difference[2] = 0f;
        difference[0] = (float)((double)a[0] - (double)b[0]);
        difference[1] = (float)((double)a[1] - (double)b[1]);
        difference[2] = (float)((double)a[2] - (double)b[2]);
        return result;
    }

    internal static unsafe float Dot(TordaDex.Geometry.ic* V1, TordaDex.Geometry.ic* V2)
    {
        float* a = (float*)V1;
        float* b = (float*)V2;
        // The running sum is rounded to float after each product and only the last addition stays
        // in double. For example, (1,2,3)·(4,5,6) gives 4, then 14, then 32.
        float partial = (float)((double)a[0] * (double)b[0] + 0d);
        partial = (float)((double)a[1] * (double)b[1] + partial);
        return (float)(partial + (double)a[2] * (double)b[2]);
    }

    /// <summary>
    /// Returns caa no matter what instance points to.
    /// </summary>
    internal static unsafe uint GetClassId(im* instance)
    {
        return caa();
    }

    /// <summary>
    /// Tests caa and cab, matching the ids that AppendClassIds(im) appends.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsInstanceOf(im* instance, uint classId)
    {
        return classId == caa()
            || classId == cab()
            || dus((CJObjectBase*)instance, classId);
    }

    internal static unsafe void AppendClassIds(im* instance, ci* rContainer)
    {
        dvb(rContainer, caa());
        dvb(rContainer, cab());
        dut((CJObjectBase*)instance, rContainer);
    }

    internal static unsafe uint GetClassId(io* instance)
    {
        return cab();
    }

    /// <summary>
    /// io reports only cab as its own id, and every other id goes to dus.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsInstanceOf(io* instance, uint classId)
    {
        if (classId == cab())
        {
            return true;
        }
        return dus((CJObjectBase*)instance, classId);
    }

    internal static unsafe void AppendClassIds(io* instance, ci* rContainer)
    {
        dvb(rContainer, cab());
        dut((CJObjectBase*)instance, rContainer);
    }

    // UV mapper bounds

    internal static unsafe void UpdateBounds(TordaDex.GeomObjects.db* mapper)
    {
        // The vertex count is taken from the int at offset 100 of the mapper, not from the length
        // of the array. The two must agree, or ElementAt reaches its invalid-parameter path.
        ComputeBounds((TordaDex.GeomObjects.ip*)mapper, *(int*)((byte*)mapper + 100));
    }

    /// <summary>
    /// Fills the min corner at offset 4 and the max corner at offset 16 (three floats each) from
    /// the vertex array at offset 32.
    /// </summary>
    internal static unsafe void ComputeBounds(TordaDex.GeomObjects.ip* mapper, int numVertices)
    {
        // With no vertices the corners keep whatever they held before.
        if (numVertices == 0)
        {
            return;
        }

        std.ib* vertices = (std.ib*)((byte*)mapper + 32);
        float* minCoords = (float*)((byte*)mapper + 4);
        float* maxCoords = (float*)((byte*)mapper + 16);

        // Both corners start at vertex 0, so the loop starts at index 1, and a single vertex gives
        // min equal to max.
        Assign((TordaDex.Geometry.ic*)maxCoords, (TordaDex.Geometry.ic*)ElementAt(vertices, 0u));
        Assign((TordaDex.Geometry.ic*)minCoords, (TordaDex.Geometry.ic*)ElementAt(vertices, 0u));

        // Each axis is compared separately. For example, vertices (0,5,1) and (2,-1,1) give min
        // (0,-1,1) and max (2,5,1).
        for (int index = 1; index < numVertices; index++)
        {
            for (int axis = 0; axis < 3; axis++)
            {
                float value = ((float*)ElementAt(vertices, (uint)index))[axis];
                if (value > maxCoords[axis])
                {
                    maxCoords[axis] = value;
                }
            }
            for (int axis = 0; axis < 3; axis++)
            {
                float value = ((float*)ElementAt(vertices, (uint)index))[axis];
                if (value < minCoords[axis])
                {
                    minCoords[axis] = value;
                }
            }
        }
    }

    /// <summary>
    /// Requests room for numVertices more than are currently stored, e.g. 10 stored plus 5 gives
    /// 15.
    /// </summary>
    internal static unsafe void ReserveVertices(TordaDex.GeomObjects.ip* mapper, int numVertices)
    {
        std.ib* vertices = (std.ib*)((byte*)mapper + 32);
        uint first = (uint)(*(int*)((byte*)vertices + 4));
        int count;
        if (first == 0u)
        {
            count = 0;
        }
        else
        {
            // Missing storage counts as zero elements, so the first reservation asks for exactly
            // numVertices.
            count = (*(int*)((byte*)vertices + 8) - (int)first) / 12;
        }
        // bzu receives the absolute target count, not the increment.
        bzu(vertices, (uint)(count + numVertices));
    }

    // Vector helpers

    internal static unsafe void Release(std.ja* vector)
    {
        // delete runs only when storage exists. All three words are then zeroed, so Count reports
        // 0 and Release can run again without a second delete.
        uint first = (uint)(*(int*)((byte*)vector + 4));
        if (first != 0u)
        {
            delete(first);
        }
        *(int*)((byte*)vector + 4) = 0;
        *(int*)((byte*)vector + 8) = 0;
        *(int*)((byte*)vector + 12) = 0;
    }

    /// <summary>
    /// result is zeroed first. Its first word then receives the address of the array itself and its
    /// second the end address.
    /// </summary>
    internal static unsafe std.bp* End(std.ja* vector, std.bp* result)
    {
        int last = *(int*)((byte*)vector + 8);
        *(int*)result = 0;
        // The handler runs when the start address is above the end address, compared as unsigned
        // values.
        if ((uint)(*(int*)((byte*)vector + 4)) > (uint)last)
        {
            _invalid_parameter_noinfo();
        }
        *(int*)result = (int)vector;
        *(int*)((byte*)result + 4) = last;
        return result;
    }

    internal static unsafe uint Count(std.ja* vector)
    {
        uint first = (uint)(*(int*)((byte*)vector + 4));
        if (first == 0u)
        {
            return 0u;
        }
        // Elements here are 4 bytes wide, so the byte span is shifted right by 2. For example, a
        // 20-byte span holds 5 elements.
        return (uint)(*(int*)((byte*)vector + 8) - (int)first >> 2);
    }

    internal static unsafe void PopBack(std.ja* vector)
    {
        uint first = (uint)(*(int*)((byte*)vector + 4));
        // An array without storage, or with start equal to end, counts as empty and is left
        // unchanged.
        bool isEmpty = first == 0u || *(int*)((byte*)vector + 8) - (int)first >> 2 == 0;
        if (!isEmpty)
        {
            *(int*)((byte*)vector + 8) = *(int*)((byte*)vector + 8) - 4;
        }
    }

    /// <summary>
    /// Resets the three words without freeing, so Init must not be used in place of Release on an
    /// array that owns storage.
    /// </summary>
    internal static unsafe std.jb* Init(std.jb* vector)
    {
        *(int*)((byte*)vector + 4) = 0;
        *(int*)((byte*)vector + 8) = 0;
        *(int*)((byte*)vector + 12) = 0;
        return vector;
    }

    /// <summary>
    /// Same reset-after-delete sequence as the other Release helpers.
    /// </summary>
    internal static unsafe void Release(std.jb* vector)
    {
        uint first = (uint)(*(int*)((byte*)vector + 4));
        if (first != 0u)
        {
            delete(first);
        }
        *(int*)((byte*)vector + 4) = 0;
        *(int*)((byte*)vector + 8) = 0;
        *(int*)((byte*)vector + 12) = 0;
    }

    internal static unsafe void Destroy(TordaDex.Geometry.hw* point)
    {
    }

    [SpecialName]
    internal static unsafe TordaDex.Geometry.hw* Assign(TordaDex.Geometry.hw* target, TordaDex.Geometry.hw* source)
    {
        // Copies two doubles, the same layout as the cw Assign.
        double* to = (double*)target;
        double* from = (double*)source;
        to[0] = from[0];
        to[1] = from[1];
        return target;
    }

    [SpecialName]
    internal static unsafe TordaDex.Geometry.hz* Assign(TordaDex.Geometry.hz* target, TordaDex.Geometry.hz* source)
    {
        // Copies three doubles, the same layout as the cy Assign.
        double* to = (double*)target;
        double* from = (double*)source;
        to[0] = from[0];
        to[1] = from[1];
        to[2] = from[2];
        return target;
    }

    /// <summary>
    /// Zeroes the words at offsets 4, 8 and 12 without freeing anything, leaving the
    /// 12-byte-element array empty.
    /// </summary>
    internal static unsafe std.ib* Init(std.ib* vector)
    {
        *(int*)((byte*)vector + 4) = 0;
        *(int*)((byte*)vector + 8) = 0;
        *(int*)((byte*)vector + 12) = 0;
        return vector;
    }

    internal static unsafe void Release(std.ib* vector)
    {
        uint first = (uint)(*(int*)((byte*)vector + 4));
        if (first != 0u)
        {
            delete(first);
        }
        *(int*)((byte*)vector + 4) = 0;
        *(int*)((byte*)vector + 8) = 0;
        *(int*)((byte*)vector + 12) = 0;
    }

    /// <summary>
    /// Divides by the 12-byte element size. For example, a 36-byte span holds 3 points.
    /// </summary>
    internal static unsafe uint Count(std.ib* vector)
    {
        uint first = (uint)(*(int*)((byte*)vector + 4));
        if (first == 0u)
        {
            return 0u;
        }
        return (uint)((*(int*)((byte*)vector + 8) - (int)first) / 12);
    }

    /// <summary>
    /// Removing the last point only moves the end address back by 12 bytes, and nothing is written
    /// to the removed slot.
    /// </summary>
    internal static unsafe void PopBack(std.ib* vector)
    {
        uint first = (uint)(*(int*)((byte*)vector + 4));
        bool isEmpty = first == 0u || (*(int*)((byte*)vector + 8) - (int)first) / 12 == 0;
        if (!isEmpty)
        {
            *(int*)((byte*)vector + 8) = *(int*)((byte*)vector + 8) - 12;
        }
    }

    /// <summary>
    /// Zeroes the three floats of a vector.
    /// </summary>
    internal static unsafe TordaDex.Geometry.ic* InitPoint(TordaDex.Geometry.ic* vector)
    {
        float* coords = (float*)vector;
        coords[0] = 0f;
        coords[1] = 0f;
        coords[2] = 0f;
        return vector;
    }

    [SpecialName]
    internal static unsafe TordaDex.Geometry.ic* InitPoint(TordaDex.Geometry.ic* vector, TordaDex.Geometry.ic* source)
    {
        float* coords = (float*)vector;
        float* from = (float*)source;
        coords[0] = from[0];
        coords[1] = from[1];
        coords[2] = from[2];
        return vector;
    }

    internal static float Epsilon()
    {
        return 1e-05f;
    }

    internal static unsafe int IndexCount(TordaDex.GeomObjects.db* mapper)
    {
        // The index array sits at offset 104 of the mapper, so its start and end addresses are at
        // 108 and 112. The elements are 4 bytes wide.
        uint first = (uint)(*(int*)((byte*)mapper + 104 + 4));
        if (first == 0u)
        {
            return 0;
        }
        return *(int*)((byte*)mapper + 104 + 8) - (int)first >> 2;
    }

    /// <summary>
    /// Prepares an empty array of 4-byte slots, each of which ElementAt(je) reads as an address.
    /// </summary>
    internal static unsafe std.je* Init(std.je* vector)
    {
        *(int*)((byte*)vector + 4) = 0;
        *(int*)((byte*)vector + 8) = 0;
        *(int*)((byte*)vector + 12) = 0;
        return vector;
    }

    internal static unsafe void Release(std.je* vector)
    {
        uint first = (uint)(*(int*)((byte*)vector + 4));
        if (first != 0u)
        {
            delete(first);
        }
        *(int*)((byte*)vector + 4) = 0;
        *(int*)((byte*)vector + 8) = 0;
        *(int*)((byte*)vector + 12) = 0;
    }

    /// <summary>
    /// Counts 4-byte slots by shifting the byte span right by 2.
    /// </summary>
    internal static unsafe uint Count(std.je* vector)
    {
        uint first = (uint)(*(int*)((byte*)vector + 4));
        if (first == 0u)
        {
            return 0u;
        }
        return (uint)(*(int*)((byte*)vector + 8) - (int)first >> 2);
    }

    /// <summary>
    /// Returns the address of the slot, not the value stored in it, so callers dereference once
    /// more to get the element. The bounds check matches the one in the 12-byte ElementAt.
    /// </summary>
    internal static unsafe TordaDex.GeomObjects.jd** ElementAt(std.je* vector, uint position)
    {
        uint first = (uint)(*(int*)((byte*)vector + 4));
        if (first == 0u || position >= (uint)(*(int*)((byte*)vector + 8) - (int)first >> 2))
        {
            _invalid_parameter_noinfo();
        }
        return (TordaDex.GeomObjects.jd**)((int)(position * 4u) + *(int*)((byte*)vector + 4));
    }

    /// <summary>
    /// Moves the end address back by one 4-byte slot, and only when at least one slot is stored.
    /// </summary>
    internal static unsafe void PopBack(std.je* vector)
    {
        uint first = (uint)(*(int*)((byte*)vector + 4));
        bool isEmpty = first == 0u || *(int*)((byte*)vector + 8) - (int)first >> 2 == 0;
        if (!isEmpty)
        {
            *(int*)((byte*)vector + 8) = *(int*)((byte*)vector + 8) - 4;
        }
    }

    /// <summary>
    /// The linked address is read from offset 8 of the element. GetValue reads offset 0.
    /// </summary>
    internal static unsafe TordaDex.GeomObjects.jd* GetLinked(TordaDex.GeomObjects.jd* node)
    {
        return (TordaDex.GeomObjects.jd*)(*(int*)((byte*)node + 8));
    }

    internal static unsafe int GetValue(TordaDex.GeomObjects.jd* node)
    {
        return *(int*)node;
    }

    /// <summary>
    /// Empty state for the 4-byte array type that Count, PopBack, End and Release(ja) expect: zero
    /// start means nothing to free.
    /// </summary>
    internal static unsafe std.ja* Init(std.ja* vector)
    {
        *(int*)((byte*)vector + 4) = 0;
        *(int*)((byte*)vector + 8) = 0;
        *(int*)((byte*)vector + 12) = 0;
        return vector;
    }
}
