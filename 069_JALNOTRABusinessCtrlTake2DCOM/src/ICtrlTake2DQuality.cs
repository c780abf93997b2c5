/*
 * Declares a write-only COM dispinterface with the four shared view values plus
 * IsStartAcquisitionCephEnabled.
 */
using System;
using System.Runtime.InteropServices;

namespace JALNOTRA.Business.CtrlTake2D.COM
{
    [ComVisible(true)]
    [Guid("391DBB96-80FA-4EEC-9A00-A7C61847462E")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface ICtrlTake2DQuality
    {
        #region View related properties
        [DispId(1)]
        int State { set; }
        [DispId(2)]
        string DesignAreaText { set; }
        [DispId(3)]
        string StatusText { set; }
        [DispId(4)]
        bool IsDebug { set; }
        /// <summary>
        /// DispId 5 appears only on these two interfaces that carry this flag.
        /// </summary>
        [DispId(5)]
        bool IsStartAcquisitionCephEnabled { set; }
        #endregion
    }
}
