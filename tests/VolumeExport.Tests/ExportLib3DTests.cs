using System;
using System.IO;
using System.Threading;
using Evvovik.Export;
using VolumeExportExample;
using Xunit;

namespace VolumeExport.Tests
{
    /// <summary>The exam folder and a fresh profile file for every test, in the test assembly's folder.</summary>
    public class ExportFixture : IDisposable
    {
        public static readonly string Folder = AppDomain.CurrentDomain.BaseDirectory;
        public static readonly string ProfilesFile = Path.Combine(Folder, "plugins", "ExportLib", "Profiles.xml");

        public ExportFixture()
        {
            // The current directory is process-wide. Setting it here makes relative paths resolve
            // to the assembly folder, and it is one reason the collection disables parallel runs.
            Directory.SetCurrentDirectory(Folder);
            // The synthetic exam is written once and kept across tests. Only the profile file is
            // reset.
            if (!Directory.Exists(Path.Combine(Folder, "exam")))
                SyntheticExam.Write(Path.Combine(Folder, "exam"));
            // Deleting the file and dropping the Profiles singleton makes every test start from
            // the embedded profiles. The file is back once profiles are loaded, as the first test
            // checks.
            if (File.Exists(ProfilesFile))
                File.Delete(ProfilesFile);
            Profiles.ResetInstance();
        }

        public void Dispose()
        {
        }
    }

    [CollectionDefinition("export", DisableParallelization = true)]
    public class ExportCollection { }

    [Collection("export")]
    public class ExportLib3DTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new class instance for every test, so this reset runs before each one.
        /// </summary>
        private readonly ExportFixture m_Fixture = new ExportFixture();

        public void Dispose()
        {
            m_Fixture.Dispose();
        }

        /// <summary>
        /// This polls every 10 ms for up to 3000 rounds, about 30 s. It stops at 100 or at a
        /// negative value and returns the last reading.
        /// </summary>
        private static double WaitForEnd(ExportLib3D export)
        {
            double progress = 0;
            for (int i = 0; i < 3000 && (progress = export.GetVolumeProcessingProgress()) >= 0 && progress < 100; ++i)
                Thread.Sleep(10);
            return progress;
        }

        [Fact]
        public void Profiles_come_from_the_embedded_file_and_are_listed_for_the_exam_scanner()
        {
            ExportLib3D export = new ExportLib3D();
            export.SetSourceVolume(1, "uid");
            Assert.Equal(ExportProfile.Scanner.GALILEOS, Profiles.currentScanner);
            // There are six profiles for GALILEOS, so index 6 is the first one out of range.
            Assert.Equal(6, export.GetProfileCount());
            Assert.True(File.Exists(ExportFixture.ProfilesFile));
            Assert.Equal("Implantology", export.GetProfileName(0));
            Assert.Equal("Orthodontics", export.GetProfileName(1));
            Assert.Equal("Atemwegsvermessung", export.GetProfileName(2));
            Assert.Throws<ArgumentOutOfRangeException>(() => export.GetProfileName(6));
        }

        [Fact]
        public void Selecting_a_profile_forces_the_original_resolution()
        {
            ExportLib3D export = new ExportLib3D();
            export.SetSourceVolume(1, "uid");
            export.SelectProfile(1);
            Assert.Equal(1, export.GetSelectedProfileIndex());
            Assert.Equal(ExportProfile.Resolution.RESOLUTION_ORIGINAL, Profiles.Instance.GetSelectedProfileObject().resolution);
            Assert.Throws<ArgumentOutOfRangeException>(() => export.SelectProfile(6));
        }

        [Fact]
        public void Guessing_picks_the_scanner_profile_with_most_keywords()
        {
            ExportLib3D export = new ExportLib3D();
            export.SetSourceVolume(1, "uid");
            // The keywords are separated by semicolons. Profile 2 matches more of them than
            // profile 1, which "ceph" alone picks.
            Assert.Equal(2, export.GuessProfile("sleep;AIRWAY;ceph"));
            Assert.Equal(1, export.GuessProfile("ceph"));
            // Guessing also selects the guessed profile.
            Assert.Equal(1, export.GetSelectedProfileIndex());
            // No keyword matches: the first profile of the scanner.
            Assert.Equal(0, export.GuessProfile("xyz"));
        }

