/*
 * Backs a COM-visible pan symmetry view model. Callers set the state, texts, the three S values
 * with their ranges, C1, Dx, Dy, Da and several flags, and each setter stores a value and raises a
 * property-changed notification only when it differs from the stored one. The .NET side reports
 * user actions by calling the four Trigger methods, which hand each subscribed event to a
 * thread-pool work item so the caller never waits on the subscriber. Exceptions from raising an
 * event, or from queuing it, go to OnComClientException instead of reaching the caller. The events
 * reach COM clients through the source interface named in the class attributes.
 */
namespace JALNOTRA.Business.Service2D.COM
{
    using EVTELIO.Business.Common;
    using EVTELIO.Instrumentation.Logging.Contracts;
    using EVTELIO.Instrumentation.MessageBoxService.Contracts;
    using System.Runtime.InteropServices;
    using System.Threading;

    /// <summary>
    /// Service class for pan symmetry 2D widget creation.
    /// </summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None), Guid("75550CF7-6742-4B61-B4B5-316E6F38B64F"), ComSourceInterfaces(typeof(IService2DPanSymmetryEvents))]
    public class Service2DPanSymmetry : ComConnectionBase, IService2DPanSymmetry
    {
        /// <summary>
        /// Each field backs the property of the same name. After construction only the setters
        /// write them, so writing a field directly raises no notification.
        /// </summary>
        private int _state;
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
        private double _c1;
        private double _dx;
        private double _dy;
        private double _da;
        private string _statusText;
        private bool _isSaveDataEnabled;
        private bool _isDebug;
        private bool _isInteractionEnabled;
        private bool _isEditControlEnabled;

        /// <summary>
        /// Sets the starting values: empty design text, state 0, interaction on, edit control off,
        /// and each S range from -100 to 100. S1 to S3, C1, Dx, Dy and Da stay 0, the save-data
        /// flag stays false, and StatusText stays null.
        /// </summary>
        public Service2DPanSymmetry(ILogFacade logger, IMessageBoxService messageBoxService)
            : base(logger, messageBoxService)
        {
            // Empty rather than null, so a first DesignAreaText assignment of null counts as a
            // change and raises a notification, while assigning an empty string does not.
            this._designAreaText = string.Empty;
            this._state = 0;
            this._isDebug = false;
            this._isInteractionEnabled = true;
            this._isEditControlEnabled = false;
            this._maxS1 = 100;
            this._maxS2 = 100;
            this._maxS3 = 100;
            // Only the range is set here, and S1 to S3 start at 0, inside it. No code in this
            // class clamps an S value to its range or checks that a minimum stays below its
            // maximum; every setter stores whatever it is given.
            this._minS1 = -100;
            this._minS2 = -100;
            this._minS3 = -100;
        }

        /// <summary>
        /// Leaves every field at its language default, unlike the other constructor: the S ranges
        /// are 0 to 0, IsInteractionEnabled is false and DesignAreaText is null. COM activation
        /// creates .NET objects through a public parameterless constructor.
        /// </summary>
        public Service2DPanSymmetry()
        {
        }

        /// <summary>
        /// Triggered on start acquisition.
        /// </summary>
        public event MyEventTarget StartAcquisition;

        /// <summary>
        /// Triggered on save data.
        /// </summary>
        public event MyEventTarget SaveData;

        /// <summary>
        /// Triggered on set active.
        /// </summary>
        public event MyEventTarget SetActive;

        /// <summary>
        /// Triggered on cancel.
        /// </summary>
        public event MyCancelEventTarget Cancel;

        /// <summary>
        /// Delegate for notifying interested parties about value changes
        /// </summary>
        [ComVisible(false)]
        public delegate void MyEventTarget();

        /// <summary>
        /// Delegate for notifying interested parties about value changes in the cancel state
        /// </summary>
        [ComVisible(false)]
        public delegate void MyCancelEventTarget(int state);

        /// <summary>
        /// Indicates if the save data button is enabled.
        /// </summary>
        public bool IsSaveDataEnabled
        {
            get
            {
                return this._isSaveDataEnabled;
            }

            set
            {
                // Comparison guard used by every setter. Setting a property to the value it
                // already holds does nothing, so re-sending an unchanged value raises no
                // notification.
                if (this._isSaveDataEnabled != value)
                {
                    // The field is written before the notification, so a handler that reads the
                    // property back sees the new value.
                    this._isSaveDataEnabled = value;
                    this.RaisePropertyChanged("IsSaveDataEnabled");
                }
            }
        }

        /// <summary>
        /// Indicates if the edit control button is enabled.
        /// </summary>
        public bool IsEditControlEnabled
        {
            get
            {
                return this._isEditControlEnabled;
            }

            set
            {
                if (this._isEditControlEnabled != value)
                {
                    this._isEditControlEnabled = value;
                    this.RaisePropertyChanged("IsEditControlEnabled");
                }
            }
        }

