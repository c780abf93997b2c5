/*
 * Dispatch interface through which COM clients write State, DesignAreaText, StatusText and IsDebug
 * on ConstAccept2DCeph. Each is write-only here, with DispIds 1 to 4.
 */
using System.Runtime.InteropServices;

namespace JALNOTRA.Business.ConstAccept2D.COM
{
    [Guid("188D8CCD-DBBF-48EB-BB2F-13A018896C5C")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IConstAccept2DCeph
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
