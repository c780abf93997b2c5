// Stand-in for the native FBP reconstruction engine CFBPLib (C++, not in this tree) and the
// entry points the C++/CLI wrapper 025 FBPLibWrapper calls. It reconstructs the volume from the
// projections it is given: each projection row is ramp filtered (Ram-Lak) and back-projected.
// Its own calibration model, in place of the device calibration the native engine loads:
//   - parallel beam, projection i of N taken at angle 2*pi*i/N around the z axis through x=y=0;
//   - detector pixels of DetectorPixelPitch mm at the axis; the middle column lies on the axis,
//     the middle row at z = RotationCenterZ;
//   - projection values are intensities, I0 = 65535: line integral = -ln(value / 65535).
// Voxel (i,j,k) has its centre at Center + (index + 0.5) * VoxelSize. The reconstructed attenuation
// mu (1/mm) is handed back on the scale the product's windows are written in, 1000 * (mu - muWater)
// / muWater (air -1000, water 0), with water's attenuation a constant of the stand-in
// (WaterAttenuation, 0.02/mm); the result is mapped from [VolNormMin, VolNormMax] on that scale to
// 0..4095. Filter description entries it knows (others are ignored):
//   "SM:s"   smoothing: each voxel moves by s towards the mean of its six neighbours;
//   "MAR:..." metal artefact reduction with the voxel mask (one byte per voxel, nonzero = metal):
//             the detector pixels the metal projects to are bridged by linear interpolation
//             before filtering, and the metal voxels are set to VolNormMax afterwards.
// Native object layout (the offsets FBPLibWrapper reads): VolSizeX/Y/Z int at 28/32/36,
// VolSizeZAutoclipping byte at 40, VoxelSizeX/Y/Z double at 128/136/144, CenterX/Y/Z double at
// 152/160/168, RotationCenterZ double at 192, CollimatorAutoclipping byte at 378,
// smoothing flag byte 400 and value double 408, MAR flag byte 500.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

/// <summary>The native engine object; 0x518 bytes, read through fixed offsets.</summary>
[StructLayout(LayoutKind.Sequential, Size = 0x518)]
public struct CFBPLib
{
}

public static unsafe class NativeFBPLib
{
    /// <summary>Detector pixel size in mm at the rotation axis (the stand-in's calibration).</summary>
    public const double DetectorPixelPitch = 0.5;

    /// <summary>Water's attenuation in 1/mm, the 0 of the windows' scale (the stand-in's constant).</summary>
    public const double WaterAttenuation = 0.02;

    private class Engine
    {
        public int ImageCount, ImageSizeX, ImageSizeY;
        public double VolNormMin, VolNormMax;
        public byte[] Mask;
        public float[] Volume;
        public ushort[] Result;
        public IntPtr Progress;   // native callback: void (int percent, const char* text)
    }

    private static readonly Dictionary<IntPtr, Engine> s_Engines = new Dictionary<IntPtr, Engine>();

    public static void* New(int size)
    {
        IntPtr p = Marshal.AllocHGlobal(size);
        byte* b = (byte*)p;
        for (int i = 0; i < size; i++)
        {
            b[i] = 0;
        }
        return (void*)p;
    }

    public static CFBPLib* Construct(CFBPLib* pThis)
    {
        lock (s_Engines)
        {
            s_Engines[(IntPtr)pThis] = new Engine();
        }
        return pThis;
    }

    /// <summary>Destroys the engine (if constructed) and frees its memory.</summary>
    public static void Delete(void* p)
    {
        if (p == null)
        {
            return;
        }
        lock (s_Engines)
        {
            s_Engines.Remove((IntPtr)p);
        }
        Marshal.FreeHGlobal((IntPtr)p);
    }

    private static Engine Get(CFBPLib* pThis)
    {
        lock (s_Engines)
        {
            return s_Engines[(IntPtr)pThis];
        }
    }

    private static int I(CFBPLib* p, int offset) { return *(int*)((byte*)p + offset); }
    private static double D(CFBPLib* p, int offset) { return *(double*)((byte*)p + offset); }

