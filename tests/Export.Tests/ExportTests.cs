using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BrireFen;
using Imapi2.StandIn;
using Norvalin.Utils.Cddvd;
using TestSupport;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Export.Tests
{
    /// <summary>Records what the export handler reports.</summary>
    class Listener : IWGExportEventListener
    {
        public readonly List<string> Events = new List<string>();
        /// <summary>
        /// Set by both OnFinish and OnError, so a wait ends on success or failure.
        /// </summary>
        public readonly ManualResetEvent Done = new ManualResetEvent(false);
        /// <summary>
        /// Stays -1 until the handler reports a finish or an error.
        /// </summary>
        public int ExitCode = -1;
        public WGExportException Error;

        public void OnStart() { Events.Add("start"); }
        public void OnFinish(int exitCode) { ExitCode = exitCode; Events.Add("finish " + exitCode); Done.Set(); }
        public void OnError(WGExportException ex) { Error = ex; ExitCode = ex.ErrorCode; Events.Add("error " + ex.ErrorCode); Done.Set(); }
        public void OnStepBegin(int stepId, int totalProgress) { Events.Add("begin " + stepId); }
        /// <summary>
        /// Progress is not recorded, so the event lists compared below hold only start, step and
        /// end events.
        /// </summary>
        public void OnProgress(int progress) { }
        public void OnStepEnd(int stepId, int exitCode) { Events.Add("end " + stepId + " " + exitCode); }
    }

    /// <summary>
    /// The export jobs of 051 with the stand-in scan (stubs/JHiWGExport) and the stand-in burner.
    /// </summary>
    public class ExportTests : IDisposable
    {
        readonly string _root;
        readonly string _scan;
        readonly string _viewer;
        readonly string _attachment;
        readonly VirtualDrive _drive;

        public ExportTests()
        {
            _root = Path.Combine(Path.GetTempPath(), "wgexport-" + Guid.NewGuid().ToString("N"));
            _scan = Path.Combine(_root, "scan");
            _viewer = Path.Combine(_root, "viewer");
            Directory.CreateDirectory(Path.Combine(_scan, "Findings"));
            // 6 MiB, which is 6,291,456 bytes. The copy must match this size, and the cancelled
            // burn must leave a shorter file.
            File.WriteAllBytes(Path.Combine(_scan, "volume.raw"), new byte[6 * 1024 * 1024]);
            // Findings are copied only when ExportFindings is set.
            File.WriteAllText(Path.Combine(_scan, "Findings", "f1.xml"), "<finding />");
            Directory.CreateDirectory(Path.Combine(_viewer, "bin"));
            File.WriteAllText(Path.Combine(_viewer, "autorun.inf"), "[autorun]");
            File.WriteAllText(Path.Combine(_viewer, "bin", "viewer.exe"), "viewer");
            _attachment = Path.Combine(_root, "report.pdf");
            File.WriteAllText(_attachment, "report");

            // The drive's folder is cleared first, so no disc content is left over from an earlier
            // test and the medium starts blank.
            _drive = new VirtualDrive(VirtualDrive.ConfiguredDrives()[0]);
            if (Directory.Exists(_drive.Folder)) Directory.Delete(_drive.Folder, true);
            _drive.InsertMedium(MediaType.CDR);
            // Static, so it is set again for every test.
            CddvdDeviceManager.UseOSDefaultAPI = false;
        }

        public void Dispose()
        {
            // Removes the scan, viewer, output and temp folders together. The drive folder is only
            // cleared by the next constructor.
            Directory.Delete(_root, true);
        }

        /// <summary>
        /// CDVolumeName becomes both the subfolder of a folder export and the disc label. TempDir
        /// lies under _root, so Dispose removes it.
        /// </summary>
        WGExportHandlerWrapper NewHandler()
        {
            WGExportHandlerWrapper handler = new WGExportHandlerWrapper(new HIPLANINFO(), new WGViewerScan(_scan), _viewer);
            handler.CDVolumeName = "EXPORT";
            handler.TempDir = Path.Combine(_root, "temp");
            return handler;
        }

        [Fact]
        public void ExportsToAFolderThroughTheDialog()
        {
            string target = Path.Combine(_root, "out");
            Directory.CreateDirectory(target);
            using (WGExportHandlerWrapper handler = NewHandler())
            using (WGExportDialog dialog = new WGExportDialog(handler))
            {
                handler.ExportDir = target;
                handler.AttachedFiles = new List<FileInfo>();
                Listener listener = new Listener();
                handler.AddEventListener(listener);
                Button ok = null;
                // Runs once the dialog is visible: it picks the alternate location, whose button
                // must read "Copy", and starts the export.
                dialog.Shown += delegate
                {
                    ((RadioButton)dialog.Controls.Find("m_RadioAlternateLoc", true)[0]).Checked = true;
                    ok = (Button)dialog.Controls.Find("m_ButtonOk", true)[0];
                    Assert.Equal("Copy", ok.Text);
                    ok.PerformClick();
                };
                // ShowDialog blocks the test thread, so this UI timer polls without blocking and
                // closes the dialog once the export has finished or failed.
                System.Windows.Forms.Timer close = new System.Windows.Forms.Timer { Interval = 50 };
                close.Tick += delegate { if (listener.Done.WaitOne(0)) dialog.Close(); };
                close.Start();
                dialog.ShowDialog();
                close.Dispose();

                // A folder export without attachments has two steps, the scan and then the viewer.
                // Findings are left out because ExportFindings is unset.
                Assert.Equal(new[] { "start", "begin 0", "end 0 0", "begin 1", "end 1 0", "finish 0" }, listener.Events.ToArray());
                string exported = Path.Combine(target, "EXPORT");
                Assert.Equal(6 * 1024 * 1024, new FileInfo(Path.Combine(exported, "volume.raw")).Length);
                Assert.False(Directory.Exists(Path.Combine(exported, "Findings")));
                Assert.Equal("viewer", File.ReadAllText(Path.Combine(exported, "bin", "viewer.exe")));
                Assert.False(ok.Visible);
            }
        }

        [Fact]
        public void ExportsAttachmentsAndFindings()
        {
            string target = Path.Combine(_root, "out");
            using (WGExportHandlerWrapper handler = NewHandler())
            {
                Listener listener = new Listener();
                handler.AddEventListener(listener);
                handler.ExportDir = target;
                handler.ExportFindings = true;
                handler.AttachedFiles = new List<FileInfo> { new FileInfo(_attachment) };
                // Steps are known before Start. Attachments add the middle step.
                Assert.Equal(new[] { "Exporting the scan", "Copying the attachments", "Copying the viewer program" }, handler.Steps.ToArray());
                handler.Start();
                // Start returns before the export ends, so the test waits up to 10 s for finish or
                // error.
                Assert.True(listener.Done.WaitOne(10000));

                Assert.Equal(0, listener.ExitCode);
                Assert.Equal("report", File.ReadAllText(Path.Combine(target, "EXPORT", "Attachments", "report.pdf")));
                Assert.True(File.Exists(Path.Combine(target, "EXPORT", "Findings", "f1.xml")));
                Assert.Equal(1, handler.Findings);
            }
        }

        [Fact]
        public void ExportsToTheCDBurnerAndCleansUp()
        {
            using (WGExportHandlerWrapper handler = NewHandler())
            {
                Listener listener = new Listener();
                handler.AddEventListener(listener);
                handler.BurnCD = true;
                Assert.True(handler.CDRWAvailable);
                // A CD export has six steps.
                Assert.Equal(6, handler.Steps.Count);
                handler.Start();
                Assert.True(listener.Done.WaitOne(20000));

                Assert.Equal(new[] { "start", "begin 0", "end 0 0", "begin 1", "end 1 0", "begin 2", "end 2 0", "begin 3", "end 3 0", "begin 4", "end 4 0", "begin 5", "begin 5", "end 5 0", "finish 0" },
                    listener.Events.ToArray());
                Assert.Equal(6 * 1024 * 1024, new FileInfo(Path.Combine(_drive.DiscFolder, "volume.raw")).Length);
                Assert.True(File.Exists(Path.Combine(_drive.DiscFolder, "bin", "viewer.exe")));
                Assert.Equal("EXPORT", _drive.Label);
                Assert.False(Directory.Exists(handler.TempDir));
            }
        }

        [Fact]
        public void AnonymizesThePatientOnlyWhenAsked()
        {
            // The scan carries a patient name. Only the name may disappear, and the other
            // attributes must stay.
            File.WriteAllText(Path.Combine(_scan, "scan.xml"), "<scan patient=\"P1\" slices=\"64\" />");
            foreach (bool anonymous in new[] { true, false })
                using (WGExportHandlerWrapper handler = NewHandler())
                {
                    Listener listener = new Listener();
                    handler.AddEventListener(listener);
                    // Each pass writes to its own folder, so the second pass cannot read the first
                    // pass's output.
                    handler.ExportDir = Path.Combine(_root, "out-" + anonymous);
                    handler.AnonymousPatient = anonymous;
                    handler.Start();
                    Assert.True(listener.Done.WaitOne(10000));

                    string scan = File.ReadAllText(Path.Combine(handler.ExportDir, "EXPORT", "scan.xml"));
                    Assert.Contains("slices=\"64\"", scan);
                    Assert.Equal(!anonymous, scan.Contains("patient=\"P1\""));
                }
        }

        [Fact]
        public void ACancelledCDExportRemovesItsStagingFolder()
        {
            using (WGExportHandlerWrapper handler = NewHandler())
            {
                Listener listener = new Listener();
                handler.AddEventListener(listener);
                handler.BurnCD = true;
                handler.AsyncCDBurning = true;
                handler.Start();
                // The staging folder exists from step 3 on, so the abort below must remove it.
                Assert.True(SpinWait.SpinUntil(() => listener.Events.Contains("begin 3"), 20000));
                Assert.True(Directory.Exists(handler.TempDir));
                handler.Abort(true);
                // Cleanup after Abort is not synchronous, so the check polls.
                Assert.True(SpinWait.SpinUntil(() => !Directory.Exists(handler.TempDir), 10000));
            }
        }

        [Fact]
        public void ACDExportNeedsABlankDisc()
        {
            // Any file on the disc makes the medium non-blank. Start then throws at once and never
            // starts running.
            Directory.CreateDirectory(_drive.DiscFolder);
            File.WriteAllText(Path.Combine(_drive.DiscFolder, "old.txt"), "old");
            using (WGExportHandlerWrapper handler = NewHandler())
            {
                handler.BurnCD = true;
                WGExportException ex = Assert.Throws<WGExportException>(() => handler.Start());
                Assert.Equal("Please insert a blank disc into the CD/DVD writer.", ex.Message);
                Assert.False(handler.Running);
            }
        }

        [Fact]
        public void CancelsARunningExportAfterConfirmation()
        {
            using (WGExportHandlerWrapper handler = NewHandler())
            using (WGExportDialog dialog = new WGExportDialog(handler))
            using (MessageBoxAnswerer boxes = new MessageBoxAnswerer(DialogResult.Yes))
            {
                handler.AsyncCDBurning = true;
                Listener listener = new Listener();
                handler.AddEventListener(listener);
                Button cancel = null;
                bool clicked = false;
                dialog.Shown += delegate
                {
                    cancel = dialog.Controls.OfType<Button>().Single(b => b.Text == "Cancel");
                    dialog.Controls.OfType<Button>().Single(b => b.Text == "Burn CD").PerformClick();
                };
                // Acts as the user: it clicks Cancel once, after step 3 has begun; "clicked"
                // prevents a second click.
                System.Windows.Forms.Timer user = new System.Windows.Forms.Timer { Interval = 20 };
                user.Tick += delegate
                {
                    // cancel while the disc is being written
                    if (!clicked && listener.Events.Contains("begin 3")) { clicked = true; cancel.PerformClick(); }
                };
                user.Start();
                DialogResult result = dialog.ShowDialog();
                user.Dispose();

                Assert.Equal(DialogResult.Cancel, result);
                Assert.Equal(new[] { "Do you really want to cancel the export?" }, boxes.Texts.ToArray());
                Assert.False(listener.Events.Contains("finish 0"));
                // the viewer's message loop goes on, so the export's last calls into the closed dialog return
                SpinWait.SpinUntil(() => { Application.DoEvents(); return !handler.Running; }, 10000);
                Assert.False(handler.Running);
                // A volume file shorter than 6 MiB shows that the writing was cut off.
                Assert.True(new FileInfo(Path.Combine(_drive.DiscFolder, "volume.raw")).Length < 6 * 1024 * 1024);
            }
        }

        [Fact]
        public void RefusesATargetOrTemporaryFolderWithoutWriteAccess()
        {
            // a folder inside a file cannot be written, not even by root
            string file = Path.Combine(_root, "not-a-folder");
            File.WriteAllText(file, "x");
            using (WGExportHandlerWrapper handler = NewHandler())
            {
                handler.ExportDir = Path.Combine(file, "out");
                WGExportDAException ex = Assert.Throws<WGExportDAException>(() => handler.Start());
                Assert.Equal("The target folder cannot be written.", ex.Message);

                // ExportDir is still unwritable here, yet the error names the temporary folder.
                // With BurnCD set, that folder is the one checked.
                handler.BurnCD = true;
                handler.TempDir = Path.Combine(file, "temp");
                ex = Assert.Throws<WGExportDAException>(() => handler.Start());
                Assert.Equal("The temporary folder cannot be written.", ex.Message);
                Assert.False(handler.Running);
            }
        }

        [Fact]
        public void AMissingViewerProgramStopsTheExport()
        {
            // The viewer folder does not exist, so Start fails before anything runs.
            using (WGExportHandlerWrapper handler = new WGExportHandlerWrapper(new HIPLANINFO(), new WGViewerScan(_scan), Path.Combine(_root, "no-viewer")))
            {
                handler.ExportDir = _root;
                WGExportException ex = Assert.Throws<WGExportException>(() => handler.Start());
                Assert.Equal("The viewer program to export was not found.", ex.Message);
            }
        }
    }
}
