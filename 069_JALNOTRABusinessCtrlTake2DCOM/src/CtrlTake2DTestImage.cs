/*
 * Publishes a COM-creatable object through which the program signals clients with Cancel,
 * StartAcquisitionPan and StartAcquisitionCeph. The Trigger methods are hidden from COM; they do
 * nothing without subscribers and otherwise queue the event on the thread pool without blocking.
 * Any exception from queuing or from a subscriber is handed to OnComClientException in the base
 * class. Properties, among them IsStartAcquisitionCephEnabled, hold their values in private fields
 * and announce them through RaisePropertyChanged only when they change, so repeated identical
 * writes are silent.
 */
using System;
using System.Threading;
using System.Windows;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using EVTELIO.Business.Common;
using EVTELIO.Instrumentation.Logging.Contracts;
using EVTELIO.Instrumentation.MessageBoxService.Contracts;

namespace JALNOTRA.Business.CtrlTake2D.COM
{
    /// <summary>
    /// ClassInterfaceType.None leaves COM clients only ICtrlTake2DTestImage to call through. Events
    /// reach sinks implementing ICtrlTake2DTestImageEvents by name matching. The Guid gives the
    /// class its fixed CLSID.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(ICtrlTake2DTestImageEvents))]
    [Guid("D15A52F9-4264-4C25-B3C6-A2C2E3B02FB1")]
    [ComVisible(true)]
    public class CtrlTake2DTestImage 
      : ComConnectionBase
      , ICtrlTake2DTestImage
    {
        // Methoden
        #region CTORs
        public CtrlTake2DTestImage(ILogFacade logger, IMessageBoxService messageBoxService)
            : base(logger, messageBoxService)
        {
            _designAreaText = "";
            _state = 0;
            _isDebug = false;
            
        }
        /// <summary>
        /// This constructor leaves all fields at their defaults, so DesignAreaText is null rather
        /// than empty until a value is assigned.
        /// </summary>
        public CtrlTake2DTestImage()
            : base()
        {
        }
        #endregion

        // Members
        #region MEMBERS
        private int _state;
        private string _designAreaText;   //!< serves as input text if control window is not initialzed
        private bool _isDebug;
        private string _statusText;
        /// <summary>
        /// No constructor assigns this, so it is false at start.
        /// </summary>
        private bool _isStartAcquisitionCephEnabled;
        #endregion
        #region COM EVENTS
        [ComVisible(false)]
        public delegate void MyEventCancelTarget(int intVal);
        public event MyEventCancelTarget Cancel;
        [ComVisible(false)]
        public void TriggerCancel()
        {
            if (Cancel != null)
            {
                try
                {
                    // Queued so that TriggerCancel returns immediately. The handlers run later on
                    // a pool thread and read _state at that time.
                    ThreadPool.QueueUserWorkItem(
                        obj =>
                        {
                            try
                            {
                                Cancel(_state);
                            }
                            catch (Exception ex)
                            {
                                // The exception goes to the base class, so it is not thrown back
                                // to the thread that called TriggerCancel, which has already
                                // returned.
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
        #region COM EVENTS PAN
        /// <summary>
        /// Shared by StartAcquisitionPan and StartAcquisitionCeph; it stays invisible to COM type
        /// export.
        /// </summary>
        [ComVisible(false)]
        public delegate void MyEventTarget();
        public event MyEventTarget StartAcquisitionPan;
        [ComVisible(false)]
        public void TriggerAcquisitionPan()
        {
            if (StartAcquisitionPan != null)
            {
                try
                {
                    ThreadPool.QueueUserWorkItem(
                        obj =>
                        {
                            try
                            {
                                // The event field is read again when the item runs, so subscribers
                                // added or removed after queuing decide who is called.
                                StartAcquisitionPan();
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
        public event MyEventTarget StartAcquisitionCeph;
        [ComVisible(false)]
        public void TriggerAcquisitionCeph()
        {
            // IsStartAcquisitionCephEnabled is not checked here; only the presence of subscribers
            // decides whether work is queued.
            if (StartAcquisitionCeph != null)
            {
                try
                {
                    ThreadPool.QueueUserWorkItem(
                        obj =>
                        {
                            try
                            {
                                // A throwing subscriber stops the remaining ones in the list for
                                // this trigger, and the exception goes to the inner catch.
                                StartAcquisitionCeph();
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
    
        #region COM PROPERTIES
        public int State
        {
            get { return _state;   }
            set
            {
                if ( _state != value )
                {
                    _state = value;
                    this.RaisePropertyChanged("State");
                }    
            }
        }

        public string DesignAreaText
        {
            get { return _designAreaText; }
            set
            {
                // String comparison here is by content, so an equal string from another source
                // raises no "DesignAreaText" notification.
                if (_designAreaText != value )
                {
                    _designAreaText = value;
                    this.RaisePropertyChanged("DesignAreaText");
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
                    this.RaisePropertyChanged("StatusText");
                }
            }
        }

        public bool IsDebug
        {
            get { return _isDebug; }
            set
            {
                if (_isDebug != value )
                {
                    _isDebug = value;
                    this.RaisePropertyChanged("IsDebug");
                }
            }
        }
        /// <summary>
        /// Only stored and announced by name; no trigger method reads it.
        /// </summary>
        public bool IsStartAcquisitionCephEnabled
        {
            get
            {
                return _isStartAcquisitionCephEnabled;
            }
            set
            {
                if (_isStartAcquisitionCephEnabled != value)
                {
                    _isStartAcquisitionCephEnabled = value;
                    this.RaisePropertyChanged("IsStartAcquisitionCephEnabled");
                }
            }
        }
        #endregion
    }
}
