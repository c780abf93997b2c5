/*
 * Holds the diaphragm settings that a COM client writes through IService3DDiaphragm, raising a
 * change notification for them, and sends four events back to that client. Values flow in through
 * the property setters, and each setter stores the value and calls RaisePropertyChanged only when
 * it differs from the stored one. Events flow out through the Trigger methods, which managed code
 * calls. Each Trigger method queues its event on a thread pool thread and routes any exception to
 * OnComClientException. State links the two paths: the client sets it, and TriggerCancel later
 * sends it.
 */
namespace JALNOTRA.Business.Service3D.COM
{
    using System;
    using System.Threading;
    using System.Runtime.InteropServices;
    using EVTELIO.Instrumentation.Logging.Contracts;
    using EVTELIO.Instrumentation.MessageBoxService.Contracts;
    using EVTELIO.Business.Common;

    /// <summary>
    /// ClassInterfaceType.None exposes only IService3DDiaphragm to COM, so getters the interface
    /// lacks, such as Bx's, serve managed code only. ComSourceInterfaces binds the events below to
    /// IService3DDiaphragmEvents by name, so each event's name and delegate signature must match
    /// its interface method.
    /// </summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces(typeof(IService3DDiaphragmEvents)), Guid("A030120C-8C06-457A-877A-31B71B9CC214")]
    public class Service3DDiaphragm : ComConnectionBase, IService3DDiaphragm
    {
        /// <summary>
        /// Each field backs one property and changes only through that property's setter or a
        /// constructor.
        /// </summary>
        private int _state;
        private string _designAreaText;
        private string _statusText;
        private bool _isDebug;
        private bool _isSaveDataEnabled;
        private bool _isEditControlEnabled;

        private double _bx;
        private double _by;
        private double _bwx;
        private double _bwy;

        private double _sx;
        private double _sy;
        private double _swx;
        private double _swy;

        private double _minSx;
        private double _minSy;
        private double _minSwx;
        private double _minSwy;

        private double _maxSx;
        private double _maxSy;
        private double _maxSwx;
        private double _maxSwy;

        /// <summary>
        /// Kept hidden from COM; the signatures mirror the event interface, with no arguments
        /// except Cancel's int state.
        /// </summary>
        [ComVisible(false)]
        public delegate void MyEventTarget();
        [ComVisible(false)]
        public delegate void MyCancelEventTarget(int state);
        
        /// <summary>
        /// Sets the S limits to -100 through 100, an empty design area text and both enable flags
        /// to false. _statusText stays null, so the first StatusText assignment, even of an empty
        /// string, raises a change.
        /// </summary>
        public Service3DDiaphragm(ILogFacade logger, IMessageBoxService messageBoxService)
            : base(logger, messageBoxService)
        {
            _designAreaText = "";
            _state = 0;
            _isDebug = false;

            _maxSx = 100;
            _maxSy = 100;
            _maxSwx = 100;
            _maxSwy = 100;

            _minSx = -100;
            _minSy = -100;
            _minSwx = -100;
            _minSwy = -100;
            _isSaveDataEnabled = false;
            _isEditControlEnabled = false;
        }
        /// <summary>
        /// This public parameterless constructor is the one COM uses to create the object. It does
        /// not chain to the constructor above, so all limits stay 0 and DesignAreaText stays null,
        /// and the base is built through its own parameterless constructor.
        /// </summary>
        public Service3DDiaphragm()
        {
        }

        #region COM Events

        /// <summary>
        /// Each event is raised only by its Trigger method; when no handler is attached, that
        /// method does nothing.
        /// </summary>
        public event MyEventTarget StartAcquisition;
        public event MyEventTarget SaveData;
        public event MyEventTarget SetActive;
        public event MyCancelEventTarget Cancel;

       #endregion