        /// <summary>
        /// State property.
        /// </summary>
        public int State
        {
            get
            {
                return this._state;
            }

            set
            {
                // The stored state is also the value that TriggerCancel passes to Cancel
                // subscribers.
                if (this._state != value)
                {
                    this._state = value;
                    this.RaisePropertyChanged("State");
                }
            }
        }

        /// <summary>
        /// Design area text property.
        /// </summary>
        public string DesignAreaText
        {
            get
            {
                return this._designAreaText;
            }

            set
            {
                // String != compares contents ordinally, so an equal string from another source
                // raises nothing, but null and empty count as different values.
                if (this._designAreaText != value)
                {
                    this._designAreaText = value;
                    this.RaisePropertyChanged("DesignAreaText");
                }
            }
        }

        /// <summary>
        /// S1 property.
        /// </summary>
        public double S1
        {
            get
            {
                return this._s1;
            }

            set
            {
                // With S1 at 2.5, setting 2.5 stays silent, while setting 3.0 stores it and raises
                // "S1". Because != on double is true for NaN against NaN, assigning NaN raises a
                // notification every time.
                if (this._s1 != value)
                {
                    this._s1 = value;
                    this.RaisePropertyChanged("S1");
                }
            }
        }

        /// <summary>
        /// MinS1 property.
        /// </summary>
        public double MinS1
        {
            get
            {
                return this._minS1;
            }

            set
            {
                if (this._minS1 != value)
                {
                    this._minS1 = value;
                    this.RaisePropertyChanged("MinS1");
                }
            }
        }

        /// <summary>
        /// MaxS1 property.
        /// </summary>
        public double MaxS1
        {
            get
            {
                return this._maxS1;
            }

            set
            {
                if (this._maxS1 != value)
                {
                    this._maxS1 = value;
                    this.RaisePropertyChanged("MaxS1");
                }
            }
        }

        /// <summary>
        /// S2 property.
        /// </summary>
        public double S2
        {
            get
            {
                return this._s2;
            }

            set
            {
                if (this._s2 != value)
                {
                    this._s2 = value;
                    this.RaisePropertyChanged("S2");
                }
            }
        }

        /// <summary>
        /// MinS2 property.
        /// </summary>
        public double MinS2
        {
            get
            {
                return this._minS2;
            }

            set
            {
                if (this._minS2 != value)
                {
                    this._minS2 = value;
                    this.RaisePropertyChanged("MinS2");
                }
            }
        }

        /// <summary>
        /// MaxS2 property.
        /// </summary>
        public double MaxS2
        {
            get
            {
                return this._maxS2;
            }

            set
            {
                if (this._maxS2 != value)
                {
                    this._maxS2 = value;
                    this.RaisePropertyChanged("MaxS2");
                }
            }
        }

        /// <summary>
        /// S3 property.
        /// </summary>
        public double S3
        {
            get
            {
                return this._s3;
            }

            set
            {
                if (this._s3 != value)
                {
                    this._s3 = value;
                    this.RaisePropertyChanged("S3");
                }
            }
        }

        /// <summary>
        /// MinS3 property.
        /// </summary>
        public double MinS3
        {
            get
            {
                return this._minS3;
            }

            set
            {
                if (this._minS3 != value)
                {
                    this._minS3 = value;
                    this.RaisePropertyChanged("MinS3");
                }
            }
        }

        /// <summary>
        /// MaxS3 property.
        /// </summary>
        public double MaxS3
        {
            get
            {
                return this._maxS3;
            }

            set
            {
                if (this._maxS3 != value)
                {
                    this._maxS3 = value;
                    this.RaisePropertyChanged("MaxS3");
                }
            }
        }

        /// <summary>
        /// C1 property.
        /// </summary>
        public double C1
        {
            get
            {
                return this._c1;
            }

            set
            {
                if (this._c1 != value)
                {
                    this._c1 = value;
                    this.RaisePropertyChanged("C1");
                }
            }
        }

        /// <summary>
        /// Dx property.
        /// </summary>
        public double Dx
        {
            get
            {
                return this._dx;
            }

            set
            {
                if (this._dx != value)
                {
                    this._dx = value;
                    this.RaisePropertyChanged("Dx");
                }
            }
        }

        /// <summary>
        /// Dy property.
        /// </summary>
        public double Dy
        {
            get
            {
                return this._dy;
            }

            set
            {
                if (this._dy != value)
                {
                    this._dy = value;
                    this.RaisePropertyChanged("Dy");
                }
            }
        }

