// Stand-in for the native ceph engine's projection (part of the viewer's C++ core): a parallel
// projection of the volume along the viewing direction of a lateral (LR) or frontal (AP) ceph,
// turned by rz degrees about the vertical axis and tilted by ry degrees about the image's horizontal
// axis, mirrored when flipped. Each pixel is the mean of the voxels its ray passes (or their
// maximum, or their sum). Rows run from the top slice (row 0) down to slice 0.
using System;
using norvaLin.DataController;

namespace CephEngine
{
    public static unsafe class CephProjection
    {
        public static ushort[] Compute(ushort** slices, int lenX, int lenY, int lenZ,
            double vx, double vy, double vz, CephType type, bool flipped, double rz, double ry,
            bool highQuality, bool mean, bool mip, out int width, out int height)
        {
            // Viewing direction d, image horizontal u, image vertical (up) w, in mm.
            double[] d = type == CephType.LR ? new double[] { 1, 0, 0 } : new double[] { 0, 1, 0 };
            double[] u = type == CephType.LR ? new double[] { 0, 1, 0 } : new double[] { 1, 0, 0 };
            double[] w = { 0, 0, 1 };
            if (flipped)
            {
                d = Scale(d, -1);
                u = Scale(u, -1);
            }
            double a = rz * Math.PI / 180.0;
            d = RotZ(d, a);
            u = RotZ(u, a);
            double b = ry * Math.PI / 180.0;
            double[] d2 = Add(Scale(d, Math.Cos(b)), Scale(w, Math.Sin(b)));
            w = Add(Scale(w, Math.Cos(b)), Scale(d, -Math.Sin(b)));
            d = d2;

            double pixU = type == CephType.LR ? vy : vx;
            width = type == CephType.LR ? lenY : lenX;
            height = lenZ;
            double cx = lenX * vx / 2, cy = lenY * vy / 2, cz = lenZ * vz / 2;
            double diag = Math.Sqrt(cx * cx + cy * cy + cz * cz) * 2;
            double step = Math.Min(vx, Math.Min(vy, vz)) * (highQuality ? 0.5 : 1.0);
            int steps = (int)(diag / step) + 1;

            ushort[] result = new ushort[width * height];
            for (int row = 0; row < height; ++row)
            {
                double pv = (height / 2.0 - row - 0.5) * vz;
                for (int col = 0; col < width; ++col)
                {
                    double pu = (col + 0.5 - width / 2.0) * pixU;
                    double sum = 0, max = 0;
                    int inside = 0;
                    for (int s = 0; s < steps; ++s)
                    {
                        double t = -diag / 2 + s * step;
                        double px = (cx + pu * u[0] + pv * w[0] + t * d[0]) / vx - 0.5;
                        double py = (cy + pu * u[1] + pv * w[1] + t * d[1]) / vy - 0.5;
                        double pz = (cz + pu * u[2] + pv * w[2] + t * d[2]) / vz - 0.5;
                        if (px < 0 || py < 0 || pz < 0 || px > lenX - 1 || py > lenY - 1 || pz > lenZ - 1)
                            continue;
                        double val = highQuality ? Trilinear(slices, lenX, lenY, lenZ, px, py, pz)
                            : slices[(int)(pz + 0.5)][(int)(py + 0.5) * lenX + (int)(px + 0.5)];
                        sum += val;
                        if (val > max)
                            max = val;
                        ++inside;
                    }
                    double r = mip ? max : (mean ? (inside > 0 ? sum / inside : 0) : sum * step / pixU);
                    result[row * width + col] = (ushort)Math.Min(4095, Math.Max(0, r + 0.5));
                }
            }
            return result;
        }

        private static double Trilinear(ushort** s, int lx, int ly, int lz, double x, double y, double z)
        {
            int x0 = Math.Min((int)x, lx - 2 < 0 ? 0 : lx - 2), y0 = Math.Min((int)y, ly - 2 < 0 ? 0 : ly - 2), z0 = Math.Min((int)z, lz - 2 < 0 ? 0 : lz - 2);
            int x1 = Math.Min(x0 + 1, lx - 1), y1 = Math.Min(y0 + 1, ly - 1), z1 = Math.Min(z0 + 1, lz - 1);
            double fx = x - x0, fy = y - y0, fz = z - z0;
            double c00 = s[z0][y0 * lx + x0] * (1 - fx) + s[z0][y0 * lx + x1] * fx;
            double c01 = s[z0][y1 * lx + x0] * (1 - fx) + s[z0][y1 * lx + x1] * fx;
            double c10 = s[z1][y0 * lx + x0] * (1 - fx) + s[z1][y0 * lx + x1] * fx;
            double c11 = s[z1][y1 * lx + x0] * (1 - fx) + s[z1][y1 * lx + x1] * fx;
            double c0 = c00 * (1 - fy) + c01 * fy, c1 = c10 * (1 - fy) + c11 * fy;
            return c0 * (1 - fz) + c1 * fz;
        }

        private static double[] RotZ(double[] v, double a)
        {
            return new[] { v[0] * Math.Cos(a) - v[1] * Math.Sin(a), v[0] * Math.Sin(a) + v[1] * Math.Cos(a), v[2] };
        }

        private static double[] Scale(double[] v, double f)
        {
            return new[] { v[0] * f, v[1] * f, v[2] * f };
        }

        private static double[] Add(double[] p, double[] q)
        {
            return new[] { p[0] + q[0], p[1] + q[1], p[2] + q[2] };
        }

        /// <summary>Viewing direction (normal) and up vector of the projection, for CephProperties.</summary>
        public static void GetAxes(CephType type, bool flipped, double rz, double ry, out double[] normal, out double[] up)
        {
            double[] d = type == CephType.LR ? new double[] { 1, 0, 0 } : new double[] { 0, 1, 0 };
            if (flipped)
                d = Scale(d, -1);
            d = RotZ(d, rz * Math.PI / 180.0);
            double b = ry * Math.PI / 180.0;
            double[] w = { 0, 0, 1 };
            normal = Add(Scale(d, Math.Cos(b)), Scale(w, Math.Sin(b)));
            up = Add(Scale(w, Math.Cos(b)), Scale(d, -Math.Sin(b)));
        }
    }
}
