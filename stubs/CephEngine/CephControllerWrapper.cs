// Stand-in for norvaLin.DataController's mixed-mode CephControllerWrapper (C++/CLI over the native
// ceph controller) in the form 063's crop dialog calls it; the managed halves in 023/024 need the
// native glue and stay out of the build. The projection is computed by this stand-in's engine.
using norvaLin.Services.Threading;
using CephEngine;

namespace norvaLin.DataController
{
    public unsafe class CephControllerWrapper
    {
        private TaskVolume m_Volume;
        private int m_Width, m_Height, m_NumSlices;
        private double m_SamplX, m_SamplY, m_SamplZ;
        private CephType m_Type;
        private bool m_Flipped;
        private double m_RotZ, m_RotY;
        private ushort[] m_Result;
        private int m_ResultWidth, m_ResultHeight;

        public void SetSlicesParams(int width, int height, int numSlices, double samplX, double samplY, double samplZ)
        {
            m_Width = width;
            m_Height = height;
            m_NumSlices = numSlices;
            m_SamplX = samplX;
            m_SamplY = samplY;
            m_SamplZ = samplZ;
        }

        public void SetVolume(TaskVolume volume)
        {
            m_Volume = volume;
        }

        /// <summary>Sets the ceph type; with resetView the view is unturned and unflipped.</summary>
        public void SetDefaultValues(CephType type, bool resetView)
        {
            m_Type = type;
            if (resetView)
            {
                m_RotZ = 0;
                m_RotY = 0;
                m_Flipped = false;
            }
        }

        public void SetFlipped(bool flipped)
        {
            m_Flipped = flipped;
        }

        /// <summary>
        /// Projects the volume with the given voxel sizes: highQuality interpolates on a finer step,
        /// mean gives the mean of the voxels on each ray (else their sum), mip their maximum.
        /// </summary>
        public void Compute(double samplX, double samplY, double samplZ, bool highQuality, bool mean, bool mip)
        {
            m_Result = CephProjection.Compute(m_Volume.Slices, m_Width, m_Height, m_NumSlices,
                samplX, samplY, samplZ, m_Type, m_Flipped, m_RotZ, m_RotY, highQuality, mean, mip,
                out m_ResultWidth, out m_ResultHeight);
        }

        /// <summary>The computed image row by row (values 0..4095), and its size.</summary>
        public ushort[] GetResultImage(ref int width, ref int height)
        {
            width = m_ResultWidth;
            height = m_ResultHeight;
            return m_Result;
        }
    }
}
