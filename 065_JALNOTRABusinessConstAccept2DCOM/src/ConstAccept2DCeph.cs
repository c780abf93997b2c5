/*
 * Exposes a COM object through which a COM client sets a state number, design-area text, status
 * text and a debug flag, while .NET code fires StartAcquisition and Cancel back to that client.
 * Each property setter stores its value and calls the base class's RaisePropertyChanged only when
 * the value actually changes. The two Trigger methods are hidden from COM. They queue the event on
 * the thread pool so the caller does not wait for the client, and they send any exception from
 * queuing or from a handler to OnComClientException. The handlers sit in two delegate fields that
 * the event accessors update without locks.
 */
using EVTELIO.Business.Common;
using EVTELIO.Instrumentation.Logging.Contracts;
using EVTELIO.Instrumentation.MessageBoxService.Contracts;
using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Threading;

namespace JALNOTRA.Business.ConstAccept2D.COM
{
    /// <summary>
    /// ClassInterfaceType.None makes COM clients see only IConstAccept2DCeph. ComSourceInterfaces
    /// binds the methods of IConstAccept2DCephEvents to the .NET events of the same names declared
    /// below.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IConstAccept2DCephEvents))]
    [ComVisible(true)]
    [Guid("F11E5DFA-B85B-4B72-8E9C-B2E610FD76DA")]
    public class ConstAccept2DCeph : ComConnectionBase, IConstAccept2DCeph
    {
        /// <summary>
        /// Holds the last value set through State, and it is also the argument passed to Cancel
        /// handlers.
        /// </summary>
        private int _state;
        private string _designAreaText;
        private bool _isDebug;
        private string _statusText;
        /// <summary>
        /// These are the backing delegates for Cancel and StartAcquisition. Each is null while no
        /// handler is attached, and the Trigger methods check for that.
        /// </summary>
        private MyEventCancelTarget MyEventCancel;
        private MyEventTarget MyEventStart;

        /// <summary>
        /// The handler shapes match Cancel(int) and StartAcquisition() on the events interface, but
        /// the delegate types themselves are kept out of COM.
        /// </summary>
        [ComVisible(false)]
        public delegate void MyEventCancelTarget(int intVal);

