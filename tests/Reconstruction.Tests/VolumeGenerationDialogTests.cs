using System;
using System.Collections.Generic;
using System.Windows.Forms;
using norvaLin.Controls;
using norvaLin.Services.Reconstruction.FBP;
using norvaLin.Utilities.Serialization;
using Xunit;
using ZalsaDex;

namespace Reconstruction.Tests
{
    /// <summary>
    /// The class is unsafe because the plugin is handled through a raw CJPlugin pointer that each
    /// test creates and releases itself.
    /// </summary>
    public unsafe class VolumeGenerationDialogTests
    {
        /// <summary>The viewer's part: the synthetic scan, its crosshair on the ball, one volume held.</summary>
        private class Viewer : IVolumeGenerationHost
        {
            public readonly SyntheticScan Scan = new SyntheticScan();
            public readonly List<string> Names = new List<string> { "Volume 1" };
            public Action<int> OnProjection;
            public int Projections;
            public bool MaskAsked;
            public string AddedName;
            public FBPLibParams AddedParams;
            public ushort[][] AddedSlices;

            public string GetVolumeDescription() { return Scan.Xml(Scan.Params()); }
            /// <summary>
            /// The close-up is centred on this point, so CenterX below is derived from x = 4 mm.
            /// </summary>
            public double[] GetCrosshair() { return new double[] { 4.0, 0.0, 0.0 }; }
            public string[] GetVolumeNames() { return Names.ToArray(); }
            public ushort[] GetProjection(int index)
            {
                Projections++;
                if (OnProjection != null) OnProjection(index);
                return Scan.Projection(index);
            }
            /// <summary>
            /// The mask is 32 * 32 * 32 bytes, the same grid as the 32 slices of 32 x 32 checked
            /// below; MaskAsked records whether the dialog requested it at all.
            /// </summary>
            public byte[] GetMARVoxelMask() { MaskAsked = true; return new byte[32 * 32 * 32]; }
            public void AddVolume(string name, string paramsXml, ushort[][] slices)
            {
                AddedName = name;
                // The XML is parsed back so the tests can check the voxel size, centre and filter
                // the dialog chose.
                AddedParams = new GenericSerializer<FBPLibParams>().FromXmlStringIgnoreParentName(paramsXml);
                AddedSlices = slices;
            }
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void StartReconstructsTheNamedCloseUpAndShowsItsSlices(bool mar)
        {
            Viewer viewer = new Viewer();
            // The plugin is released only after the dialog is disposed, because the dialog still
            // holds it as its action handler until then.
            CJPlugin* plugin = CJPlugin.Create(viewer);
            using (VolumeGenerationDialog dialog = new VolumeGenerationDialog())
            {
                dialog.SetActionHandler(plugin);
                dialog.SetMAREnabled(mar);
                dialog.ShowForm();
                // The box is ticked in both cases, yet the mask is expected only when
                // SetMAREnabled(true) was called, so ticking it alone does not turn MAR on.
                Find<CheckBox>(dialog, "checkBoxMAR").Checked = true;
                Find<TextBox>(dialog, "textBoxName").Text = "Close-up";
                Find<Button>(dialog, "buttonStartReco").PerformClick();

                Assert.Equal("Close-up", viewer.AddedName);
                Assert.Equal(mar, viewer.MaskAsked);
                Assert.Equal(mar ? "MAR:1" : "NOMAR:1", viewer.AddedParams.FilterDescription);
                // Twice the resolution around the crosshair (x = 4 mm): corner at 4 - 32 * 0.5 / 2.
                Assert.Equal(0.5, viewer.AddedParams.VoxelSizeX, 6);
                Assert.Equal(-4.0, viewer.AddedParams.CenterX, 6);
                Assert.Equal(32, viewer.AddedSlices.Length);
                ProgressBar progress = Find<ProgressBar>(dialog, "progressBarMain");
                Assert.Equal(progress.Maximum, progress.Value);
                ushort[,] axial = Find<ImageDisplay>(dialog, "imageDisplayAxial").Image;
                // The axial view shows the middle slice, 16; pixel (16, 16) is element 16 * 32 +
                // 16 of that slice.
                Assert.Equal(viewer.AddedSlices[16][16 * 32 + 16], axial[16, 16]);
                Assert.Equal(32, Find<ImageDisplay>(dialog, "imageDisplayCoronal").Image.GetLength(0));
                Assert.NotNull(Find<ImageDisplay>(dialog, "imageDisplaySagittal").Image);
                Assert.True(Find<Button>(dialog, "buttonStartReco").Enabled);
                dialog.Close();
            }
            CJPlugin.Release(plugin);
        }

        [Fact]
        public void CancelStopsTheRunAndKeepsTheDialogOpen()
        {
            Viewer viewer = new Viewer();
            CJPlugin* plugin = CJPlugin.Create(viewer);
            using (VolumeGenerationDialog dialog = new VolumeGenerationDialog())
            {
                dialog.SetActionHandler(plugin);
                dialog.ShowForm();
                Button cancel = Find<Button>(dialog, "buttonCancel");
                // Cancel is clicked from inside the run, while projection 5 is being read.
                // Projections 0 to 5 make the expected count of 6, so no further projection is
                // read after the cancel.
                viewer.OnProjection = index => { if (index == 5) cancel.PerformClick(); };
                Find<TextBox>(dialog, "textBoxName").Text = "Close-up";
                Find<Button>(dialog, "buttonStartReco").PerformClick();

                Assert.Equal(6, viewer.Projections);
                Assert.Null(viewer.AddedName);
                Assert.True(dialog.Visible);
                Assert.True(cancel.Enabled);
                // A cancelled run leaves the progress bar at 0, not part way.
                Assert.Equal(0, Find<ProgressBar>(dialog, "progressBarMain").Value);

                // Idle again: Cancel now closes the dialog.
                cancel.PerformClick();
                Assert.False(dialog.Visible);
            }
            CJPlugin.Release(plugin);
        }
    }
}
