/*
 * Stores the state, texts and flags of one shading view exposed to COM, and forwards acquisition,
 * save and cancel requests to subscribed COM clients as events. Every property setter checks for a
 * real change before storing and calling RaisePropertyChanged with that property's name. Each
 * Trigger method puts the handler call on a thread-pool thread, so the caller never waits on the
 * client. Failures either in queuing or inside the handler are routed to OnComClientException.
 */
using System;
using System.Threading;
using System.Runtime.InteropServices;

using EVTELIO.Business.Common;
using EVTELIO.Instrumentation.Logging.Contracts;
using EVTELIO.Instrumentation.MessageBoxService.Contracts;

namespace JALNOTRA.Business.Service3D.COM
{
    /// <summary>
    /// The Guid and the ComSourceInterfaces binding to IService3DShading5x5Events define how COM
    /// sees this class. The event names must match that interface's methods.
    /// </summary>
    [Guid("BC95DC1C-BEEF-4A05-948B-9814B8D2F02F")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IService3DShading5x5Events))]
    [ComVisibleAttribute(true)]
    public class Service3DShading5x5 : ComConnectionBase, IService3DShading5x5
    {
        /// <summary>
        /// DesignAreaText, State and IsSaveDataEnabled get explicit starting values below.
        /// _statusText is left null.
        /// </summary>
        private int _state;
        private string _designAreaText;
        private string _statusText;
        private bool _isDebug;
        private bool _isSaveDataEnabled;

        #region Construction

        public Service3DShading5x5(ILogFacade logger, IMessageBoxService messageBoxService)
            : base(logger, messageBoxService)
        {
            _designAreaText = "";
            _state = 0;
            _isSaveDataEnabled = false;
        }

        /// <summary>
        /// Runs no field setup, so DesignAreaText and StatusText both begin null.
        /// </summary>
        public Service3DShading5x5()
        {
        }
        #endregion Construction

        #region Events
        public event MyEventTarget StartAcquisition;
        public event MyEventTarget SaveData;
        public event MyCancelEventTarget Cancel;
#endregion Events

        #region Public properties
        /// <summary>
        /// Equal assignments are dropped without notification. The value is also what TriggerCancel
        /// passes to its handlers.
        /// </summary>
        public int State
        {
            get
            {
                return _state;
            }
            set
            {
                if (_state != value)
                {
                    _state = value;
                    this.RaisePropertyChanged("State");
                }
            }
        }
        public string DesignAreaText
        {
            get
            {
                return _designAreaText;
            }
            // Comparison is by string content: "A" replacing "A" is silent, while replacing null
            // with "" notifies.
            set
            {
                if (_designAreaText != value)
                {
                    _designAreaText = value;
                    this.RaisePropertyChanged("DesignAreaText");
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
                    this.RaisePropertyChanged("StatusText");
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
                    this.RaisePropertyChanged("IsDebug");
                }
            }
        }
        /// <summary>
        /// A repeated equal value raises no notification.
        /// </summary>
        public bool IsSaveDataEnabled
        {
            get
            {
                return _isSaveDataEnabled;
            }
            set
            {
                if (_isSaveDataEnabled != value)
                {
                    _isSaveDataEnabled = value;
                    this.RaisePropertyChanged("IsSaveDataEnabled");
                }
            }
        }
        #endregion Public properties

        #region Public methods
        /// <summary>
        /// Returns immediately after queuing. The inner catch stops a handler exception from going
        /// unhandled on the pool thread, which would terminate the process.
        /// </summary>
        [ComVisible(false)]
        public void TriggerAcquisition()
        {
            if (StartAcquisition != null)
            {
                try
                {
                    ThreadPool.QueueUserWorkItem(obj =>
                    {
                        try
                        {
                            StartAcquisition();
                        }
                        catch (Exception ex)
                        {
                            this.OnComClientException(ex);
                        };
                    });
                }
                catch (Exception ex)
                {
                    OnComClientException(ex);
                }
            }
        }
        [ComVisible(false)]
        public void TriggerSaveData()
        {
            if (SaveData != null)
            {
                try
                {
                    ThreadPool.QueueUserWorkItem(obj =>
                    {
                        try
                        {
                            SaveData();
                        }
                        catch (Exception ex)
                        {
                            this.OnComClientException(ex);
                        };
                    });
                }
                catch (Exception ex)
                {
                    OnComClientException(ex);
                }
            }
        }
        /// <summary>
        /// The state sent is read when the queued item runs. A State change made after this call
        /// but before the item runs is the value the handler sees.
        /// </summary>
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
                            Cancel(_state);
                        }
                        catch (Exception ex)
                        {
                            this.OnComClientException(ex);
                        };
                    });
                }
                catch (Exception ex)
                {
                    OnComClientException(ex);
                }
            }
        }
        #endregion Public methods

        /// <summary>
        /// Kept out of the COM type library; clients receive the events through the source
        /// interface.
        /// </summary>
        [ComVisibleAttribute(false)]
        public delegate void MyEventTarget();
        [ComVisibleAttribute(false)]
        public delegate void MyCancelEventTarget(int state);
    }
}
