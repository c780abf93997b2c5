using System.Runtime.InteropServices;

namespace CommonWPFDialogs.ServiceSelectionDialog
{
    /// <summary>
    /// Interface the ConfigurationPanel will use to access 
    /// methods of the Service Selection dialog.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IServiceSelectionDialog
    {
        /// <summary>
        /// A method to show the dialog and return the user's selection.
        /// </summary>
        [DispId(1)]
        int ShowModal();

        /// <summary>
        /// Sets the handle of the config panel's form primitive.
        /// </summary>
        [DispId(2)]
        int ParentWindow { set; }

        /// <summary>
        /// Sets the window title
        /// </summary>
        [DispId(3)]
        string WindowTitle { set; }
    }
}
