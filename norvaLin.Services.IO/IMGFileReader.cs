using System;

namespace norvaLin.Services.IO
{
    /// <summary>
    /// Reads a corrected raw image (IMG): the width and the height as little-endian int32, then
    /// width*height little-endian 16-bit pixels row by row.
    /// </summary>
    public class IMGFileReader
    {
        private byte[] m_Data;

        public void Open(byte[] data)
        {
            m_Data = data;
        }

        /// <summary>The pixels, or null when the data is missing or its size does not match the header.</summary>
        public ushort[] GetImageData()
        {
            if (m_Data == null || m_Data.Length < 8)
                return null;
            int width = BitConverter.ToInt32(m_Data, 0);
            int height = BitConverter.ToInt32(m_Data, 4);
            if (width <= 0 || height <= 0 || (long)width * height * 2 != m_Data.Length - 8)
                return null;
            ushort[] pixels = new ushort[width * height];
            Buffer.BlockCopy(m_Data, 8, pixels, 0, pixels.Length * 2);
            return pixels;
        }
    }
}
