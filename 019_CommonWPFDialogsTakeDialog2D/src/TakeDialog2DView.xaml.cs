/*
 * Code-behind for the dialog window binds it to the view model, turns title-bar close attempts
 * into cancel requests, and strips the system menu from the title bar once loaded. A close only
 * goes through when the view model reports ForceClosing; otherwise the window stays open.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using System.ComponentModel;

namespace CommonWPFDialogs.TakeDialog2D
{
    /// <summary>
    /// Interaction logic for TakeDialog2DView.xaml
    /// </summary>
    public partial class TakeDialog2DView
    {

        #region Members

        private readonly TakeDialog2DViewModel _viewModel;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor expects a viewModel class as input
        /// </summary>
        /// <param name="viewModel"></param>
        public TakeDialog2DView(TakeDialog2DViewModel viewModel)
        {
            InitializeComponent();
            _viewModel = viewModel;
            DataContext = viewModel;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Event handler to close dialog
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            // Only flags the cancel on the model; it does not close the window itself.
            _viewModel.IsCanceled = true;
        }

        private void WindowClosingEvent(object sender, CancelEventArgs e)
        {
            // Any close without ForceClosing is cancelled, so the window stays. When the close
            // button is enabled, the attempt is also recorded as a cancel request, so the caller
            // decides when the dialog ends.
            if (_viewModel.ForceClosing == false)
            {
                if (_viewModel.IsCloseButtonEnabled)
                    _viewModel.IsCanceled = true;
                e.Cancel = true;
            }
        }

        #region Disabling close button
        const int GWL_STYLE = -16;
        const int WS_SYSMENU = 0x80000;

        [DllImport("user32.dll", SetLastError = true)]
        static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll")]
        static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);
        #endregion

        /// <summary>
        /// Disable close button in title bar
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                WindowInteropHelper wih = new WindowInteropHelper(this);
                IntPtr hwnd = wih.Handle;
                // Clearing WS_SYSMENU from the window style removes the system menu and, with it,
                // the title-bar close box. This runs in Loaded because the window handle exists by
                // then.
                SetWindowLong(hwnd, GWL_STYLE, GetWindowLong(hwnd, GWL_STYLE) & ~WS_SYSMENU);
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        #endregion

    }
}
