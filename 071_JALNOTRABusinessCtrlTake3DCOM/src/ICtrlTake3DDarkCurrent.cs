/*
 * Defines the IDispatch interface COM clients use to set the control's four values. It has setters
 * only, so clients cannot read the values back through it.
 */
using System.Runtime.InteropServices;

namespace JALNOTRA.Business.CtrlTake3D.COM
{
    [ComVisible(true)]
    [Guid("22976407-8F36-4130-BEE9-2A0BEF7BE021")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ICtrlTake3DDarkCurrent
    {
        /// <summary>
        /// Fixed dispatch ids let late-bound clients call by number, so changing one breaks
        /// existing callers.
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