        #region UseInCode
        /// <summary>
        /// Every setter in this class follows this pattern: compare, store, then notify. Setting
        /// State to 2 twice therefore notifies only once.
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
        /// String != compares content, so assigning an equal string held in a different instance
        /// raises nothing.
        /// </summary>
        public string DesignAreaText
        {
            get { return _designAreaText; }
            set {
                if (_designAreaText != value) {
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

        /// <summary>
        /// Doubles compare exactly. NaN never equals itself, so assigning double.NaN raises a
        /// change every time, while 0.0 followed by -0.0 counts as equal and raises nothing.
        /// </summary>
        public double Bx
        {
            get { return _bx; }
            set
            {
                if (_bx != value)
                {
                    _bx = value;
                    RaisePropertyChanged("Bx");
                }
            }
        }

        public double By
        {
            get { return _by; }
            set
            {
                if (_by != value)
                {
                    _by = value;
                    RaisePropertyChanged("By");
                }
            }
        }

        public double Bwx
        {
            get { return _bwx; }
            set
            {
                if (_bwx != value)
                {
                    _bwx = value;
                    RaisePropertyChanged("Bwx");
                }
            }
        }

        public double Bwy
        {
            get { return _bwy; }
            set
            {
                if (_bwy != value)
                {
                    _bwy = value;
                    RaisePropertyChanged("Bwy");
                }
            }
        }

        /// <summary>
        /// A COM client can read back what was last assigned to Sx through Swy from either side.
        /// </summary>
        public double Sx
        {
            get { return _sx; }
            set
            {
                if (_sx != value)
                {
                    _sx = value;
                    RaisePropertyChanged("Sx");
                }
            }
        }

        public double Sy
        {
            get { return _sy; }
            set
            {
                if (_sy != value)
                {
                    _sy = value;
                    RaisePropertyChanged("Sy");
                }
            }
        }

        public double Swx
        {
            get { return _swx; }
            set
            {
                if (_swx != value)
                {
                    _swx = value;
                    RaisePropertyChanged("Swx");
                }
            }
        }

        public double Swy
        {
            get { return _swy; }
            set
            {
                if (_swy != value)
                {
                    _swy = value;
                    RaisePropertyChanged("Swy");
                }
            }
        }
        
        /// <summary>
        /// Changing a limit raises its own notification and leaves Sx as it is. The Sx setter never
        /// checks the limits either, so a value of 150 is stored even while MaxSx is 100.
        /// </summary>
        public double MinSx
        {
            get { return _minSx; }
            set
            {
                if (_minSx != value)
                {
                    _minSx = value;
                    RaisePropertyChanged("MinSx");
                }
            }
        }

        public double MinSy
        {
            get { return _minSy; }
            set
            {
                if (_minSy != value)
                {
                    _minSy = value;
                    RaisePropertyChanged("MinSy");
                }
            }
        }

        public double MinSwx
        {
            get { return _minSwx; }
            set
            {
                if (_minSwx != value)
                {
                    _minSwx = value;
                    RaisePropertyChanged("MinSwx");
                }
            }
        }

        public double MinSwy
        {
            get { return _minSwy; }
            set
            {
                if (_minSwy != value)
                {
                    _minSwy = value;
                    RaisePropertyChanged("MinSwy");
                }
            }
        }

        public double MaxSx
        {
            get { return _maxSx; }
            set
            {
                if (_maxSx != value)
                {
                    _maxSx = value;
                    RaisePropertyChanged("MaxSx");
                }
            }
        }

        public double MaxSy
        {
            get { return _maxSy; }
            set
            {
                if (_maxSy != value)
                {
                    _maxSy = value;
                    RaisePropertyChanged("MaxSy");
                }
            }
        }

        public double MaxSwx
        {
            get { return _maxSwx; }
            set
            {
                if (_maxSwx != value)
                {
                    _maxSwx = value;
                    RaisePropertyChanged("MaxSwx");
                }
            }
        }

        public double MaxSwy
        {
            get { return _maxSwy; }
            set
            {
                if (_maxSwy != value)
                {
                    _maxSwy = value;
                    RaisePropertyChanged("MaxSwy");
                }
            }
        }

        public bool IsSaveDataEnabled
        {
            get { return _isSaveDataEnabled; }
            set
            {
                if (_isSaveDataEnabled != value)
                {
                    _isSaveDataEnabled = value;
                    RaisePropertyChanged("IsSaveDataEnabled");
                }
            }
        }

        public bool IsEditControlEnabled
        {
            get { return _isEditControlEnabled; }
            set
            {
                if (_isEditControlEnabled != value)
                {
                    _isEditControlEnabled = value;
                    RaisePropertyChanged("IsEditControlEnabled");
                }
            }
        }


        /// <summary>
        /// Managed-only. The null check runs on the caller's thread, but StartAcquisition is read
        /// again when the work item runs. If every handler has been removed in between, the
        /// resulting NullReferenceException goes to OnComClientException like any handler failure.
        /// </summary>
        [ComVisible(false)]
        public void TriggerAcquisition()
        {
            if (StartAcquisition != null)
            {
                try
                {
                    // Raising the event on a pool thread means the caller does not wait on the COM
                    // client. The inner catch matters because an exception that escapes a work
                    // item ends the process.
                    ThreadPool.QueueUserWorkItem(obj =>
                    {
                        try
                        {
                            // When several handlers are attached, they run in order, and one that
                            // throws stops the rest for this raise.
                            StartAcquisition();
                        }
                        catch (Exception e)
                        {
                            OnComClientException(e);
                        }
                        return;
                    });
                }
                catch (Exception e)
                {
                    // Catches a failure to queue the work item and reports it the same way as a
                    // handler failure.
                    OnComClientException(e);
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
                        catch (Exception e)
                        {
                            OnComClientException(e);
                        }
                        return;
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
                            // _state is read when the work item runs, not when TriggerCancel is
                            // called. If State changes from 1 to 3 before the pool thread starts,
                            // the client receives 3.
                            Cancel(_state);
                        }
                        catch (Exception e)
                        {
                            OnComClientException(e);
                        }
                        return;
                    });
                }
                catch (Exception e)
                {
                    OnComClientException(e);
                }
            }
        }

        [ComVisible(false)]
        public void TriggerSetActive()
        {
            if (SetActive != null)
            {
                try
                {
                    ThreadPool.QueueUserWorkItem(obj =>
                    {
                        try
                        {
                            SetActive();
                        }
                        catch (Exception e)
                        {
                            OnComClientException(e);
                        }
                        return;
                    });
                }
                catch (Exception e)
                {
                    OnComClientException(e);
                }
            }

        }
        #endregion
    }
}
