using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Threading;
using Evvovik.Reporting;
using SidexisWrapper;

/// <summary>
/// Does Sidexis' part for a reporting module: builds the findings and the image server it hands to
/// IReportingModule (SetLanguage, SetFindings, SetImageServer) over a synthetic volume, then asks them
/// what 052's ReportingDialog asks and prints the answers.
/// </summary>
internal static unsafe class Program
{
    private static int Main()
    {
        // This is set before Sidexis.Instance is first read below. A value already in the
        // environment is kept, so the default Sidexis.options beside the executable applies only
        // when the variable is unset.
        if (Environment.GetEnvironmentVariable(NetNGOptMan.FileOptionsManager.FileVariable) == null)
            Environment.SetEnvironmentVariable(NetNGOptMan.FileOptionsManager.FileVariable,
                Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Sidexis.options"));

        // SetLanguage: the user language from Sidexis' options; the dialog formats with it
        string language = Sidexis.Instance["UserLanguage"];
        int lcid;
        // A missing or non-numeric UserLanguage falls back to 1033. TryParse on null returns false
        // and does not throw.
        if (!int.TryParse(language, out lcid))
            lcid = 1033;
        // new CultureInfo throws CultureNotFoundException for a number that names no culture, so
        // such an option stops the run here.
        Thread.CurrentThread.CurrentCulture = new CultureInfo(lcid);
        Console.WriteLine("Sidexis option UserLanguage = \"{0}\" -> SetLanguage({1})", language, lcid);

        // The manager is native memory. It is deleted in the finally block, so it is freed even
        // when a request below throws.
        CJHiManagerFinding* manager = BuildManager();
        try
        {
            // SetFindings: one wrapper per finding of the manager, referenced a, b, c ...
            IFinding[] findings = new IFinding[NativeFindingManager.GetFindingCount(manager)];
            // Each wrapper gets its position i as well as the native finding.
            for (int i = 0; i < findings.Length; i++)
                findings[i] = new FindingWrapper(NativeFindingManager.GetFinding(manager, i), i);

            Console.WriteLine();
            Console.WriteLine("Findings (as the dialog lists them, and its /finding/ properties):");
            foreach (IFinding f in findings)
            {
                Console.WriteLine("  {0}", f);
                Console.WriteLine("    /finding/location.txt         {0}", f.Regio);
                Console.WriteLine("    /finding/shortdescription.txt {0}", f.Title);
                Console.WriteLine("    /finding/text.txt             {0}", f.Description);
                Console.WriteLine("    /finding/reference.txt        {0}", f.Reference);
                Console.WriteLine("    /finding/id.txt               {0}", f.ID);
                Console.WriteLine("    /finding/radius.txt           {0}", f.Radius);
                Console.WriteLine("    /finding/activeWorkspace.txt  {0}", f.ActiveWorkspace);
            }

            // SetImageServer
            using (ImageServer server = new ImageServer(manager))
            {
                Console.WriteLine();
                Console.WriteLine("Get logo / other properties:");
                // BuildManager sets only the practice logo. A null answer prints as "none".
                foreach (string key in new[] { "/practice/logo.bmp", "/software/logo.bmp" })
                {
                    Image logo = server.GetLogo(key);
                    Console.WriteLine("  GetLogo({0}): {1}", key, logo == null ? "none" : logo.Width + "x" + logo.Height);
                }
                foreach (string key in new[] { "/patient/name.txt", "/practice/name.txt" })
                    Console.WriteLine("  GetString({0}): {1}", key, server.GetString(key));

                foreach (IFinding f in findings)
                {
                    Console.WriteLine();
                    Console.WriteLine("Get X-ray for {0} (every image type, 600x400 pixel at 300 dots/cm):", f);
                    // Every member of ImageType is requested once. Enum.Parse on a name taken from
                    // the same enum cannot fail.
                    foreach (string name in Enum.GetNames(typeof(FindingImageDescriptor.ImageType)))
                    {
                        // A fresh descriptor for each type, so nothing GetImage wrote into the
                        // previous one carries over.
                        FindingImageDescriptor fid = NewRequest(f, 600, 400, 300);
                        fid.type = (FindingImageDescriptor.ImageType)Enum.Parse(typeof(FindingImageDescriptor.ImageType), name, true);
                        // Each request is bracketed by InitGroup and ExitGroup for the finding's
                        // ID. The catch lets the loop go on to the next type.
                        server.InitGroup(fid.findingNumber);
                        try
                        {
                            server.GetImage(fid);
                            Console.WriteLine("  {0,-13} {1}x{2} {3}: {4}", name, fid.image.Width, fid.image.Height, fid.imagePixelFormat, fid.overlays);
                        }
                        catch (ImageServerException e)
                        {
                            Console.WriteLine("  {0,-13} {1}: {2}", name, e.GetType().Name, e.Message);
                        }
                        server.ExitGroup();
                    }
                }

                // Demo: seven panoramic slices from -10 to 10 mm and the 3D view of the first finding
                IFinding first = findings[0];
                Console.WriteLine();
                Console.WriteLine("Demo for {0}:", first);
                server.InitGroup(first.ID);
                // The request is 95 x 95 pixels at 96 dots/cm. The 3D request below reuses this
                // descriptor.
                FindingImageDescriptor demo = NewRequest(first, 95, 95, 96);
                demo.type = FindingImageDescriptor.ImageType.Panorama;
                List<int> ids = new List<int>();
                double offset = -10;
                // The step is 10/3 mm, so the offsets are -10, -6.67, -3.33, 0, 3.33, 6.67 and 10.
                // Seven images get IDs 0 to 6.
                for (int i = 0; i < 7; i++, offset += 10.0 / 3)
                {
                    demo.imageID = i;
                    demo.slicePosition = (float)offset;
                    server.GetImage(demo);
                    // This records demo.imageID as it stands after GetImage, and those are the IDs
                    // the 3D request refers to.
                    ids.Add(demo.imageID);
                    Console.WriteLine("  image {0}: {1}x{2}, {3}", demo.imageID, demo.image.Width, demo.image.Height, demo.overlays);
                }
                // Only the fields set here change, so the finding number, marks and resolution
                // stay as set for the slices. The 190-pixel size is twice the slices' 95.
                demo.type = FindingImageDescriptor.ImageType.Volume3D;
                demo.sliceReferenceIDs = ids.ToArray();
                demo.slicePosition = 0;
                demo.imageID = 7;
                demo.imageWidth = demo.imageHeight = 190;
                server.GetImage(demo);
                Console.WriteLine("  image {0}: {1}x{2}, {3}", demo.imageID, demo.image.Width, demo.image.Height, demo.overlays);
                server.ExitGroup();
            }
        }
        finally
        {
            NativeFindingManager.DeleteManager(manager);
        }
        return 0;
    }

    /// <summary>
    /// The image ID defaults to 1, and both resolutions take the same value. The finding number and
    /// the single mark are both the finding's ID.
    /// </summary>
    private static FindingImageDescriptor NewRequest(IFinding f, int width, int height, float resolution)
    {
        FindingImageDescriptor fid = new FindingImageDescriptor();
        fid.imageWidth = width;
        fid.imageHeight = height;
        fid.imageHorizontalResolution = fid.imageVerticalResolution = resolution;
        fid.imageID = 1;
        fid.findingNumber = f.ID;
        fid.findingMarkIDs = new[] { f.ID };
        return fid;
    }

    /// <summary>
    /// The viewer's data: a 64 x 64 x 48 volume of 0.5 mm voxels with ten teeth (balls of 2.5 mm) along
    /// the dental arch, a carious spot in one and a cyst below another; the findings; the practice's
    /// strings and logo.
    /// </summary>
    private static CJHiManagerFinding* BuildManager()
    {
        // The volume is 64 x 64 x 48 voxels of 0.5 mm, which spans 32 x 32 x 24 mm.
        const int nx = 64, ny = 64, nz = 48;
        const double vs = 0.5;
        // Here radius = 0.4 * 64 * 0.5 = 12.8 mm, arcX = 16 mm and arcY = 16 + 6.4 = 22.4 mm.
        // Teeth sit at 14 mm height.
        double radius = 0.4 * nx * vs, arcX = nx * vs / 2, arcY = ny * vs / 2 + radius / 2, toothZ = 14;
        List<double[]> teeth = new List<double[]>();
        for (int t = 0; t < 10; t++)
        {
            // The angles run from 9 to 171 degrees in 18-degree steps. Tooth 0 lies at about
            // (3.36, 20.4), and the arch bottoms out at y = 22.4 - 12.8 = 9.6 mm.
            double a = Math.PI * (t + 0.5) / 10;
            teeth.Add(new[] { arcX - radius * Math.Cos(a), arcY - radius * Math.Sin(a), toothZ });
        }
        // The caries centre is 1.5 mm above tooth 3's centre, inside that tooth's 2.5 mm ball.
        double[] caries = { teeth[3][0], teeth[3][1], toothZ + 1.5 };
        // The cyst centre is 5 mm below tooth 7. Its 2 mm ball spans z 7 to 11, clear of the tooth
        // ball that starts at 11.5.
        double[] cyst = { teeth[7][0], teeth[7][1], toothZ - 5 };

        ushort[] volume = new ushort[nx * ny * nz];
        for (int k = 0; k < nz; k++)
            for (int j = 0; j < ny; j++)
                for (int i = 0; i < nx; i++)
                {
                    // Voxels are sampled at their centres, so i = 0 gives x = 0.25 mm.
                    double x = (i + 0.5) * vs, y = (j + 0.5) * vs, z = (k + 0.5) * vs;
                    // Later tests overwrite earlier ones, so the order decides the value:
                    // background 600, tooth 3500, then caries 1500, then cyst 200.
                    ushort v = 600;
                    foreach (double[] t in teeth)
                        if (Distance(x, y, z, t) <= 2.5)
                            v = 3500;
                    if (Distance(x, y, z, caries) <= 0.8)
                        v = 1500;
                    if (Distance(x, y, z, cyst) <= 2)
                        v = 200;
                    // x varies fastest. For example, i = 1, j = 0, k = 1 gives (1 * 64 + 0) * 64 +
                    // 1 = 4097.
                    volume[(k * ny + j) * nx + i] = v;
                }

        CJHiManagerFinding* manager = NativeFindingManager.CreateManager(volume, nx, ny, nz, vs);
        // The IDs 17 and 42 are what the findings report. The radius arguments 0.8 and 2.0 equal
        // the radii used to paint caries and cyst.
        NativeFindingManager.AddFinding(manager, 17, "Caries", "24", "Occlusal caries reaching the dentin", 0.8, (int)Workspace.Radiology, caries[0], caries[1], caries[2]);
        NativeFindingManager.AddFinding(manager, 42, "Cyst", "34", "Radiolucency below the root", 2.0, (int)Workspace.Panorama, cyst[0], cyst[1], cyst[2]);
        NativeFindingManager.SetString(manager, "/patient/name.txt", "Example, Patient");
        NativeFindingManager.SetString(manager, "/practice/name.txt", "Example dental practice");
        Bitmap logo = new Bitmap(160, 48);
        using (Graphics g = Graphics.FromImage(logo))
        {
            g.Clear(Color.White);
            g.FillEllipse(Brushes.SteelBlue, 4, 4, 40, 40);
        }
        // This is the only logo set, so /software/logo.bmp has none here.
        NativeFindingManager.SetLogo(manager, "/practice/logo.bmp", logo);
        return manager;
    }

    /// <summary>
    /// This is the Euclidean distance from (x, y, z) to p, which needs at least three elements.
    /// </summary>
    private static double Distance(double x, double y, double z, double[] p)
    {
        return Math.Sqrt((x - p[0]) * (x - p[0]) + (y - p[1]) * (y - p[1]) + (z - p[2]) * (z - p[2]));
    }
}
