using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace VolumeExportExample
{
    /// <summary>
    /// Writes an exam as Sidexis keeps it, in the folder layout the NetNGOverlay stand-in serves:
    /// a volume composite whose slice component carries the volume description (FBP parameters),
    /// and a raw composite whose corrected raw image component holds one IMG per projection.
    /// The projections are computed for the reconstruction stand-in's geometry (parallel beam,
    /// projection i at 2*pi*i/N about the z axis, 0.5 mm detector pixels, I0 = 65535) of a soft
    /// sphere (r 4 mm) holding a dense ball (r 1 mm) off centre.
    /// </summary>
    public static class SyntheticExam
    {
        public const int Projections = 24, DetectorU = 32, DetectorV = 16;
        public const int VolX = 24, VolY = 24, VolZ = 12;
        public const double Voxel = 0.5, Pitch = 0.5;

        private static readonly double[][] Spheres =
        {
            new[] { 0.0, 0.0, 0.0, 4.0, 0.02 },   // x, y, z, radius (mm), attenuation (1/mm), added where they overlap
            new[] { 2.0, 1.0, 0.5, 1.0, 0.025 },
        };

        public static void Write(string folder)
        {
            string volume = Path.Combine(folder, "volume", "slices");
            string raw = Path.Combine(folder, "raw", "corrected");
            Directory.CreateDirectory(volume);
            Directory.CreateDirectory(raw);
            File.WriteAllText(Path.Combine(folder, "application.txt"), "Language=1033\n");
            File.WriteAllText(Path.Combine(folder, "volume", "props.txt"), "NGTypeID={C45CDEF0-48FE-4516-89A7-000000000002}\n");
            File.WriteAllText(Path.Combine(volume, "props.txt"), "NGTypeID={C45CDEF0-48FE-4516-89A7-000000000012}\nNGDataDescription=@description.xml\n");
            File.WriteAllText(Path.Combine(volume, "description.xml"), Description());
            File.WriteAllText(Path.Combine(folder, "raw", "props.txt"), "NGTypeID={C45CDEF0-48FE-4516-89A7-000000000004}\n");
            File.WriteAllText(Path.Combine(raw, "props.txt"), "NGTypeID={C45CDEF0-48FE-4516-89A7-000000000011}\n");
            for (int i = 0; i < Projections; ++i)
                File.WriteAllBytes(Path.Combine(raw, string.Format("blob{0:D3}.img", i)), Projection(i));
        }

        private static string Description()
        {
            StringBuilder b = new StringBuilder("<FBPParams><LibParams>");
            Action<string, object> e = (n, v) => b.AppendFormat(CultureInfo.InvariantCulture, "<{0}>{1}</{0}>", n, v);
            e("SequenceID", 45001); e("SensorType", "CSS");
            e("VoxelSizeX", Voxel); e("VoxelSizeY", Voxel); e("VoxelSizeZ", Voxel);
            e("CenterX", -VolX * Voxel / 2); e("CenterY", -VolY * Voxel / 2); e("CenterZ", -VolZ * Voxel / 2);
            e("RotationCenterZ", 0.0);
            e("VolSizeX", VolX); e("VolSizeY", VolY); e("VolSizeZ", VolZ); e("ZoomFactor", 1.0);
            e("FilterDescription", "SM:0.1"); e("VolNormMin", -400); e("VolNormMax", 1550);
            e("BitsStored", 12); e("BitsAllocated", 16);
            e("ImageInCount", Projections); e("ImageInSizeX", DetectorU); e("ImageInSizeY", DetectorV);
            e("Name", "Synthetic volume"); e("Description", "Two spheres"); e("TimeStamp", "202401010000");
            return b.Append("</LibParams></FBPParams>").ToString();
        }

        private static byte[] Projection(int index)
        {
            double angle = 2.0 * Math.PI * index / Projections;
            byte[] img = new byte[8 + DetectorU * DetectorV * 2];
            BitConverter.GetBytes(DetectorU).CopyTo(img, 0);
            BitConverter.GetBytes(DetectorV).CopyTo(img, 4);
            for (int v = 0; v < DetectorV; ++v)
                for (int u = 0; u < DetectorU; ++u)
                {
                    double s = (u - (DetectorU - 1) * 0.5) * Pitch, z = (v - (DetectorV - 1) * 0.5) * Pitch;
                    double integral = 0;
                    foreach (double[] sp in Spheres)
                    {
                        double ds = s - (sp[0] * Math.Cos(angle) + sp[1] * Math.Sin(angle)), dz = z - sp[2];
                        double d2 = sp[3] * sp[3] - ds * ds - dz * dz;
                        if (d2 > 0)
                            integral += 2 * Math.Sqrt(d2) * sp[4];
                    }
                    ushort value = (ushort)Math.Round(65535 * Math.Exp(-integral));
                    BitConverter.GetBytes(value).CopyTo(img, 8 + 2 * (v * DetectorU + u));
                }
            return img;
        }
    }
}
