using System.Runtime.InteropServices;

namespace JALNOTRA.Business.ConstAccept3D.COM
{
    /// <summary>
    /// Defines the COM interface of the ConstAccept3DExt class
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("06294191-9776-4e4b-9735-9D9FCF835AE3")]
    public interface IConstAccept3DExt
    {
        /// <summary>
        /// The state of the device as an encoded integer.
        /// </summary>
        [DispId(1)]
        int State { set; }

        /// <summary>
        /// The warning message that has to be displayed on the warning plane.
        /// </summary>
        [DispId(2)]
        string DesignAreaText { set; }

        /// <summary>
        /// The status line words to be shown on the left above the device
        /// </summary>
        [DispId(3)]
        string StatusText { set; }

        /// <summary>
        /// Debug mode usually uses the simulator. When switched off, it uses the real device driver.
        /// </summary>
        [DispId(4)]
        bool IsDebug { set; }

    }
}
