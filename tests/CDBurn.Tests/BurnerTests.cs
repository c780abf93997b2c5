using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Imapi2.StandIn;
using norvaLin.Utilities.CDBurn;
using Norvalin.Utils.Cddvd;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CDBurn.Tests
{
    /// <summary>
    /// The burning jobs of 062 and 058 on the stand-in burner: two virtual drives (see App.config),
    /// "empty-tray" without a medium and "writer" with the medium each test puts in.
    /// </summary>
    public class BurnerTests : IDisposable
    {
        readonly VirtualDrive _emptyTray;
        readonly VirtualDrive _writer;
        readonly string _source;

        /// <summary>
        /// Tests in this assembly run one at a time because they share the drive folders and the
        /// static CddvdDeviceManager.UseOSDefaultAPI.
        /// </summary>
        public BurnerTests()
        {
            // drives[0] is the drive left without a medium and drives[1] gets the blank CD-R, so
            // the configured order matters.
            IList<string> drives = VirtualDrive.ConfiguredDrives();
            _emptyTray = new VirtualDrive(drives[0]);
            _writer = new VirtualDrive(drives[1]);
            foreach (VirtualDrive d in new[] { _emptyTray, _writer })
            {
                // Wiping the drive folders keeps a disc written by an earlier test from making
                // this test's medium non-blank.
                if (Directory.Exists(d.Folder)) Directory.Delete(d.Folder, true);
                Directory.CreateDirectory(d.Folder);
            }
            _writer.InsertMedium(MediaType.CDR);

            _source = Path.Combine(Path.GetTempPath(), "cdburn-src-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(_source, "sub"));
            File.WriteAllText(Path.Combine(_source, "a.txt"), "hello");
            // 300 * 1024 bytes fill exactly 150 blocks of 2048 bytes.
            File.WriteAllBytes(Path.Combine(_source, "sub", "b.bin"), new byte[300 * 1024]);
            CddvdDeviceManager.UseOSDefaultAPI = false;
        }

        public void Dispose()
        {
            Directory.Delete(_source, true);
        }

        [Fact]
        public void ListsBurnersAndPrefersTheOneWithABlankMedium()
        {
            using (CddvdDeviceManager manager = new CddvdDeviceManager())
            {
                Assert.Equal(2, manager.BurnerDevices.Length);
                IDevice preferred = manager.GetPreferedDevice();
                // The preferred drive is the one with the blank medium, not the first drive
                // listed.
                Assert.Equal(_writer.Folder, preferred.MountPoint);
                Assert.True(preferred.SupportsDVD);
            }
        }

        [Fact]
        public void BurnsAFolderWithProgressAndFinish()
        {
            List<WriteAction> actions = new List<WriteAction>();
            List<int> blocks = new List<int>();
            bool? finished = null;
            using (CddvdDeviceManager manager = new CddvdDeviceManager())
            {
                IDevice device = manager.GetPreferedDevice();
                device.BurnProgress += e => { actions.Add(e.CurrentAction); if (e.CurrentAction == WriteAction.WritingData) blocks.Add(e.FinishedBlocks); };
                device.BurnFinished += ok => finished = ok;
                device.MediaInfo.VolumeLabel = "SCAN";
                // With RunAsync off, RecordDisc returns only after the burn, so the asserts need
                // no waiting.
                device.RunAsync = false;
                device.RecordDisc(_source, false, false, false, false);

                Assert.True(finished);
                Assert.Equal(new[] { WriteAction.ValidatingMedia, WriteAction.InitializingHardware, WriteAction.CalibratingPower, WriteAction.WritingData, WriteAction.Finalizing, WriteAction.Completed },
                    actions.Distinct().ToArray());
                // "hello" takes 1 block and b.bin takes 150, so the last count is 151.
                Assert.Equal(1 + 150, blocks.Last());
                Assert.True(blocks.SequenceEqual(blocks.OrderBy(b => b)));
                Assert.Equal("hello", File.ReadAllText(Path.Combine(_writer.DiscFolder, "a.txt")));
                Assert.Equal(300 * 1024, new FileInfo(Path.Combine(_writer.DiscFolder, "sub", "b.bin")).Length);
                Assert.Equal("SCAN", _writer.Label);
                Assert.False(device.MediaInfo.IsBlank);
                // 359847 blocks less the 151 written, each 2048 bytes.
                Assert.Equal((359847L - 151) * 2048, device.MediaInfo.FreeDiscSpace);
            }
        }

        [Fact]
        public void CancelsABurn()
        {
            Exception error = null;
            bool? finished = null;
            using (CddvdDeviceManager manager = new CddvdDeviceManager())
            {
                IDevice device = manager.GetPreferedDevice();
                // The cancel comes during the first data progress. The IsRecording check keeps it
                // from being sent again after the burn has stopped.
                device.BurnProgress += e => { if (e.CurrentAction == WriteAction.WritingData && device.IsRecording) device.CancelWrite(); };
                device.Error += ex => error = ex;
                device.BurnFinished += ok => finished = ok;
                device.RecordDisc(_source, false, false, false, false);
                // RunAsync is left at its default here. If the wait times out, finished stays null
                // and Assert.False fails.
                SpinWait.SpinUntil(() => finished.HasValue, 10000);

                Assert.False(finished);
                Assert.NotNull(error);
                Assert.False(device.IsRecording);
                // b.bin may be missing or cut short, but it must not be complete.
                Assert.False(File.Exists(Path.Combine(_writer.DiscFolder, "sub", "b.bin")) && new FileInfo(Path.Combine(_writer.DiscFolder, "sub", "b.bin")).Length == 300 * 1024);
            }
        }

        [Fact]
        public void RefusesAMissingSourceFolder()
        {
            using (CddvdDeviceManager manager = new CddvdDeviceManager())
            {
                IDevice device = manager.GetPreferedDevice();
                CddvdException ex = Assert.Throws<CddvdException>(() => device.RecordDisc(Path.Combine(_source, "missing"), false, false, false, false));
                Assert.Equal("The source directory does not exist.", ex.Message);
            }
        }
    }
}