        [Fact]
        public void Saved_profiles_are_read_back()
        {
            ExportLib3D export = new ExportLib3D();
            export.SetSourceVolume(1, "uid");
            Profiles.Instance.SetSelectedProfile(2);
            Profiles.Instance.GetSelectedProfileObject().valueShift = 42;
            // Save followed by ResetInstance forces the next access to read the file back.
            Profiles.Instance.Save();
            Profiles.ResetInstance();
            Assert.Equal(2, export.GetSelectedProfileIndex());
            Assert.Equal(42, Profiles.Instance.GetSelectedProfileObject().valueShift);

            // a selection of a profile that is not in the list loads as the scanner's first profile
            Profiles.Instance.SetSelectedProfileObject(new ExportProfile());
            Profiles.Instance.Save();
            Profiles.ResetInstance();
            Assert.Equal(0, export.GetSelectedProfileIndex());
        }

        [Fact]
        public void Reconstruction_reaches_100_and_gives_properties_and_slices()
        {
            ExportLib3D export = new ExportLib3D();
            // Before any source volume is set, progress reads 0 while GetSliceCount throws.
            Assert.Equal(0, export.GetVolumeProcessingProgress());
            export.SetSourceVolume(1, "uid");
            export.SelectProfile(export.GuessProfile("ortho"));
            export.StartVolumeProcessing();
            Assert.Equal(100, WaitForEnd(export));

            string xml = null;
            export.GetVolumeProperties(ref xml);
            Assert.StartsWith("<FBPParams><LibParams>", xml);
            Assert.Contains("<VolSizeX>24</VolSizeX>", xml);
            Assert.Equal(SyntheticExam.VolZ, export.GetSliceCount());
            object blob = null;
            export.GetSlice(SyntheticExam.VolZ - 1, ref blob);
            byte[] slice = (byte[])blob;
            // A slice has two bytes per voxel, VolX × VolY 16-bit values.
            Assert.Equal(SyntheticExam.VolX * SyntheticExam.VolY * 2, slice.Length);
            Assert.Equal(slice.Length, export.GetSlice(0).Length);
            // Slice 6 (z = 0.25 mm): the dense ball at (1.75, 1.25) mm stands out of the soft sphere at (-1.75, -1.75) mm.
            byte[] middle = export.GetSlice(6);
            // The byte offset is 2 × (row × VolX + column). The dense voxel must exceed the soft
            // one by at least 1000.
            Assert.True(BitConverter.ToUInt16(middle, 2 * (14 * SyntheticExam.VolX + 15)) >= BitConverter.ToUInt16(middle, 2 * (8 * SyntheticExam.VolX + 8)) + 1000);
        }

        [Fact]
        public void Slice_index_equal_to_the_count_is_out_of_range()
        {
            ExportLib3D export = new ExportLib3D();
            // Without a source volume this throws; after a cancel it returns -1 instead.
            Assert.Throws<ArgumentException>(() => export.GetSliceCount());
            export.SetSourceVolume(1, "uid");
            export.SelectProfile(1);
            export.StartVolumeProcessing();
            Assert.Equal(100, WaitForEnd(export));
            int count = export.GetSliceCount();
            object blob = null;
            Assert.Throws<ArgumentOutOfRangeException>(() => export.GetSlice(count, ref blob));
            Assert.Throws<ArgumentOutOfRangeException>(() => export.GetSlice(count));
            Assert.Throws<ArgumentOutOfRangeException>(() => export.GetSlice(-1));
        }

        [Fact]
        public void Cancelled_processing_gives_no_slices()
        {
            ExportLib3D export = new ExportLib3D();
            // Cancelling before anything has started must not throw.
            export.CancelVolumeProcessing();
            export.SetSourceVolume(1, "uid");
            export.SelectProfile(1);
            export.StartVolumeProcessing();
            export.CancelVolumeProcessing();
            // Only the stop matters here, not the final progress value.
            WaitForEnd(export);
            Assert.Equal(-1, export.GetSliceCount());
            Assert.Throws<ArgumentOutOfRangeException>(() => export.GetSlice(0));
        }
    }
}
