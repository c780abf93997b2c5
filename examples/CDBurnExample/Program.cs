using System;
using System.IO;
using System.Windows.Forms;
using Imapi2.StandIn;
using norvaLin.Utilities.CDBurn;
using Norvalin.Utils.Cddvd;

namespace CDBurnExample
{
    /// <summary>
    /// Does a caller's part for CDBurnControl: picks a folder, makes sure the virtual drive holds a
    /// blank disc (the user's part), and opens the burn dialog for the folder.
    /// Usage: CDBurnExample.exe [folder to burn]   (default: a small sample folder it writes)
    /// </summary>
    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            string folder = args.Length > 0 ? Path.GetFullPath(args[0]) : WriteSampleFolder();

            VirtualDrive drive = new VirtualDrive(VirtualDrive.ConfiguredDrives()[0]);
            if (!drive.HasMedium)
                drive.InsertMedium(MediaType.CDR);
            Console.WriteLine("Drive {0}: medium {1}, blank {2}", drive.Folder, drive.MediumType, drive.IsBlank);

            CddvdDeviceManager.UseOSDefaultAPI = false;
            Application.EnableVisualStyles();
            using (CDBurnControl control = new CDBurnControl())
            {
                control.MediaDiscLabel = "EXAMPLE";
                control.SetBurnPath(folder, Path.Combine(Path.GetTempPath(), "cdburn.log"));
                control.InstanciateBurner();
                DialogResult result = control.ShowDialog();
                Console.WriteLine("Dialog result: {0}; disc content in {1}", result, drive.DiscFolder);
                return result == DialogResult.OK ? 0 : 1;
            }
        }

        static string WriteSampleFolder()
        {
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample-folder");
            Directory.CreateDirectory(Path.Combine(folder, "images"));
            File.WriteAllText(Path.Combine(folder, "readme.txt"), "Burned by CDBurnExample.\n");
            byte[] data = new byte[16 * 1024 * 1024];
            new Random(1).NextBytes(data);
            File.WriteAllBytes(Path.Combine(folder, "images", "scan.raw"), data);
            return folder;
        }
    }
}