        [ComVisible(false)]
        public delegate void MyEventTarget();
        /// <summary>
        /// This constructor hands the logging and message-box services to the base class, then
        /// starts with empty design text, state 0 and debug off.
        /// </summary>
        public ConstAccept2DCeph(ILogFacade logger, IMessageBoxService messageBoxService) : base(logger, messageBoxService)
        {
            this._designAreaText = "";
            this._state = 0;
            this._isDebug = false;
        }
        /// <summary>
        /// COM activation uses this public parameterless constructor. It leaves every field at its
        /// default, so DesignAreaText and StatusText start as null.
        /// </summary>
        public ConstAccept2DCeph()
        {
        }
        public event ConstAccept2DCeph.MyEventCancelTarget Cancel
        {
            add
            {
                // The add is lock-free: it combines the new handler with a snapshot of the field
                // and stores the result only if the field still holds that snapshot. If another
                // thread changed the field first, the loop recombines using the value that thread
                // stored.
                ConstAccept2DCeph.MyEventCancelTarget target2 = this.MyEventCancel;
                while (true)
                {
                    ConstAccept2DCeph.MyEventCancelTarget comparand = target2;
                    ConstAccept2DCeph.MyEventCancelTarget target3 = (ConstAccept2DCeph.MyEventCancelTarget) Delegate.Combine(comparand, value);
                    target2 = Interlocked.CompareExchange<ConstAccept2DCeph.MyEventCancelTarget>(ref this.MyEventCancel, target3, comparand);
                    if (ReferenceEquals(target2, comparand))
                    {
                        break;
                    }
                }
            }
            remove
            {
                // This is the same retry loop for removal, and removing a handler that was never
                // added leaves the list as it was.
                ConstAccept2DCeph.MyEventCancelTarget target2 = this.MyEventCancel;
                while (true)
                {
                    ConstAccept2DCeph.MyEventCancelTarget comparand = target2;
                    ConstAccept2DCeph.MyEventCancelTarget target3 = (ConstAccept2DCeph.MyEventCancelTarget) Delegate.Remove(comparand, value);
                    target2 = Interlocked.CompareExchange<ConstAccept2DCeph.MyEventCancelTarget>(ref this.MyEventCancel, target3, comparand);
                    if (ReferenceEquals(target2, comparand))
                    {
                        break;
                    }
                }
            }
        }
        public event ConstAccept2DCeph.MyEventTarget StartAcquisition
        {
            add
            {
                ConstAccept2DCeph.MyEventTarget target2 = this.MyEventStart;
                while (true)
                {
                    ConstAccept2DCeph.MyEventTarget comparand = target2;
                    ConstAccept2DCeph.MyEventTarget target3 = (ConstAccept2DCeph.MyEventTarget) Delegate.Combine(comparand, value);
                    target2 = Interlocked.CompareExchange<ConstAccept2DCeph.MyEventTarget>(ref this.MyEventStart, target3, comparand);
                    if (ReferenceEquals(target2, comparand))
                    {
                        break;
                    }
                }
            }
            remove
            {
                ConstAccept2DCeph.MyEventTarget target2 = this.MyEventStart;
                while (true)
                {
                    ConstAccept2DCeph.MyEventTarget comparand = target2;
                    ConstAccept2DCeph.MyEventTarget target3 = (ConstAccept2DCeph.MyEventTarget) Delegate.Remove(comparand, value);
                    target2 = Interlocked.CompareExchange<ConstAccept2DCeph.MyEventTarget>(ref this.MyEventStart, target3, comparand);
                    if (ReferenceEquals(target2, comparand))
                    {
                        break;
                    }
                }
            }
        }
        [ComVisible(false)]
        public void TriggerAcquisition()
        {
            // When nobody has subscribed, nothing is queued.
            if (this.MyEventStart != null)
            {
                try
                {
                    // Handlers run on a pool thread, so TriggerAcquisition returns before the
                    // client has handled the event.
                    ThreadPool.QueueUserWorkItem(delegate (object obj) {
                        try
                        {
                            this.MyEventStart();
                        }
                        catch (Exception exception)
                        {
                            // An exception thrown by the client's handler cannot reach the
                            // original caller on this thread, so the base class receives it.
                            base.OnComClientException(exception);
                        }
                    });
                }
                catch (Exception exception)
                {
                    // This catch covers a failure to queue the work item itself.
                    base.OnComClientException(exception);
                }
            }
        }

        [ComVisible(false)]
        public void TriggerCancel()
        {
            if (this.MyEventCancel != null)
            {
                try
                {
                    ThreadPool.QueueUserWorkItem(delegate (object obj) {
                        try
                        {
                            // _state is read when the work item runs, not when TriggerCancel was
                            // called. If State changes from 2 to 5 in between, the handler
                            // receives 5.
                            this.MyEventCancel(this._state);
                        }
                        catch (Exception exception)
                        {
                            base.OnComClientException(exception);
                        }
                    });
                }
                catch (Exception exception)
                {
                    base.OnComClientException(exception);
                }
            }
        }

        public int State
        {
            get
            {
                return this._state;
            }
            set
            {
                // Only real changes notify: setting State to 3 twice raises one "State"
                // notification.
                if (this._state != value)
                {
                    this._state = value;
                    base.RaisePropertyChanged("State");
                }
            }
        }

        public string DesignAreaText
        {
            get
            {
                return this._designAreaText;
            }
            set
            {
                // String != compares contents, so assigning an equal string raises no
                // notification.
                if (this._designAreaText != value)
                {
                    this._designAreaText = value;
                    base.RaisePropertyChanged("DesignAreaText");
                }
            }
        }

        public string StatusText
        {
            get
            {
                return this._statusText;
            }
            set
            {
                if (this._statusText != value)
                {
                    this._statusText = value;
                    base.RaisePropertyChanged("StatusText");
                }
            }
        }

        public bool IsDebug
        {
            get
            {
                return this._isDebug;
            }
            set
            {
                // Setting IsDebug to its current value is silent, just like the other setters.
                if (this._isDebug != value)
                {
                    this._isDebug = value;
                    base.RaisePropertyChanged("IsDebug");
                }
            }
        }
    }
}
