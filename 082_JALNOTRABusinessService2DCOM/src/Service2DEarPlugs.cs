/*
 * Keeps a state number, two texts and two flags for a COM client and fires three COM events back
 * to it. The State, DesignAreaText, StatusText and IsDebug setters notify through
 * RaisePropertyChanged only on a real change, while IsEditControlEnabled notifies on every
 * assignment. The three Trigger methods are hidden from COM and run each handler on a thread-pool
 * thread. They pass any exception to OnComClientException.
 */
#region

using System;
using EVTELIO.Business.Common;
using EVTELIO.Instrumentation.Logging.Contracts;
using EVTELIO.Instrumentation.MessageBoxService.Contracts;
#endregion
using System.Runtime.InteropServices;
 

namespace JALNOTRA.Business.Service2D.COM
{
    /// <summary>
    /// ClassInterfaceType.None limits COM clients to IService2DEarPlugs. ComSourceInterfaces offers
    /// Cancel, StartAcquisition and EarPlugCheckChanged to sinks through IService2DEarPlugsEvents.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IService2DEarPlugsEvents))]
    [Guid("B5B4BEC6-29F3-4028-839F-C0FFA7230ED9")]
    [ComVisible(true)]
    public class Service2DEarPlugs : ComConnectionBase, IService2DEarPlugs
    {
		#region fields

        private bool _isEditControlEnabled;
        private int _state;
        private string _designAreaText;
        private bool _isDebug;
        /// <summary>
        /// Assigned by neither constructor, so it starts null.
        /// </summary>
        private string _statusText;
        #endregion

        #region .ctor

        /// <summary>
        /// Constructor with logging and message box support
        /// </summary>
        public Service2DEarPlugs(ILogFacade logger, IMessageBoxService messageBoxService)
            : base(logger, messageBoxService)
        {
            // The parameterless constructor skips these lines, leaving DesignAreaText null and the
            // rest at their default values of 0 and false.
            _designAreaText = "";
            _state = 0;
            _isDebug = false;
            _isEditControlEnabled = false;
        }

        /// <summary>
        /// Default Constructor
        /// </summary>
        public Service2DEarPlugs()
        {
        }

        #endregion

        #region IService2DEarPlugsEvents Members

        /// <summary>
        /// Kept out of the COM type library; sinks use the source interface.
        /// </summary>
        [ComVisible(false)]
        public delegate void MyCancelEventTarget(int intVal);

        [ComVisible(false)]
        public delegate void MyEventTarget();

        [ComVisible(false)]
        public delegate void MyCheckboxEventTarget(bool boolVal);

        public bool IsEditControlEnabled
        {
            get { return _isEditControlEnabled; }
            set
            {
                // Unlike the other setters there is no equality check, so assigning false while
                // already false still raises PropertyChanged.
                _isEditControlEnabled = value;
                RaisePropertyChanged("IsEditControlEnabled");
            }
        }

        /// <summary>
        /// Handlers receive the current State value.
        /// </summary>
        public event MyCancelEventTarget Cancel;

        public event MyEventTarget StartAcquisition;

        /// <summary>
        /// Handlers receive the bool passed to TriggerEarPlugCheckedChanged.
        /// </summary>
        public event MyCheckboxEventTarget EarPlugCheckChanged;
        #endregion

        #region IService2DEarPlugs Members

		/// <summary>
		/// Indicates the state which is sent back to the server.
		/// </summary>
		public int State
		{
		    get { return _state; }
		    set
		    {
		        if (_state != value)
		        {
		            _state = value;
		            RaisePropertyChanged("State");
		        }
		    }
		}

		/// <summary>
		/// Indicates the 3DDesignareas.
		/// </summary>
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

        #endregion

        #region methods which triggers the server events

        [ComVisible(false)]
        public void TriggerAcquisition()
        {
            if (StartAcquisition != null)
            {
                try
                {
                    System.Threading.ThreadPool.QueueUserWorkItem(obj =>
                                                {
                                                    try
                                                    {
                                                        StartAcquisition();
                                                    }
                                                    catch (Exception e)
                                                    {
                                                        // Catching here keeps a handler exception from
                                                        // escaping the pool thread, which would end the
                                                        // process.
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
                    System.Threading.ThreadPool.QueueUserWorkItem(obj =>
                                                {
                                                    try
                                                    {
                                                        // _state is read when the work item runs, so a State
                                                        // change made after TriggerCancel returns can still
                                                        // reach the handlers.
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

        [ComVisible(false)]
        public void TriggerEarPlugCheckedChanged(bool isChecked)
        {
            if (EarPlugCheckChanged != null)
            {
                try
                {
                    System.Threading.ThreadPool.QueueUserWorkItem(obj =>
                                                {
                                                    try
                                                    {
                                                        // isChecked is captured at the call, so later calls
                                                        // cannot change the value a queued handler receives.
                                                        EarPlugCheckChanged(isChecked);
                                                    }
                                                    catch (Exception e)
                                                    {
                                                        OnComClientException(e);
                                                    }
                                                });
                }
                catch (Exception e)
                {
                    // Reached only if queueing the work item fails.
                    OnComClientException(e);
                }
            }
        }
        
        #endregion

    }
}
