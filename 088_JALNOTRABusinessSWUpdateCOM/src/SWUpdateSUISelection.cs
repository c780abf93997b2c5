/*
 * Exposes a COM-visible view-model for choosing a SUI path, with a state, design and status text,
 * a debug flag and the path, each raising a change notification when its value changes.
 * TriggerNewSUISelected sets State to States.Searching on the caller's thread, then raises
 * NewSUISelected on a thread-pool thread and passes any exception to OnComClientException.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace JALNOTRA.Business.SWUpdate.COM
{
    #region SWUpdateSUISelection

    /// <summary>
    /// SWUpdateSUISelection
    /// </summary>
    [ComVisible(true)]
    [ComSourceInterfaces(typeof(ISWUpdateSUISelectionEvents))]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("00360FD0-446A-4EBB-9A8E-72BD17C6F4D2")]
    public class SWUpdateSUISelection : EVTELIO.Business.Common.ComConnectionBase, ISWUpdateSUISelection
    {
        #region Vars

        private int _state;
        private string _designAreaText;
        private bool _isDebug;
        private string _statusText;
        /// <summary>
        /// Holds the selected path; the two-argument constructor sets it to an empty string, and
        /// the setter notifies only when the value changes.
        /// </summary>
        private string _suiPath;

        #endregion

        #region Events

        public event MyEventTarget NewSUISelected;

        [ComVisible(false)]
        public delegate void MyEventTarget();

        /// <summary>
        /// Returns once the handler call is queued, without waiting for the handlers to finish.
        /// </summary>
        [ComVisible(false)]
        public void TriggerNewSUISelected()
        {
            // State is changed before the subscriber check, so it becomes Searching even when
            // nobody handles NewSUISelected. Nothing in this class sets it back.
            State = (int)States.Searching;
            if (NewSUISelected != null)
            {
                try
                {
                    ThreadPool.QueueUserWorkItem(delegate(object obj)
                    {
                        try
                        {
                            NewSUISelected();
                        }
                        catch (Exception exception)
                        {
                            OnComClientException(exception);
                        }
                    });
                }
                catch (Exception exception)
                {
                    OnComClientException(exception);
                }
            }
        }
        #endregion

        #region ViewModelBase Properties

        public int State
        {
            get
            {
                return _state;
            }
            set
            {
                // A notification is raised only when the value changes; every setter in this class
                // uses the same guard.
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

        /// <summary>
        /// Nothing in this class reads the path. It is only stored and announced through the
        /// SUIPath notification.
        /// </summary>
        public string SUIPath
        {
            get
            {
                return _suiPath;
            }
            set
            {
                if (_suiPath != value)
                {
                    _suiPath = value;
                    RaisePropertyChanged("SUIPath");
                }
            }
        }

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public SWUpdateSUISelection(EVTELIO.Instrumentation.Logging.Contracts.ILogFacade logger, EVTELIO.Instrumentation.MessageBoxService.Contracts.IMessageBoxService messageBoxService)
            : base(logger, messageBoxService)
        {
            // Starts in States.Normal with empty design text and path and the debug flag off. The
            // parameterless constructor instead leaves State at 0 and the strings null.
            _designAreaText = "";
            _state = (int)States.Normal;
            _isDebug = false;
            _suiPath = "";
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public SWUpdateSUISelection()
            : base()
        {
        }
    }
    #endregion
}
