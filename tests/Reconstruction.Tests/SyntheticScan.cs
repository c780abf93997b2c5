/*
 * Builds a small synthetic scan for the reconstruction tests: Projection traces each detector
 * pixel's ray analytically through every ball, and Params with Xml describe the matching 32^3
 * volume.
 */
using System;
using norvaLin.Services.Reconstruction.FBP;
using norvaLin.Utilities.Serialization;

namespace Reconstruction.Tests
{
    /// <summary>
    /// A small scan of balls: parallel-beam projections over 360 degrees (the FBP stand-in's
    /// geometry, 0.5 mm detector pixels), intensities 65535 * exp(-line integral), and the
    /// parameters of its 32^3 volume of 1 mm voxels centred on the origin.
    /// </summary>
    internal sealed class SyntheticScan
    {
        public const int Count = 60, Size = 64;
        public const double Pitch = 0.5;

        /// <summary>Balls: x, y, z, radius (mm), attenuation (1/mm).</summary>
        public readonly double[][] Balls = { new double[] { 4.0, 0.0, 0.0, 6.0, 0.05 } };

        public FBPLibParams Params()
        {
            FBPLibParams p = new FBPLibParams();
            p.VolSizeX = p.VolSizeY = p.VolSizeZ = 32;
            p.VoxelSizeX = p.VoxelSizeY = p.VoxelSizeZ = 1.0;
            // With 32 voxels of 1 mm, a start of -16 spans -16 to 16 mm on each axis.
            p.CenterX = p.CenterY = p.CenterZ = -16.0;
            p.ImageInCount = Count;
            p.ImageInSizeX = p.ImageInSizeY = Size;
            p.VolNormMin = -1000.0;
            p.VolNormMax = 4000.0;
            p.FilterDescription = "MAR:1";
            p.SensorType = FBPLibParams.ESensorType.CSS;
            return p;
        }

        public string Xml(FBPLibParams p)
        {
            return new GenericSerializer<FBPLibParams>().GetXmlString(p);
        }

        public ushort[] Projection(int index)
        {
            // The Count projections are spread evenly over the full circle; index 15 of 60 gives
            // pi/2.
            double angle = 2.0 * Math.PI * index / Count;
            ushort[] image = new ushort[Size * Size];
            for (int v = 0; v < Size; v++)
            {
                // Row and column coordinates are centred on the detector, e.g. v = 0 gives -15.75
                // mm.
                double z = (v - (Size - 1) * 0.5) * Pitch;
                for (int u = 0; u < Size; u++)
                {
                    double t = (u - (Size - 1) * 0.5) * Pitch, sum = 0.0;
                    foreach (double[] b in Balls)
                    {
                        double d = t - (b[0] * Math.Cos(angle) + b[1] * Math.Sin(angle));
                        // This is the squared half-chord of the ray through the ball; only a
                        // positive value means a hit.
                        double r2 = b[3] * b[3] - d * d - (z - b[2]) * (z - b[2]);
                        if (r2 > 0) sum += 2.0 * Math.Sqrt(r2) * b[4];
                    }
                    // A central ray through the ball gives a sum of 12 * 0.05 = 0.6 and about
                    // 35966; a ray missing every ball gives 65535.
                    image[v * Size + u] = (ushort)Math.Round(65535.0 * Math.Exp(-sum));
                }
            }
            return image;
        }
    }
}
