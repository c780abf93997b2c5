/*
 * Exposes a COM-visible view-model for updating a main version. It holds a list of versions, where
 * each version keeps the components it contains with their state, current version and due version,
 * together with progress values and ranges and a selected version index. COM clients add versions
 * first with AddVersion and then attach components to a version by its text with AddComponent;
 * both calls, like ClearTreeViewEntries, run synchronously on the assigned Dispatcher. The Trigger
 * methods are hidden from COM and raise the COM events on a thread-pool thread, passing any
 * exception to OnComClientException. TriggerStartSWUpdate sends the text of the version selected
 * when its worker runs.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Threading;

namespace JALNOTRA.Business.SWUpdate.COM
{
    #region SWUpdateMainVersion
    /// <summary>
    /// SWUpdateMainVersion
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("7EF45F69-2885-4056-AC4A-FF27D8A7C93A")]
    [ComSourceInterfaces(typeof(ISWUpdateMainVersionEvents))]
    [ComVisible(true)]
    public class SWUpdateMainVersion : EVTELIO.Business.Common.ComConnectionBase, ISWUpdateMainVersion
    {
        #region Vars

        private int _state;
        private string _designAreaText;
        private bool _isDebug;
        private string _statusText;
        private int _selectedVersionIndex;
        private double _totalProgressMinValue;
        private double _totalProgressMaxValue;
        private double _componentProgressMinValue;
        private double _componentProgressMaxValue;
        private double _progressTotal;
        private double _progressComponent;
        /// <summary>
        /// Assigned only by the two-argument constructor and null after the parameterless one. Each
        /// entry owns its own Components list, which AddComponentDispatcher fills.
        /// </summary>
        private ObservableCollection<Contracts.SWUpdateVersionExt> _versions;
        #endregion

        #region Events

        /// <summary>
        /// Raised with no arguments through TriggerShowLogfile, on a thread-pool thread.
        /// </summary>
        public event MyEventTarget ShowLogfile;

        [ComVisible(false)]
        public delegate void MyEventTarget();

        /// <summary>
        /// Returns once the handler call is queued, without waiting for the handlers. Exceptions
        /// from the handlers and from queuing go to OnComClientException and never reach the
        /// caller.
        /// </summary>
        [ComVisible(false)]
        public void TriggerShowLogfile()
        {
            if (ShowLogfile != null)
            {
                try
                {
                    ThreadPool.QueueUserWorkItem(delegate(object obj)
                    {
                        try
                        {
                            ShowLogfile();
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

        public event MyEventTarget GetMainVersionData;

        /// <summary>
        /// Uses the same queued pattern as TriggerShowLogfile, raising GetMainVersionData with no
        /// arguments.
        /// </summary>
        [ComVisible(false)]
        public void TriggerGetMainVersionData()
        {
            if (GetMainVersionData != null)
            {
                try
                {
                    ThreadPool.QueueUserWorkItem(delegate(object obj)
                    {
                        try
                        {
                            GetMainVersionData();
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
        
        public event MyStartSWUpdateEventTarget StartSWUpdate;

        /// <summary>
        /// Handlers receive only the text of the selected version, not an index.
        /// </summary>
        [ComVisible(false)]
        public delegate void MyStartSWUpdateEventTarget(string version);

        /// <summary>
        /// Raises StartSWUpdate on a thread-pool thread with the text of the version at
        /// SelectedVersionIndex.
        /// </summary>
        [ComVisible(false)]
        public void TriggerStartSWUpdate()
        {
            if (StartSWUpdate != null)
            {
                try
                {
                    ThreadPool.QueueUserWorkItem(delegate(object obj)
                    {
                        try
                        {
                            // The index is read when the worker runs. Example: with versions "A"
                            // and "B" and SelectedVersionIndex 1, handlers receive "B". An index
                            // of 2 throws ArgumentOutOfRangeException, which is passed to
                            // OnComClientException.
                            StartSWUpdate(Versions[(int)SelectedVersionIndex].Text);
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

        #region Accessors

        public int State
        {
            get
            {
                return _state;
            }
            set
            {
                // A notification is raised only on a real change; the other setters in this region
                // use the same guard.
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

        public double ProgressTotal
        {
            get
            {
                return _progressTotal;
            }
            set
            {
                if (_progressTotal != value)
                {
                    _progressTotal = value;
                    RaisePropertyChanged("ProgressTotal");
                }
            }
        }

        public double ProgressComponent
        {
            get
            {
                return _progressComponent;
            }
            set
            {
                if (_progressComponent != value)
                {
                    _progressComponent = value;
                    RaisePropertyChanged("ProgressComponent");
                }
            }
        }
        #endregion


        /// <summary>
        /// Writes max before min, each with its own notification, and returns 1 without comparing
        /// the two.
        /// </summary>
        public int SetTotalProgressbarRange(double min, double max)
        {
            TotalProgressMaxValue = max;
            TotalProgressMinValue = min;
            return 1;
        }

        /// <summary>
        /// Sets the component range in the same order as the total range and always returns 1.
        /// </summary>
        public int SetComponentProgressbarRange(double min, double max)
        {
            ComponentProgressMaxValue = max;
            ComponentProgressMinValue = min;
            return 1;
        }

        /// <summary>
        /// Runs AddVersionDispatcher on the Dispatcher thread and returns its result, which is
        /// always 1 when no exception occurs.
        /// </summary>
        public int AddVersion(string version)
        {
            return (int)Dispatcher.Invoke(DispatcherPriority.Normal, new Func<string, int>(AddVersionDispatcher), version);
        }

        /// <summary>
        /// Returns 1 when a version with exactly the given text exists and the component was added
        /// under it, otherwise 0.
        /// </summary>
        public int AddComponent(string text, string version, int state, string actualVersion, string dueVersion)
        {
            int ret = 0;
            // This Invoke overload takes an Action, so the result is written to the captured ret.
            // Invoke waits for the action to finish, so ret holds the dispatcher result by the
            // time it is returned.
            Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
            {
                ret = AddComponentDispatcher(text, version, state, actualVersion, dueVersion);
            }));
            return ret;
        }

        /// <summary>
        /// Empties Versions on the Dispatcher thread and returns 1. The components nested under
        /// each version go with it.
        /// </summary>
        public int ClearTreeViewEntries()
        {
            Dispatcher.Invoke(DispatcherPriority.Normal, new Action(ClearVersions));
            return 1;
        }

        public ObservableCollection<Contracts.SWUpdateVersionExt> Versions
        {
            get
            {
                return _versions;
            }
        }

        /// <summary>
        /// Raises a notification on every assignment, even when the value does not change.
        /// </summary>
        public int SelectedVersionIndex
        {
            get
            {
                return _selectedVersionIndex;
            }
            set
            {
                _selectedVersionIndex = value;
                RaisePropertyChanged("SelectedVersionIndex");
            }
        }

        public double ComponentProgressMinValue
        {
            get { return _componentProgressMinValue; }
            set
            {
                _componentProgressMinValue = value;
                RaisePropertyChanged("ComponentProgressMinValue");
            }
        }

        public double ComponentProgressMaxValue
        {
            get { return _componentProgressMaxValue; }
            set
            {
                _componentProgressMaxValue = value;
                RaisePropertyChanged("ComponentProgressMaxValue");
            }
        }

        public double TotalProgressMinValue
        {
            get { return _totalProgressMinValue; }
            set
            {
                _totalProgressMinValue = value;
                RaisePropertyChanged("TotalProgressMinValue");
            }
        }

        public double TotalProgressMaxValue
        {
            get { return _totalProgressMaxValue; }
            set
            {
                _totalProgressMaxValue = value;
                RaisePropertyChanged("TotalProgressMaxValue");
            }
        }

        /// <summary>
        /// Not set in this class. It must be assigned before AddVersion, AddComponent or
        /// ClearTreeViewEntries, which all call Invoke on it.
        /// </summary>
        public Dispatcher Dispatcher { get; set; }
       
        #region Constructors

        /// <summary>
        /// Starts with both progress ranges at 0 to 100, state 0 and an empty version list.
        /// </summary>
        public SWUpdateMainVersion(EVTELIO.Instrumentation.Logging.Contracts.ILogFacade logger, EVTELIO.Instrumentation.MessageBoxService.Contracts.IMessageBoxService messageBoxService)
            : base(logger, messageBoxService)
        {
            _designAreaText = "";
            _state = 0;
            _isDebug = false;
            _totalProgressMinValue = 0.0;
            _totalProgressMaxValue = 100.0;
            _componentProgressMinValue = 0.0;
            _componentProgressMaxValue = 100.0;
            _progressTotal = 0.0;
            _progressComponent = 0.0;
            _versions = new ObservableCollection<Contracts.SWUpdateVersionExt>();
        }

        /// <summary>
        /// Leaves every field at its default: Versions and the strings are null, and both ranges
        /// are 0 to 0.
        /// </summary>
        public SWUpdateMainVersion()
            : base()
        { }
        #endregion

        #region Dispatcher Methods
        [ComVisible(false)]
        private int AddVersionDispatcher(string version)
        {
            var item = new Contracts.SWUpdateVersionExt();
            item.Components = new ObservableCollection<Contracts.SWUpdateComponentBase>();
            item.Text = version;
            // There is no duplicate check, so the same text can be added twice;
            // AddComponentDispatcher then only ever finds the first of them.
            _versions.Add(item);
            RaisePropertyChanged("Versions");
            return 1;
        }

        [ComVisible(false)]
        private int AddComponentDispatcher(string text, string version, int state, string actualVersion, string dueVersion)
        {
            // Matches by exact, case-sensitive text, and the component is added only to the first
            // match. Example: with versions "1.0" and "1.1", version "1.1" adds the component
            // under the second entry and returns 1, while "2.0" adds nothing and returns 0.
            foreach (var aVersion in _versions)
            {
                if (aVersion.Text == version)
                {
                    var item = new Contracts.SWUpdateComponentBase();
                    item.Text = text;
                    item.State = state;
                    item.CurrentVersion = actualVersion;
                    item.DueVersion = dueVersion;
                    aVersion.Components.Add(item);
                    return 1;
                }
            }
            return 0;
        }
        #endregion

        /// <summary>
        /// ClearVersions
        /// </summary>
        [ComVisible(false)]
        public void ClearVersions()
        {
            // Runs on the calling thread; ClearTreeViewEntries is the path that runs it on the
            // Dispatcher.
            Versions.Clear();
        }
    }
    #endregion
}
