/*
 * Declares the late-bound IDispatch interface through which COM clients drive a progress dialog:
 * showing it modally or not, pushing progress, message, title and image values, and polling
 * whether the user cancelled.
 */
using System;
using System.Runtime.InteropServices;

namespace CommonWPFDialogs.TakeDialog2D
{
    /// <summary>
    /// TakeDialog2D COM Interface class
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ITakeDialog2D
    {
        [DispId(1)]
        void ShowNonModal();

        [DispId(2)]
        void ShowModal();

        /// <summary>
        /// COM clients call members by these DispIds, so renumbering one breaks callers bound to
        /// the old number.
        /// </summary>
        [DispId(4)]
        float Progress { [DispId(4)] get; [DispId(4)] set;  }

        [DispId(5)]
        string Message {[DispId(5)] get; [DispId(5)] set; }

        [DispId(6)]
        int PreviewImage {[DispId(6)] set;}

        [DispId(7)]
        bool IsBlinking {[DispId(7)] set;}

        [DispId(8)]
        void SetProgressbarRange(short minValue, short maxValue);

        [DispId(9)]
        bool IsCloseButtonEnabled{ [DispId(9)] get; [DispId(9)] set; }

        [DispId(10)]
        bool IsCancelled { [DispId(10)] get; }

        [DispId(11)]
        void CloseDialog();

        [DispId(12)]
        int ParentWindow { [DispId(12)] set; }

        [DispId(13)]
        string WindowTitle{ [DispId(13)] set;   }

        [DispId(14)]
        string DesignAreaText { [DispId(14)] set; }
    }
}
