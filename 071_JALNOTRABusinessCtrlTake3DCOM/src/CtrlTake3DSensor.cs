/*
 * Exposes a COM-visible control object. A COM client configures it through four properties, and it
 * reports to the client through two events. Each setter writes its field and raises a change
 * notification only when the new value differs. TriggerAcquisition raises a parameterless event,
 * and TriggerCancel raises one carrying State. Both queue the call on a thread-pool thread so the
 * .NET caller is not blocked. Exceptions from the client handler or from queuing go to
 * OnComClientException.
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
    /// Because there is no class interface, COM clients see only the declared interfaces. The
    /// events map by name onto the source interface's methods.
    /// </summary>
    [ComSourceInterfaces(typeof (ICtrlTake3DSensorEvents))]
    [ComVisible(true)]
    [Guid("662932EA-A67F-4BF3-885D-D835CC5A1B80")]
    [ClassInterface(ClassInterfaceType.None)]
    public class CtrlTake3DSensor : ComConnectionBase, ICtrlTake3DSensor
    {
        private int _state;
        private string _designAreaText;
        private string _statusText;
        private bool _isDebug;

        /// <summary>
        /// DesignAreaText starts empty here. StatusText remains null until assigned.
        /// </summary>
        public CtrlTake3DSensor(ILogFacade logger, IMessageBoxService messageBoxService)
            : base(logger, messageBoxService)
        {
            _designAreaText = "";
            _state = 0;
            _isDebug = false;
        }

        /// <summary>
        /// Required for COM activation. It leaves DesignAreaText null.
        /// </summary>
        public CtrlTake3DSensor()
        {
        }

        public event MyEventTarget StartAcquisition;

        public event MyCancelEventTarget Cancel;

        public int State
        {
            get
            {
                return _state;
            }
            set
            {
                // Writing the same value again raises no notification: setting State to 1 twice
                // gives one event.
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
        public void TriggerAcquisition()
        {
            // Skips queuing when no handler is attached.
            if (StartAcquisition == null)
                return;
            try
            {
                // A pool thread runs the handler so the caller returns immediately. The inner
                // catch keeps a client exception from terminating the process.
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
                // Catches a failure from queuing the work item.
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
                        // _state is read when the work item executes, so a later State write
                        // before that point is what gets sent.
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
        /// These delegates match the event interface signatures that COM uses to bind the events.
        /// They are hidden from COM.
        /// </summary>
        [ComVisible(false)]
        public delegate void MyEventTarget();

        [ComVisible(false)]
        public delegate void MyCancelEventTarget(int state);
    }
}
