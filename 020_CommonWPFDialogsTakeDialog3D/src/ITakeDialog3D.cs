/*
 * Declares the late-bound COM automation contract through which an outside client drives a
 * progress dialog. The client shows the dialog modally or non-modally and pushes progress,
 * message, title and option flags into it. It then reads back the user's choices and the
 * cancellation flag, and closes the dialog.
 */
using System;
using System.Runtime.InteropServices;

namespace CommonWPFDialogs.TakeDialog3D
{
    /// <summary>
    /// Because the interface is IDispatch-only, clients call members by these DispId numbers, so
    /// each number must stay with its member; renumbering or reusing one changes what existing
    /// callers invoke.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ITakeDialog3D
    {
        [DispId(1)]
        void ShowNonModal();

        [DispId(2)]
        void ShowModal();

        [DispId(4)]
        float Progress
        {
            get;
            set;
        }

        [DispId(5)]
        string Message
        {
            get;
            set;
        }

        [DispId(7)]
        bool IsBlinking
        {
            set;
        }

        /// <summary>
        /// Both bounds are 16-bit, which limits the range to -32768..32767.
        /// </summary>
        [DispId(8)]
        void SetProgressbarRange(short minValue, short maxValue);

        [DispId(9)]
        bool IsCloseButtonEnabled
        {
            get;
            set;
        }

        /// <summary>
        /// Clients can only read this flag, so they poll it to learn that the user asked to cancel;
        /// no event is declared for it.
        /// </summary>
        [DispId(10)]
        bool IsCancelled
        {
            get;
        }

        [DispId(11)]
        void CloseDialog();
  
        [DispId(13)]
        int ParentWindow
        {
            set;
        }

        [DispId(14)]
        bool IsDirectImport
        {
            get;
            set;
        }

        [DispId(15)]
        bool IsDirectEdit
        {
            get;
            set;
        }

        [DispId(16)]
        bool IsPan
        {
            get;
            set;
        }

        [DispId(17)]
        bool IsRemindCompletion
        {
            get;
            set;
        }

        [DispId(18)]
        bool IsDropShutter
        {
            get;
            set;
        }

        [DispId(19)]
        bool IsPanEnabled
        {
            get;
            set;
        }

        [DispId(20)]
        bool IsScanMode
        {
            get;
            set;
        }

        /// <summary>
        /// Write-only members such as this one let the client push values that it cannot read back
        /// through this interface.
        /// </summary>
        [DispId(21)]
        string WindowTitle
        {
            set;
        }

        [DispId(24)]
        int NrOfAcquisitions
        {
            set;
        }

        [DispId(25)]
        bool IsPanVisible
        {
            get;
            set;
        }

        [DispId(26)]
        bool IsMinimizedAfterCompletion
        {
            get;
            set;
        }

        [DispId(27)]
        bool IsMinimized
        {
            get;
            set;
        }

        [DispId(28)]
        bool IsServiceMode
        {
            set;
        }

        [DispId(29)]
        string DesignAreaText
        {
            set;
        }

        [DispId(30)]
        bool IsFacescan
        {
            get;
            set;
        }

        [DispId(31)]
        bool IsFacescanEnabled
        {
            get;
            set;
        }

        [DispId(32)]
        bool IsFacescanVisible
        {
            get;
            set;
        }
    }
}
