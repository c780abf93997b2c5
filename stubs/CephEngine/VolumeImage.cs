// Stand-in for the native viewer's volume image (TordaDex.NImage.VolumeImage, C++). Only the layout
// the managed code reads is kept: the slice count is an int at byte offset 12 (037's CephDialog reads
// it there). Create/Delete take the place of the native viewer's allocation.
using System;
using System.Runtime.InteropServices;

namespace TordaDex.NImage
{
    [StructLayout(LayoutKind.Explicit)]
    public unsafe struct VolumeImage
    {
        [FieldOffset(4)] public int m_LenX;
        [FieldOffset(8)] public int m_LenY;
        [FieldOffset(12)] public int m_LenZ;
        [FieldOffset(16)] public ushort** m_Slices;
        [FieldOffset(24)] public double m_VoxelSizeX;
        [FieldOffset(32)] public double m_VoxelSizeY;
        [FieldOffset(40)] public double m_VoxelSizeZ;

        /// <summary>Copies the slices (each lenX*lenY values row by row) into a new native volume.</summary>
        public static VolumeImage* Create(ushort[][] slices, int lenX, int lenY, double voxelSizeX, double voxelSizeY, double voxelSizeZ)
        {
            VolumeImage* v = (VolumeImage*)Marshal.AllocHGlobal(sizeof(VolumeImage));
            *v = new VolumeImage();
            v->m_LenX = lenX;
            v->m_LenY = lenY;
            v->m_LenZ = slices.Length;
            v->m_VoxelSizeX = voxelSizeX;
            v->m_VoxelSizeY = voxelSizeY;
            v->m_VoxelSizeZ = voxelSizeZ;
            v->m_Slices = (ushort**)Marshal.AllocHGlobal(slices.Length * sizeof(ushort*));
            for (int z = 0; z < slices.Length; ++z)
            {
                v->m_Slices[z] = (ushort*)Marshal.AllocHGlobal(lenX * lenY * sizeof(ushort));
                fixed (ushort* src = slices[z])
                    Buffer.MemoryCopy(src, v->m_Slices[z], lenX * lenY * sizeof(ushort), lenX * lenY * sizeof(ushort));
            }
            return v;
        }

        /// <summary>Copies the slices out as managed arrays.</summary>
        public static ushort[][] GetSlices(VolumeImage* v)
        {
            ushort[][] slices = new ushort[v->m_LenZ][];
            int n = v->m_LenX * v->m_LenY;
            for (int z = 0; z < v->m_LenZ; ++z)
            {
                slices[z] = new ushort[n];
                fixed (ushort* dst = slices[z])
                    Buffer.MemoryCopy(v->m_Slices[z], dst, n * sizeof(ushort), n * sizeof(ushort));
            }
            return slices;
        }

        public static void Delete(VolumeImage* v)
        {
            for (int z = 0; z < v->m_LenZ; ++z)
                Marshal.FreeHGlobal((IntPtr)v->m_Slices[z]);
            Marshal.FreeHGlobal((IntPtr)v->m_Slices);
            Marshal.FreeHGlobal((IntPtr)v);
        }
    }
}
