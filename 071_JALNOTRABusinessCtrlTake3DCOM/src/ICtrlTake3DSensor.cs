/*
 * Defines the IDispatch interface for COM clients to write the control's four values. Its members
 * are set-only, so no value can be read back.
 */
using System.Runtime.InteropServices;

namespace JALNOTRA.Business.CtrlTake3D.COM
{
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComVisible(true)]
    [Guid("A22BA6CB-379A-43B2-9047-5E9BBFBBC4DD")]
    public interface ICtrlTake3DSensor
    {
        /// <summary>
        /// Late-bound clients call these by fixed dispatch id, so changing an id breaks them.
        /// </summary>
        [DispId(1)]
        int State { set; }

        [DispId(2)]
        string DesignAreaText { set; }

        [DispId(3)]
        string StatusText { set; }

        [DispId(4)]
        bool IsDebug { set; }
    }
}
