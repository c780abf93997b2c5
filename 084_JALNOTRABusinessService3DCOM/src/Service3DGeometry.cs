/*
 * Keeps per-view display state for a COM-exposed geometry service and lets .NET code fire
 * acquisition, save and cancel events to COM clients. A view number indexes the same slot in five
 * parallel arrays, which the parameterized constructor sizes once. The Set methods write one slot
 * and announce it through RaisePropertyChanged under the name of the matching array property. The
 * array properties return the arrays themselves. The Trigger methods run subscribed handlers on a
 * thread-pool thread and return at once, passing any exception to OnComClientException.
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
    /// The fixed Guid identifies the COM class. ClassInterfaceType.None makes COM clients reach it
    /// only through IService3DGeometry. ComSourceInterfaces binds the events to
    /// IService3DGeometryEvents, so event names and signatures must stay matched to that interface.
    /// </summary>
    [Guid("0154ECFD-B459-4C6B-88D9-7E643139B1EC")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IService3DGeometryEvents))]
    [ComVisibleAttribute(true)]
    public class Service3DGeometry : ComConnectionBase, IService3DGeometry
    {
        /// <summary>
        /// Index n in each of these arrays belongs to view n, and all share the length passed as
        /// numberOfViews.
        /// </summary>
        private int[] _state;
        private string[] _designAreaText;
        private string[] _statusText;
        private bool[] _isSaveDataEnabled;
        private string[] _serialNumber;
        private bool _isSerialNumberVisible;
        private bool _isDebug;

        #region Construction

        /// <summary>
        /// A numberOfViews of 0 gives empty arrays, so every later per-view call throws
        /// IndexOutOfRangeException. A negative count makes the first allocation throw
        /// OverflowException.
        /// </summary>
        public Service3DGeometry(int numberOfViews, ILogFacade logger, IMessageBoxService messageBoxService)
            : base(logger, messageBoxService)
        {
            _state = new int[numberOfViews];
            _designAreaText = new string[numberOfViews];
            _statusText = new string[numberOfViews];
            _isSaveDataEnabled = new bool[numberOfViews];
            _serialNumber = new string[numberOfViews];
            _isSerialNumberVisible = false;

            // Without this loop the string slots would stay null; the int and bool assignments
            // only restate their defaults.
            for (int viewNumber = 0; viewNumber < numberOfViews; viewNumber++)
            {
                _state[viewNumber] = 0;
                _statusText[viewNumber] = "";
                _designAreaText[viewNumber] = "";
                _isSaveDataEnabled[viewNumber] = false;
                _serialNumber[viewNumber] = "";
            }
            _isDebug = false;
        }

        /// <summary>
        /// Leaves every per-view array null, so the Set, Get, array and TriggerCancel members need
        /// an instance from the other constructor.
        /// </summary>
        public Service3DGeometry()
        {
        }
        #endregion Construction

        #region Events
        /// <summary>
        /// Handlers receive the zero-based view number and are called only from the Trigger
        /// methods, on a pool thread.
        /// </summary>
        public event MyEventTarget StartAcquisition;
        public event MyEventTarget SaveData;
        public event MyCancelEventTarget Cancel;

        #endregion Events

        #region Public methods
        /// <summary>
        /// Notifies even when the value is unchanged, unlike the flag properties. The name sent is
        /// the whole array's, so a listener must reread States to find which view changed. It
        /// returns 1 whenever the call does not throw.
        /// </summary>
        public int SetState(int viewNumber, int state)
        {
            _state[viewNumber] = state;
            this.RaisePropertyChanged("States");
            return 1;
        }
        public int SetDesignAreaText(int viewNumber, String designAreaText)
        {
            _designAreaText[viewNumber] = designAreaText;
            this.RaisePropertyChanged("DesignAreaTexts");
            return 1;
        }
        public int SetStatusText(int viewNumber, String statusText)
        {
            _statusText[viewNumber] = statusText;
            this.RaisePropertyChanged("StatusTexts");
            return 1;
        }
        public int SetIsSaveDataEnabled(int viewNumber, bool isSaveDataEnabled)
        {
            _isSaveDataEnabled[viewNumber] = isSaveDataEnabled;
            this.RaisePropertyChanged("IsSaveDataEnabled");
            return 1;
        }
        /// <summary>
        /// Notifies only on a real change, so setting true twice raises one notification.
        /// </summary>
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
        public bool IsSerialNumberVisible
        {
            get
            {
                return _isSerialNumberVisible;
            }
            set
            {
                if (_isSerialNumberVisible != value)
                {
                    _isSerialNumberVisible = value;
                    this.RaisePropertyChanged("IsSerialNumberVisible");
                }
            }
        }
        public int SetSerialNumber(int viewNumber, String serialNumber)
        {
            _serialNumber[viewNumber] = serialNumber;
            this.RaisePropertyChanged("SerialNumbers");
            return 1;
        }
        /// <summary>
        /// Returns "" for a view whose serial number was never set, once the parameterized
        /// constructor has run.
        /// </summary>
        public String GetSerialNumber(int viewNumber)
        {
            return _serialNumber[viewNumber];
        }
        #endregion Public methods

        #region Public properties
        /// <summary>
        /// These getters hand out the backing arrays themselves. An element written through them
        /// changes the service's state with no RaisePropertyChanged call, so notifying writes must
        /// go through the Set methods.
        /// </summary>
        public int[] States
        {
            get
            {
                return _state;
            }
        }
        public string[] DesignAreaTexts
        {
            get
            {
                return _designAreaText;
            }
        }
        public string[] StatusTexts
        {
            get
            {
                return _statusText;
            }
        }
        public bool[] IsSaveDataEnabled
        {
            get
            {
                return _isSaveDataEnabled;
            }
        }
        public string[] SerialNumbers
        {
            get
            {
                return _serialNumber;
            }
        }
        #endregion Public properties

        #region Public methods
        /// <summary>
        /// The null check skips queuing when no client has subscribed. The outer catch covers a
        /// failure to queue the work item. The inner catch covers a handler failure on the pool
        /// thread, where an unhandled exception would otherwise end the process.
        /// </summary>
        [ComVisible(false)]
        public void TriggerAcquisition(int viewNumber)
        {
            if (StartAcquisition != null)
            {
                try
                {
                    ThreadPool.QueueUserWorkItem(obj =>
                    {
                        try
                        {
                            StartAcquisition(viewNumber);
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
        public void TriggerSaveData(int viewNumber)
        {
            if (SaveData != null)
            {
                try
                {
                    ThreadPool.QueueUserWorkItem(obj =>
                    {
                        try
                        {
                            SaveData(viewNumber);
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
        /// _state[viewNumber] is read when the work item runs, not when this is called. If
        /// SetState(2, 5) lands in between, the handler gets 5. An out-of-range view number
        /// surfaces only as an exception handed to OnComClientException.
        /// </summary>
        [ComVisible(false)]
        public void TriggerCancel(int viewNumber)
        {
            if (Cancel != null)
            {
                try
                {
                    ThreadPool.QueueUserWorkItem(obj =>
                    {
                        try
                        {
                            Cancel(viewNumber, _state[viewNumber]);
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
        /// ComVisible(false) keeps these delegate types out of the exported type library; COM
        /// clients see the events through the source interface instead.
        /// </summary>
        [ComVisibleAttribute(false)]
        public delegate void MyEventTarget(int viewNumber);
        [ComVisibleAttribute(false)]
        public delegate void MyCancelEventTarget(int viewNumber, int state);
    }
}
