/*
 * Declares the callbacks a COM client implements. The class's same-named events raise them.
 */
using System.Runtime.InteropServices;

namespace JALNOTRA.Business.CtrlTake3D.COM
{
    [ComVisible(true)]
    [Guid("1A0F7F5D-AEE5-413D-89B1-9FC1E3441663")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ICtrlTake3DSensorEvents
    {
        /// <summary>
        /// These calls reach the sink under dispatch ids 50 and 51.
        /// </summary>
        [DispId(50)]
        void StartAcquisition();

        [DispId(51)]
        void Cancel(int state);
    }
}
