/*
 * Backs an automatic-update screen that a COM client drives. The client pushes state, texts,
 * progress values and ranges through the setters, and fills a version tree by calling AddVersion
 * and then AddComponent with that version's text. The tree changes run synchronously on
 * Dispatcher, which must be assigned before they are called. In the other direction, the Trigger
 * methods raise the COM events on thread-pool threads, and TriggerStartSWUpdate sends the text of
 * the version at SelectedVersionIndex; exceptions from event handlers go to OnComClientException.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Threading;
using System.Windows;
using EVTELIO.Business.Common;
using EVTELIO.Instrumentation.Logging.Contracts;
using EVTELIO.Instrumentation.MessageBoxService.Contracts;
using JALNOTRA.Business.SWUpdate.Contracts;


namespace JALNOTRA.Business.SWUpdate.COM
{
    /// <summary>
    /// Implementation of the COM interface with the same name
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(ISWUpdateAutomaticUpdateEvents))]
    [Guid("AA25E472-34BC-468C-A027-BC82E4410B39")]
    [ComVisible(true)]
    public class SWUpdateAutomaticUpdate : ComConnectionBase, ISWUpdateAutomaticUpdate
    {

        #region constructor

        /// <summary>
        /// Seeds both progress ranges to 0–100, matching the 0.0–100.0 progress values, and starts
        /// with an empty version list; StatusText and SelectedVersionIndex keep their type
        /// defaults.
        /// </summary>
        public SWUpdateAutomaticUpdate( ILogFacade logger, 
                                        IMessageBoxService messageBoxService
                                       ) :
            base(logger, messageBoxService)
        {
            _designAreaText = "";
            _state = 0;
            _isDebug = false;
            _totalProgressMinValue = 0;
            _totalProgressMaxValue = 100;
            _componentProgressMinValue = 0;
            _componentProgressMaxValue = 100;
            _progressTotal = 0;
            _progressComponent = 0;
            _versions = new ObservableCollection<SWUpdateVersionExt>();
        }

        /// <summary>
        /// COM activation needs a public parameterless constructor; this one passes no logger or
        /// message box service to the base and assigns no fields.
        /// </summary>
        public SWUpdateAutomaticUpdate()
            : base()
        {
        }

        #endregion


        #region Events

        /// <summary>
        /// ShowLogfile event
        /// </summary>
        [ComVisible(false)]
        public delegate void MyEventTarget();
        /// <summary>
        /// COM clients receive this through the source interface, which .NET matches to these
        /// events by name, so ShowLogfile and GetAutomaticUpdateData must keep the names of the
        /// methods in ISWUpdateAutomaticUpdateEvents.
        /// </summary>
        public event MyEventTarget ShowLogfile;

        /// <summary>
        /// initialize automatic update data
        /// </summary>
        public event MyEventTarget GetAutomaticUpdateData;

        /// <summary>
        /// start sw update
        /// </summary>
        [ComVisible(false)]
        public delegate void MyStartSWUpdateEventTarget(string version);
        /// <summary>
        /// Same name match as above; the handler receives a version text taken from Versions.
        /// </summary>
        public event MyStartSWUpdateEventTarget StartSWUpdate;

        #endregion


        #region properties


        // state
        private int _state;
        /// <summary>
        /// Setting an equal value raises no notification. The COM interface exposes only the
        /// setter, so the getter serves .NET callers only.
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

        // detail text
        private string _designAreaText;
        /// <summary>
        /// Same equality check as State; strings compare by value, so assigning an equal string
        /// raises nothing.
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

        // status text
        private string _statusText;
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

        /// <summary>
        /// property is debug gets or sets whether debugging mode is activated
        /// </summary>
        private bool _isDebug;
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
        /// progress with values between [0.0 100.0]
        /// </summary>
        private double _progressTotal;
        /// <summary>
        /// Not clamped to the range set by SetTotalProgressbarRange; any double is stored as given.
        /// </summary>
        public double ProgressTotal
        {
            get { return _progressTotal; }
            set
            {
                if (_progressTotal != value)
                {
                    _progressTotal = value;
                    RaisePropertyChanged("ProgressTotal");
                }
            }
        }


        /// <summary>
        /// progress with values between [0.0 100.0]
        /// </summary>
        private double _progressComponent;
        public double ProgressComponent
        {
            get { return _progressComponent; }
            set
            {
                if (_progressComponent != value)
                {
                    _progressComponent = value;
                    RaisePropertyChanged("ProgressComponent");
                }
            }
        }

        /// <summary>
        /// set total progressbar range
        /// </summary>
        public int SetTotalProgressbarRange(double min, double max)
        {
            // Max is set before min and neither is checked against the other, so min 50 with max
            // 10 stores an inverted range. Each assignment raises its own notification, and the
            // method always returns 1. These setters run on the caller's thread, unlike the tree
            // methods.
            TotalProgressMaxValue = max;
            TotalProgressMinValue = min;
            return 1;
        }

        /// <summary>
        /// set component progressbar range
        /// </summary>
        public int SetComponentProgressbarRange(double min, double max)
        {
            // Same as SetTotalProgressbarRange, for the component bar.
            ComponentProgressMaxValue = max;
            ComponentProgressMinValue = min;
            return 1;
        }


        /// <summary>
        /// AddVersion
        /// </summary>
        public int AddVersion(string version)
        {
            // Dispatcher.Invoke with a delegate and an argument returns the delegate's result as
            // an object, hence the cast. The COM caller blocks until the Dispatcher thread has
            // added the version, and a null Dispatcher throws here.
            return (int) Dispatcher.Invoke(DispatcherPriority.Normal, new Func<string, int>(AddVersionDispatcher), version);
        }


        /// <summary>
        /// AddComponent
        /// </summary>
        public int AddComponent(string text, string version, int state, string actualVersion, string dueVersion)
        {
            int ret = 0;
            // The lambda captures ret. Because Invoke is synchronous, ret holds
            // AddComponentDispatcher's result (1 if the version was found, 0 if not) by the time
            // it is returned.
            Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() => { ret = AddComponentDispatcher(text, version, state, actualVersion, dueVersion); }));
            return ret;
        }


        /// <summary>
        /// ClearTreeViewEntries
        /// </summary>
        public int ClearTreeViewEntries()
        {
            // Like AddVersion, the collection change is marshalled onto Dispatcher synchronously.
            Dispatcher.Invoke(DispatcherPriority.Normal, new Action(ClearVersions));
            // Always 1; clearing has no failure result.
            return 1;
        }


        /// <summary>
        /// Versions
        /// </summary>
        private ObservableCollection<SWUpdateVersionExt> _versions;
        /// <summary>
        /// Get-only: the same collection instance stays in place, and ClearVersions empties it
        /// rather than replacing it.
        /// </summary>
        public ObservableCollection<SWUpdateVersionExt> Versions
        {
            get { return _versions; }
        }

        /// <summary>
        /// SelectedVersionIndex
        /// </summary>
        private int _selectedVersionIndex;
        /// <summary>
        /// There is no equality check, so every set raises a notification. TriggerStartSWUpdate
        /// reads this index when its work item runs, not when it is triggered.
        /// </summary>
        public int SelectedVersionIndex
        {
            get { return _selectedVersionIndex; }
            set
            {
                _selectedVersionIndex = value;
                RaisePropertyChanged("SelectedVersionIndex");
            }
        }

        /// <summary>
        /// ComponentProgressMinValue
        /// </summary>
        private double _componentProgressMinValue;
        /// <summary>
        /// Like the other three range properties, this raises a notification on every set, even
        /// when the value is unchanged.
        /// </summary>
        public double ComponentProgressMinValue
        {
            get { return _componentProgressMinValue; }
            set 
            { 
                _componentProgressMinValue = value;
                RaisePropertyChanged("ComponentProgressMinValue");
            }
        }

        /// <summary>
        /// ComponentProgressMaxValue
        /// </summary>
        private double _componentProgressMaxValue;
        public double ComponentProgressMaxValue
        {
            get { return _componentProgressMaxValue; }
            set 
            { 
                _componentProgressMaxValue = value;
                RaisePropertyChanged("ComponentProgressMaxValue");
            }
        }

        /// <summary>
        /// TotalProgressMinValue
        /// </summary>
        private double _totalProgressMinValue;
        public double TotalProgressMinValue
        {
            get { return _totalProgressMinValue; }
            set
            {
                _totalProgressMinValue = value;
                RaisePropertyChanged("TotalProgressMinValue");
            }
        }

        /// <summary>
        /// TotalProgressMaxValue
        /// </summary>
        private double _totalProgressMaxValue;
        public double TotalProgressMaxValue
        {
            get { return _totalProgressMaxValue; }
            set 
            { 
                _totalProgressMaxValue = value;
                RaisePropertyChanged("TotalProgressMaxValue");
            }
        }

        #endregion


        #region dispatcher

        /// <summary>
        /// The thread on which Versions is changed. It must be assigned before AddVersion,
        /// AddComponent or ClearTreeViewEntries is called, since those invoke it directly.
        /// </summary>
        public Dispatcher Dispatcher { get; set; }


        // dispatcher call
        [ComVisible(false)]
        private int AddVersionDispatcher(string version)
        {
            // Each version starts with its own empty Components list so AddComponentDispatcher can
            // add to it. No check is made for an existing version with the same text, so
            // duplicates are allowed.
            var v = new SWUpdateVersionExt();
            v.Components = new ObservableCollection<SWUpdateComponentBase>();
            v.Text = version;
            _versions.Add(v);
            // Raised in addition to the collection's own change notification, for listeners on the
            // property itself.
            RaisePropertyChanged("Versions");
            return 1;
        }


        // dispatcher call
        [ComVisible(false)]
        private int AddComponentDispatcher(string text, string version, int state, string actualVersion, string dueVersion)
        {
            // Linear search by exact, case-sensitive text, where the first matching version gets
            // the component. Example: with versions "1.0" and "2.0", the version "2.0" adds to the
            // second and returns 1, while "3.0" adds nothing and returns 0.
            foreach (var v in _versions)
            {
                if (v.Text == version)
                {
                    var c = new SWUpdateComponentBase();
                    c.Text = text;
                    c.State = state;
                    c.CurrentVersion = actualVersion;
                    c.DueVersion = dueVersion;
                    v.Components.Add(c);
                    return 1;
                }
            }
            return 0;
        }
        #endregion


        #region event triggers

        /// <summary>
        /// On show logfile
        /// </summary>
        [ComVisible(false)]
        public void TriggerShowLogfile()
        {
            // Does nothing when no handler is attached. Otherwise the call is queued on the thread
            // pool, so the trigger returns without waiting for the COM client. Exceptions from the
            // handler are caught inside the work item; the outer catch covers only queueing
            // failures.
            if (ShowLogfile != null)
            {
                try
                {
                    ThreadPool.QueueUserWorkItem(obj =>
                    {
                        try
                        {
                            ShowLogfile();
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


        /// <summary>
        /// On get automatic update data
        /// </summary>
        [ComVisible(false)]
        public void TriggerGetAutomaticUpdateData()
        {
            // Same pattern as TriggerShowLogfile.
            if (GetAutomaticUpdateData != null)
            {
                try
                {
                    ThreadPool.QueueUserWorkItem(obj =>
                    {
                        try
                        {
                            GetAutomaticUpdateData();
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


        /// <summary>
        /// On start sw update
        /// </summary>
        [ComVisible(false)]
        public void TriggerStartSWUpdate()
        {
            if (StartSWUpdate != null)
            {
                try
                {
                    ThreadPool.QueueUserWorkItem(obj =>
                    {
                        try
                        {
                            // The index is read on the pool thread. With Versions "1.0", "2.0" and
                            // SelectedVersionIndex 1, the handler gets "2.0"; an index outside
                            // Versions throws ArgumentOutOfRangeException, which goes to
                            // OnComClientException.
                            StartSWUpdate(Versions[SelectedVersionIndex].Text);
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


        #region operations

        /// <summary>
        /// clear
        /// </summary>
        [ComVisible(false)]
        public void ClearVersions()
        {
            // Runs on the calling thread; ClearTreeViewEntries is the path that runs it on
            // Dispatcher. Listeners get the collection's reset notification but, unlike with
            // AddVersionDispatcher, no Versions property notification.
            Versions.Clear();
        }
        #endregion
   }
}
