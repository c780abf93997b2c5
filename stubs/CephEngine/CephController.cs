// Stand-in for the viewer's native ceph controller (norvaLin.DataController's C++ CephController) and
// the C interface the managed code calls on it (CInterface). The controller keeps its CephProperties
// through a GCHandle (m_pCephProp, as 024's CephControllerWrapper reads it), the volume, the two
// rotation angles and the last computed image.
using System;
using System.Runtime.InteropServices;
using TordaDex.NImage;
using CephEngine;

namespace norvaLin.DataController
{
    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct CephController
    {
        public IntPtr m_pCephProp;
        public VolumeImage* m_pVolume;
        public double m_RotZ;
        public double m_RotY;
        public ushort* m_resultImage;
        public int m_resultWidth;
        public int m_resultHeight;
    }

    public static unsafe class CInterface
    {
        /// <summary>Creates a controller on the volume; its type and flip come from the properties.</summary>
        public static CephController* CreateCephController(VolumeImage* volume, CephProperties properties)
        {
            CephController* c = (CephController*)Marshal.AllocHGlobal(sizeof(CephController));
            *c = new CephController();
            c->m_pCephProp = GCHandle.ToIntPtr(GCHandle.Alloc(properties));
            c->m_pVolume = volume;
            SetRotation(c, 0, 0);
            return c;
        }

        public static void DeleteCephController(CephController* c)
        {
            GCHandle.FromIntPtr(c->m_pCephProp).Free();
            if (c->m_resultImage != null)
                Marshal.FreeHGlobal((IntPtr)c->m_resultImage);
            Marshal.FreeHGlobal((IntPtr)c);
        }

        public static CephProperties GetProperties(CephController* c)
        {
            return (CephProperties)GCHandle.FromIntPtr(c->m_pCephProp).Target;
        }

        public static void SetFlipped(CephController* c, bool flipped)
        {
            GetProperties(c).Flipped = flipped;
            UpdateAxes(c);
        }

        /// <summary>Sets the turn about the vertical axis (rz) and the tilt (ry), in degrees.</summary>
        public static void SetRotation(CephController* c, double rz, double ry)
        {
            c->m_RotZ = rz;
            c->m_RotY = ry;
            UpdateAxes(c);
        }

        private static void UpdateAxes(CephController* c)
        {
            CephProperties p = GetProperties(c);
            double[] n, up;
            CephProjection.GetAxes(p.Type, p.Flipped, c->m_RotZ, c->m_RotY, out n, out up);
            p.NormalX = n[0]; p.NormalY = n[1]; p.NormalZ = n[2];
            p.UpVecX = up[0]; p.UpVecY = up[1]; p.UpVecZ = up[2];
        }

        /// <summary>Computes the ceph image: a quick preview, or with highQuality an interpolated one.</summary>
        public static void Compute(CephController* c, bool highQuality)
        {
            CephProperties p = GetProperties(c);
            VolumeImage* v = c->m_pVolume;
            int w, h;
            ushort[] image = CephProjection.Compute(v->m_Slices, v->m_LenX, v->m_LenY, v->m_LenZ,
                v->m_VoxelSizeX, v->m_VoxelSizeY, v->m_VoxelSizeZ, p.Type, p.Flipped, c->m_RotZ, c->m_RotY,
                highQuality, true, false, out w, out h);
            if (c->m_resultImage != null)
                Marshal.FreeHGlobal((IntPtr)c->m_resultImage);
            c->m_resultImage = (ushort*)Marshal.AllocHGlobal(image.Length * sizeof(ushort));
            fixed (ushort* src = image)
                Buffer.MemoryCopy(src, c->m_resultImage, image.Length * sizeof(ushort), image.Length * sizeof(ushort));
            c->m_resultWidth = w;
            c->m_resultHeight = h;
            p.ProjSizeX = w;
            p.ProjSizeY = h;
            p.VoxelSizeX = p.Type == CephType.LR ? v->m_VoxelSizeY : v->m_VoxelSizeX;
            p.VoxelSizeZ = v->m_VoxelSizeZ;
            p.InspectionX = v->m_LenX * v->m_VoxelSizeX / 2;
            p.InspectionY = v->m_LenY * v->m_VoxelSizeY / 2;
            p.InspectionZ = v->m_LenZ * v->m_VoxelSizeZ / 2;
        }

        /// <summary>The last computed image as [row, column], or null before the first Compute.</summary>
        public static ushort[,] GetResultImage(CephController* c)
        {
            if (c->m_resultImage == null)
                return null;
            ushort[,] image = new ushort[c->m_resultHeight, c->m_resultWidth];
            int bytes = c->m_resultWidth * c->m_resultHeight * sizeof(ushort);
            fixed (ushort* dst = image)
                Buffer.MemoryCopy(c->m_resultImage, dst, bytes, bytes);
            return image;
        }
    }
}
