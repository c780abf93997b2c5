/*
 * Publishes a COM-creatable object that outside clients drive through properties and that calls
 * them back through two events, Cancel and StartAcquisition. The trigger methods are for .NET
 * callers only and post each event to the thread pool, so the caller never waits on a client's
 * sink. Any exception from queuing or from a handler is passed to OnComClientException of the base
 * class. Each property stores its value and announces it through RaisePropertyChanged only when
 * the value changes.
 */
using System;
using System.Threading;
using System.Windows;
using Microsoft.Win32;
using System.Runtime.InteropServices;

using EVTELIO.Business.Common;
using EVTELIO.Instrumentation.Logging.Contracts;
using EVTELIO.Instrumentation.MessageBoxService.Contracts;

namespace JALNOTRA.Business.CtrlTake2D.COM
{
    /// <summary>
    /// With ClassInterfaceType.None, COM clients get no generated class interface and reach members
    /// only through ICtrlTake2DCephDiaphragm. Events are matched by name to methods of
    /// ICtrlTake2DCephDiaphragmEvents, and the Guid is the fixed CLSID used at registration.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(ICtrlTake2DCephDiaphragmEvents))]
    [Guid("5633F9C1-9D75-407E-A77C-4D105072F8B7")]
    [ComVisible(true)]
    public class CtrlTake2DCephDiaphragm :
        ComConnectionBase,
        ICtrlTake2DCephDiaphragm
    {
        // Methoden
        #region CTORs
        public CtrlTake2DCephDiaphragm(ILogFacade logger, IMessageBoxService messageBoxService)
            : base(logger, messageBoxService)
        {
            _designAreaText = "";
            _state = 0;
            _isDebug = false;
        }
        /// <summary>
        /// Leaves every field at its default, so DesignAreaText is null here instead of the empty
        /// string the other constructor sets.
        /// </summary>
        public CtrlTake2DCephDiaphragm()
            : base()
        {
        }
        #endregion

        // Members
        #region MEMBERS
        private int _state;
        private string _designAreaText;   //!< serves as input text if control window is not initialzed
        private bool _isDebug;
        /// <summary>
        /// Neither constructor sets this, so it starts as null.
        /// </summary>
        private string _statusText;
        #endregion

        #region COM EVENTS
        [ComVisible(false)]
        public delegate void MyEventCancelTarget(int intVal);
        public event MyEventCancelTarget Cancel;
        [ComVisible(false)]
        public void TriggerCancel()
        {
            // With no subscriber the call does nothing, and no work item is queued.
            if (Cancel != null)
            {
                try
                {
                    // Queuing lets the trigger return at once while handlers run later on a pool
                    // thread; the outer catch covers a failure to queue.
                    ThreadPool.QueueUserWorkItem(
                        obj =>
                        {
                            try
                            {
                                // _state is read when the work item runs, not when TriggerCancel
                                // was called, so a State change in between is what subscribers
                                // receive. If one subscriber throws, those after it in the list
                                // are skipped for this trigger.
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
        }

        [ComVisible(false)]
        public delegate void MyEventTarget();
        public event MyEventTarget StartAcquisition;
        [ComVisible(false)]
        public void TriggerAcquisition()
        {
          if (StartAcquisition != null) 
          {
            try
            {
              ThreadPool.QueueUserWorkItem(
                  obj =>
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
              OnComClientException(ex);
            }   
          }
        }
        #endregion
    
        #region COM PROPERTIES
        public int State
        {
            get { return _state;   }
            set
            {
                // Writing the current value again raises no notification; for example, setting
                // State to 0 right after construction changes nothing.
                if ( _state != value )
                {
                    _state = value;
                    this.RaisePropertyChanged("State");
                }    
            }
        }

        public string DesignAreaText
        {
            get { return _designAreaText; }
            set
            {
                if (_designAreaText != value )
                {
                    _designAreaText = value;
                    this.RaisePropertyChanged("DesignAreaText");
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
                    this.RaisePropertyChanged("StatusText");
                }
            }
        }

        public bool IsDebug
        {
            get { return _isDebug; }
            set
            {
                if (_isDebug != value )
                {
                    _isDebug = value;
                    this.RaisePropertyChanged("IsDebug");
                }
            }
        }

        #endregion
    }
}
