/*
 * Declares the dispinterface through which COM clients write four values into the view state; none
 * of them can be read back through COM.
 */
using System;
using System.Runtime.InteropServices;

namespace JALNOTRA.Business.CtrlTake2D.COM
{
    [ComVisible(true)]
    [Guid("BE90EB37-4AA3-4CF3-9839-69EF0DBB2069")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface ICtrlTake2DCephDiaphragm
    {
        #region View related properties
        /// <summary>
        /// Clients bind to these DispIds, so renumbering them changes what existing callers reach.
        /// </summary>
        [DispId(1)]
        int State { set; }
        [DispId(2)]
        string DesignAreaText { set; }
        [DispId(3)]
        string StatusText { set; }
        [DispId(4)]
        bool IsDebug { set; }
        #endregion
    }
}
