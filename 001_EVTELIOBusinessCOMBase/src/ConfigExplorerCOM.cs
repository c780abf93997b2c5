/*
 * Exposes the ConfigExplorer shell to COM clients: they can show message boxes, lock and unlock
 * the GUI through the status bar, read and set the window title and status text, and get the main
 * window handle. The Unity constructor resolves the shell services and registers the instance
 * under its class GUID with Ole32.RegisterActiveObject. It also stores the instance in the
 * container, subscribes to CEReadyEvent and publishes the initial title. State starts at NotLoaded
 * and moves to Exists once CEReadyEvent arrives. Exit reaches COM event sinks only through
 * TriggerExit. The parameterless constructor sets no services, so members that log or publish need
 * the Unity constructor.
 */
namespace EVTELIO.Business.COMBase
{
    using System;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Windows;
    using System.Windows.Interop;
    using System.Windows.Threading;

    using Common;
    using Contracts;
    using Instrumentation.Events;
    using Instrumentation.Logging.Contracts;
    using Instrumentation.MessageBoxService.Contracts;
    using Microsoft.Practices.Composite.Events;
    using Unity;
    using ModuleManager.Contracts;
    using StatusBarManager.Contracts;

    [ComVisible(true)]
    [Guid("62A5EF05-6452-49FF-AC87-53D28B597696")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IConfigExplorerBaseEvents))]
    public class ConfigExplorerCOM : IConfigExplorerBase, IConfigExplorerCOM, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Receives the registration cookie returned by RegisterActiveObject.
        /// </summary>
        private int _registered;
        /// <summary>
        /// Holds a States value cast to int, since State is exposed to COM as an int.
        /// </summary>
        private int _state;
        private bool _isDebug;
        private string _windowTitle;

        private readonly IMessageBoxService _messageBoxService;
        private readonly IEventAggregator _eventAggregator;
        private readonly ILogFacade _logger;
        private readonly IStatusBarManager _statusBarManager;
        /// <summary>
        /// The module manager's dispatcher, used to run WindowHandle's lookup on the UI thread.
        /// </summary>
        private readonly Dispatcher _dispatcher;


        public ConfigExplorerCOM(IUnityContainer container, IEventAggregator eventAggregator)
        {
            // Reads the class's own Guid attribute, so the instance is registered under the same
            // GUID that COM uses for this class.
            var attribute = Attribute.GetCustomAttribute(typeof(ConfigExplorerCOM), typeof(GuidAttribute));
            var g = new Guid(((GuidAttribute)attribute).Value);
            // Flag 0 is a strong registration in OLE terms.
            Ole32.RegisterActiveObject(this, ref g, 0, out _registered);

            // Access to this instance of the module (if not already present it should get registered)
            container.RegisterInstance(typeof(IConfigExplorerBase), "TestModuleInstance", this);

            var cemm = container.Resolve<ICEModuleManager>();
            _dispatcher = cemm.Dispatcher;
            _logger = container.Resolve<ILogManagerFacade>().GetLogger(GetType());
            _messageBoxService = container.Resolve<IMessageBoxService>();
            _statusBarManager = container.Resolve<IStatusBarManager>();
            _eventAggregator = eventAggregator;
            // Passing true keeps a strong reference to the handler, so the subscription does not
            // depend on anything else keeping this instance alive.
            _eventAggregator.GetEvent<CEReadyEvent>().Subscribe(OnCEReady, true);

            State = (int)States.NotLoaded;
            IsDebug = false;
            _windowTitle = "ConfigExplorer";

            // Publishes the default title once, so the shell shows it before any client sets
            // WindowTitle.
            _eventAggregator.GetEvent<WindowTitleChangedEvent>().Publish(_windowTitle);
        }

        public ConfigExplorerCOM()
        {
        }

        #region ConfigExplorerBase implementation

        [ComVisible(false)]
        public delegate void MyEventTarget();

        [field: ComVisible(false)]
        public event MyEventTarget Exit;

        public bool IsDebug
        {
            get { return _isDebug; }
            set { _isDebug = value; }
        }

        public int ShowMessageBox(string caption, string text, string details, int type)
        {
            _logger.Info("ShowMessageBox: [Enter]");
            // Returns the service's result unchanged, so its meaning is defined by
            // IMessageBoxService.
            var val = _messageBoxService.ShowMessageBox(caption, text, details, type);
            _logger.Info("ShowMessageBox: [Leaving] Return value is " + val);
            return val;
        }

        /// <summary>
        /// Returns 1 on success and 0 if any step throws. Steps already done are not undone: if
        /// publishing fails, the progress bar stays visible with the new text.
        /// </summary>
        public int DisableGUI(string statusBarText)
        {
            try
            {
                _logger.Info("DisableGUI: [Enter]");
                _logger.Info("DisableGUI: Setting ProgressBar visible");
                _statusBarManager.ProgressBarVisible = true;
                _logger.Info("DisableGUI: Setting StatusText");
                _statusBarManager.StatusBarText = statusBarText;
                _logger.Info("DisableGUI: Sending DisableShellHitTest event");
                _eventAggregator.GetEvent<DisableShellHitTest>().Publish(null);
                _logger.Info("DisableGUI: [Leaving] Return value is 1");
                return 1;
            }
            catch (Exception ex)
            {
                _logger.Error("DisableGUI:" + ex);
                return 0;
            }
        }

        /// <summary>
        /// Mirrors DisableGUI in reverse: it hides the progress bar, clears the text to an empty
        /// string and re-enables hit testing. It returns 1 or 0 in the same way.
        /// </summary>
        public int EnableGUI()
        {
            try
            {
                _logger.Info("EnableGUI: [Enter]");
                _logger.Info("EnableGUI: Setting ProgressBar invisible");
                _statusBarManager.ProgressBarVisible = false;
                _logger.Info("EnableGUI: Resetting status bar text");
                _statusBarManager.StatusBarText = "";
                _logger.Info("EnableGUI: Sending EnableShellHitTest event");
                _eventAggregator.GetEvent<EnableShellHitTest>().Publish(null);
                _logger.Info("EnableGUI: [Leaving] Return value is 1");
                return 1;
            }
            catch (Exception ex)
            {
                _logger.Error("EnableGUI:" + ex);
                return 0;
            }
        }

        public int State
        {
            get { return _state; }
            // Assigning the current value changes nothing, and no PropertyChanged is raised in
            // either case.
            set
            {
                if (_state != value)
                {
                    _state = value;
                }
            }
        }

        public string WindowTitle
        {
            get
            {
                return _windowTitle;
            }
            // Publishes on every assignment, even when the value is unchanged.
            set
            {
                _logger.Info("WindowTitle: Setting window title with value " + value);
                _windowTitle = value;
                _eventAggregator.GetEvent<WindowTitleChangedEvent>().Publish(_windowTitle);
            }
        }

        public string StatusText
        {
            // Not cached here, so it reflects text set by DisableGUI, EnableGUI or other users of
            // the status bar manager.
            get
            {
                return _statusBarManager.StatusBarText;
            }
            set
            {
                _logger.Info("StatusText: Setting status text with value " + value);
                _statusBarManager.StatusBarText = value;
            }
        }

        public int WindowHandle
        {
            get
            {
                _logger.Info("WindowHandle: Getting the window handle");
                IntPtr res = IntPtr.Zero;
                // Invoke is synchronous: the COM caller blocks until the UI thread has read the
                // handle, because WPF windows may only be touched on their own thread.
                _dispatcher.Invoke(DispatcherPriority.Normal,
                new Action(
                    delegate()
                    {
                        res = this.GetWindowHandleWithDispatcher();
                    }));
                _logger.Info("WindowHandle: window handle is: " + res);
                _logger.Info("WindowHandle: return value is: " + res.ToInt32());
                return res.ToInt32();
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Hidden from COM; it lets in-process code raise Exit toward connected COM clients.
        /// </summary>
        [ComVisible(false)]
        public void TriggerExit()
        {
            try
            {
                // With no sink connected, Exit is null and nothing is raised.
                if (Exit != null)
                    Exit();
            }
            catch (Exception ex)
            {
                // A failing client call is logged and not rethrown, so the exiting caller is not
                // interrupted.
                OnComClientException(ex);
            }
        }

        private void OnCEReady(object obj)
        {
            // Only the first ready event counts; later ones leave State unchanged.
            if (State == (int)States.NotLoaded)
            {
                _logger.Info("OnCEReady: State is set to 1, indicating that CE is ready");
                State = (int)States.Exists;
            }
        }

        private void OnComClientException(Exception ex)
        {
            _logger.Error("OnComClientException: ConfigExplorerCOM: Couldn't connect to com client while exiting." + ex);
        }

        private IntPtr GetWindowHandleWithDispatcher()
        {
            // Must run on the dispatcher thread. WindowInteropHelper returns IntPtr.Zero if the
            // main window has no HWND yet.
            return new WindowInteropHelper(Application.Current.MainWindow).Handle;
        }

        #endregion

        #region INotifyPropertyChanged

        public void RaisePropertyChanged(string propertyName)
        {
            // Needs no null check, because PropertyChanged starts with an empty delegate.
            this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged = delegate { };

        #endregion
    }
}
