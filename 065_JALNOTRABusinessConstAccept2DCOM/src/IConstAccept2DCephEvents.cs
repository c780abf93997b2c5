/*
 * Dispatch event interface that a COM client implements to receive StartAcquisition (DispId 50)
 * and Cancel with the current state (DispId 51) from ConstAccept2DCeph.
 */
using System.Runtime.InteropServices;

namespace JALNOTRA.Business.ConstAccept2D.COM
{
    [Guid("1D122955-CF54-4887-92B9-0B634165727F")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IConstAccept2DCephEvents
    {
        [DispId(50)]
        void StartAcquisition();
        [DispId(51)]
        void Cancel(int state);

    }
}
