using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace norvaLin.Controls
{
    /// <summary>
    /// Shows a 16-bit gray image (rows x columns) fitted into the control from its top left corner,
    /// windowed from MinVal (black) to MaxVal (white); values below Threshold show black. The image
    /// is turned by Angle (degrees) about its centre, mirrored by FlipX/FlipY and moved by
    /// TransX/TransY (control pixels). The Paint event fires after the image is drawn, so handlers
    /// draw on top of it in the same coordinates (0..ImageWidth, 0..ImageHeight).
    /// </summary>
    public class ImageDisplay : Control
    {
        private ushort[,] m_Image;
        private Bitmap m_Bitmap;
        private float m_Angle;
        private bool m_FlipX;
        private bool m_FlipY;
        private ushort m_MinVal;
        private ushort m_MaxVal = 4096;
        private ushort m_Threshold;
        private float m_TransX;
        private float m_TransY;

        public ImageDisplay()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
        }

        /// <summary>The image as [row, column] gray values; null shows the background only.</summary>
        public ushort[,] Image
        {
            get { return m_Image; }
            set { m_Image = value; UpdateBitmap(); }
        }

        public float Angle { get { return m_Angle; } set { m_Angle = value; Invalidate(); } }
        public bool FlipX { get { return m_FlipX; } set { m_FlipX = value; Invalidate(); } }
        public bool FlipY { get { return m_FlipY; } set { m_FlipY = value; Invalidate(); } }
        public float TransX { get { return m_TransX; } set { m_TransX = value; Invalidate(); } }
        public float TransY { get { return m_TransY; } set { m_TransY = value; Invalidate(); } }
        public ushort MinVal { get { return m_MinVal; } set { m_MinVal = value; UpdateBitmap(); } }
        public ushort MaxVal { get { return m_MaxVal; } set { m_MaxVal = value; UpdateBitmap(); } }
        public ushort Threshold { get { return m_Threshold; } set { m_Threshold = value; UpdateBitmap(); } }

        /// <summary>Width in control pixels of the drawn image (the client width with no image).</summary>
        public int ImageWidth { get { return FittedSize().Width; } }

        /// <summary>Height in control pixels of the drawn image (the client height with no image).</summary>
        public int ImageHeight { get { return FittedSize().Height; } }

        private Size FittedSize()
        {
            Size client = ClientSize;
            if (m_Image == null)
                return client;
            int rows = m_Image.GetLength(0), cols = m_Image.GetLength(1);
            if (rows == 0 || cols == 0)
                return client;
            double scale = Math.Min((double)client.Width / cols, (double)client.Height / rows);
            return new Size((int)(cols * scale), (int)(rows * scale));
        }

        private void UpdateBitmap()
        {
            if (m_Bitmap != null)
            {
                m_Bitmap.Dispose();
                m_Bitmap = null;
            }
            if (m_Image != null && m_Image.GetLength(0) > 0 && m_Image.GetLength(1) > 0)
                m_Bitmap = ToBitmap(m_Image, m_MinVal, m_MaxVal, m_Threshold);
            Invalidate();
        }

        private static Bitmap ToBitmap(ushort[,] image, ushort minVal, ushort maxVal, ushort threshold)
        {
            int rows = image.GetLength(0), cols = image.GetLength(1);
            double range = Math.Max(1, maxVal - minVal);
            int[] argb = new int[rows * cols];
            for (int y = 0; y < rows; ++y)
            {
                for (int x = 0; x < cols; ++x)
                {
                    ushort v = image[y, x];
                    int g = 0;
                    if (v >= threshold)
                        g = (int)Math.Max(0, Math.Min(255, (v - minVal) * 255.0 / range));
                    argb[y * cols + x] = unchecked((int)0xFF000000) | (g << 16) | (g << 8) | g;
                }
            }
            Bitmap bmp = new Bitmap(cols, rows, PixelFormat.Format32bppArgb);
            BitmapData data = bmp.LockBits(new Rectangle(0, 0, cols, rows), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            for (int y = 0; y < rows; ++y)
                Marshal.Copy(argb, y * cols, data.Scan0 + y * data.Stride, cols);
            bmp.UnlockBits(data);
            return bmp;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(BackColor);
            if (m_Bitmap != null)
            {
                Size size = FittedSize();
                float cx = size.Width / 2f, cy = size.Height / 2f;
                e.Graphics.InterpolationMode = InterpolationMode.Bilinear;
                e.Graphics.TranslateTransform(cx + m_TransX, cy + m_TransY);
                e.Graphics.RotateTransform(m_Angle);
                e.Graphics.ScaleTransform(m_FlipX ? -1f : 1f, m_FlipY ? -1f : 1f);
                e.Graphics.DrawImage(m_Bitmap, new RectangleF(-cx, -cy, size.Width, size.Height));
                e.Graphics.ResetTransform();
            }
            base.OnPaint(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && m_Bitmap != null)
            {
                m_Bitmap.Dispose();
                m_Bitmap = null;
            }
            base.Dispose(disposing);
        }
    }
}
