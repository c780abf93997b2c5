/*
 * Exposes a view-state object to COM clients through the ICtrlTake2DCephRotFix dispinterface and
 * raises events to COM sinks bound through ICtrlTake2DCephRotFixEvents. Clients write six
 * properties, and each write that changes a value calls RaisePropertyChanged with the property
 * name. .NET code calls TriggerAcquisition or TriggerCancel, which queue the matching event on the
 * thread pool and return at once. Exceptions from the handlers or from queuing go to
 * OnComClientException and do not reach the caller.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using EVTELIO.Business.Common;
using EVTELIO.Instrumentation.Logging.Contracts;
using EVTELIO.Instrumentation.MessageBoxService.Contracts;

namespace JALNOTRA.Business.CtrlTake2D.COM
{
    /// <summary>
    /// A COMconnectable object that can be used to access the functionality of the core system.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("682ABC85-3B5B-484B-9B0A-6C5B0B8B927B")]
    [ComSourceInterfaces(typeof (ICtrlTake2DCephRotFixEvents))]
    public class CtrlTake2DCephRotFix : ComConnectionBase, ICtrlTake2DCephRotFix
    {
       #region Declarations
        #region View related properties
        /// <summary>
        /// Starts at 0 in the logger constructor; Cancel hands its value to sinks at the moment the
        /// worker runs.
        /// </summary>
        private int _state;
        private string _designAreaText;
        private bool _isDebug;
        private string _statusText;
        /// <summary>
        /// Both quick-shot flags are true after the logger constructor but false after the
        /// parameterless one.
        /// </summary>
        private bool _isQuickShot;
        private bool _isQuickShotEnabled;
        #endregion
        #endregion
        #region Constructor

        public CtrlTake2DCephRotFix(ILogFacade logger, IMessageBoxService messageBoxService)
            : base(logger, messageBoxService)
        {
            // DesignAreaText starts as an empty string while _statusText stays null, so assigning
            // "" raises a change for StatusText but not for DesignAreaText.
            _designAreaText = "";
            _state = 0;
            _isDebug = false;
            _isQuickShotEnabled = true;
            _isQuickShot = true;
        }
        #endregion
        /// <summary>
        /// Leaves every field at its default: null strings, 0 and false, including both quick-shot
        /// flags. COM activation creates the object through this public parameterless constructor.
        /// </summary>
        public CtrlTake2DCephRotFix()
        {
        }
        /// <summary>
        /// ComVisible(false) keeps the delegate types out of the COM type library; their signatures
        /// must match the event interface methods.
        /// </summary>
        [ComVisible(false)]
        public delegate void MyEventTarget();

        /// <summary>
        /// COM sinks receive this only because its name matches StartAcquisition (DispId 50) in
        /// ICtrlTake2DCephRotFixEvents.
        /// </summary>
        public event MyEventTarget StartAcquisition;

        [ComVisible(false)]
        public delegate void MyEventCancelTarget(int intVal);

        /// <summary>
        /// Matched by name to Cancel (DispId 51); the int argument is the state value.
        /// </summary>
        public event MyEventCancelTarget Cancel;
        #region Interface implementation
        #region View related properties
        public int State
        {
            get { return _state; }
            set
            {
                // Setting the current value does nothing. For example, State 2 set to 2 raises
                // nothing, while State 2 set to 3 raises "State" once.
                if (_state != value) 
                {  
                    _state = value;
                    RaisePropertyChanged("State");
                }
            }
        }
        public string DesignAreaText
        {
            get { return _designAreaText; }
            set
            {
                // String != compares contents, so an equal string held in a different instance
                // raises no notification.
                if (_designAreaText != value)
                {
                    _designAreaText = value;
                    RaisePropertyChanged("DesignAreaText");
                }
            }
        }
        public string StatusText
        {
            get { return _statusText; }
            set
            {
                if (_statusText != value)
                {
                    _statusText = value;
                    RaisePropertyChanged("StatusText");
                }
            }
        }

        public bool IsDebug
        {
            get { return _isDebug; }
            set
            {
                if (_isDebug != value)
                {
                    _isDebug = value;
                    RaisePropertyChanged("IsDebug");
                }
            }
        }
        public bool IsQuickShot
        {
            // This getter is also visible to COM, because it is the only property with a get on
            // ICtrlTake2DCephRotFix.
            get { return _isQuickShot; }
            set
            {
                if (_isQuickShot != value)
                {
                    _isQuickShot = value;
                    RaisePropertyChanged("IsQuickShot");
                }
            }
        }
        public bool IsQuickShotEnabled
        {
            get { return _isQuickShotEnabled; }
            set
            {
                if (_isQuickShotEnabled != value)
                {
                    _isQuickShotEnabled = value;
                    RaisePropertyChanged("IsQuickShotEnabled");
                }
            }
        }
        #endregion
        #endregion
        #region Public functions
        /// <summary>
        /// Hidden from COM, so only .NET code can fire the events.
        /// </summary>
        [ComVisible(false)]
        public void TriggerAcquisition()
        {
            // With no subscriber, nothing is queued.
            if (StartAcquisition != null)
            {
                try
                {
                    // Returns before the handler runs; the handler executes on a pool thread, not
                    // the caller's.
                    ThreadPool.QueueUserWorkItem(obj =>
                                                     {
                                                         try
                                                         {
                                                             StartAcquisition();
                                                         }
                                                         catch (Exception ex)
                                                         {
                                                             OnComClientException(ex);
                                                         }
                                                     });
                }
                catch (Exception ex)
                {
                    // Catches only failures of queuing itself; handler failures are caught inside
                    // the work item.
                    OnComClientException(ex);
                }
            }
        }

        [ComVisible(false)]
        public void TriggerCancel()
        {
            if (Cancel != null)
            {
                try
                {
                    ThreadPool.QueueUserWorkItem(obj =>
                                                     {
                                                         try
                                                         {
                                                             // Reads _state when the work item runs. If State is
                                                             // 3 at TriggerCancel and becomes 4 before the worker
                                                             // starts, sinks receive 4.
                                                             Cancel(_state);
                                                         }
                                                         catch (Exception ex)
                                                         {
                                                             OnComClientException(ex);
                                                         }
                                                     });
                }
                catch (Exception ex)
                {
                    OnComClientException(ex);
                }
            }
        }        
        #endregion
    }
}
