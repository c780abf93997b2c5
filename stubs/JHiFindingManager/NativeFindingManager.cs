// Stand-in for the native viewer's finding manager CJHiManagerFinding, its findings CJHiDataFinding
// and the finding slicer VJHiFindingSlicer (C++, not in this tree), with the entry points 041's
// FindingWrapper and ImageServer call. The host (the viewer; here an example or a test) creates a
// manager over a volume, adds the findings and the host's strings and logos; the slicer cuts the
// images from that volume:
//   - volume: ushort values, x fastest, then y, then z; cubic voxels of voxelSize mm; voxel (i,j,k)
//     has its centre at ((i+0.5), (j+0.5), (k+0.5)) * voxelSize; x runs left to right, y front to
//     back, z bottom to top; values 0..4095 become grey 0..255;
//   - a slicer made for a finding is centred on the finding's position, one made for no finding on
//     the volume's centre; image columns run along +x (sagittal, lateral: +y), rows downwards;
//   - Axial/Coronal/Sagittal: the plane through the centre moved by offset mm along z/y/x, averaged
//     over the thickness; Panorama: the surface at offset mm outside the dental arch, a half circle
//     of radius 0.4 * volume width in the axial plane around (centre x, centre y + radius / 2),
//     opening to the back; columns run along the arch, centred on the centre's place on it;
//     Mip: maximum along y; ProjectionFrontal/ProjectionLateral: mean along y/x;
//   - the centre's place on the arch: the angle of its direction from the arch's centre (clamped to
//     the half circle) and its distance r from there. AxialPanorama: the axial plane moved by offset
//     mm along z, averaged over the thickness, unrolled along the arch: columns as Panorama's, rows
//     across the arch from outside to inside, centred on r; TSA: the upright plane across the arch
//     (through the arch's centre) at the centre's place moved by offset mm along the arch, averaged
//     over the thickness, columns outwards, centred on r; LSA: the upright plane tangent to the arch
//     at the centre's place through the centre, moved by offset mm outwards, averaged over the
//     thickness, columns along the arch. Points off the half circle or beyond the arch's centre are 0.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;

/// <summary>The native finding manager (a handle; the data stays in NativeFindingManager).</summary>
public struct CJHiManagerFinding
{
}

/// <summary>A native finding (a handle).</summary>
public struct CJHiDataFinding
{
}

/// <summary>A native finding slicer (a handle).</summary>
public struct VJHiFindingSlicer
{
}

/// <summary>The views the slicer cuts.</summary>
public enum FindingSliceKind
{
    Axial,
    Coronal,
    Sagittal,
    Panorama,
    Mip,
    ProjectionFrontal,
    ProjectionLateral,
    AxialPanorama,
    TSA,
    LSA
}

public static unsafe class NativeFindingManager
{
    private class Manager
    {
        public ushort[] Volume;
        public int SizeX, SizeY, SizeZ;
        public double VoxelSize;
        public readonly List<IntPtr> Findings = new List<IntPtr>();
        public readonly Dictionary<string, string> Strings = new Dictionary<string, string>();
        public readonly Dictionary<string, Image> Logos = new Dictionary<string, Image>();
    }

    private class Finding
    {
        public int ID;
        public string Title, Regio, Description;
        public double Radius;
        public int Workspace;
        public double X, Y, Z;
    }

    private class Slicer
    {
        public Manager Manager;
        public double X, Y, Z;
    }

    private static readonly Dictionary<IntPtr, object> s_Objects = new Dictionary<IntPtr, object>();

    private static IntPtr NewHandle(object o)
    {
        IntPtr p = Marshal.AllocHGlobal(8);
        lock (s_Objects)
        {
            s_Objects.Add(p, o);
        }
        return p;
    }

    private static T Get<T>(void* p) where T : class
    {
        object o;
        lock (s_Objects)
        {
            s_Objects.TryGetValue((IntPtr)p, out o);
        }
        T t = o as T;
        if (t == null)
        {
            throw new ArgumentException("Not a live " + typeof(T).Name + " handle.");
        }
        return t;
    }

    private static void FreeHandle(void* p)
    {
        lock (s_Objects)
        {
            if (s_Objects.Remove((IntPtr)p))
            {
                Marshal.FreeHGlobal((IntPtr)p);
            }
        }
    }

    #region the host's part

    public static CJHiManagerFinding* CreateManager(ushort[] volume, int sizeX, int sizeY, int sizeZ, double voxelSize)
    {
        if (volume == null || volume.Length != sizeX * sizeY * sizeZ)
        {
            throw new ArgumentException("The volume must hold sizeX * sizeY * sizeZ values.");
        }
        Manager m = new Manager { Volume = volume, SizeX = sizeX, SizeY = sizeY, SizeZ = sizeZ, VoxelSize = voxelSize };
        return (CJHiManagerFinding*)NewHandle(m);
    }

