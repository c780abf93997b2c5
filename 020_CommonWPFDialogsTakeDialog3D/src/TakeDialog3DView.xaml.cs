/*
 * Hosts the dialog window over its view model and keeps the user from closing it directly. On load
 * it strips the system menu from the window style, the close button only records a cancel request,
 * and the Closing handler refuses to close until the view model reports ForceClosing.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;

namespace CommonWPFDialogs.TakeDialog3D
{
    public partial class TakeDialog3DView : Window
    {
        private const int GWL_STYLE = -16;
        private const int WS_SYSMENU = 0x00080000;

        private readonly TakeDialog3DViewModel _viewModel;

        public TakeDialog3DView(TakeDialog3DViewModel viewModel)
        {
            this.InitializeComponent();
            this.DataContext = viewModel;
            _viewModel = viewModel;
        }

        [DllImport("user32.dll", EntryPoint = "GetWindowLong", SetLastError = true)]
        private static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll", EntryPoint = "SetWindowLong")]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        /// <summary>
        /// Only flags cancellation; the window stays open until ForceClosing becomes true.
        /// </summary>
        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            _viewModel.IsCanceled = true;
        }

        private void WindowClosingEvent(object sender, CancelEventArgs e) 
        {
            if (!_viewModel.ForceClosing) 
            {
                e.Cancel = true;       
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                var hwnd = new WindowInteropHelper(this).Handle;
                // The read-modify-write keeps every other style bit, and the window handle already
                // exists when Loaded fires.
                SetWindowLong(hwnd, GWL_STYLE, GetWindowLong(hwnd, GWL_STYLE) & ~WS_SYSMENU);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }
    }
}
