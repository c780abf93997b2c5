/*
 * Holds the editable values for a three-setting adjustment and exposes them to COM clients through
 * IService2DPanSensor. S1, S2 and S3 each have Min/Max bounds; alongside them sit TurnUnitOffset,
 * the offsets Dx, Dy and Da, a FineAdjustment choice with its own enable flag, a State code, texts
 * and UI flags. Each property setter stores the value and passes the property name to
 * RaisePropertyChanged only on a real change. The Trigger methods raise StartAcquisition,
 * SaveData, SetActive and Cancel on thread-pool threads and send exceptions to
 * OnComClientException. Cancel handlers get State as read on the pool thread.
 */
using System;
using System.Threading;

using System.Runtime.InteropServices;

namespace JALNOTRA.Business.Service2D.COM
{
    /// <summary>
    /// The interface should be used by external parties such as developers using this Business.Service for automating
    /// </summary>
    public partial interface IService2DPanSensorEvents
    {

    }

	/// <summary>
	/// ComSourceInterfaces publishes the events to COM clients through IService2DPanSensorEvents.
	/// ClassInterfaceType.None exposes only the members of IService2DPanSensor, and the fixed Guid
	/// gives COM a stable class identity.
	/// </summary>
	[ComSourceInterfaces(typeof(IService2DPanSensorEvents))]
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("9DA1789B-9D9A-4556-98A9-523FBABAB44F")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class Service2DPanSensor : EVTELIO.Business.Common.ComConnectionBase, IService2DPanSensor
    {
        /// <summary>
        /// State code with no range check. Cancel handlers receive it as their argument.
        /// </summary>
        int _state;
        [ComVisible(false)]
        public delegate void MyEventTarget();
        /// <summary>
        /// MyCancelEventTarget carries the int state to Cancel handlers. ComVisible(false) keeps
        /// both delegate types out of the COM type export.
        /// </summary>
        [ComVisible(false)]
        public delegate void MyCancelEventTarget(int state);
        private string _designAreaText;
        private double _s1;
        private double _minS1;
        private double _maxS1;
        private double _s2;
        private double _minS2;
        private double _maxS2;
        private double _s3;
        private double _minS3;
        private double _maxS3;
        /// <summary>
        /// Has no default in either constructor, so it starts at 0.
        /// </summary>
        private double _turnUnitOffset;
        private double _dx;
        private double _dy;
        private double _da;
        /// <summary>
        /// FineAdjustment holds the chosen setting, while _isFineAdjustmentEnabled is a separate
        /// flag that starts true under the logger constructor. Neither setter reads or changes the
        /// other.
        /// </summary>
        private bool _fineAdjustment;
        private bool _isSaveDataEnabled;

        private string _statusText;
        private bool _isDebug;
        private bool _isInteractionEnabled;
        private bool _isFineAdjustmentEnabled;
        private bool _isEditControlEnabled;

        /// <summary>
        /// Sets the usable defaults: interaction and fine adjustment enabled, edit control
        /// disabled, empty design-area text, and each of S1, S2 and S3 bounded from -100 to 100.
        /// The values S1–S3, TurnUnitOffset, Dx, Dy, Da and FineAdjustment are left at 0 or false.
        /// </summary>
        public Service2DPanSensor(EVTELIO.Instrumentation.Logging.Contracts.ILogFacade logger, EVTELIO.Instrumentation.MessageBoxService.Contracts.IMessageBoxService messageBoxService)
            : base(logger, messageBoxService)
        {
            _designAreaText = "";
            _state = 0;
            _isDebug = false;
            _isInteractionEnabled = true;
            _isFineAdjustmentEnabled = true;
            _isEditControlEnabled = false;
            _maxS1 = 100.0;
            _maxS2 = 100.0;
            _maxS3 = 100.0;
            _minS1 = -100.0;
            _minS2 = -100.0;
            _minS3 = -100.0;
		}

        /// <summary>
        /// Assigns nothing, so every bound is 0, IsInteractionEnabled and IsFineAdjustmentEnabled
        /// are false, and the texts are null. Code that depends on the -100 to 100 ranges must use
        /// the logger constructor.
        /// </summary>
        public Service2DPanSensor()
        {
        }

        public bool IsSaveDataEnabled
        {
            get
            {
                return _isSaveDataEnabled;
            }
            set
            {
                // The compare-then-raise pattern means assigning the current value sends no
                // notification. Every property below repeats it.
                if (_isSaveDataEnabled != value)
                {
                    _isSaveDataEnabled = value;
                    RaisePropertyChanged("IsSaveDataEnabled");
                }
            }
        }

        public bool IsEditControlEnabled
        {
            get
            {
                return _isEditControlEnabled;
            }
            set
            {
                if (_isEditControlEnabled != value)
                {
                    _isEditControlEnabled = value;
                    RaisePropertyChanged("IsEditControlEnabled");
                }
            }
        }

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
                // String inequality compares content, so reassigning an equal string is silent.
                // null and "" are treated as different.
                if (_designAreaText != value)
                {
                    _designAreaText = value;
                    RaisePropertyChanged("DesignAreaText");
                }
            }
        }

        public double S1
        {
            get
            {
                return _s1;
            }
            set
            {
                // Any double is stored as given; no code here clamps S1 to MinS1..MaxS1. A NaN
                // compares unequal to itself, so assigning NaN over NaN raises S1 each time. S2
                // and S3 behave the same way.
                if (_s1 != value)
                {
                    _s1 = value;
                    RaisePropertyChanged("S1");
                }
            }
        }

        public double MinS1
        {
            get
            {
                return _minS1;
            }
            set
            {
                // Bounds are independent fields, so MinS1 may be set above MaxS1 without
                // complaint. The same holds for the S2 and S3 pairs.
                if (_minS1 != value)
                {
                    _minS1 = value;
                    RaisePropertyChanged("MinS1");
                }
            }
        }

        public double MaxS1
        {
            get
            {
                return _maxS1;
            }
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
            get
            {
                return _s2;
            }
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
            get
            {
                return _minS2;
            }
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
            get
            {
                return _maxS2;
            }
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
            get
            {
                return _s3;
            }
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
            get
            {
                return _minS3;
            }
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
            get
            {
                return _maxS3;
            }
            set
            {
                if (_maxS3 != value)
                {
                    _maxS3 = value;
                    RaisePropertyChanged("MaxS3");
                }
            }
        }

        public double TurnUnitOffset
        {
            get
            {
                return _turnUnitOffset;
            }
            set
            {
                // A plain stored value with notification only. The class never combines it with
                // S1–S3 or the offsets.
                if (_turnUnitOffset != value)
                {
                    _turnUnitOffset = value;
                    RaisePropertyChanged("TurnUnitOffset");
                }
            }
        }

        public double Dx
        {
            get
            {
                return _dx;
            }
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
            get
            {
                return _dy;
            }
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
            get
            {
                return _da;
            }
            set
            {
                if (_da != value)
                {
                    _da = value;
                    RaisePropertyChanged("Da");
                }
            }
        }

        public bool FineAdjustment
        {
            get
            {
                return _fineAdjustment;
            }
            set
            {
                // Changing FineAdjustment raises only "FineAdjustment". IsFineAdjustmentEnabled
                // does not block the change.
                if (_fineAdjustment != value)
                {
                    _fineAdjustment = value;
                    RaisePropertyChanged("FineAdjustment");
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

        public bool IsInteractionEnabled
        {
            get
            {
                return _isInteractionEnabled;
            }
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
            get
            {
                return _isFineAdjustmentEnabled;
            }
            set
            {
                if (_isFineAdjustmentEnabled != value)
                {
                    _isFineAdjustmentEnabled = value;
                    RaisePropertyChanged("IsFineAdjustmentEnabled");
                }
            }
        }

        /// <summary>
        /// The events are raised only by the Trigger methods below, on pool threads. Their
        /// declaration order has no effect on dispatch.
        /// </summary>
        public event MyEventTarget StartAcquisition;
        public event MyEventTarget SaveData;
        public event MyEventTarget SetActive;
        public event MyCancelEventTarget Cancel;

        // Developers call the following functions that raise the exposed events
        [ComVisible(false)]
        public void TriggerAcquisition()
        {
            // When nothing is subscribed, the call returns without queuing work.
            if (StartAcquisition != null)
            {
                try
                {
                    // QueueUserWorkItem returns immediately and the handler runs later on a pool
                    // thread. Successive triggers can therefore overlap or complete out of call
                    // order.
                    ThreadPool.QueueUserWorkItem((obj) =>
                    {
                        try
                        {
                            StartAcquisition();
                        }
                        catch (Exception e)
                        {
                            // Catches handler exceptions on the pool thread and passes them to
                            // OnComClientException. Without this, an exception there would go
                            // unhandled and end the process.
                            OnComClientException(e);
                        }
                    });
                }
                catch (Exception e)
                {
                    // Catches only exceptions from QueueUserWorkItem itself.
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
                    ThreadPool.QueueUserWorkItem((obj) =>
                    {
                        try
                        {
                            // Runs every SaveData subscriber in sequence on the same pool thread.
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
                    ThreadPool.QueueUserWorkItem((obj) =>
                    {
                        try
                        {
                            // _state is read when this work item runs, not when TriggerCancel was
                            // called. If State changes from 1 to 4 in between, handlers see 4.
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
                    // Catches a failure to queue the cancel notification.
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
                    ThreadPool.QueueUserWorkItem((obj) =>
                    {
                        try
                        {
                            // Uses the same queued, exception-guarded path as the other triggers.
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
    }
}
