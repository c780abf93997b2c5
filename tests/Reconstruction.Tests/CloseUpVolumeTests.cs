using System;
using System.Collections.Generic;
using norvaLin.Services.Reconstruction.FBP;
using TordaDex.FBP;
using TordaDex.FBPLib;
using Xunit;

namespace Reconstruction.Tests
{
    public class CloseUpVolumeTests
    {
        /// <summary>
        /// Feeds every projection in index order, then reconstructs the volume. Progress is read
        /// after each image and once more at the end.
        /// </summary>
        private static FBPLibVis Reconstruct(SyntheticScan scan, FBPLibParams p, InputVolumeParams input, byte[] mask, List<int> progress)
        {
            FBPLibVis vis = new FBPLibVis();
            vis.Initialize(scan.Xml(p), input, mask);
            for (int i = 0; i < SyntheticScan.Count; i++)
            {
                vis.ProcessImage(scan.Projection(i), i);
                if (progress != null) progress.Add(vis.GetProgress());
            }
            vis.ProcessVolume();
            if (progress != null) progress.Add(vis.GetProgress());
            return vis;
        }

        private static InputVolumeParams Input(double zoom)
        {
            InputVolumeParams input = new InputVolumeParams();
            // 32 voxels of 1 mm per axis with the corner at -16 centre the volume on the origin.
            input.VolSizeX = input.VolSizeY = input.VolSizeZ = 32;
            input.VoxelSizeX = input.VoxelSizeY = input.VoxelSizeZ = 1.0;
            input.CenterX = input.CenterY = input.CenterZ = -16.0;
            // The zoom factor divides the voxel size: 2.0 gives 0.5 mm.
            input.ZoomFactor = zoom;
            return input;
        }

        [Fact]
        public void CloseUpAroundTheZoomCentreShowsTheBall()
        {
            SyntheticScan scan = new SyntheticScan();
            FBPLibParams p = scan.Params();
            // Moves the close-up centre along x only.
            p.ZoomCenterX = 4.0;
            FBPLibVis vis = Reconstruct(scan, p, Input(2.0), null, null);

            // 32 voxels of 0.5 mm around x = 4: corner at 4 - 8 = -4, and -8 in y and z.
            Assert.Equal(0.5, vis.Params.VoxelSizeX, 6);
            Assert.Equal(-4.0, vis.Params.CenterX, 6);
            Assert.Equal(-8.0, vis.Params.CenterY, 6);
            // Slice 16 is the middle of 32. It holds 32 × 32 values.
            ushort[] middle = vis.GetVolumeSlice(16);
            vis.Release();
            Assert.Equal(32 * 32, middle.Length);
            // Inside the ball (0.05/mm, 1500 in the window -1000..4000): about half of 4095; the corner is air.
            Assert.InRange((int)middle[16 * 32 + 16], 1700, 2400);
            Assert.InRange((int)middle[0], 0, 300);
        }

        [Theory]
        [InlineData(1.0)]
        [InlineData(2.0)]
        public void VoxelSizeAndBallFollowTheZoomFactor(double zoom)
        {
            SyntheticScan scan = new SyntheticScan();
            FBPLibParams p = scan.Params();
            p.ZoomCenterX = 4.0;
            FBPLibVis vis = Reconstruct(scan, p, Input(zoom), null, null);
            ushort[] middle = vis.GetVolumeSlice(16);
            vis.Release();

            Assert.Equal(1.0 / zoom, vis.Params.VoxelSizeX, 6);
            // The ball's cross-section (radius 6 mm) covers pi * (6 * zoom)^2 voxels of the slice.
            int inside = 0;
            // 1024 separates ball voxels from air.
            foreach (ushort v in middle) if (v > 1024) inside++;
            // At zoom 1 this is about 113 voxels, at zoom 2 about 452, with 15 % either way
            // allowed.
            double expected = Math.PI * 36.0 * zoom * zoom;
            Assert.InRange(inside, expected * 0.85, expected * 1.15);
        }

        [Fact]
        public void MetalArtefactReductionRunsOnlyWithAMask()
        {
            SyntheticScan scan = new SyntheticScan();
            // Flat index is (z × 32 + y) × 32 + x. x = 20 lies at -16 + 20 = 4 mm.
            byte[] mask = new byte[32 * 32 * 32];
            int centre = (16 * 32 + 16) * 32 + 20;   // the ball's centre voxel (x = 4 mm) in the 1 mm volume
            mask[centre] = 1;

            FBPLibVis withMask = Reconstruct(scan, scan.Params(), Input(1.0), mask, null);
            FBPLibVis without = Reconstruct(scan, scan.Params(), Input(1.0), null, null);

            // The filter description reports MAR only when a mask is passed.
            Assert.Equal("MAR:1", withMask.Params.FilterDescription);
            Assert.Equal("NOMAR:1", without.Params.FilterDescription);
            // With the mask the marked voxel reads full scale 4095. Without it the voxel reads the
            // ball's usual value.
            Assert.Equal(4095, (int)withMask.GetVolumeSlice(16)[16 * 32 + 20]);
            Assert.InRange((int)without.GetVolumeSlice(16)[16 * 32 + 20], 1700, 2400);
            withMask.Release();
            without.Release();
        }

        [Fact]
        public void ProgressRisesToTheEnd()
        {
            SyntheticScan scan = new SyntheticScan();
            List<int> progress = new List<int>();
            Reconstruct(scan, scan.Params(), Input(1.0), null, progress).Release();

            // Progress never goes down.
            for (int i = 1; i < progress.Count; i++)
            {
                Assert.True(progress[i] >= progress[i - 1]);
            }
            // The first reading, after one image, is already above 0.
            Assert.True(progress[0] > 0);
            // The engine's 100 is held at 99 for the work that follows.
            Assert.Equal(99, progress[progress.Count - 1]);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void InitializeRefusesJalnotraScansAndMissingInput(bool jalnotra)
        {
            SyntheticScan scan = new SyntheticScan();
            FBPLibParams p = scan.Params();
            if (jalnotra) p.SensorType = FBPLibParams.ESensorType.JALNOTRA;
            FBPLibVis vis = new FBPLibVis();
            // A JALNOTRA sensor with valid input and missing input with the default sensor both
            // throw ApplicationException.
            Assert.Throws<ApplicationException>(() => vis.Initialize(scan.Xml(p), jalnotra ? Input(1.0) : null, null));
            // Release is still called after a failed Initialize.
            vis.Release();
        }
    }
}
