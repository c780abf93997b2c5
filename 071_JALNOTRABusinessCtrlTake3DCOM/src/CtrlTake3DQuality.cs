/*
 * Exposes a COM-visible control object driven by a COM client through four write-only interface
 * properties. It reports back through two connection-point events. Setters keep the value and
 * raise a change notification only on an actual change. .NET code calls TriggerAcquisition to fire
 * a parameterless event and TriggerCancel to fire one carrying State. Both run the handler on a
 * thread-pool thread and send any exception from it, or from queuing, to OnComClientException.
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
    /// With no class interface, COM sees only the declared interfaces. The source interface binds
    /// the events to its methods by name.
    /// </summary>
    [Guid("BB8071F6-F85C-4984-B4C7-96FA686FE9D0")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof (ICtrlTake3DQualityEvents))]
    [ComVisible(true)]
    public class CtrlTake3DQuality : ComConnectionBase, ICtrlTake3DQuality
    {
        private int _state;
        private string _designAreaText;
        private bool _isDebug;
        private string _statusText;

        /// <summary>
        /// Gives DesignAreaText an empty starting value. StatusText stays null.
        /// </summary>
        public CtrlTake3DQuality(ILogFacade logger, IMessageBoxService messageBoxService)
            : base(logger, messageBoxService)
        {
            _designAreaText = "";
            _state = 0;
            _isDebug = false;
        }

        /// <summary>
        /// Needed for COM creation. This path leaves DesignAreaText null instead of empty.
        /// </summary>
        public CtrlTake3DQuality()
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
                // Comparing before assigning avoids a notification when the value is unchanged.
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
            // Nothing is queued when no client has subscribed.
            if (StartAcquisition == null)
                return;
            try
            {
                // Queuing frees the caller at once. The inner catch stops a client exception from
                // killing the process on the pool thread.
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
                // Covers a failure raised while queuing.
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
                        // The current _state is read on the pool thread, so a State written after
                        // queuing is what gets sent.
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
        /// These delegate shapes mirror the event interface methods. They are kept out of COM
        /// because clients see only the events.
        /// </summary>
        [ComVisible(false)]
        public delegate void MyEventTarget();

        [ComVisible(false)]
        public delegate void MyEventCancelTarget(int intVal);
    }
}
