using System;
using System.Runtime.InteropServices;

namespace CommonWPFDialogs.StatusDialog
{
    /// <summary>
    /// Shows a non-modal dialog with a custom text in it.
    /// Visibility can be controlled by the <see cref="ShowNonModal"/>
    /// and <see cref="CloseDialog"/> Method.
    /// 
    /// Set the Text by using <see cref="StatusText"/> and call
    /// <see cref="ShowNonModal"/> to open a new dialog.
    /// Change the <see cref="StatusText"/> and the visible Text 
    /// changes as well.
    /// 
    /// The title can be set with <see cref="WindowTitle"/>.
    /// 
    /// Set the parent window using <see cref="ParentWindow"/> to
    /// center this dialog on the parent window.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IStatusDialog
    {
        /// <summary>
        /// Shows a non-modal dialog.
        /// </summary>
        [DispId(1)]
        void ShowNonModal();


        /// <summary>
        /// Closes the opened dialog.
        /// </summary>
        [DispId(2)]
        void CloseDialog();
    
        /// <summary>
        /// Sets the parent window (owner).
        /// Note that an IntPtr is a datatype not
        /// supportetet by VBA/Access/Excel. Only
        /// allowed for C#-Programming.
        /// </summary>
        [DispId(3)]
        int ParentWindow { set; }


        /// <summary>
        /// Sets the Window title.
        /// </summary>
        [DispId(4)]
        string WindowTitle { set; }


        /// <summary>
        /// Sets the Text to be displayed.
        /// </summary>
        [DispId(5)] 
        string StatusText { set; }
    }
}
