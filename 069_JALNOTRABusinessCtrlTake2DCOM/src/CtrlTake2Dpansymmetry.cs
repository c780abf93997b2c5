/*
 * Exposes a view-state object to COM through ICtrlTake2DPanSymmetry and raises StartAcquisition
 * and Cancel to sinks bound through ICtrlTake2DPanSymmetryEvents. Its four properties notify
 * through RaisePropertyChanged only when a value actually changes. TriggerAcquisition and
 * TriggerCancel run the events on the thread pool and send any exception to OnComClientException.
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
    [Guid("2155940C-A69D-4347-9969-955CB0544991")]
    [ComSourceInterfaces(typeof (ICtrlTake2DPanSymmetryEvents))]
    public class CtrlTake2DPanSymmetry: ComConnectionBase, ICtrlTake2DPanSymmetry
    {
       #region Declarations
        #region View related properties
        /// <summary>
        /// Stays 0 until written; Cancel passes whatever value it holds when the queued work item
        /// executes.
        /// </summary>
        private int _state;
        private string _designAreaText;
        private bool _isDebug;
        /// <summary>
        /// Never assigned by either constructor, so it starts as null.
        /// </summary>
        private string _statusText;
        #endregion
        #endregion

        #region Constructor

        public CtrlTake2DPanSymmetry(ILogFacade logger, IMessageBoxService messageBoxService)
            : base(logger, messageBoxService)
        {
            // Only this constructor sets DesignAreaText to empty; the parameterless one leaves it
            // null.
            _designAreaText = "";
            _state = 0;
            _isDebug = false;
        }
        #endregion
        /// <summary>
        /// Public parameterless constructor that COM activation uses; all fields keep their
        /// defaults and the base class's parameterless constructor runs.
        /// </summary>
        public CtrlTake2DPanSymmetry(){
        }
        /// <summary>
        /// Not exported to COM; the signatures must still match the methods of
        /// ICtrlTake2DPanSymmetryEvents.
        /// </summary>
        [ComVisible(false)]
        public delegate void MyEventTarget();

        /// <summary>
        /// Name must stay equal to the source interface method (DispId 50) for COM delivery.
        /// </summary>
        public event MyEventTarget StartAcquisition;

        [ComVisible(false)]
        public delegate void MyEventCancelTarget(int intVal);

        /// <summary>
        /// Bound to Cancel (DispId 51) by name.
        /// </summary>
        public event MyEventCancelTarget Cancel;
        #region Interface implementation
        #region View related properties
        public int State
        {
            get { return _state; }
            set
            {
                // Unchanged values raise nothing; 0 set to 5 raises "State" once, and 5 set to 5
                // again raises nothing.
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
                // From the initial null, the first assignment of any non-null string raises
                // "StatusText", while assigning null raises nothing.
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
        #endregion
        #endregion
        #region Public functions
        /// <summary>
        /// ComVisible(false) keeps firing the events a .NET-only operation.
        /// </summary>
        [ComVisible(false)]
        public void TriggerAcquisition()
        {
            if (StartAcquisition != null)
            {
                try
                {
                    // The caller does not wait; the subscribers run later on a pool thread.
                    ThreadPool.QueueUserWorkItem(obj =>
                                                     {
                                                         try
                                                         {
                                                             StartAcquisition();
                                                         }
                                                         catch (Exception ex)
                                                         {
                                                             // Handler exceptions stop here instead of ending the
                                                             // pool thread.
                                                             OnComClientException(ex);
                                                         }
                                                     });
                }
                catch (Exception ex)
                {
                    // Reached only if queuing itself fails.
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
                                                             // The lambda captures this, so it reads the state
                                                             // current at run time rather than at trigger time.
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
