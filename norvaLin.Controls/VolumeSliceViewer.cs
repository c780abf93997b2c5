using System;
using System.Windows.Forms;

namespace norvaLin.Controls
{
    /// <summary>
    /// Shows one axial slice of a volume (or, with ShowMIP, the maximum intensity projection of all
    /// slices) as an ImageDisplay. The mouse wheel steps CurrentSlice by SliceIncrement; every
    /// change of CurrentSlice raises CurrentSliceChanged.
    /// </summary>
    public class VolumeSliceViewer : ImageDisplay
    {
        /// <summary>
        /// Each array holds one slice, row by row, of m_Width * m_Height values.
        /// </summary>
        private ushort[][] m_Slices;
        private int m_Width;
        private int m_Height;
        private int m_CurrentSlice;
        private bool m_ShowMIP;
        private int m_SliceIncrement = 1;

        public event EventHandler CurrentSliceChanged;

        /// <summary>
        /// Sets the volume: one array per slice, each width*height values row by row.
        /// </summary>
        public void SetVolume(ushort[][] slices, int width, int height)
        {
            m_Slices = slices;
            m_Width = width;
            m_Height = height;
            // The index is kept when the new volume is deep enough and clamped otherwise. An empty
            // volume gives 0. No CurrentSliceChanged is raised here even when the index moves.
            m_CurrentSlice = Math.Max(0, Math.Min(m_CurrentSlice, SliceCount - 1));
            UpdateImage();
        }

        private int SliceCount { get { return m_Slices == null ? 0 : m_Slices.Length; } }

        public int CurrentSlice
        {
            get { return m_CurrentSlice; }
            set
            {
                // With no volume the value is stored unclamped, possibly negative, and SetVolume
                // clamps it later.
                int slice = SliceCount > 0 ? Math.Max(0, Math.Min(value, SliceCount - 1)) : value;
                // Scrolling past either end clamps to the current slice and returns here, so no
                // event is raised.
                if (slice == m_CurrentSlice)
                    return;
                m_CurrentSlice = slice;
                UpdateImage();
                if (CurrentSliceChanged != null)
                    CurrentSliceChanged(this, EventArgs.Empty);
            }
        }

        public bool ShowMIP
        {
            get { return m_ShowMIP; }
            // Setting ShowMIP rebuilds the image even when the value is unchanged.
            set { m_ShowMIP = value; UpdateImage(); }
        }

        public int SliceIncrement
        {
            get { return m_SliceIncrement; }
            set { m_SliceIncrement = value; }
        }

        private void UpdateImage()
        {
            if (SliceCount == 0)
            {
                Image = null;
                return;
            }
            // A [height, width] array is laid out row by row like the slices, so a slice copies in
            // one block.
            ushort[,] image = new ushort[m_Height, m_Width];
            if (m_ShowMIP)
            {
                // The image starts at zero, so each pixel ends as the maximum over all slices.
                // CurrentSlice does not matter in this mode.
                foreach (ushort[] slice in m_Slices)
                    for (int y = 0; y < m_Height; ++y)
                        for (int x = 0; x < m_Width; ++x)
                            if (slice[y * m_Width + x] > image[y, x])
                                image[y, x] = slice[y * m_Width + x];
            }
            else
            {
                // BlockCopy counts bytes. A 512 x 512 slice is 524288 bytes. A slice shorter than
                // width * height makes it throw ArgumentException.
                Buffer.BlockCopy(m_Slices[m_CurrentSlice], 0, image, 0, m_Width * m_Height * sizeof(ushort));
            }
            Image = image;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Taking focus on a click lets this control receive mouse wheel messages, which
            // Windows Forms sends to the focused control.
            Focus();
            base.OnMouseDown(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (e.Delta != 0)
                CurrentSlice = m_CurrentSlice + Math.Sign(e.Delta) * m_SliceIncrement;
            base.OnMouseWheel(e);
        }
    }
}
