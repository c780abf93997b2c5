using System;
using System.Runtime.InteropServices;

namespace norvaLin.Services.Threading
{
    /// <summary>
    /// A volume handed to a computation: one pointer per slice, each slice width*height 16-bit
    /// values row by row. With copyData false the caller's slices are used as they are and must
    /// stay valid while the volume is used; with true they are copied and freed on Dispose.
    /// </summary>
    public unsafe class TaskVolume : IDisposable
    {
        private ushort** m_Slices;
        private int m_Width;
        private int m_Height;
        private int m_Count;
        private bool m_OwnsData;

        public void SetData(ushort** slices, int width, int height, int count, bool copyData)
        {
            FreeData();
            m_Width = width;
            m_Height = height;
            m_Count = count;
            m_OwnsData = copyData;
            if (!copyData)
            {
                m_Slices = slices;
                return;
            }
            m_Slices = (ushort**)Marshal.AllocHGlobal(count * sizeof(ushort*));
            long bytes = (long)width * height * sizeof(ushort);
            for (int z = 0; z < count; ++z)
            {
                m_Slices[z] = (ushort*)Marshal.AllocHGlobal(new IntPtr(bytes));
                Buffer.MemoryCopy(slices[z], m_Slices[z], bytes, bytes);
            }
        }

        public ushort** Slices { get { return m_Slices; } }
        public int Width { get { return m_Width; } }
        public int Height { get { return m_Height; } }
        public int Count { get { return m_Count; } }

        private void FreeData()
        {
            if (m_OwnsData && m_Slices != null)
            {
                for (int z = 0; z < m_Count; ++z)
                    Marshal.FreeHGlobal((IntPtr)m_Slices[z]);
                Marshal.FreeHGlobal((IntPtr)m_Slices);
            }
            m_Slices = null;
            m_OwnsData = false;
        }

        public void Dispose()
        {
            FreeData();
            GC.SuppressFinalize(this);
        }

        ~TaskVolume()
        {
            FreeData();
        }
    }
}
