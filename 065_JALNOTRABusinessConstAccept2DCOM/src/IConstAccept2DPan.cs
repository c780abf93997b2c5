/*
 * Dispatch interface for ConstAccept2DPan in which State, DesignAreaText, StatusText and IsDebug
 * are set-only from COM and numbered DispId 1 to 4.
 */
using System.Runtime.InteropServices;

namespace JALNOTRA.Business.ConstAccept2D.COM
{
    [Guid("87DB170F-F95D-413D-B89C-9BDD9A508282")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IConstAccept2DPan
    {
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
