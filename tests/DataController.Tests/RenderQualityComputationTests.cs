using System.Threading;
using A10Proto.VisualizationCommon;
using Norvalin.Commons;
using Xunit;

namespace DataController.Tests
{
    // RenderQualityComputation times each pass between RenderStart and RenderEnd and hands the
    // settings for the next pass out of RenderInit (null: full quality). The frame times below
    // come from real sleeps, with limits chosen so that scheduling delays keep the same branch.
    public class RenderQualityComputationTests
    {
        private static RenderQualityComputation NewComputation()
        {
            var computation = new RenderQualityComputation();
            computation.SecurityFactor = 1.0;
            computation.MinDownscalePerStep = 0.5;
            computation.MinDownscaleAbsolute = 0.1;
            computation.SmallVolumeEnableThreshold = 0.5;
            computation.SmallVolumeDisableThreshold = 0.8;
            return computation;
        }

        private static RenderQualitySettings Frame(RenderQualityComputation computation, int milliseconds)
        {
            computation.RenderStart();
            if (milliseconds > 0)
            {
                Thread.Sleep(milliseconds);
            }
            computation.RenderEnd();
            return computation.RenderInit(new Vec2d());
        }

        [Fact]
        public void FastFrameKeepsFullQuality()
        {
            using (RenderQualityComputation computation = NewComputation())
            {
                computation.FrameTimeLimit = 1000;
                Assert.Null(computation.RenderInit(new Vec2d()));
                Assert.Null(Frame(computation, 0));
                Assert.False(computation.SizeLimitMode);
            }
        }

        [Fact]
        public void SlowFramesDownscaleOneStepAtATimeDownToTheAbsoluteFloor()
        {
            using (RenderQualityComputation computation = NewComputation())
            {
                computation.FrameTimeLimit = 1;
                Assert.Equal(0.5, Frame(computation, 20).DownscaleFactor);
                Assert.Equal(0.25, Frame(computation, 20).DownscaleFactor);
                Assert.Equal(0.125, Frame(computation, 20).DownscaleFactor);
                Assert.Equal(0.1, Frame(computation, 20).DownscaleFactor);

                // One fast frame multiplies by at most 10 and so returns to full quality.
                computation.FrameTimeLimit = 1000;
                Assert.Null(Frame(computation, 0));
            }
        }

        [Fact]
        public void SmallVolumeSwitchesOnBelowEnableAndOffOnlyAboveDisableThreshold()
        {
            using (RenderQualityComputation computation = NewComputation())
            {
                computation.MinDownscalePerStep = 0.4;
                computation.MinDownscaleAbsolute = 0.3;

                // 100 ms against a 50 ms limit: factor about 0.7, above the enable threshold.
                computation.FrameTimeLimit = 50;
                RenderQualitySettings settings = Frame(computation, 100);
                Assert.InRange(settings.DownscaleFactor, 0.5, 0.8);
                Assert.False(settings.UseSmallVolume);

                // A very slow frame: one step of 0.4, held at the floor of 0.3, switches it on.
                computation.FrameTimeLimit = 1;
                settings = Frame(computation, 20);
                Assert.Equal(0.3, settings.DownscaleFactor);
                Assert.True(settings.UseSmallVolume);

                // 200 ms against 1000 ms: factor about 0.67, between the thresholds, so it stays on.
                computation.FrameTimeLimit = 1000;
                settings = Frame(computation, 200);
                Assert.InRange(settings.DownscaleFactor, 0.5, 0.8);
                Assert.True(settings.UseSmallVolume);
            }
        }
    }
}