    /// <summary>
    /// Prepares a reconstruction of the geometry already stored in the object. False when the
    /// sizes are invalid, the mask does not fit the volume or the volume memory cannot be had.
    /// </summary>
    public static bool InitializeReco(CFBPLib* pThis, int imageCount, int imageSizeX, int imageSizeY,
        string filterDescription, double volNormMin, double volNormMax, byte* mask, int maskLength)
    {
        Engine e = Get(pThis);
        long voxels = (long)I(pThis, 28) * I(pThis, 32) * I(pThis, 36);
        if (imageCount <= 0 || imageSizeX <= 0 || imageSizeY <= 0 || voxels <= 0 || voxels > int.MaxValue)
        {
            return false;
        }
        if (mask != null && maskLength != voxels)
        {
            return false;
        }
        byte* b = (byte*)pThis;
        b[400] = 0;
        b[500] = 0;
        foreach (string entry in (filterDescription ?? string.Empty).Split('|'))
        {
            string[] p = entry.Split(':');
            if (p[0] == "SM" && p.Length > 1)
            {
                b[400] = 1;
                *(double*)(b + 408) = double.Parse(p[1], System.Globalization.CultureInfo.InvariantCulture);
            }
            else if (p[0] == "MAR")
            {
                b[500] = 1;
            }
        }
        try
        {
            e.Volume = new float[voxels];
            e.Result = null;
        }
        catch (OutOfMemoryException)
        {
            return false;
        }
        e.ImageCount = imageCount;
        e.ImageSizeX = imageSizeX;
        e.ImageSizeY = imageSizeY;
        e.VolNormMin = volNormMin;
        e.VolNormMax = volNormMax;
        e.Mask = null;
        if (mask != null)
        {
            e.Mask = new byte[maskLength];
            Marshal.Copy((IntPtr)mask, e.Mask, 0, maskLength);
        }
        return true;
    }

    public static void SetProgressReceiver(CFBPLib* pThis, IntPtr callback)
    {
        Get(pThis).Progress = callback;
    }

    private static void Report(Engine e, int progress, string text)
    {
        if (e.Progress == IntPtr.Zero)
        {
            return;
        }
        IntPtr s = Marshal.StringToHGlobalAnsi(text);
        try
        {
            ((delegate* unmanaged[Stdcall]<int, sbyte*, void>)e.Progress)(progress, (sbyte*)s);
        }
        finally
        {
            Marshal.FreeHGlobal(s);
        }
    }

    /// <summary>Filters projection <paramref name="index"/> and adds it into the volume.</summary>
    public static void ProcessImage(CFBPLib* pThis, ushort* image, int index)
    {
        Engine e = Get(pThis);
        int nu = e.ImageSizeX, nv = e.ImageSizeY;
        int nx = I(pThis, 28), ny = I(pThis, 32), nz = I(pThis, 36);
        double vx = D(pThis, 128), vy = D(pThis, 136), vz = D(pThis, 144);
        double cx = D(pThis, 152), cy = D(pThis, 160), cz = D(pThis, 168);
        double rotZ = D(pThis, 192);
        double angle = 2.0 * Math.PI * index / e.ImageCount;
        double cos = Math.Cos(angle), sin = Math.Sin(angle);
        double tau = DetectorPixelPitch;

        // Line integrals.
        double[] p = new double[nu * nv];
        for (int i = 0; i < p.Length; i++)
        {
            p[i] = -Math.Log(Math.Max((int)image[i], 1) / 65535.0);
        }

        bool mar = *((byte*)pThis + 500) != 0 && e.Mask != null;
        if (mar)
        {
            // Metal trace on the detector, then linear interpolation across it along each row.
            bool[] trace = new bool[nu * nv];
            for (int k = 0; k < nz; k++)
                for (int j = 0; j < ny; j++)
                    for (int i = 0; i < nx; i++)
                    {
                        if (e.Mask[(k * ny + j) * nx + i] == 0) continue;
                        double x = cx + (i + 0.5) * vx, y = cy + (j + 0.5) * vy, z = cz + (k + 0.5) * vz;
                        int u = (int)Math.Floor((x * cos + y * sin) / tau + (nu - 1) * 0.5);
                        int v = (int)Math.Round((z - rotZ) / tau + (nv - 1) * 0.5);
                        if (v < 0 || v >= nv) continue;
                        for (int du = -1; du <= 2; du++)
                        {
                            if (u + du >= 0 && u + du < nu) trace[v * nu + u + du] = true;
                        }
                    }
            for (int v = 0; v < nv; v++)
            {
                int u = 0;
                while (u < nu)
                {
                    if (!trace[v * nu + u]) { u++; continue; }
                    int start = u;
                    while (u < nu && trace[v * nu + u]) u++;
                    double left = start > 0 ? p[v * nu + start - 1] : (u < nu ? p[v * nu + u] : 0.0);
                    double right = u < nu ? p[v * nu + u] : left;
                    for (int t = start; t < u; t++)
                    {
                        double w = (t - start + 1.0) / (u - start + 1.0);
                        p[v * nu + t] = left + (right - left) * w;
                    }
                }
            }
        }

        // Ram-Lak ramp filter along each detector row.
        double[] q = new double[nu * nv];
        double[] h = new double[nu];
        h[0] = 1.0 / (4.0 * tau * tau);
        for (int n = 1; n < nu; n++)
        {
            h[n] = (n % 2 == 1) ? -1.0 / (n * n * Math.PI * Math.PI * tau * tau) : 0.0;
        }
        for (int v = 0; v < nv; v++)
        {
            for (int u = 0; u < nu; u++)
            {
                double s = 0.0;
                for (int t = 0; t < nu; t++)
                {
                    s += p[v * nu + t] * h[Math.Abs(u - t)];
                }
                q[v * nu + u] = s * tau;
            }
        }

        // Back-projection with linear interpolation along the row; over 360 degrees each ray is
        // seen twice, so every view adds pi / N.
        double weight = Math.PI / e.ImageCount;
        for (int k = 0; k < nz; k++)
        {
            double z = cz + (k + 0.5) * vz;
            int v = (int)Math.Round((z - rotZ) / tau + (nv - 1) * 0.5);
            if (v < 0 || v >= nv) continue;
            for (int j = 0; j < ny; j++)
            {
                double y = cy + (j + 0.5) * vy;
                for (int i = 0; i < nx; i++)
                {
                    double x = cx + (i + 0.5) * vx;
                    double u = (x * cos + y * sin) / tau + (nu - 1) * 0.5;
                    int u0 = (int)Math.Floor(u);
                    if (u0 < 0 || u0 + 1 >= nu) continue;
                    double f = u - u0;
                    e.Volume[(k * ny + j) * nx + i] += (float)(weight * (q[v * nu + u0] * (1.0 - f) + q[v * nu + u0 + 1] * f));
                }
            }
        }

        Report(e, (index + 1) * 90 / e.ImageCount, "Backprojection");
    }

