/*
 * Declares the callbacks a COM client's sink implements. The class's same-named events invoke
 * them.
 */
using System.Runtime.InteropServices;

namespace JALNOTRA.Business.CtrlTake3D.COM
{
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComVisible(true)]
    [Guid("C14CFE74-7DAC-4B8B-B020-E25165273E67")]
    public interface ICtrlTake3DDarkCurrentEvents
    {
        /// <summary>
        /// The sink receives these calls under dispatch ids 50 and 51.
        /// </summary>
        [DispId(50)]
        void StartAcquisition();

        [DispId(51)]
        void Cancel(int state);
    }
}
