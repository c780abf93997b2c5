/*
 * Declares a write-only COM dispinterface for four view values, with DispIds 1 to 4.
 */
using System;
using System.Runtime.InteropServices;

namespace JALNOTRA.Business.CtrlTake2D.COM
{
    [ComVisible(true)]
    [Guid("C75D0411-74B9-483A-B949-39AF161B7557")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface ICtrlTake2DPanDiaphragm
    {
        #region View related properties
        /// <summary>
        /// Only setters are declared, so late-bound reads fail.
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
