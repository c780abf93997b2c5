/*
 * Declares a write-only COM dispinterface with the same members and DispIds as ICtrlTake2DQuality.
 */
using System;
using System.Runtime.InteropServices;

namespace JALNOTRA.Business.CtrlTake2D.COM
{
    [ComVisible(true)]
    [Guid("2D8304FF-B583-46CE-8F2E-17583D91E833")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface ICtrlTake2DTestImage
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
        /// Write-only flag with DispId 5, as in ICtrlTake2DQuality.
        /// </summary>
        [DispId(5)]
        bool IsStartAcquisitionCephEnabled { set; }
        #endregion
    }
}