    /// <summary>Adds a finding at (x, y, z) mm in volume coordinates.</summary>
    public static CJHiDataFinding* AddFinding(CJHiManagerFinding* pManager, int id, string title, string regio, string description,
        double radius, int workspace, double x, double y, double z)
    {
        Manager m = Get<Manager>(pManager);
        IntPtr f = NewHandle(new Finding { ID = id, Title = title, Regio = regio, Description = description, Radius = radius, Workspace = workspace, X = x, Y = y, Z = z });
        m.Findings.Add(f);
        return (CJHiDataFinding*)f;
    }

    public static void SetString(CJHiManagerFinding* pManager, string key, string value)
    {
        Get<Manager>(pManager).Strings[key] = value;
    }

    public static void SetLogo(CJHiManagerFinding* pManager, string key, Image logo)
    {
        Get<Manager>(pManager).Logos[key] = logo;
    }

    /// <summary>Deletes the manager and its findings.</summary>
    public static void DeleteManager(CJHiManagerFinding* pManager)
    {
        Manager m = Get<Manager>(pManager);
        foreach (IntPtr f in m.Findings)
        {
            FreeHandle((void*)f);
        }
        FreeHandle(pManager);
    }

    #endregion

    #region manager and findings

    public static int GetFindingCount(CJHiManagerFinding* pManager)
    {
        return Get<Manager>(pManager).Findings.Count;
    }

    public static CJHiDataFinding* GetFinding(CJHiManagerFinding* pManager, int index)
    {
        return (CJHiDataFinding*)Get<Manager>(pManager).Findings[index];
    }

    /// <summary>The finding with this ID, or null.</summary>
    public static CJHiDataFinding* FindFinding(CJHiManagerFinding* pManager, int id)
    {
        foreach (IntPtr f in Get<Manager>(pManager).Findings)
        {
            if (Get<Finding>((void*)f).ID == id)
            {
                return (CJHiDataFinding*)f;
            }
        }
        return null;
    }

    public static int GetID(CJHiDataFinding* pFinding) { return Get<Finding>(pFinding).ID; }
    public static string GetTitle(CJHiDataFinding* pFinding) { return Get<Finding>(pFinding).Title; }
    public static string GetRegio(CJHiDataFinding* pFinding) { return Get<Finding>(pFinding).Regio; }
    public static string GetDescription(CJHiDataFinding* pFinding) { return Get<Finding>(pFinding).Description; }
    public static double GetRadius(CJHiDataFinding* pFinding) { return Get<Finding>(pFinding).Radius; }
    public static int GetWorkspace(CJHiDataFinding* pFinding) { return Get<Finding>(pFinding).Workspace; }

    /// <summary>The host's string for key, or null.</summary>
    public static string GetString(CJHiManagerFinding* pManager, string key)
    {
        string value;
        return Get<Manager>(pManager).Strings.TryGetValue(key, out value) ? value : null;
    }

    /// <summary>The host's logo for key, or null.</summary>
    public static Image GetLogo(CJHiManagerFinding* pManager, string key)
    {
        Image logo;
        return Get<Manager>(pManager).Logos.TryGetValue(key, out logo) ? logo : null;
    }

    #endregion

    #region slicer

    /// <summary>A slicer centred on the finding, or on the volume's centre when pFinding is null.</summary>
    public static VJHiFindingSlicer* CreateSlicer(CJHiManagerFinding* pManager, CJHiDataFinding* pFinding)
    {
        Manager m = Get<Manager>(pManager);
        Slicer s = new Slicer { Manager = m, X = m.SizeX * m.VoxelSize / 2, Y = m.SizeY * m.VoxelSize / 2, Z = m.SizeZ * m.VoxelSize / 2 };
        if (pFinding != null)
        {
            Finding f = Get<Finding>(pFinding);
            s.X = f.X;
            s.Y = f.Y;
            s.Z = f.Z;
        }
        return (VJHiFindingSlicer*)NewHandle(s);
    }

    public static void DeleteSlicer(VJHiFindingSlicer* pSlicer)
    {
        FreeHandle(pSlicer);
    }

