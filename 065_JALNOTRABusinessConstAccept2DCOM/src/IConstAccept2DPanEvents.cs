/*
 * Dispatch event interface that a COM client implements to get StartAcquisition (DispId 50) and
 * Cancel, which carries the state number (DispId 51), from ConstAccept2DPan.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace JALNOTRA.Business.ConstAccept2D.COM
{
    [Guid("85CADDD7-4E0D-4677-B12A-4F55393E13E5")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IConstAccept2DPanEvents
    {
        [DispId(50)]
        void StartAcquisition();
        [DispId(51)]
        void Cancel(int state);
    }
}
