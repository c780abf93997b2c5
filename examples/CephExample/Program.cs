/*
 * Builds a synthetic 64-cube volume of 16-bit values, wraps it as a native volume with 0.5 mm
 * voxels, creates a lateral ceph controller on it and shows the dialog modally. After the dialog
 * closes, the controller pointer is replaced by the dialog's result. The program then prints the
 * controller's rotation and the properties' flip, projection size and normal, and frees the
 * controller before the volume.
 */
using System;
using System.Windows.Forms;
using MelnoLia;
using norvaLin.DataController;
using TordaDex.NImage;

namespace CephExample
{
    /// <summary>
    /// The native viewer's part: a 64^3 volume (0.5 mm voxels) holding a soft ellipsoid "skull"
    /// with a dense block in front on one side and a dense rod, a lateral ceph controller on it,
    /// the dialog, and the controller's rotation and flip after OK.
    /// </summary>
    static class Program
    {
        [STAThread]
        static unsafe int Main(string[] args)
        {
            const int n = 64;
            ushort[][] slices = new ushort[n][];
            for (int z = 0; z < n; ++z)
            {
                slices[z] = new ushort[n * n];
                for (int y = 0; y < n; ++y)
                    for (int x = 0; x < n; ++x)
                    {
                        // Normalised ellipsoid coordinates with semi-axes of 26, 20 and 28 voxels
                        // about (32, 32, 32); for example, x = 58 on the centre row gives ex = 1,
                        // which is just inside.
                        double ex = (x - 32) / 26.0, ey = (y - 32) / 20.0, ez = (z - 32) / 28.0;
                        ushort v = 0;
                        if (ex * ex + ey * ey + ez * ez <= 1)
                            v = 800;
                        // Later tests overwrite earlier ones, so the block's 3500 replaces the
                        // ellipsoid's 800.
                        if (x >= 14 && x < 24 && y >= 12 && y < 20 && z >= 10 && z < 30)
                            v = 3500;
                        // A rod of radius under 3 voxels about (40, 40), running over z 16 to 51.
                        if ((x - 40) * (x - 40) + (y - 40) * (y - 40) < 9 && z >= 16 && z < 52)
                            v = 3000;
                        // Each slice is stored row by row, so index y*n+x.
                        slices[z][y * n + x] = v;
                    }
            }

            VolumeImage* volume = VolumeImage.Create(slices, n, n, 0.5, 0.5, 0.5);
            CephProperties properties = new CephProperties();
            properties.Type = CephType.LR;
            CephController* controller = CInterface.CreateCephController(volume, properties);

            Application.EnableVisualStyles();
            DialogResult result;
            using (CephDialog dialog = new CephDialog(volume, controller))
            {
                result = dialog.ShowDialog();
                controller = dialog.GetResult();
            }
            Console.WriteLine("Result: {0}", result);
            Console.WriteLine("Rotation z {0:F1} deg, y {1:F1} deg, flipped {2}", controller->m_RotZ, controller->m_RotY, properties.Flipped);
            Console.WriteLine("Ceph {0} x {1}, normal ({2:F3}, {3:F3}, {4:F3})", properties.ProjSizeX, properties.ProjSizeY, properties.NormalX, properties.NormalY, properties.NormalZ);

            // This deletes the controller returned by the dialog, before the volume it was created
            // on.
            CInterface.DeleteCephController(controller);
            VolumeImage.Delete(volume);
            return 0;
        }
    }
}
