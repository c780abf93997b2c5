/*
 * Declares the COM dispinterface that CtrlTake2DCephRotFix implements.
 */
using System;
using System.Runtime.InteropServices;

namespace JALNOTRA.Business.CtrlTake2D.COM
{
    [ComVisible(true)]
    [Guid("66E34BF5-E198-4CB8-992D-CB44F7D41904")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface ICtrlTake2DCephRotFix
    {
        #region View related properties
        /// <summary>
        /// Write-only to COM, although the class also has getters for .NET callers.
        /// </summary>
        [DispId(1)]
        int State { set; }
        [DispId(2)]
        string DesignAreaText { set; }
        [DispId(3)]
        string StatusText { set; }
        [DispId(4)]
        bool IsDebug { set; }
        /// <summary>
        /// The one property COM clients can both read and write.
        /// </summary>
        [DispId(5)]
        bool IsQuickShot { get; set; }
        [DispId(6)]
        bool IsQuickShotEnabled { set; }
        #endregion
    }
}
