// Stand-in for the native viewer's plug-in object CJPlugin (the volume-generation action handler
// CJHiActionHandlerVolumeGeneration, C++, not in this tree) as far as 050's
// ZalsaDex.VolumeGenerationDialog reaches it through its CJPlugin* action handler: the viewer
// hands out the current volume's reconstruction parameters, its crosshair, the names of the
// volumes it holds, the scan's projections and MAR voxel mask, and takes the new volume back
// (the native CJMsgHiVolumeGenerationFinish). The native block holds only a GC handle of the
// managed object that does the viewer's part (an example or a test).
using System;
using System.Runtime.InteropServices;

/// <summary>The viewer's side of volume generation.</summary>
public interface IVolumeGenerationHost
{
    /// <summary>"LibParams" XML (FBPLibParams) of the current volume.</summary>
    string GetVolumeDescription();

    /// <summary>Crosshair position in the viewer, world coordinates in mm (x, y, z).</summary>
    double[] GetCrosshair();

    /// <summary>Names of the volumes the viewer holds.</summary>
    string[] GetVolumeNames();

    /// <summary>Projection image <paramref name="index"/> of the current scan.</summary>
    ushort[] GetProjection(int index);

    /// <summary>MAR voxel mask of the current scan, or null when it has none.</summary>
    byte[] GetMARVoxelMask();

    /// <summary>Takes a generated volume: its parameters and its axial slices.</summary>
    void AddVolume(string name, string paramsXml, ushort[][] slices);
}

[StructLayout(LayoutKind.Sequential)]
public unsafe struct CJPlugin
{
    private IntPtr m_hHost;

    public static CJPlugin* Create(IVolumeGenerationHost host)
    {
        CJPlugin* p = (CJPlugin*)Marshal.AllocHGlobal(sizeof(CJPlugin));
        p->m_hHost = GCHandle.ToIntPtr(GCHandle.Alloc(host));
        return p;
    }

    public static void Release(CJPlugin* p)
    {
        if (p != null)
        {
            GCHandle.FromIntPtr(p->m_hHost).Free();
            Marshal.FreeHGlobal((IntPtr)p);
        }
    }

    /// <summary>The viewer behind a plug-in pointer; null for a null pointer.</summary>
    public static IVolumeGenerationHost GetHost(CJPlugin* p)
    {
        return p == null ? null : (IVolumeGenerationHost)GCHandle.FromIntPtr(p->m_hHost).Target;
    }
}
