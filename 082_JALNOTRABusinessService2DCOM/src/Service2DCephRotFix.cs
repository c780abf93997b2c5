/*
 * Holds a set of values, limits, texts and flags for a COM client and raises four COM events back
 * to it. Each public property setter stores a new value only when it differs from the old one and
 * then calls RaisePropertyChanged from ComConnectionBase with the property name, so listeners hear
 * only real changes. ShowAdjustmentDialog writes the dialog flag and two adjustment values through
 * those same setters. The four Trigger methods are hidden from COM and hand their event to a
 * thread-pool thread. Any exception from queueing or from a handler goes to OnComClientException
 * instead of escaping.
 */
#region

using System;
using EVTELIO.Business.Common;
using EVTELIO.Instrumentation.Logging.Contracts;
using EVTELIO.Instrumentation.MessageBoxService.Contracts;
using System.Runtime.InteropServices;
 
#endregion

namespace JALNOTRA.Business.Service2D.COM
{
    /// <summary>
    /// ClassInterfaceType.None means COM clients see only IService2DCephRotFix and no generated
    /// class interface. ComSourceInterfaces exposes the events below to COM connection-point sinks
    /// through IService2DCephRotFixEvents. The Guid fixes the CLSID under which the class is
    /// registered.
    /// </summary>
    [Guid("59998E9D-B5B6-4960-8525-7E4A0327A988")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IService2DCephRotFixEvents))]
    [ComVisible(true)]
    public class Service2DCephRotFix : ComConnectionBase, IService2DCephRotFix
    {
        #region fields
        /// <summary>
        /// Value handed to Cancel handlers, read at the moment the queued work item runs.
        /// </summary>
        private int _state;
        private string _designAreaText;
        /// <summary>
        /// S1, S2 and S3 each have their own lower and upper bound. The logger constructor sets
        /// every bound to -100 and 100, while the parameterless one leaves all six at 0.
        /// </summary>
        private double _s1;
        private double _minS1;
        private double _maxS1;
        private double _s2;
        private double _minS2;
        private double _maxS2;
        private double _s3;
        private double _minS3;
        private double _maxS3;
        private double _lx;
        private double _ly;
        private double _dx;
        private double _dy;
        private double _da;
        /// <summary>
        /// Backing fields for the flags exposed below. Only the logger constructor gives
        /// interaction and fine adjustment a start value of true.
        /// </summary>
        private bool _fineAdjustment;
        private string _statusText;
        private bool _isDebug;
        private bool _isInteractionEnabled;
        private bool _isFineAdjustmentEnabled;
        private bool _isSaveDataEnabled;
        private bool _isEditControlEnabled;
        private bool _isAdjustmentDialogVisible;

        /// <summary>
        /// Filled by ShowAdjustmentDialog and readable through LxAdjustment and LyAdjustment.
        /// </summary>
        private double _lxAdjustment;
        private double _lyAdjustment;
        #endregion

        #region .ctor

        /// <summary>
        /// Constructor with logging and message box support
        /// </summary>
        public Service2DCephRotFix(ILogFacade logger, IMessageBoxService messageBoxService)
            : base(logger, messageBoxService)
        {
            // Starts as an empty string, not null. The parameterless constructor skips all of
            // these assignments, which leaves the text null, IsInteractionEnabled and
            // IsFineAdjustmentEnabled false, and every range at 0 to 0.
            _designAreaText = "";
            _state = 0;
            _isDebug = false;

            _isInteractionEnabled = true;
            _isFineAdjustmentEnabled = true;

            _isAdjustmentDialogVisible = false;

            _isEditControlEnabled = false;
            
            // Each slider value starts at 0, which lies inside these default ranges.
            _maxS1 = 100;
            _maxS2 = 100;
            _maxS3 = 100;
            _minS1 = -100;
            _minS2 = -100;
            _minS3 = -100;
        }

        /// <summary>
        /// Default Constructor
        /// </summary>
        public Service2DCephRotFix()
        {
        }

        #endregion

        #region IService2DCephRotFixEvents Members

        /// <summary>
        /// Kept out of the COM type library; COM sinks reach the events through the source
        /// interface instead.
        /// </summary>
        [ComVisible(false)]
        public delegate void MyEventTarget();

        [ComVisible(false)]
        public delegate void MyCancelEventTarget(int state);

        /// <summary>
        /// Raised only by the Trigger methods below, and always on a thread-pool thread.
        /// </summary>
        public event MyEventTarget StartAcquisition;

        public event MyEventTarget SaveData;

        /// <summary>
        /// Handlers receive the State value current when the work item runs.
        /// </summary>
        public event MyCancelEventTarget Cancel;

        public event MyEventTarget SetActive;

        #endregion

        #region IService2DCephRotFix Members

        /// <summary>
        /// Like every property here, the setter skips notification on an equal value, so writing
        /// true twice raises PropertyChanged once.
        /// </summary>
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

        public double LxAdjustment
        {
            get { return _lxAdjustment; }
            set
            {
                if (_lxAdjustment != value)
                {
                    _lxAdjustment = value;
                    RaisePropertyChanged("LxAdjustment");
                }
            }
        }

        public double LyAdjustment
        {
            get { return _lyAdjustment; }
            set
            {
                if (_lyAdjustment != value)
                {
                    _lyAdjustment = value;
                    RaisePropertyChanged("LyAdjustment");
                }
            }
        }
        /// <summary>
        /// Set to true by ShowAdjustmentDialog; nothing in this class sets it back to false.
        /// </summary>
        public bool IsAdjustmentDialogVisible
        {
            get { return _isAdjustmentDialogVisible; }
            set
            {
                if (_isAdjustmentDialogVisible != value)
                {
                    _isAdjustmentDialogVisible = value;
                    RaisePropertyChanged("IsAdjustmentDialogVisible");
                }
            }
        }

        /// <summary>
        /// Indicates the state which is sent to the server invokation.
        /// </summary>
        public int State
        {
            // Changing State raises only PropertyChanged; TriggerCancel reads the value later when
            // Cancel fires.
            get { return _state; }
            set 
            { 
                if(_state != value)
                {
                    _state = value;
                    RaisePropertyChanged("State");
                }
            }
        }

        /// <summary>
        /// Indicates the Content of the Designarea Control.
        /// </summary>
        public string DesignAreaText
        {
            get { return _designAreaText; }
            set 
            { 
                if(_designAreaText != value)
                {
                    _designAreaText = value;
                    RaisePropertyChanged("DesignAreaText");
                }
            }
        }

        /// <summary>
        /// The setter does not compare against MinS1 or MaxS1, so those limits are separate values
        /// for listeners. Because NaN != NaN is true, assigning NaN twice raises two notifications,
        /// while assigning 5 twice raises one.
        /// </summary>
        public double S1
        {
            get { return _s1; }
            set
            {
                if (_s1 != value)
                {
                    _s1 = value;
                    RaisePropertyChanged("S1");
                }
            }
        }

        public double MinS1
        {
            get { return _minS1; }
            set
            {
                if (_minS1 != value)
                {
                    _minS1 = value;
                    RaisePropertyChanged("MinS1");
                }
            }
        }

        public double MaxS1
        {
            get { return _maxS1; }
            set
            {
                if (_maxS1 != value)
                {
                    _maxS1 = value;
                    RaisePropertyChanged("MaxS1");
                }
            }
        }

        public double S2
        {
            get { return _s2; }
            set
            {
                if (_s2 != value)
                {
                    _s2 = value;
                    RaisePropertyChanged("S2");
                }
            }
        }

        public double MinS2
        {
            get { return _minS2; }
            set
            {
                if (_minS2 != value)
                {
                    _minS2 = value;
                    RaisePropertyChanged("MinS2");
                }
            }
        }

        public double MaxS2
        {
            get { return _maxS2; }
            set
            {
                if (_maxS2 != value)
                {
                    _maxS2 = value;
                    RaisePropertyChanged("MaxS2");
                }
            }
        }

        public double S3
        {
            get { return _s3; }
            set
            {
                if (_s3 != value)
                {
                    _s3 = value;
                    RaisePropertyChanged("S3");
                }
            }
        }

        public double MinS3
        {
            get { return _minS3; }
            set
            {
                if (_minS3 != value)
                {
                    _minS3 = value;
                    RaisePropertyChanged("MinS3");
                }
            }
        }

        public double MaxS3
        {
            get { return _maxS3; }
            set
            {
                if (_maxS3 != value)
                {
                    _maxS3 = value;
                    RaisePropertyChanged("MaxS3");
                }
            }
        }

        public double Lx
        {
            get { return _lx; }
            set
            {
                if (_lx != value)
                {
                    _lx = value;
                    RaisePropertyChanged("Lx");
                }
            }
        }

        public double Ly
        {
            get { return _ly; }
            set
            {
                if (_ly != value)
                {
                    _ly = value;
                    RaisePropertyChanged("Ly");
                }
            }
        }

        public double Dx
        {
            get { return _dx; }
            set
            {
                if (_dx != value)
                {
                    _dx = value;
                    RaisePropertyChanged("Dx");
                }
            }
        }

        public double Dy
        {
            get { return _dy; }
            set
            {
                if (_dy != value)
                {
                    _dy = value;
                    RaisePropertyChanged("Dy");
                }
            }
        }

        public double Da
        {
            get { return _da; }
            set
            {
                if (_da != value)
                {
                    _da = value;
                    RaisePropertyChanged("Da");
                }
            }
        }

        /// <summary>
        /// Holds the current choice; IsFineAdjustmentEnabled is a separate flag and is not checked
        /// here.
        /// </summary>
        public bool FineAdjustment
        {
            get { return _fineAdjustment; }
            set
            {
                if (_fineAdjustment != value)
                {
                    _fineAdjustment = value;
                    RaisePropertyChanged("FineAdjustment");
                }
            }
        }

        /// <summary>
        /// Starts null under both constructors because neither one assigns it.
        /// </summary>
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

        public bool IsInteractionEnabled
        {
            get { return _isInteractionEnabled; }
            set
            {
                if (_isInteractionEnabled != value)
                {
                    _isInteractionEnabled = value;
                    RaisePropertyChanged("IsInteractionEnabled");
                }
            }
        }

        public bool IsFineAdjustmentEnabled
        {
            get { return _isFineAdjustmentEnabled; }
            set
            {
                if (_isFineAdjustmentEnabled != value)
                {
                    _isFineAdjustmentEnabled = value;
                    RaisePropertyChanged("IsFineAdjustmentEnabled");
                }
            }
        }

        #endregion

        /// <summary>
        /// The flag is set before the values, so listeners see the dialog open before the new
        /// LxAdjustment and LyAdjustment arrive. Each setter still skips equal values. For example,
        /// calling with (12.5, 3) while LxAdjustment is already 12.5 and the dialog is hidden
        /// raises IsAdjustmentDialogVisible and LyAdjustment only.
        /// </summary>
        public int ShowAdjustmentDialog(double lx, double ly)
        {
            IsAdjustmentDialogVisible = true;
            LxAdjustment = lx;
            LyAdjustment = ly;
            
                // Returns 0 for every input.
                return 0;
        }

        #region methods which triggers the server events

        /// <summary>
        /// Not callable from COM. It returns as soon as the work is queued, and a handler may run
        /// after later Trigger calls have already returned.
        /// </summary>
        [ComVisible(false)]
        public void TriggerAcquisition()
        {
            // With no subscribers nothing is queued and the call does nothing.
            if (StartAcquisition != null )
            {
                try
                {
                    // An exception escaping a thread-pool work item ends the process. The inner
                    // catch routes handler failures to OnComClientException instead.
                    System.Threading.ThreadPool.QueueUserWorkItem(obj =>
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
                    // The outer catch only covers a failure to queue the work item.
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
                    // Same pattern as TriggerAcquisition, with SaveData handlers run on a pool
                    // thread.
                    System.Threading.ThreadPool.QueueUserWorkItem(obj =>
                                                {
                                                    try
                                                    {
                                                        SaveData();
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
                    System.Threading.ThreadPool.QueueUserWorkItem(obj =>
                                                {
                                                    try
                                                    {
                                                        // _state is read when the pool thread runs, not when
                                                        // TriggerCancel was called. If State is 2 at the
                                                        // call and set to 3 before the work item starts,
                                                        // handlers receive 3.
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
        public void TriggerSetActive()
        {
            if (SetActive != null)
            {
                try
                {
                    // Same queue-and-catch pattern, applied to SetActive.
                    System.Threading.ThreadPool.QueueUserWorkItem(obj =>
                                                {
                                                    try
                                                    {
                                                        SetActive();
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

        #endregion
    }
}
