/*
 * Publishes a COM-creatable object that raises Cancel and StartAcquisition to outside clients and
 * exposes State, DesignAreaText, StatusText and IsDebug to them. TriggerCancel and
 * TriggerAcquisition are hidden from COM; each checks for subscribers, queues the call on the
 * thread pool and returns without waiting. Exceptions thrown while queuing or inside a handler are
 * routed to the base class's OnComClientException rather than to the caller. Property setters
 * compare before storing, so RaisePropertyChanged fires only on a real change.
 */
using System;
using System.Threading;
using System.Windows;
using Microsoft.Win32;
using System.Runtime.InteropServices;

using EVTELIO.Business.Common;
using EVTELIO.Instrumentation.MessageBoxService.Contracts;
using EVTELIO.Instrumentation.Logging.Contracts;

namespace JALNOTRA.Business.CtrlTake2D.COM
{
    /// <summary>
    /// Clients see no generated class interface and must use ICtrlTake2DPanDiaphragm. Event sinks
    /// follow ICtrlTake2DPanDiaphragmEvents, whose method names have to match the event names here.
    /// The Guid fixes the CLSID.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(ICtrlTake2DPanDiaphragmEvents))]
    [Guid("A17EE2AC-F925-47EA-B12C-BEE27999A2A0")]
    [ComVisible(true)]
    public class CtrlTake2DPanDiaphragm :
        ComConnectionBase,
        ICtrlTake2DPanDiaphragm
    {
        // Methoden
        #region CTORs
        public CtrlTake2DPanDiaphragm(ILogFacade logger, IMessageBoxService messageBoxService)
            : base(logger, messageBoxService)
        {
            _designAreaText = "";
            _state = 0;
            _isDebug = false;
        }
        /// <summary>
        /// The no-argument path sets no fields itself, so _state is 0, _isDebug is false and both
        /// strings are null.
        /// </summary>
        public CtrlTake2DPanDiaphragm()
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
        #endregion
        #region COM EVENTS
        /// <summary>
        /// Kept out of the COM type library; COM clients see the event only through the source
        /// interface.
        /// </summary>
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
                                // The current _state is passed at run time of the work item, so a
                                // later State change can be what handlers receive.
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

        [ComVisible(false)]
        public delegate void MyEventTarget();
        public event MyEventTarget StartAcquisition;
        [ComVisible(false)]
        public void TriggerAcquisition()
        {
            if (StartAcquisition != null)
            {
                try
                {
                    // The handler runs on a pool thread, so a subscriber that touches UI must
                    // switch threads itself. A failure to queue lands in the outer catch.
                    ThreadPool.QueueUserWorkItem(
                        obj =>
                        {
                            try
                            {
                                // The event field is read again here, so the handlers called are
                                // those subscribed when the item runs, not when it was queued.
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
                // String != compares contents, so assigning an equal but separate string instance
                // raises no notification.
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

        /// <summary>
        /// A change from false to true raises "IsDebug" once; assigning true again does nothing.
        /// </summary>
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
        #endregion

    }
}
