// Stand-in for the native half of Norvalin.IO (055, a mixed C++/CLI assembly): the C++ runtime's
// operator new/delete (Module1.@new/delete) and the constructor of the native progress sink
// TordaDex::x (Module1.pz), an 8-byte block whose second 32-bit word holds a GC handle of the
// CadCamModelIO it reports to (CadCamModelIO's dispose frees that handle and deletes the block).
using System;
using System.Runtime.InteropServices;

namespace TordaDex
{
    /// <summary>The native progress sink: 4 bytes of vtable, then the 32-bit GC handle of its model.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct x
    {
    }
}

/// <summary>The handle slot of TordaDex.x (offset 4).</summary>
[StructLayout(LayoutKind.Sequential, Size = 4)]
public struct bx
{
}

public static unsafe class Module1
{
    /// <summary>operator new: a zeroed native block of size bytes.</summary>
    public static void* @new(uint size)
    {
        byte* p = (byte*)Marshal.AllocHGlobal((int)size);
        for (uint i = 0; i < size; i++)
        {
            p[i] = 0;
        }
        return p;
    }

    /// <summary>operator delete.</summary>
    public static void delete(void* p)
    {
        if (p != null)
        {
            Marshal.FreeHGlobal((IntPtr)p);
        }
    }

    /// <summary>TordaDex::x::x(model): keeps a GC handle of the model in the block's second word.</summary>
    public static TordaDex.x* pz(TordaDex.x* pThis, object model)
    {
        GCHandle handle = GCHandle.Alloc(model);
        *(int*)((byte*)pThis + 4) = (int)GCHandle.ToIntPtr(handle).ToInt64();
        return pThis;
    }
}