    /// <summary>
    /// Cuts a width x height grey image (row by row) of pixelSize mm pixels (0: the voxel size);
    /// description tells what was cut.
    /// </summary>
    public static byte[] Slice(VJHiFindingSlicer* pSlicer, FindingSliceKind kind, double offset, double thickness,
        int width, int height, double pixelSize, out string description)
    {
        Slicer s = Get<Slicer>(pSlicer);
        Manager m = s.Manager;
        double vs = m.VoxelSize;
        if (pixelSize <= 0)
        {
            pixelSize = vs;
        }
        byte[] image = new byte[width * height];
        // samples across the slab: one per voxel of thickness, at least one
        int layers = Math.Max(1, (int)Math.Ceiling(thickness / vs));
        double radius = 0.4 * m.SizeX * vs;
        double arcX = m.SizeX * vs / 2, arcY = m.SizeY * vs / 2 + radius / 2;
        double arcCentre = radius * Math.Min(Math.PI, Math.Max(0, Math.Atan2(arcY - s.Y, arcX - s.X)));
        double place = arcCentre / radius, placeRadius = Math.Sqrt((arcX - s.X) * (arcX - s.X) + (arcY - s.Y) * (arcY - s.Y));

        for (int v = 0; v < height; v++)
        {
            double dv = (v - height / 2.0 + 0.5) * pixelSize;
            for (int u = 0; u < width; u++)
            {
                double du = (u - width / 2.0 + 0.5) * pixelSize;
                double value = 0;
                switch (kind)
                {
                    case FindingSliceKind.Axial:
                    case FindingSliceKind.Coronal:
                    case FindingSliceKind.Sagittal:
                    case FindingSliceKind.AxialPanorama:
                    case FindingSliceKind.TSA:
                    case FindingSliceKind.LSA:
                        for (int l = 0; l < layers; l++)
                        {
                            double d = offset + (l - (layers - 1) / 2.0) * vs;
                            if (kind == FindingSliceKind.Axial) value += Sample(m, s.X + du, s.Y + dv, s.Z + d);
                            else if (kind == FindingSliceKind.Coronal) value += Sample(m, s.X + du, s.Y + d, s.Z - dv);
                            else if (kind == FindingSliceKind.AxialPanorama) value += SampleArch(m, arcX, arcY, (arcCentre + du) / radius, placeRadius - dv, s.Z + d);
                            else if (kind == FindingSliceKind.TSA) value += SampleArch(m, arcX, arcY, (arcCentre + d) / radius, placeRadius + du, s.Z - dv);
                            else if (kind == FindingSliceKind.LSA) value += Sample(m, s.X + du * Math.Sin(place) - d * Math.Cos(place), s.Y - du * Math.Cos(place) - d * Math.Sin(place), s.Z - dv);
                            else value += Sample(m, s.X + d, s.Y + du, s.Z - dv);
                        }
                        value /= layers;
                        break;
                    case FindingSliceKind.Panorama:
                        double theta = (arcCentre + du) / radius;
                        if (theta >= 0 && theta <= Math.PI)
                        {
                            double r = radius + offset;
                            value = Sample(m, arcX - r * Math.Cos(theta), arcY - r * Math.Sin(theta), s.Z - dv);
                        }
                        break;
                    case FindingSliceKind.Mip:
                        for (int j = 0; j < m.SizeY; j++)
                            value = Math.Max(value, Sample(m, s.X + du, (j + 0.5) * vs, s.Z - dv));
                        break;
                    case FindingSliceKind.ProjectionFrontal:
                        for (int j = 0; j < m.SizeY; j++)
                            value += Sample(m, s.X + du, (j + 0.5) * vs, s.Z - dv) / m.SizeY;
                        break;
                    case FindingSliceKind.ProjectionLateral:
                        for (int i = 0; i < m.SizeX; i++)
                            value += Sample(m, (i + 0.5) * vs, s.Y + du, s.Z - dv) / m.SizeX;
                        break;
                }
                image[v * width + u] = (byte)Math.Min(255, Math.Max(0, value * 255 / 4095));
            }
        }
        description = string.Format(System.Globalization.CultureInfo.InvariantCulture,
            "{0} at ({1:F1}, {2:F1}, {3:F1}) mm, offset {4:F1} mm", kind, s.X, s.Y, s.Z, offset);
        return image;
    }

    /// <summary>The value of the voxel holding (x, y, z) mm; 0 outside the volume.</summary>
    private static double Sample(Manager m, double x, double y, double z)
    {
        int i = (int)Math.Floor(x / m.VoxelSize), j = (int)Math.Floor(y / m.VoxelSize), k = (int)Math.Floor(z / m.VoxelSize);
        if (i < 0 || j < 0 || k < 0 || i >= m.SizeX || j >= m.SizeY || k >= m.SizeZ)
        {
            return 0;
        }
        return m.Volume[(k * m.SizeY + j) * m.SizeX + i];
    }

    /// <summary>The value at angle theta and distance r mm from the arch's centre, at z mm; 0 off the half circle or for r &lt; 0.</summary>
    private static double SampleArch(Manager m, double arcX, double arcY, double theta, double r, double z)
    {
        return theta < 0 || theta > Math.PI || r < 0 ? 0 : Sample(m, arcX - r * Math.Cos(theta), arcY - r * Math.Sin(theta), z);
    }

    #endregion
}
