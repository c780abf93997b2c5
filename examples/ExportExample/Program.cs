using System;
using System.IO;
using System.Windows.Forms;
using BrireFen;
using Imapi2.StandIn;
using Norvalin.Utils.Cddvd;

namespace ExportExample
{
    /// <summary>
    /// Does the native viewer's part for the export: it holds a scan (a small folder of scan files
    /// with findings) and the self-running viewer program (a folder), and opens the export dialog.
    /// Usage: ExportExample.exe [scan folder] [viewer program folder] [export folder]
    /// (defaults: small sample folders it writes beside itself, and "export" beside itself)
    /// </summary>
    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            string home = AppDomain.CurrentDomain.BaseDirectory;
            string scan = args.Length > 0 ? args[0] : WriteSampleScan(Path.Combine(home, "sample-scan"));
            string viewer = args.Length > 1 ? args[1] : WriteSampleViewer(Path.Combine(home, "sample-viewer"));
            string exportDir = args.Length > 2 ? args[2] : Path.Combine(home, "export");
            Directory.CreateDirectory(exportDir);

            // the user's part: a blank disc in the virtual writer
            VirtualDrive drive = new VirtualDrive(VirtualDrive.ConfiguredDrives()[0]);
            if (!drive.HasMedium)
                drive.InsertMedium(MediaType.CDR);
            Console.WriteLine("Drive {0}: medium {1}, blank {2}", drive.Folder, drive.MediumType, drive.IsBlank);

            CddvdDeviceManager.UseOSDefaultAPI = false;
            HIPLANINFO info = new HIPLANINFO();
            info.Available = true;
            info.MessageType = MessageBoxIcon.Information;
            info.Message = "Scan of the example patient, with its findings.";

            Application.EnableVisualStyles();
            using (WGExportHandlerWrapper handler = new WGExportHandlerWrapper(info, new WGViewerScan(scan), viewer))
            {
                handler.ExportDir = exportDir;
                handler.CDVolumeName = "SCAN_EXPORT";
                handler.AsyncCDBurning = true;
                using (WGExportDialog dialog = new WGExportDialog(handler))
                {
                    handler.SetSynchronizeInvoke(dialog);
                    Viewer viewerLoop = new Viewer();
                    handler.AddEventListener(viewerLoop);
                    dialog.ShowDialog();
                    // the viewer's message loop goes on: a cancelled export ends, and cleans up, after the dialog has closed
                    while (viewerLoop.Started && !viewerLoop.Ended)
                        Application.DoEvents();
                }
            }
            Console.WriteLine("Folder export in {0}; disc content in {1}", exportDir, drive.DiscFolder);
            return 0;
        }

        /// <summary>What the viewer hears of the export: whether it started and has ended.</summary>
        class Viewer : IWGExportEventListener
        {
            public volatile bool Started, Ended;
            public void OnStart() { Started = true; }
            public void OnFinish(int exitCode) { Ended = true; }
            public void OnError(WGExportException ex) { Ended = true; }
            public void OnStepBegin(int stepId, int totalProgress) { }
            public void OnProgress(int progress) { }
            public void OnStepEnd(int stepId, int exitCode) { }
        }

        static string WriteSampleScan(string folder)
        {
            Directory.CreateDirectory(Path.Combine(folder, "Findings"));
            byte[] volume = new byte[8 * 1024 * 1024];
            new Random(2).NextBytes(volume);
            File.WriteAllBytes(Path.Combine(folder, "volume.raw"), volume);
            File.WriteAllText(Path.Combine(folder, "scan.xml"), "<scan patient=\"Example\" slices=\"64\" />\n");
            File.WriteAllText(Path.Combine(folder, "Findings", "finding1.xml"), "<finding tooth=\"36\" />\n");
            File.WriteAllText(Path.Combine(folder, "Findings", "finding2.xml"), "<finding tooth=\"46\" />\n");
            return folder;
        }

        static string WriteSampleViewer(string folder)
        {
            Directory.CreateDirectory(Path.Combine(folder, "bin"));
            File.WriteAllText(Path.Combine(folder, "autorun.inf"), "[autorun]\nopen=bin\\viewer.exe\n");
            File.WriteAllBytes(Path.Combine(folder, "bin", "viewer.exe"), new byte[512 * 1024]);
            return folder;
        }
    }
}
