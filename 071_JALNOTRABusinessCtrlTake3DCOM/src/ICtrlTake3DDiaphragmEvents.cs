/*
 * Declares the client callbacks fired by the same-named events. Each callback receives one int
 * argument.
 */
using System.Runtime.InteropServices;

namespace JALNOTRA.Business.CtrlTake3D.COM
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("9022E21E-8ADE-4A98-97E8-48B88B467DD5")]
    public interface ICtrlTake3DDiaphragmEvents
    {
        /// <summary>
        /// Dispatch ids 50 and 51 identify these calls to the client's sink.
        /// </summary>
        [DispId(50)]
        void StartAcquisition(int ctrlTakeNumber);

        [DispId(51)]
        void Cancel(int state);
    }
}
