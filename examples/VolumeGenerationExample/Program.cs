using System;
using System.Collections.Generic;
using System.Windows.Forms;
using norvaLin.Services.Reconstruction.FBP;
using norvaLin.Utilities.Serialization;
using ZalsaDex;

namespace VolumeGenerationExample
{
    /// <summary>
    /// The viewer's part: a synthetic scan of a head-sized ball holding a few denser balls and one
    /// metal ball, seen as 120 parallel-beam projections of 128 x 128 pixels of 0.5 mm (the FBP
    /// stand-in's geometry); its volume is 64^3 voxels of 1 mm around the origin, the crosshair
    /// sits at (6, 4, 0) mm. Opens the volume generation dialog; a generated volume is reported
    /// on the console.
    /// </summary>
    internal unsafe class Program : IVolumeGenerationHost
    {
        private const int Count = 120, Size = 128, Vol = 64;
        private const double Pitch = 0.5;
        // x, y, z, radius (mm), attenuation (1/mm)
        private static readonly double[][] Balls =
        {
            new double[] { 0.0, 0.0, 0.0, 28.0, 0.02 },
            new double[] { 6.0, 4.0, 0.0, 6.0, 0.03 },
            new double[] { -12.0, 8.0, 4.0, 5.0, 0.03 },
            new double[] { 10.0, -12.0, -6.0, 4.0, 0.04 },
            new double[] { 9.0, 6.0, 0.0, 1.5, 0.5 },
        };
        private readonly double[] m_Crosshair = { 6.0, 4.0, 0.0 };
        private readonly List<string> m_Names = new List<string> { "Volume" };

        [STAThread]
        private static void Main()
        {
            Program viewer = new Program();
            CJPlugin* plugin = CJPlugin.Create(viewer);
            VolumeGenerationDialog dialog = new VolumeGenerationDialog();
            dialog.SetActionHandler(plugin);
            dialog.SetMAREnabled(true);
            dialog.ShowForm();
            Application.Run(dialog);
            CJPlugin.Release(plugin);
        }

        public string GetVolumeDescription()
        {
            FBPLibParams p = new FBPLibParams();
            p.Name = m_Names[0];
            p.VolSizeX = p.VolSizeY = p.VolSizeZ = Vol;
            p.VoxelSizeX = p.VoxelSizeY = p.VoxelSizeZ = 1.0;
            p.CenterX = p.CenterY = p.CenterZ = -Vol / 2.0;
            p.ImageInCount = Count;
            p.ImageInSizeX = p.ImageInSizeY = Size;
            p.VolNormMin = -1000;
            p.VolNormMax = 2500;
            p.FilterDescription = "SM:0.3|MAR:1";
            return new GenericSerializer<FBPLibParams>().GetXmlString(p);
        }

        public double[] GetCrosshair() { return m_Crosshair; }

        public string[] GetVolumeNames() { return m_Names.ToArray(); }

        public ushort[] GetProjection(int index)
        {
            double angle = 2.0 * Math.PI * index / Count;
            ushort[] image = new ushort[Size * Size];
            for (int v = 0; v < Size; v++)
            {
                double z = (v - (Size - 1) * 0.5) * Pitch;
                for (int u = 0; u < Size; u++)
                {
                    double t = (u - (Size - 1) * 0.5) * Pitch, sum = 0.0;
                    foreach (double[] b in Balls)
                    {
                        double d = t - (b[0] * Math.Cos(angle) + b[1] * Math.Sin(angle));
                        double r2 = b[3] * b[3] - d * d - (z - b[2]) * (z - b[2]);
                        if (r2 > 0) sum += 2.0 * Math.Sqrt(r2) * b[4];
                    }
                    image[v * Size + u] = (ushort)Math.Round(65535.0 * Math.Exp(-sum));
                }
            }
            return image;
        }

        /// <summary>
        /// The metal ball's voxels on the grid the engine reconstructs: the dialog's close-up of
        /// 64^3 voxels of 0.5 mm (zoom 2) around the crosshair.
        /// </summary>
        public byte[] GetMARVoxelMask()
        {
            double[] metal = Balls[Balls.Length - 1];
            byte[] mask = new byte[Vol * Vol * Vol];
            for (int k = 0; k < Vol; k++)
                for (int j = 0; j < Vol; j++)
                    for (int i = 0; i < Vol; i++)
                    {
                        double x = m_Crosshair[0] - Vol / 4.0 + (i + 0.5) * 0.5 - metal[0];
                        double y = m_Crosshair[1] - Vol / 4.0 + (j + 0.5) * 0.5 - metal[1];
                        double z = m_Crosshair[2] - Vol / 4.0 + (k + 0.5) * 0.5 - metal[2];
                        if (x * x + y * y + z * z <= metal[3] * metal[3]) mask[(k * Vol + j) * Vol + i] = 1;
                    }
            return mask;
        }

        public void AddVolume(string name, string paramsXml, ushort[][] slices)
        {
            FBPLibParams p = new GenericSerializer<FBPLibParams>().FromXmlStringIgnoreParentName(paramsXml);
            m_Names.Add(name);
            Console.WriteLine("New volume \"{0}\": {1} x {2} x {3} voxels of {4} mm, corner ({5}, {6}, {7}), filters {8}",
                name, p.VolSizeX, p.VolSizeY, slices.Length, p.VoxelSizeX, p.CenterX, p.CenterY, p.CenterZ, p.FilterDescription);
        }
    }
}