        /// <summary>
        /// Da property.
        /// </summary>
        public double Da
        {
            get
            {
                return this._da;
            }

            set
            {
                if (this._da != value)
                {
                    this._da = value;
                    this.RaisePropertyChanged("Da");
                }
            }
        }

        /// <summary>
        /// Status text property.
        /// </summary>
        public string StatusText
        {
            get
            {
                return this._statusText;
            }

            set
            {
                if (this._statusText != value)
                {
                    // Starts as null under either constructor, so the first non-null assignment
                    // always raises a notification.
                    this._statusText = value;
                    this.RaisePropertyChanged("StatusText");
                }
            }
        }

        /// <summary>
        /// IsDebug property.
        /// </summary>
        public bool IsDebug
        {
            get
            {
                return this._isDebug;
            }

            set
            {
                if (this._isDebug != value)
                {
                    this._isDebug = value;
                    this.RaisePropertyChanged("IsDebug");
                }
            }
        }

        /// <summary>
        /// IsInteractionEnabled property.
        /// </summary>
        public bool IsInteractionEnabled
        {
            get
            {
                return this._isInteractionEnabled;
            }

            set
            {
                // True after the logging constructor and false after the parameterless one, so
                // assigning true raises a notification only in the second case.
                if (this._isInteractionEnabled != value)
                {
                    this._isInteractionEnabled = value;
                    this.RaisePropertyChanged("IsInteractionEnabled");
                }
            }
        }

        /// <summary>
        /// Triggered on start acquisition.
        /// </summary>
        [ComVisible(false)]
        public void TriggerAcquisition()
        {
            // Nothing happens when no handler is subscribed. The check runs on the calling thread.
            if (this.StartAcquisition != null)
            {
                try
                {
                    // Handing the event to the thread pool lets TriggerAcquisition return before
                    // the subscriber runs, so a slow or blocking subscriber cannot hold the
                    // caller's thread. It also means work items from several Trigger calls may run
                    // concurrently and in no set order.
                    ThreadPool.QueueUserWorkItem(obj =>
                        {
                            try
                            {
                                // Reads the event field again when the work item runs, on a pool
                                // thread rather than the thread that called TriggerAcquisition.
                                this.StartAcquisition();
                            }
                            catch (System.Exception ex)
                            {
                                // An exception from a subscriber would otherwise go unhandled on a
                                // pool thread, which ends the process in .NET. Here it is passed
                                // to OnComClientException instead.
                                this.OnComClientException(ex);
                            }
                        });
                }
                catch (System.Exception ex)
                {
                    // Catches failures of the queuing step itself, such as an exception from
                    // QueueUserWorkItem, which happen on the calling thread.
                    this.OnComClientException(ex);
                }
            }
        }

        /// <summary>
        /// Triggered on save data.
        /// </summary>
        [ComVisible(false)]
        public void TriggerSaveData()
        {
            // Same pattern as TriggerAcquisition: subscriber check, thread-pool hand-off, and
            // exceptions from either the subscriber or the queuing routed to OnComClientException.
            if (this.SaveData != null)
            {
                try
                {
                    ThreadPool.QueueUserWorkItem(obj =>
                    {
                        try
                        {
                            this.SaveData();
                        }
                        catch (System.Exception ex)
                        {
                            this.OnComClientException(ex);
                        }
                    });
                }
                catch (System.Exception ex)
                {
                    this.OnComClientException(ex);
                }
            }
        }

        /// <summary>
        /// Triggered on cancel.
        /// </summary>
        [ComVisible(false)]
        public void TriggerCancel()
        {
            if (this.Cancel != null)
            {
                try
                {
                    ThreadPool.QueueUserWorkItem(obj =>
                    {
                        try
                        {
                            // _state is read when the work item runs, not when TriggerCancel is
                            // called, so subscribers receive any State change made in between. For
                            // example, if State is 2 at the call and 0 by the time the pool thread
                            // runs, the handler gets 0.
                            this.Cancel(this._state);
                        }
                        catch (System.Exception ex)
                        {
                            this.OnComClientException(ex);
                        }
                    });
                }
                catch (System.Exception ex)
                {
                    this.OnComClientException(ex);
                }
            }
        }

        /// <summary>
        /// Triggered on set active.
        /// </summary>
        [ComVisible(false)]
        public void TriggerSetActive()
        {
            // Same pattern again. SetActive carries no arguments, so nothing here depends on when
            // the work item runs.
            if (this.SetActive != null)
            {
                try
                {
                    ThreadPool.QueueUserWorkItem(obj =>
                    {
                        try
                        {
                            this.SetActive();
                        }
                        catch (System.Exception ex)
                        {
                            this.OnComClientException(ex);
                        }
                    });
                }
                catch (System.Exception ex)
                {
                    this.OnComClientException(ex);
                }
            }
        }
    }
}
