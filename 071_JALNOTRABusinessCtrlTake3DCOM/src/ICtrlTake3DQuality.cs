/*
 * Defines the IDispatch interface COM clients use to set four control values. It exposes setters
 * only, so the values cannot be read through it.
 */
using System.Runtime.InteropServices;

namespace JALNOTRA.Business.CtrlTake3D.COM
{
    [Guid("BE98F4FE-4826-42A5-9C27-D6BD27E24617")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComVisible(true)]
    public interface ICtrlTake3DQuality
    {
        /// <summary>
        /// Fixed dispatch ids let late-bound clients invoke by number, so renumbering breaks them.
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
