/*
 * Two render-quality options; the flag is marshalled as a one-byte value both ways for native
 * interop.
 */
using System.Runtime.InteropServices;

namespace A10Proto.VisualizationCommon
{
    internal class RenderQualitySettings
    {
        public bool UseSmallVolume
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get;
            [param: MarshalAs(UnmanagedType.U1)]
            set;
        }
        public double DownscaleFactor { get; set; }
    }
}
