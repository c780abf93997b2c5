using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Imapi2.StandIn;
using norvaLin.Utilities.CDBurn;
using Norvalin.Utils.Cddvd;
using TestSupport;
using Xunit;

namespace CDBurn.Tests
{
    /// <summary>
    /// CDBurnControl on the stand-in burner, driven through its buttons.
    /// </summary>
    public class CDBurnControlTests : IDisposable
    {
        readonly VirtualDrive _writer;
        readonly string _source;

        public CDBurnControlTests()
        {
            IList<string> drives = VirtualDrive.ConfiguredDrives();
            // Both drive folders are cleared so that no disc from an earlier test is left behind.
            foreach (string d in drives)
            {
                if (Directory.Exists(d)) Directory.Delete(d, true);
                Directory.CreateDirectory(d);
            }
            _writer = new VirtualDrive(drives[1]);
            _writer.InsertMedium(MediaType.CDR);
            _source = Path.Combine(Path.GetTempPath(), "cdburn-ctl-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_source);
            File.WriteAllBytes(Path.Combine(_source, "scan.raw"), new byte[200 * 1024]);
            CddvdDeviceManager.UseOSDefaultAPI = false;
        }

        public void Dispose()
        {
            if (Directory.Exists(_source)) Directory.Delete(_source, true);
        }

        static CDBurnControl OpenControl(string folder, List<string> statuses)
        {
            CDBurnControl control = new CDBurnControl();
            // SetBurnPath and InstanciateBurner must both run before the dialog is shown.
            control.SetBurnPath(folder, "test.log");
            control.InstanciateBurner();
            TextBox status = control.Controls.OfType<TextBox>().Single();
            status.TextChanged += delegate { statuses.Add(status.Text); };
            // Clicking Burn once the dialog is shown lets ShowDialog run the whole burn without a
            // user.
            control.Shown += delegate { control.Controls.OfType<Button>().Single(b => b.Text == "Burn").PerformClick(); };
            return control;
        }

        [Fact]
        public void BurnButtonBurnsTheFolderAndShowsEachStep()
        {
            List<string> statuses = new List<string>();
            using (CDBurnControl control = OpenControl(_source, statuses))
            {
                control.IsDeleteDir = true;
                DialogResult result = control.ShowDialog();

                Assert.Equal(DialogResult.OK, result);
                // These are the status box's texts, in the order they appeared.
                Assert.Equal(new[] { "Preparing to burn...", "Burning...", "Closing the disc...", "Ready." }, statuses.ToArray());
                // IsDebugMode (on by default) puts the folder itself onto the disc
                Assert.Equal(200 * 1024, new FileInfo(Path.Combine(_writer.DiscFolder, Path.GetFileName(_source), "scan.raw")).Length);
                Assert.Equal("norvaLin_Test", _writer.Label);
                // With IsDeleteDir set, a successful burn removes the source folder.
                Assert.False(Directory.Exists(_source));
            }
        }

        [Fact]
        public void AFailedBurnKeepsTheFolder()
        {
            // 800 MB do not fit on the CD: the burn fails
            using (FileStream big = File.Create(Path.Combine(_source, "big.raw")))
                big.SetLength(800L * 1024 * 1024);
            List<string> statuses = new List<string>();
            using (MessageBoxAnswerer boxes = new MessageBoxAnswerer(DialogResult.OK))
            using (CDBurnControl control = OpenControl(_source, statuses))
            {
                control.IsDeleteDir = true;
                control.ShowDialog();

                // MessageBoxAnswerer closes each box with OK and records its text, and the failure
                // is reported through one of these boxes.
                Assert.NotEmpty(boxes.Texts);
                // Even with IsDeleteDir set, a failed burn leaves the source in place.
                Assert.True(File.Exists(Path.Combine(_source, "scan.raw")));
            }
        }

        [Fact]
        public void ANonBlankMediumIsRefusedWithTheControlsMessage()
        {
            // both drives hold a used disc, so the preferred one has one
            foreach (string d in VirtualDrive.ConfiguredDrives())
            {
                VirtualDrive drive = new VirtualDrive(d);
                drive.InsertMedium(MediaType.CDR);
                // A file on the disc makes the inserted medium non-blank.
                Directory.CreateDirectory(drive.DiscFolder);
                File.WriteAllText(Path.Combine(drive.DiscFolder, "old.txt"), "earlier session");
            }
            List<string> statuses = new List<string>();
            using (MessageBoxAnswerer boxes = new MessageBoxAnswerer(DialogResult.OK))
            using (CDBurnControl control = OpenControl(_source, statuses))
            {
                control.Shown += delegate
                {
                    // the refusal has been shown once Burn returns; then the user cancels
                    control.Controls.OfType<Button>().Single(b => b.Text == "Cancel").PerformClick();
                };
                DialogResult result = control.ShowDialog();

                // Cancel closes the dialog with DialogResult.Cancel.
                Assert.Equal(DialogResult.Cancel, result);
                Assert.Equal(new[] { "The disc in the drive is not empty. Please insert a blank disc." }, boxes.Texts.ToArray());
                // The refusal comes before "Preparing to burn...", so the status box never
                // changes.
                Assert.Empty(statuses);
                Assert.False(File.Exists(Path.Combine(_writer.DiscFolder, Path.GetFileName(_source), "scan.raw")));
            }
        }
    }
}
