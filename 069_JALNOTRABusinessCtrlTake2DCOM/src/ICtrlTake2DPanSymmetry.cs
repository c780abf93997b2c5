/*
 * Declares the COM dispinterface that CtrlTake2DPanSymmetry implements, limited to four setters.
 */
using System;
using System.Runtime.InteropServices;

namespace JALNOTRA.Business.CtrlTake2D.COM
{
	[ComVisible(true)]
    [Guid("5535184F-1810-4887-97D5-4FD5289DFA95")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ICtrlTake2DPanSymmetry
    {
        #region View related properties
        /// <summary>
        /// Setter only; COM clients cannot read State back.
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
