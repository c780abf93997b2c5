/*
 * Publishes a COM-creatable object with three outgoing events for clients: Cancel,
 * StartAcquisitionPan and StartAcquisitionCeph. Each Trigger method is hidden from COM. It checks
 * for subscribers, queues the invocation on the thread pool and returns immediately. Exceptions
 * from queuing or from a handler go to OnComClientException of the base class. Five properties,
 * including the flag IsStartAcquisitionCephEnabled, keep their value in a private field and raise
 * a change notification through RaisePropertyChanged only when the stored value differs.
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
    /// Without a generated class interface, COM callers use ICtrlTake2DQuality. Each event name
    /// here must match a method of ICtrlTake2DQualityEvents for a client sink to receive it. The
    /// Guid is the registered CLSID.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(ICtrlTake2DQualityEvents))]
    [Guid("95DD35A3-AE4A-462E-9425-728974A0CDD6")]
    [ComVisible(true)]
    public class CtrlTake2DQuality
      : ComConnectionBase
      , ICtrlTake2DQuality
    {
        // Methoden
        #region CTORs
        public CtrlTake2DQuality(ILogFacade logger, IMessageBoxService messageBoxService)
            : base(logger, messageBoxService)
        {
            _designAreaText = "";
            _state = 0;
            _isDebug = false;
        }
        /// <summary>
        /// Sets nothing itself, so DesignAreaText and StatusText begin as null and every other
        /// field keeps its default.
        /// </summary>
        public CtrlTake2DQuality()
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
        /// Defaults to false in both constructors, because neither assigns it.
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
                    ThreadPool.QueueUserWorkItem(
                        obj =>
                        {
                            try
                            {
                                // Subscribers receive the value of _state at the moment the work
                                // item runs; a State change after TriggerCancel but before
                                // execution is what they see.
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
        #region COM EVENTS PAN
        /// <summary>
        /// Both acquisition events share this parameterless delegate type; it is hidden from the
        /// COM type library.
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
                    // The trigger returns before any handler runs. A failure to queue is caught by
                    // the outer block, and a handler failure by the inner one.
                    ThreadPool.QueueUserWorkItem(
                        obj =>
                        {
                            try
                            {
                                // If one subscriber throws, the ones after it in the invocation
                                // list are not called for this trigger.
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
            // TriggerAcquisitionCeph does not read IsStartAcquisitionCephEnabled; it fires
            // whenever at least one subscriber is attached.
            if (StartAcquisitionCeph != null)
            {
                try
                {
                    ThreadPool.QueueUserWorkItem(
                        obj =>
                        {
                            try
                            {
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
                // Assigning the value already held, such as 0 after construction, raises nothing.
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
        /// The value is only stored and announced; none of the trigger methods consults it.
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
