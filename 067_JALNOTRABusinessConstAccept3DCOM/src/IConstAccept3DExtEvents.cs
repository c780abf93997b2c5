using System.Runtime.InteropServices;

namespace JALNOTRA.Business.ConstAccept3D.COM
{
    /// <summary>
    /// Defines the events which are triggered in the ~COM interface set by the PTB guild
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("2DE398AD-9C3C-4b05-8BA3-76BBA5A35567")]
    public interface IConstAccept3DExtEvents
    {
        /// <summary>
        /// Callback of the user hit the Start acquisition button.
        /// </summary>
        [DispId(50)]
        void StartAcquisition();

        /// <summary>
        /// Callback of the user hit the Cancel button.
        /// </summary>
        /// <param name="state">
        /// The state of the device as an encoded integer.
        /// </param>
        [DispId(51)]
        void Cancel(int state);
    }
}
