/*
 * Hosts the main window around an IShellViewModel, which is both the binding DataContext and the
 * handler for close requests. WindowClosing asks for confirmation while hit testing is disabled,
 * then hands exit to the view model and cancels the window's own close.
 */
using System.ComponentModel;
using System.Windows;
using EVTELIO.Instrumentation.MessageBoxService.Contracts;
using EVTELIO.Localization;
using EVTELIO.Presentation.Shell.Contracts;

namespace EVTELIO.Presentation.Shell
{
    public partial class Shell : IShell
    {
        private readonly IMessageBoxService _messageBoxService;

        public Shell(IShellViewModel viewModel, IMessageBoxService messageBoxService)
        {
            InitializeComponent();
            DataContext = viewModel;
            ViewModel = viewModel;
            _messageBoxService = messageBoxService;
        }

        public void Show()
        {
            base.Show();

            WindowState = WindowState.Normal;
        }

        public IShellViewModel ViewModel { get; set; }

        private void WindowClosing(object sender, CancelEventArgs e)
        {
            // IsHitTestVisible is false only after a DisableShellHitTest event, so the prompt
            // appears only while the shell is blocked.
            if (!ViewModel.IsHitTestVisible)
            {
                var result = _messageBoxService.ShowMessageBox(LangDB.QuestionText, LangDB.QuestionExitText, "",
                                                               MessageBoxButton.YesNo);

                // Any result other than No or Cancel, such as Yes, falls through to the normal
                // exit path.
                if (result == MessageBoxResult.No || result == MessageBoxResult.Cancel)
                {
                    e.Cancel = true;
                    return;
                }
            }

            ViewModel.Closing();
            // The close is cancelled on every path, so the window stays open and shutting down is
            // left to ViewModel.Closing.
            e.Cancel = true;
        }

        private void ExitButtonClicked(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
