using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media.Animation;

namespace CommonWPFDialogs.StatusDialog
{
    /// <summary>
    /// Interaction logic for StatusDialogView.xaml
    /// </summary>
    public partial class StatusDialogView : Window
    {
        private const int GWL_STYLE = -16; //Win32 index of the window style
        private const int WS_SYSMENU = 0x80000; //Win32 style flag for the system menu
        private readonly StatusDialogViewModel _viewModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="StatusDialogView"/> class.
        /// </summary>
        /// <param name="viewModel">The ViewModel.</param>
        public StatusDialogView(StatusDialogViewModel viewModel)
        {
            InitializeComponent();
            // The ViewModel doubles as DataContext so the XAML bindings for WindowTitle and
            // StatusText resolve against it.
            _viewModel = viewModel;
            DataContext = viewModel;
        }


        //disable close buttons
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // The handle exists only after the window is created, which is why this runs in
                // Loaded rather than the constructor.
                IntPtr hwnd = new WindowInteropHelper(this).Handle;
                // Clearing WS_SYSMENU removes the system menu and with it the title bar close
                // button; the other style bits are read first and kept unchanged.
                SetWindowLong(hwnd, GWL_STYLE, (GetWindowLong(hwnd, GWL_STYLE) & ~WS_SYSMENU));
            }
            catch (Exception ex)
            {
                // Any failure here only shows the exception text; the dialog stays open with its
                // close button still present.
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// P/Invoke to get Window Info
        /// </summary>
        /// <param name="hWnd">Handle of the window</param>
        /// <param name="nIndex">Set the desirable area to return specefic information</param>
        [DllImport("user32.dll", SetLastError = true)]
        static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        /// <summary>
        /// P/Invoke to Set Window Info
        /// </summary>
        /// <param name="hWnd">Handle of the window</param>
        /// <param name="nIndex">Set the desirable area to change specefic information</param>
        /// <param name="dwNewLong">New modification</param>
        [DllImport("user32.dll")]
        static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);
    }
}