    /// <summary>Applies the post filters and maps the volume to 12-bit values.</summary>
    public static void DoPostProcessing(CFBPLib* pThis)
    {
        Engine e = Get(pThis);
        int nx = I(pThis, 28), ny = I(pThis, 32), nz = I(pThis, 36);
        float[] vol = e.Volume;
        if (*((byte*)pThis + 400) != 0)
        {
            double s = D(pThis, 408);
            float[] sm = new float[vol.Length];
            for (int k = 0; k < nz; k++)
                for (int j = 0; j < ny; j++)
                    for (int i = 0; i < nx; i++)
                    {
                        int c = (k * ny + j) * nx + i;
                        double sum = 0.0;
                        int n = 0;
                        if (i > 0) { sum += vol[c - 1]; n++; }
                        if (i < nx - 1) { sum += vol[c + 1]; n++; }
                        if (j > 0) { sum += vol[c - nx]; n++; }
                        if (j < ny - 1) { sum += vol[c + nx]; n++; }
                        if (k > 0) { sum += vol[c - nx * ny]; n++; }
                        if (k < nz - 1) { sum += vol[c + nx * ny]; n++; }
                        sm[c] = n == 0 ? vol[c] : (float)(vol[c] + s * (sum / n - vol[c]));
                    }
            vol = sm;
        }
        // onto the windows' scale: water 0, air -1000
        for (int c = 0; c < vol.Length; c++)
            vol[c] = (float)(1000.0 * (vol[c] - WaterAttenuation) / WaterAttenuation);
        if (*((byte*)pThis + 500) != 0 && e.Mask != null)
        {
            for (int c = 0; c < vol.Length; c++)
            {
                if (e.Mask[c] != 0) vol[c] = (float)e.VolNormMax;
            }
        }
        ushort[] result = new ushort[vol.Length];
        double range = e.VolNormMax - e.VolNormMin;
        for (int c = 0; c < vol.Length; c++)
        {
            double g = (vol[c] - e.VolNormMin) / range * 4095.0;
            result[c] = (ushort)Math.Max(0.0, Math.Min(4095.0, Math.Round(g)));
        }
        e.Result = result;
        e.Volume = null;
        Report(e, 100, "Done");
    }

    /// <summary>Copies axial slice <paramref name="index"/> (VolSizeX * VolSizeY values).</summary>
    public static bool GetVolumeSlice(CFBPLib* pThis, int index, ushort* slice)
    {
        Engine e = Get(pThis);
        int nx = I(pThis, 28), ny = I(pThis, 32), nz = I(pThis, 36);
        if (e.Result == null || index < 0 || index >= nz || slice == null)
        {
            return false;
        }
        int n = nx * ny;
        for (int i = 0; i < n; i++)
        {
            slice[i] = e.Result[index * n + i];
        }
        return true;
    }
}
