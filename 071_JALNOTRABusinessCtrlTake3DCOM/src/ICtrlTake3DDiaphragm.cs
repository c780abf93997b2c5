/*
 * Defines the IDispatch interface through which COM clients write the control's four values. It
 * has setters only, so nothing can be read back through it.
 */
using System.Runtime.InteropServices;

namespace JALNOTRA.Business.CtrlTake3D.COM
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("F20B33E9-4586-49E9-B221-A39487853E4F")]
    public interface ICtrlTake3DDiaphragm
    {
        /// <summary>
        /// Late-bound callers rely on these fixed dispatch ids, so each must keep its number.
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
