/*
 * Times each frame through a RenderQualityComputation and, when offscreen rendering is active,
 * ends capture into a native render texture and draws that texture over the full device viewport.
 * Callers call RenderStart before drawing and RenderEnd after it. RenderEnd ends the capture,
 * waits for the GPU, notifies the quality computation, and then draws the offscreen result. The
 * enabled flag, frame-time limit and maximum resolution are only stored and exposed here. The
 * offscreen buffer pointer is owned by this object and released on Dispose.
 */
namespace A10Proto.VisualizationCommon
{
    using System;
    using System.Runtime.InteropServices;
    using GPGPU;
    using Norvalin.Commons;
    using norvaLin.Utilities.Logging;

    public class FrameTimeQualityControl : IDisposable
    {
        private bool m_bEnabled;
        private double m_fMaxFrameTime;
        private Vec2i m_MaxResolution;
        private RenderQualitySettings m_QualitySettings;
        private RenderQualityComputation m_QualityComputation;
        /// <summary>
        /// Native render texture owned by this instance; null means none is allocated, and
        /// ReleaseFBO checks for that before destroying it.
        /// </summary>
        private unsafe RenderTexture* m_pOffscreenBuffer;
        private View3D m_View;
        private Vec2i m_CurrentOffscreenSize;
        /// <summary>
        /// Receives the current offscreen size at the start of each RenderEnd, so it holds the size
        /// used for the frame just finished.
        /// </summary>
        private Vec2i m_PreviousOffscreenSize;
        private double m_OnScreenZoomFactor;
        /// <summary>
        /// Fraction of the offscreen texture sampled per axis, centered on 0.5;
        /// RenderOffscreenTexture derives its texture coordinates from it.
        /// </summary>
        private double m_CurrentDownscale;
        private bool m_bOffscreen;
        private bool m_bUseSmallVolume;
        private bool m_bUseSizeLimit;
        private static ILogger Log = new Logger("FrameTimeQualityControl");

        public unsafe FrameTimeQualityControl(View3D view)
        {
            this.m_View = view;
            // Starting with no buffer makes ReleaseFBO do nothing until a buffer is assigned.
            this.m_pOffscreenBuffer = null;
            this.m_QualityComputation = new RenderQualityComputation();
        }

        private void DisposeOffscreen()
        {
            this.ReleaseFBO();
        }

        private unsafe void ReleaseFBO()
        {
            RenderTexture* n = this.m_pOffscreenBuffer;
            // Clearing the pointer after destroying it means a later call, such as a repeated
            // Dispose, does nothing.
            if (null != n)
            {
                BufferTools.DestroyRenderTexture(n, 1);
                this.m_pOffscreenBuffer = null;
            }
        }

        public bool Enabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.m_bEnabled;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.m_bEnabled = value;
            }
        }

        public double MaxFrameTime
        {
            get
            {
                return this.m_fMaxFrameTime;
            }
            set
            {
                this.m_fMaxFrameTime = value;
            }
        }

        public Vec2i MaxResolution
        {
            get
            {
                return this.m_MaxResolution;
            }
            set
            {
                this.m_MaxResolution = value;
            }
        }

        public void RenderStart()
        {
            this.m_QualityComputation.RenderStart();
        }

        public unsafe void RenderEnd()
        {
            this.m_PreviousOffscreenSize = this.m_CurrentOffscreenSize;
            if (this.m_bOffscreen)
            {
                // If the capture cannot be ended, an exception is thrown before ProjectionScale is
                // reset to 1.0.
                if (!BufferTools.EndCapture(this.m_pOffscreenBuffer))
                {
                    throw new Exception("RenderEngineGL:FinishRendering: EndCapture() failed");
                }
                this.m_View.ProjectionScale = 1.0;
            }
            // glFinish blocks until all issued GL commands have completed, so the quality
            // computation's RenderEnd runs after the frame's GPU work is done. The offscreen blit
            // below is issued only after that call.
            GL.glFlush();
            GL.glFinish();
            this.m_QualityComputation.RenderEnd();
            if (this.m_bOffscreen)
            {
                this.RenderOffscreenTexture();
            }
        }

        public bool OffscreenActive
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.m_bOffscreen;
            }
        }

        public bool UseSmallVolume
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.m_bUseSmallVolume;
            }
        }

        public View3D View
        {
            get
            {
                return this.m_View;
            }
        }

        private unsafe void RenderOffscreenTexture()
        {
            Vec2i dimension;
            GL.glClearColor(0f, 0f, 0f, 0f);
            GL.glClear(0x4100);
            GL.glPolygonMode(0x408, 0x1b02);
            GL.glMatrixMode(0x1700);
            GL.glPushMatrix();
            GL.glLoadIdentity();
            GL.glMatrixMode(0x1702);
            GL.glLoadIdentity();
            BufferTools.EnableOffscreenTexture(this.m_pOffscreenBuffer);
            BufferTools.RenderLocalTextureToCache(this.m_pOffscreenBuffer);
            GL.glMatrixMode(0x1701);
            GL.glPushMatrix();
            GL.glLoadIdentity();
            // The viewport covers the whole render device, so the sampled part of the texture is
            // stretched to fill it whatever the texture's own size.
            dimension = this.m_View.RenderDevice.Dimension;
            Vec2i vec2 = this.m_View.RenderDevice.Dimension;
            GL.glViewport(0, 0, dimension.X, vec2.Y);
            // The orthographic projection maps the unit square onto the viewport, matching the 0
            // to 1 vertex coordinates drawn below.
            GL.glOrtho(0.0, 1.0, 0.0, 1.0, -10.0, 10.0);
            GL.glTexParameteri(0xde1, 0x2800, 0x2601);
            GL.glTexParameteri(0xde1, 0x2801, 0x2601);
            GL.glColorMask(1, 1, 1, 1);
            GL.glEnable(0xbe2);
            GL.glBlendFunc(1, 0);
            GL.glDisable(0xb50);
            GL.glDisable(0xb57);
            GL.glTexEnvi(0x2300, 0x2200, 0x2100);
            // Texture coordinates span 0.5 plus or minus half the downscale on each axis. For a
            // downscale of 0.5 this gives 0.25 to 0.75, so the centered half of the texture in
            // each direction fills the viewport. A downscale of 1.0 samples the whole texture.
            double num = this.m_CurrentDownscale * 0.5;
            GL.glBegin(9);
            GL.glColor4d(1.0, 1.0, 1.0, 1.0);
            double num2 = 0.5 - num;
            GL.glTexCoord2d(num2, num2);
            GL.glVertex3d(0.0, 0.0, 1.0);
            double num3 = num + 0.5;
            GL.glTexCoord2d(num3, num2);
            GL.glVertex3d(1.0, 0.0, 1.0);
            GL.glTexCoord2d(num3, num3);
            GL.glVertex3d(1.0, 1.0, 1.0);
            GL.glTexCoord2d(num2, num3);
            GL.glVertex3d(0.0, 1.0, 1.0);
            GL.glEnd();
            BufferTools.DisableOffscreenTexture(this.m_pOffscreenBuffer);
            // Restores the two matrices pushed above, in the reverse order of pushing.
            GL.glMatrixMode(0x1701);
            GL.glPopMatrix();
            GL.glMatrixMode(0x1700);
            GL.glPopMatrix();
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // The disposing flag is not consulted; the native buffer is released in either case.
            this.ReleaseFBO();
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
