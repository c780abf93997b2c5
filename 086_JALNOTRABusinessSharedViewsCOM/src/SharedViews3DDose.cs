/*
 * Exposes a COM-visible view model for a 3D dose view. COM clients push values through the
 * setter-only ISharedViews3DDose properties, and each setter calls RaisePropertyChanged only when
 * the value actually changes. The managed side calls the Trigger methods to raise
 * StartAcquisition, DoseCheckChanged and Cancel, which COM clients receive as
 * ISharedViews3DDoseEvents calls. Each trigger queues its event to the thread pool and passes any
 * exception to OnComClientException. The queued work reads _isDoseCheck and _state when it runs,
 * not when it is queued.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using EVTELIO.Business.Common;
using EVTELIO.Instrumentation.Logging.Contracts;
using EVTELIO.Instrumentation.MessageBoxService.Contracts;

namespace JALNOTRA.Business.SharedViews.COM
{
    /// <summary>
    /// With ClassInterfaceType.None, COM sees only ISharedViews3DDose. ComSourceInterfaces pairs
    /// each event with the event-interface method of the same name, so event names and delegate
    /// signatures must stay in step with ISharedViews3DDoseEvents.
    /// </summary>
    [ComVisible(true)]
    [Guid("731F9A86-C16D-4162-9979-702C33E165D1")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(ISharedViews3DDoseEvents))]
    public class SharedViews3DDose : ComConnectionBase, ISharedViews3DDose
    {
        private int _state;
        private string _designAreaText;
        private string _statusText;
        private bool _isDebug;
        private bool _isDoseCheckEnabled;
        private bool _isDoseCheck;
        private bool _isDoseCheckVisible;

        /// <summary>
        /// The delegate types stay hidden from COM. Only their signatures matter, and they must
        /// match the corresponding event-interface methods.
        /// </summary>
        [ComVisible(false)]
        public delegate void MyEventTarget();

        [ComVisible(false)]
        public delegate void MyDoseCheckCangedEventTarget(bool isChecked);

        [ComVisible(false)]
        public delegate void MyCancelEventTarget(int state);

        /// <summary>
        /// Sets the starting values: the dose check is visible but unchecked and disabled, and the
        /// state is 0. _statusText is left null.
        /// </summary>
        public SharedViews3DDose(ILogFacade logger, IMessageBoxService messageBoxService): base(logger, messageBoxService)
        {            
            _designAreaText = "";
            _state = 0;
            _isDebug = false;
            _isDoseCheckEnabled = false;
            _isDoseCheckVisible = true;
            _isDoseCheck = false;
        }

        /// <summary>
        /// COM activation needs a public parameterless constructor. This one sets no fields, so
        /// _isDoseCheckVisible starts false and _designAreaText starts null, unlike the other
        /// constructor.
        /// </summary>
        public SharedViews3DDose()
        {
        }

        public event MyEventTarget StartAcquisition;
        public event MyDoseCheckCangedEventTarget DoseCheckChanged;
        public event MyCancelEventTarget Cancel;

        public int State
        {
            get { return _state; }
            set
            {
                // The inequality check keeps repeated writes of the same value from raising
                // notifications. Strings are compared by value.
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

        public bool IsDoseCheckEnabled
        {
            get { return _isDoseCheckEnabled; }
            set
            {
                if (_isDoseCheckEnabled != value)
                {
                    _isDoseCheckEnabled = value;
                    RaisePropertyChanged("IsDoseCheckEnabled");
                }
            }
        }

        public bool IsDoseCheckVisible
        {
            get { return _isDoseCheckVisible; }
            set
            {
                if (_isDoseCheckVisible != value)
                {
                    _isDoseCheckVisible = value;
                    RaisePropertyChanged("IsDoseCheckVisible");
                }
            }
        }

        /// <summary>
        /// Unlike the other properties, this one raises no notification and is not part of the COM
        /// interface. Set it before calling TriggerDoseCheckChanged so that the handler receives
        /// the new value.
        /// </summary>
        public bool IsDoseCheck
        {
            get { return _isDoseCheck; }
            set
            {
                _isDoseCheck = value;
            }
        }

        [ComVisible(false)]
        public void TriggerAcquisition()
        {
            // When no handler is attached, nothing is queued and the call returns at once.
            if (StartAcquisition != null)
            {
                try
                {
                    // Queuing keeps the caller from blocking on a COM client's handler. The inner
                    // catch is needed because an unhandled exception on a thread-pool thread ends
                    // the process. The outer catch covers a failure to queue the work.
                    ThreadPool.QueueUserWorkItem(obj =>
                                                     {
                                                         try
                                                         {
                                                             StartAcquisition();
                                                         }
                                                         catch (Exception e)
                                                         {
                                                             OnComClientException(e);
                                                         }
                                                     });
                }
                catch (Exception e)
                {
                    OnComClientException(e);
                }
            }
        }

        [ComVisible(false)]
        public void TriggerDoseCheckChanged()
        {
            if (DoseCheckChanged != null)
            {
                try
                {
                    ThreadPool.QueueUserWorkItem(obj =>
                    {
                        try
                        {
                            // _isDoseCheck is read when the work runs. For example, setting true,
                            // triggering, then quickly setting false can deliver false.
                            DoseCheckChanged(_isDoseCheck);
                        }
                        catch (Exception e)
                        {
                            OnComClientException(e);
                        }
                    });
                }
                catch (Exception e)
                {
                    OnComClientException(e);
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
                            // _state is read when the work runs, so a State change made after
                            // queuing may be what the handler receives.
                            Cancel(_state);
                        }
                        catch (Exception e)
                        {
                            OnComClientException(e);
                        }
                    });
                }
                catch (Exception e)
                {
                    OnComClientException(e);
                }
            }
        }
    }

    /// <summary>
    /// COM event sinks are late-bound through IDispatch and are called by these DispIds, 50 to 52.
    /// Changing a DispId breaks existing clients.
    /// </summary>
    [ComVisible(true)]
    [Guid("66E6CEF7-9E6A-4947-ACF6-18709D8D3C51")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ISharedViews3DDoseEvents
    {
        [DispId(50)]
        void StartAcquisition();
        [DispId(51)]
        void DoseCheckChanged(bool isChecked);
        [DispId(52)]
        void Cancel(int state);
    }

    /// <summary>
    /// Only setters are exposed, so COM clients can write these values but not read them back.
    /// IsDoseCheck and the Trigger methods are not reachable through this interface.
    /// </summary>
    [ComVisible(true)]
    [Guid("880DB01E-CF0E-417E-8FED-2431247AE57E")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ISharedViews3DDose
    {
        [DispId(1)]
        int State { set; }
        [DispId(2)]
        string DesignAreaText { set; }
        [DispId(3)]
        string StatusText { set; }
        [DispId(4)]
        bool IsDebug { set; }
        [DispId(5)]
        bool IsDoseCheckEnabled { set; }
        [DispId(6)]
        bool IsDoseCheckVisible { set; }
    }
}
