/*
 * Declares the callbacks a COM client sink implements. The class's events of the same names call
 * them.
 */
using System.Runtime.InteropServices;

namespace JALNOTRA.Business.CtrlTake3D.COM
{
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("9EC5E57F-E620-49F2-B6DC-6125EF571D1F")]
    [ComVisible(true)]
    public interface ICtrlTake3DQualityEvents
    {
        /// <summary>
        /// The sink is invoked with dispatch ids 50 and 51.
        /// </summary>
        [DispId(50)]
        void StartAcquisition();

        [DispId(51)]
        void Cancel(int state);
    }
}
