/*
 * Adapts render quality to a frame-time budget by timing each render and deriving a downscale
 * factor and a small-volume flag for the next one. Callers bracket a render with RenderStart and
 * RenderEnd, and RenderEnd stores the elapsed milliseconds and recomputes the settings that the
 * next RenderInit hands out. The computed settings live in one RenderTime instance kept across
 * frames, so each new factor is scaled from the previous one. Tuning values are plain properties
 * that start at zero until a caller sets them.
 */
using System;
using System.Runtime.InteropServices;
using Norvalin.Commons;

// This class shall maintain sensible render quality settings. The user defines a preferred FPS,
// and this class shall adjust the render quality to produce close to that FPS.


namespace A10Proto.VisualizationCommon
{
    internal class RenderQualityComputation : IDisposable
    {
     
        double m_FrameTimeLimit = 0;
        double m_SecurityFactor = 0;
        double m_MinDownscaleAbsolute = 0;
        double m_MinDownscalePerStep = 0;
        double m_SmallVolumeEnableThreshold = 0;
        double m_SmallVolumeDisableThreshold = 0;
        int m_SizeLimitX = 0;
        int m_SizeLimitY = 0;
        readonly RenderTime m_LastRenderTime = new RenderTime();

        readonly HiResStopWatch m_StopWatch = new HiResStopWatch();

        bool m_bSizeLimitMode = false;

        double m_SizeLimitFactor = 1.0;

        /// <summary>
        /// Clears size-limit mode and its factor, then returns the settings computed at the last
        /// RenderEnd, which are null before the first measured frame and whenever no downscale is
        /// needed.
        /// </summary>
        public RenderQualitySettings RenderInit(Norvalin.Commons.Vec2d volumeOutputSize)
        {
            m_bSizeLimitMode = false;
            m_SizeLimitFactor = 1.0;

            return m_LastRenderTime.ComputedRenderSettings;
        }


        public void RenderStart()
        {
            // Restarts timing here so the elapsed time read in RenderEnd covers only the render in
            // between.
            m_StopWatch.reset();
        }


        public void RenderEnd()
        {
            // The duration is in milliseconds, so FrameTimeLimit must use the same unit for the
            // ratio below to mean anything.
            m_LastRenderTime.Duration = m_StopWatch.getElapsedMs();
            ComputeQuality();
        }



        #region Settings

        public double FrameTimeLimit
        {
            get { return m_FrameTimeLimit; }
            set { m_FrameTimeLimit = value; }
        }

        public double SecurityFactor
        {
            get { return m_SecurityFactor; }
            set { m_SecurityFactor = value; }
        }

        public double MinDownscaleAbsolute
        {
            get { return m_MinDownscaleAbsolute; }
            set { m_MinDownscaleAbsolute = value; }
        }

        public double MinDownscalePerStep
        {
            get { return m_MinDownscalePerStep; }
            set { m_MinDownscalePerStep = value; }
        }

        public double SmallVolumeEnableThreshold
        {
            get { return m_SmallVolumeEnableThreshold; }
            set { m_SmallVolumeEnableThreshold = value; }
        }

        public double SmallVolumeDisableThreshold
        {
            get { return m_SmallVolumeDisableThreshold; }
            set { m_SmallVolumeDisableThreshold = value; }
        }

        public int SizeLimitX
        {
            get { return m_SizeLimitX; }
            set { m_SizeLimitX = value; }
        }

        public int SizeLimitY
        {
            get { return m_SizeLimitY; }
            set { m_SizeLimitY = value; }
        }
        #endregion Settings



        #region OutputData


        public bool SizeLimitMode
        {
            [return: MarshalAs(UnmanagedType.U1)] get {return m_bSizeLimitMode;}
        }
        #endregion OutputData


        void ComputeQuality()
        {

            double fFrameTimeLimit = this.m_FrameTimeLimit;
            double fSecurityFactor = this.m_SecurityFactor;
            RenderQualitySettings newRenderSettings = new RenderQualitySettings();

            // Compute new downscale factor based on the time
            // the last full render iteration took.
            double fScaleRatio = Math.Sqrt(fFrameTimeLimit / fSecurityFactor / m_LastRenderTime.Duration);

            // Example: limit 40, security factor 2, duration 5 gives sqrt(40/2/5) = 2, so the
            // factor grows; duration 80 gives sqrt(0.25) = 0.5. A zero duration makes the quotient
            // infinite, which this cap turns into 10.
            if (fScaleRatio > 10.0)
            {
                fScaleRatio = 10.0;
            }

            // Bounds how far the factor may shrink in one frame, so a single slow render cannot
            // collapse quality at once.
            if (fScaleRatio < this.m_MinDownscalePerStep)
            {
                fScaleRatio = this.m_MinDownscalePerStep;
            }

            // Apply downscale factor to the one that was used
            // to create the last computed frame.
            double fDsFactorLastFrame = 1.0;
            bool bUseSmallVol = false;
            RenderTime prt = m_LastRenderTime;
            if (prt.ComputedRenderSettings != null)
            {
                fDsFactorLastFrame = prt.ComputedRenderSettings.DownscaleFactor;
                bUseSmallVol = prt.ComputedRenderSettings.UseSmallVolume;
            }

            // Example: a previous factor of 0.5 and a ratio of 0.5 give 0.25, raised to
            // MinDownscaleAbsolute if that is higher.
            newRenderSettings.DownscaleFactor = fDsFactorLastFrame * fScaleRatio;
            if (newRenderSettings.DownscaleFactor < this.m_MinDownscaleAbsolute)
            {
                newRenderSettings.DownscaleFactor = this.m_MinDownscaleAbsolute;
            }

            // Near full size the settings are cleared, so the next computation restarts from
            // factor 1.0 with small volume off.
            if (newRenderSettings.DownscaleFactor >= 0.95)
            {
                m_LastRenderTime.ComputedRenderSettings = null;
                return;
            }


            // Enable/disable small volume:
            if (bUseSmallVol)
            {
                // Compare against threshold for disabling small volume:
                newRenderSettings.UseSmallVolume = (newRenderSettings.DownscaleFactor < this.m_SmallVolumeDisableThreshold);
            }
            else
            {
                // Compare against threshold for enabling small volume:
                newRenderSettings.UseSmallVolume = (newRenderSettings.DownscaleFactor < this.m_SmallVolumeEnableThreshold);
            }

            // Stored for the next RenderInit and as the base factor and small-volume state for the
            // next computation.
            m_LastRenderTime.ComputedRenderSettings = newRenderSettings;
        }

        public void Release()
        {
        }

        /// <summary>
        /// Holds the last measured duration and the settings derived from it.
        /// </summary>
        class RenderTime
        {
            double fDuration = 0.0;
            RenderQualitySettings newRenderSettings = null;

            public double Duration
            {
                get {return fDuration;}
                set {fDuration = value;}
            }

            public RenderQualitySettings ComputedRenderSettings
            {
                get { return newRenderSettings; }
                set { newRenderSettings = value; }
            }
        }

        /// <summary>
        /// Only when called with true is the stopwatch disposed.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
        {
            if (b)
            {
                m_StopWatch.Dispose();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
