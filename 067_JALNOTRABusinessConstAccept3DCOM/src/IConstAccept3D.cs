using System.Runtime.InteropServices;

namespace JALNOTRA.Business.ConstAccept3D.COM
{
    /// <summary>
    /// Defines the COM interface of the ConstAccept3D class
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("B16F4945-2E84-44F7-B5B8-AAD7F9FB6AE3")]
    public interface IConstAccept3D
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

        /// <summary>
        /// Determines wether Artefact checkbox is enabled
        /// </summary>
        [DispId(5)]
        bool IsArtefactCheckEnabled { set; }
    }
}
