/*
 * Exposes a COM-visible control object. A COM client sets four properties on it and receives two
 * events from it. Property setters store a value and raise a change notification only when it
 * differs. TriggerAcquisition and TriggerCancel fire the events on a thread-pool thread and pass
 * handler exceptions to OnComClientException. Here both events carry an int: acquisition passes
 * the caller's number, and cancel passes the current State.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using EVTELIO.Business.Common;
using EVTELIO.Instrumentation.Logging.Contracts;
using EVTELIO.Instrumentation.MessageBoxService.Contracts;

namespace JALNOTRA.Business.CtrlTake3D.COM
{
    /// <summary>
    /// Only the declared interfaces reach COM. The event interface named here binds
    /// StartAcquisition and Cancel by name.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [ComSourceInterfaces(typeof (ICtrlTake3DDiaphragmEvents))]
    [Guid("B07E0392-C5A1-4982-AA83-38D7E8AF6AD2")]
    public class CtrlTake3DDiaphragm : ComConnectionBase, ICtrlTake3DDiaphragm
    {
        private int _state;
        private string _designAreaText;
        private bool _isDebug;
        private string _statusText;

        /// <summary>
        /// Starts DesignAreaText empty. StatusText remains null.
        /// </summary>
        public CtrlTake3DDiaphragm(ILogFacade logger, IMessageBoxService messageBoxService)
            : base(logger, messageBoxService)
        {
            _designAreaText = "";
            _state = 0;
            _isDebug = false;
        }

        /// <summary>
        /// Parameterless form for COM activation. DesignAreaText stays null here.
        /// </summary>
        public CtrlTake3DDiaphragm()
        {
        }

        public event MyEventTarget Cancel;

        public event MyEventTarget StartAcquisition;

        public int State
        {
            get
            {
                return _state;
            }
            set
            {
                // Equal values are ignored, so a repeated write raises no notification.
                if (_state != value)
                {
                    _state = value;
                    RaisePropertyChanged("State");
                }
            }
        }

        public string DesignAreaText
        {
            get
            {
                return _designAreaText;
            }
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
            get
            {
                return _statusText;
            }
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
            get
            {
                return _isDebug;
            }
            set
            {
                if (_isDebug != value)
                {
                    _isDebug = value;
                    RaisePropertyChanged("IsDebug");
                }
            }
        }

        [ComVisible(false)]
        public void TriggerAcquisition(int imageNumber)
        {
            // Returns without queuing when no client is connected.
            if (StartAcquisition == null)
                return;
            try
            {
                // The lambda captures imageNumber at call time, so TriggerAcquisition(2) always
                // delivers 2, even if it is called again before the work item runs.
                ThreadPool.QueueUserWorkItem(obj =>
                {
                    try
                    {
                        // Invoked on a pool thread. The catch keeps a client exception from
                        // escaping that thread and ending the process.
                        StartAcquisition(imageNumber);
                    }
                    catch (Exception ex)
                    {
                        OnComClientException(ex);
                    }
                });
            }
            catch (Exception ex)
            {
                // Handles a failure to queue the work item.
                OnComClientException(ex);
            }
        }

        [ComVisible(false)]
        public void TriggerCancel()
        {
            if (Cancel == null)
                return;
            try
            {
                ThreadPool.QueueUserWorkItem(obj =>
                {
                    try
                    {
                        // State is read at run time, so a value changed after queuing is what the
                        // client receives.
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

        /// <summary>
        /// One delegate serves both events, since StartAcquisition and Cancel each take a single
        /// int on the event interface.
        /// </summary>
        [ComVisible(false)]
        public delegate void MyEventTarget(int intVal);
    }
}
