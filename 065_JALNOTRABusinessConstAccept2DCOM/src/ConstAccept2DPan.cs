/*
 * Gives COM clients a second object with the same behaviour, exposed as ConstAccept2DPan. A COM
 * client writes the state, design-area text, status text and debug flag, and each write raises a
 * property-changed notification only when the value differs. .NET code calls TriggerAcquisition or
 * TriggerCancel, which run the subscribed handlers on a thread pool thread. Any exception, whether
 * from queuing or from the client's handler, goes to the base class's OnComClientException.
 * Subscriptions live in two delegate fields that are updated with a compare-and-swap retry loop.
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
    /// COM clients reach the object only through IConstAccept2DPan. Its outgoing events are the
    /// methods of IConstAccept2DPanEvents, which are matched by name to the Cancel and
    /// StartAcquisition events below.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IConstAccept2DPanEvents))]
    [ComVisible(true)]
    [Guid("53A19688-F77D-4B59-AF69-E4220498AC57")]
    public class ConstAccept2DPan : ComConnectionBase, IConstAccept2DPan
    {
        /// <summary>
        /// Stores the value written through State, and Cancel handlers receive it as their
        /// argument.
        /// </summary>
        private int _state;
        private string _designAreaText;
        private bool _isDebug;
        private string _statusText;
        /// <summary>
        /// These fields stay null until a handler is added, and the Trigger methods test for null
        /// before queuing.
        /// </summary>
        private MyEventCancelTarget MyEventCancel;
        private MyEventTarget MyEventStart;

        [ComVisible(false)]
        public delegate void MyEventCancelTarget(int intVal);

        [ComVisible(false)]
        public delegate void MyEventTarget();
        /// <summary>
        /// This constructor passes the services to the base class and sets the design text to
        /// empty, the state to 0 and debug to false.
        /// </summary>
        public ConstAccept2DPan(ILogFacade logger, IMessageBoxService messageBoxService) : base(logger, messageBoxService)
        {
            this._designAreaText = "";
            this._state = 0;
            this._isDebug = false;
        }
        /// <summary>
        /// This parameterless constructor, used when COM creates the object, assigns nothing, so
        /// both text properties begin as null.
        /// </summary>
        public ConstAccept2DPan()
        {
        }
        public event ConstAccept2DPan.MyEventCancelTarget Cancel
        {
            add
            {
                // The loop builds the combined delegate from a snapshot and publishes it with
                // CompareExchange. A concurrent change makes the exchange return a different
                // reference, and the combine is then retried against that reference.
                ConstAccept2DPan.MyEventCancelTarget target2 = this.MyEventCancel;
                while (true)
                {
                    ConstAccept2DPan.MyEventCancelTarget comparand = target2;
                    ConstAccept2DPan.MyEventCancelTarget target3 = (ConstAccept2DPan.MyEventCancelTarget) Delegate.Combine(comparand, value);
                    target2 = Interlocked.CompareExchange<ConstAccept2DPan.MyEventCancelTarget>(ref this.MyEventCancel, target3, comparand);
                    if (ReferenceEquals(target2, comparand))
                    {
                        break;
                    }
                }
            }
            remove
            {
                // Removal uses the same retry pattern, and removing an absent handler returns the
                // snapshot unchanged.
                ConstAccept2DPan.MyEventCancelTarget target2 = this.MyEventCancel;
                while (true)
                {
                    ConstAccept2DPan.MyEventCancelTarget comparand = target2;
                    ConstAccept2DPan.MyEventCancelTarget target3 = (ConstAccept2DPan.MyEventCancelTarget) Delegate.Remove(comparand, value);
                    target2 = Interlocked.CompareExchange<ConstAccept2DPan.MyEventCancelTarget>(ref this.MyEventCancel, target3, comparand);
                    if (ReferenceEquals(target2, comparand))
                    {
                        break;
                    }
                }
            }
        }
        public event ConstAccept2DPan.MyEventTarget StartAcquisition
        {
            add
            {
                ConstAccept2DPan.MyEventTarget target2 = this.MyEventStart;
                while (true)
                {
                    ConstAccept2DPan.MyEventTarget comparand = target2;
                    ConstAccept2DPan.MyEventTarget target3 = (ConstAccept2DPan.MyEventTarget) Delegate.Combine(comparand, value);
                    target2 = Interlocked.CompareExchange<ConstAccept2DPan.MyEventTarget>(ref this.MyEventStart, target3, comparand);
                    if (ReferenceEquals(target2, comparand))
                    {
                        break;
                    }
                }
            }
            remove
            {
                ConstAccept2DPan.MyEventTarget target2 = this.MyEventStart;
                while (true)
                {
                    ConstAccept2DPan.MyEventTarget comparand = target2;
                    ConstAccept2DPan.MyEventTarget target3 = (ConstAccept2DPan.MyEventTarget) Delegate.Remove(comparand, value);
                    target2 = Interlocked.CompareExchange<ConstAccept2DPan.MyEventTarget>(ref this.MyEventStart, target3, comparand);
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
            // This check skips queuing work when no client has subscribed.
            if (this.MyEventStart != null)
            {
                try
                {
                    // Raising the event on a pool thread keeps the caller from blocking on the COM
                    // client.
                    ThreadPool.QueueUserWorkItem(delegate (object obj) {
                        try
                        {
                            this.MyEventStart();
                        }
                        catch (Exception exception)
                        {
                            // Failures inside the client's handler are handed to the base class
                            // because no caller is waiting on this thread.
                            base.OnComClientException(exception);
                        }
                    });
                }
                catch (Exception exception)
                {
                    // This handles an exception thrown while queuing the work item.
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
                            // The state is read at the moment the handler runs, so it reflects the
                            // latest value set through State.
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
                // An unchanged value raises no notification. Writing 0 to a fresh instance, for
                // example, notifies nothing.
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
                // Strings are compared by value here, so rewriting the same text is silent.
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
                // IsDebug only raises "IsDebug" when the flag really flips.
                if (this._isDebug != value)
                {
                    this._isDebug = value;
                    base.RaisePropertyChanged("IsDebug");
                }
            }
        }
    }
}
