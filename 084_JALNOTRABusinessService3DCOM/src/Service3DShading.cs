/*
 * Holds the single-view display state of a COM-exposed shading service and raises acquisition,
 * save and cancel events to COM clients. Each property setter stores its value and calls
 * RaisePropertyChanged with its own property name, but only when the value differs. The Trigger
 * methods queue the subscribed handlers on the thread pool and return without waiting. Exceptions
 * from queuing or from a handler go to OnComClientException.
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
    /// The Guid fixes the COM class identity. With ClassInterfaceType.None, clients use only
    /// IService3DShading. The events must keep the names and signatures of IService3DShadingEvents.
    /// </summary>
    [Guid("EFF2D9A6-38D8-11DF-8F18-477655D89593")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IService3DShadingEvents))]
    [ComVisibleAttribute(true)]
    public class Service3DShading : ComConnectionBase, IService3DShading
    {
        /// <summary>
        /// The constructor does not set _statusText, so StatusText starts null while DesignAreaText
        /// starts empty.
        /// </summary>
        private int _state;
        private string _designAreaText;
        private string _statusText;
        private bool _isDebug;
        private bool _isSaveDataEnabled;

        #region Construction

        public Service3DShading(ILogFacade logger, IMessageBoxService messageBoxService)
            : base(logger, messageBoxService)
        {
            _designAreaText = "";
            _state = 0;
            _isSaveDataEnabled = false;
        }

        /// <summary>
        /// Sets no fields, so both strings start null here.
        /// </summary>
        public Service3DShading()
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
        /// Setting the current value raises nothing. TriggerCancel reports whatever this holds when
        /// its work item runs.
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
            // String != compares contents, so assigning an equal string from another source stays
            // silent. Null and "" differ, so setting "" on a fresh null value notifies.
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
            // StatusText starts null, so its first assignment of "" still counts as a change and
            // notifies.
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
        /// The handler gets no arguments; the null check skips queuing when nothing is subscribed.
        /// The inner catch keeps a handler exception from escaping on the pool thread, where it
        /// would end the process.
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
        /// _state is read on the pool thread, not at the call. If State goes from 3 to 4 before the
        /// item runs, Cancel receives 4.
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
        /// These delegates are hidden from COM by ComVisible(false); clients bind through the
        /// events interface.
        /// </summary>
        [ComVisibleAttribute(false)]
        public delegate void MyEventTarget();
        [ComVisibleAttribute(false)]
        public delegate void MyCancelEventTarget(int state);
    }
}
