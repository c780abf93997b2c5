using System;
using System.Drawing;

/// <summary>
/// The viewer's part for the reporting bridge: a 20 mm cube volume (40^3 voxels of 0.5 mm, value
/// 1000) holding two balls where the two findings are, and the host's strings and logos.
/// </summary>
public unsafe sealed class SidexisHost : IDisposable
{
    public CJHiManagerFinding* Manager;
    public CJHiDataFinding* Caries;
    public CJHiDataFinding* Cyst;

    public SidexisHost()
    {
        const int n = 40;
        const double vs = 0.5;
        ushort[] volume = new ushort[n * n * n];
        for (int k = 0; k < n; k++)
            for (int j = 0; j < n; j++)
                for (int i = 0; i < n; i++)
                {
                    // Values are taken at voxel centres: voxel 0 spans 0 to 0.5 mm and is sampled
                    // at 0.25 mm.
                    double x = (i + 0.5) * vs, y = (j + 0.5) * vs, z = (k + 0.5) * vs;
                    ushort v = 1000;
                    if (Dist(x, y, z, 5, 10, 10) <= 3) v = 4095;
                    // The two balls lie about 10.2 mm apart, more than the radii 3 + 2, so neither
                    // overwrites the other.
                    if (Dist(x, y, z, 15, 10, 12) <= 2) v = 3000;
                    // i is the fastest index, then j, then k.
                    volume[(k * n + j) * n + i] = v;
                }
        Manager = NativeFindingManager.CreateManager(volume, n, n, n, vs);
        // Ids 17 and 42 and the radii 3 and 2 are the ones the tests look up.
        Caries = NativeFindingManager.AddFinding(Manager, 17, "Caries", "36", "Distal caries, close to the pulp", 3.0, 1, 5, 10, 10);
        Cyst = NativeFindingManager.AddFinding(Manager, 42, "Cyst", "45", "Radiolucency at the apex", 2.0, 4, 15, 10, 12);
        NativeFindingManager.SetString(Manager, "/patient/name.txt", "Doe, Jane");
        NativeFindingManager.SetLogo(Manager, "/practice/logo.bmp", new Bitmap(120, 40));
    }

    private static double Dist(double x, double y, double z, double cx, double cy, double cz)
    {
        return Math.Sqrt((x - cx) * (x - cx) + (y - cy) * (y - cy) + (z - cz) * (z - cz));
    }

    public void Dispose()
    {
        NativeFindingManager.DeleteManager(Manager);
    }
}
