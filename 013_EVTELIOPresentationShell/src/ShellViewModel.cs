/*
 * Supplies the shell window's bindable state from event-aggregator messages: EnableShellHitTest
 * and DisableShellHitTest toggle IsHitTestVisible, and WindowTitleChangedEvent replaces
 * WindowTitle. Both setters raise PropertyChanged only when the value actually changes, so
 * repeated identical events cause no binding refresh. Closing forwards the shell's exit request to
 * the shared exit command.
 */
using EVTELIO.Instrumentation.Events;
using EVTELIO.Presentation.Common;
using EVTELIO.Presentation.Common.Contracts;
using EVTELIO.Presentation.Shell.Contracts;
using Microsoft.Practices.Composite.Events;
using CommonServiceLocator;

namespace EVTELIO.Presentation.Shell
{
    public class ShellViewModel : ViewModelBase, IShellViewModel
    {
        private bool _isHitTestVisible;
        private string _windowTitle;

        public ShellViewModel(IGlobalCommands globalCommands, IEventAggregator eventAggregator,
                              IServiceLocator serviceLocator)
        {
            GlobalCommands = globalCommands;

            // Passing true keeps strong references to these handlers, so the aggregator holds this
            // view model alive rather than letting it be collected.
            eventAggregator.GetEvent<EnableShellHitTest>().Subscribe(OnEnableHitTest, true);
            eventAggregator.GetEvent<DisableShellHitTest>().Subscribe(OnDisableHitTest, true);

            // The field starts false, so this assignment raises the notification and leaves the
            // shell closable without a confirmation prompt.
            IsHitTestVisible = true;

            _windowTitle = "";
            eventAggregator.GetEvent<WindowTitleChangedEvent>().Subscribe(OnWindowTitleChanged, true);
        }

        public IGlobalCommands GlobalCommands { get; set; }

        public bool IsHitTestVisible
        {
            get { return _isHitTestVisible; }

            set
            {
                if (_isHitTestVisible != value)
                {
                    _isHitTestVisible = value;
                    RaisePropertyChanged("IsHitTestVisible");
                }
            }
        }

        public string WindowTitle
        {
            get { return _windowTitle; }

            set
            {
                if (_windowTitle != value)
                {
                    _windowTitle = value;
                    RaisePropertyChanged("WindowTitle");
                }
            }
        }


        public void Closing()
        {
            // The command runs with a null parameter, and it is the actual shutdown path because
            // the window cancels its own close.
            GlobalCommands.ExitCommand.Execute(null);
        }

        private void OnEnableHitTest(object obj)
        {
            IsHitTestVisible = true;
        }

        private void OnDisableHitTest(object obj)
        {
            IsHitTestVisible = false;
        }

        private void OnWindowTitleChanged(string windowTitle)
        {
            WindowTitle = windowTitle;
        }
    }
}
