/*
 * Exposes a COM-visible control object. A COM client writes its four properties, and the object
 * fires two events back to that client through connection points. Each setter stores the new value
 * and raises a change notification only when the value differs from the stored one. .NET code
 * calls TriggerAcquisition or TriggerCancel. Each hands the matching event to a thread-pool
 * thread, so the caller never waits on the client's handler, and routes handler exceptions to
 * OnComClientException. The cancel event carries the current State value.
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
    /// ClassInterfaceType.None limits COM clients to the declared interfaces. ComSourceInterfaces
    /// maps the StartAcquisition and Cancel events to the same-named methods of the event
    /// interface.
    /// </summary>
    [ComSourceInterfaces(typeof (ICtrlTake3DDarkCurrentEvents))]
    [ComVisible(true)]
    [Guid("744930D6-24DC-491A-B59A-E85D92F9334C")]
    [ClassInterface(ClassInterfaceType.None)]
    public class CtrlTake3DDarkCurrent : ComConnectionBase, ICtrlTake3DDarkCurrent
    {
        private int _state;
        private string _designAreaText;
        private bool _isDebug;
        private string _statusText;

        /// <summary>
        /// This constructor starts DesignAreaText as an empty string. StatusText stays null until
        /// it is set.
        /// </summary>
        public CtrlTake3DDarkCurrent(ILogFacade logger, IMessageBoxService messageBoxService)
            : base(logger, messageBoxService)
        {
            _designAreaText = "";
            _state = 0;
            _isDebug = false;
        }

        /// <summary>
        /// COM activation needs this parameterless form. It uses the base's parameterless
        /// constructor and leaves DesignAreaText null.
        /// </summary>
        public CtrlTake3DDarkCurrent()
        {
        }

        public event MyEventCancelTarget Cancel;

        public event MyEventTarget StartAcquisition;

        public int State
        {
            get
            {
                return _state;
            }
            set
            {
                // Notification fires only on a real change: setting State to 3 twice raises one
                // notification.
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
            // With no subscriber, nothing is queued.
            if (StartAcquisition == null)
                return;
            try
            {
                // The handler runs on a thread-pool thread so the caller returns at once. An
                // exception escaping that thread would end the process, which is why the inner
                // catch exists.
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
                // Catches failures from queuing the work item itself.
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
                        // _state is read when the work item runs, not when it was queued, so a
                        // State set in between is the value sent.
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
        /// These signatures must match the event interface methods so COM can bind each event. They
        /// are hidden from COM because only the events are exposed.
        /// </summary>
        [ComVisible(false)]
        public delegate void MyEventTarget();

        [ComVisible(false)]
        public delegate void MyEventCancelTarget(int intVal);
    }
}
