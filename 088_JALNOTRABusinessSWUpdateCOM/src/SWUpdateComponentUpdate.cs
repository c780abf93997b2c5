/*
 * Exposes a COM-visible view-model for updating single components. It holds a list of components,
 * where each component keeps its versions and a state per version, along with progress values and
 * ranges and two selection indexes, and property setters raise change notifications. COM clients
 * fill the list through AddComponent, AddVersion and ClearTreeViewEntries, which run synchronously
 * on the assigned Dispatcher; AddComponent returns the index that AddVersion later needs. The
 * Trigger methods are hidden from COM and raise the COM events on a thread-pool thread, passing
 * any exception to OnComClientException. TriggerStartSWUpdate reads the selection indexes when its
 * worker runs, so at that moment they must point at existing entries.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Threading;

namespace JALNOTRA.Business.SWUpdate.COM
{
    #region SWUpdateComponentUpdate

    /// <summary>
    /// SWUpdateComponentUpdate
    /// </summary>
    [ComVisible(true)]
    [ComSourceInterfaces(typeof(ISWUpdateComponentUpdateEvents))]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("8E1F062A-7460-4161-812B-01ADF40DA3A9")]
    public class SWUpdateComponentUpdate : EVTELIO.Business.Common.ComConnectionBase, ISWUpdateComponentUpdate
    {
        #region Vars

        private int _state;
        private string _designAreaText;
        private bool _isDebug;
        private string _statusText;
        private int _selectedVersionIndex;
        private int _selectedComponentIndex;
        private double _totalProgressMinValue;
        private double _totalProgressMaxValue;
        private double _componentProgressMinValue;
        private double _componentProgressMaxValue;
        private double _progressTotal;
        private double _progressComponent;
        /// <summary>
        /// Assigned only by the two-argument constructor; the parameterless constructor leaves it
        /// null. Entries are added and cleared through the Dispatcher-marshalled methods below, and
        /// each entry owns its own Versions list and States dictionary.
        /// </summary>
        private ObservableCollection<Contracts.SWUpdateComponentExt> _components;

        #endregion

        #region Events

        /// <summary>
        /// Raised with no arguments through TriggerShowLogfile; handlers run on a thread-pool
        /// thread, not on the caller's thread.
        /// </summary>
        public event MyEventTarget ShowLogfile;

        [ComVisible(false)]
        public delegate void MyEventTarget();

        /// <summary>
        /// Returns as soon as the handler call is queued, so the caller cannot rely on the handlers
        /// having finished. Exceptions thrown by the handlers inside the worker, and by the queuing
        /// itself, are both passed to OnComClientException and never reach the caller.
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

        public event MyEventTarget GetComponentUpdateData;

        /// <summary>
        /// Uses the same queued pattern as TriggerShowLogfile, raising GetComponentUpdateData with
        /// no arguments.
        /// </summary>
        [ComVisible(false)]

        public void TriggerGetComponentUpdateData()
        {
            if (GetComponentUpdateData != null)
            {
                try
                {
                    ThreadPool.QueueUserWorkItem(delegate(object obj)
                      {
                          try
                          {
                              GetComponentUpdateData();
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
        /// componentIndex receives SelectedComponentIndex widened from int to long, so it is the
        /// same index AddComponent returned for that component.
        /// </summary>
        [ComVisible(false)]
        public delegate void MyStartSWUpdateEventTarget(string version, string componentName, long componentIndex);

        /// <summary>
        /// Looks up the selected component and version by index and raises StartSWUpdate with the
        /// version text, the component text and the component index, all from a thread-pool thread.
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
                              // The indexes are read when the worker runs, not when the trigger is
                              // called. Example: with SelectedComponentIndex 1 and
                              // SelectedVersionIndex 0, the handlers get
                              // Components[1].Versions[0].Text, Components[1].Text and 1. An index
                              // outside either list throws ArgumentOutOfRangeException, which the
                              // catch below passes on.
                              StartSWUpdate(Components[(int)SelectedComponentIndex].Versions[(int)SelectedVersionIndex].Text, Components[(int)SelectedComponentIndex].Text,
                                  SelectedComponentIndex);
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
                // A notification is raised only when the value actually changes; the setters down
                // to ProgressComponent use the same guard.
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

        /// <summary>
        /// Writes max before min, and each assignment raises its own notification. Returns 1
        /// whatever values are passed, and nothing checks that min is below max.
        /// </summary>
        public int SetTotalProgressbarRange(double min, double max)
        {
            TotalProgressMaxValue = max;
            TotalProgressMinValue = min;
            return 1;
        }

        public int SetComponentProgressbarRange(double min, double max)
        {
            ComponentProgressMaxValue = max;
            ComponentProgressMinValue = min;
            return 1;
        }

        /// <summary>
        /// Runs AddVersionDispatcher on the Dispatcher thread and blocks until it returns. The
        /// result is 1 when the version was added, or 0 when componentIndex is not below the
        /// component count.
        /// </summary>
        public int AddVersion(string version, int componentIndex, int state)
        {
            return (int)Dispatcher.Invoke(DispatcherPriority.Normal, new Func<string, int, int, int>(AddVersionDispatcher), version, componentIndex, state);
        }

        /// <summary>
        /// Blocks until AddComponentDispatcher has run on the Dispatcher thread, then returns the
        /// new component's position in Components, which is the componentIndex AddVersion expects.
        /// </summary>
        public int AddComponent(string componentName, string actualVersion)
        {
            return (int)Dispatcher.Invoke(DispatcherPriority.Normal, new Func<string, string, int>(AddComponentDispatcher), componentName, actualVersion);
        }

        /// <summary>
        /// Empties Components on the Dispatcher thread and returns 1. Indexes returned earlier by
        /// AddComponent no longer refer to any entry.
        /// </summary>
        public int ClearTreeViewEntries()
        {
            Dispatcher.Invoke(DispatcherPriority.Normal, new Action(ClearComponents));
            return 1;
        }

        public ObservableCollection<Contracts.SWUpdateComponentExt> Components
        {
            get
            {
                return _components;
            }
        }

        /// <summary>
        /// Unlike the properties above, this setter and the following ones raise a notification on
        /// every assignment, even when the value does not change. The index is taken into the
        /// Versions of the selected component, as TriggerStartSWUpdate uses it.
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

        public int SelectedComponentIndex
        {
            get
            {
                return _selectedComponentIndex;
            }
            set
            {
                _selectedComponentIndex = value;
                RaisePropertyChanged("SelectedComponentIndex");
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
        /// Nothing in this class sets it. It must be assigned before AddVersion, AddComponent or
        /// ClearTreeViewEntries is called, because each of them calls Invoke on it.
        /// </summary>
        public Dispatcher Dispatcher { get; set; }
        #endregion

        #region Constructors

        /// <summary>
        /// Starts with both progress ranges at 0 to 100, empty design text, state 0 and an empty
        /// component list.
        /// </summary>
        public SWUpdateComponentUpdate(EVTELIO.Instrumentation.Logging.Contracts.ILogFacade logger, EVTELIO.Instrumentation.MessageBoxService.Contracts.IMessageBoxService messageBoxService)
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
            _components = new ObservableCollection<Contracts.SWUpdateComponentExt>();
        }

        /// <summary>
        /// Leaves every field at its default: Components, DesignAreaText and StatusText are null,
        /// and both progress ranges are 0 to 0.
        /// </summary>
        public SWUpdateComponentUpdate()
            : base()
        {
        }
        #endregion

        #region Dispatcher Methods
        [ComVisible(false)]
        private int AddVersionDispatcher(string version, int componentIndex, int state)
        {
            // Only the upper bound is checked. With two components, index 2 returns 0, while a
            // negative index reaches the indexer below and throws.
            if (_components.Count <= componentIndex)
            {
                return 0;
            }
            var component = _components[componentIndex];
            var item = new Contracts.SWUpdateVersionBase();
            item.Text = version;
            // The version is appended to Versions before it goes into States. If this component
            // already has a version with the same text, Dictionary.Add throws after the list entry
            // has been added.
            component.Versions.Add(item);
            component.States.Add(version, state);
            RaisePropertyChanged("Versions");
            return 1;
        }

        [ComVisible(false)]
        private int AddComponentDispatcher(string componentName, string actualVersion)
        {
            // Each component gets its own empty Versions list and States dictionary, so
            // AddVersionDispatcher can add to them without null checks.
            var item = new Contracts.SWUpdateComponentExt();
            item.Versions = new ObservableCollection<Contracts.SWUpdateVersionBase>();
            item.States = new Dictionary<string, int>();
            item.Text = componentName;
            item.CurrentVersion = actualVersion;
            _components.Add(item);
            RaisePropertyChanged("Components");
            // Returns the position of the new entry. On an empty list the first call returns 0 and
            // the second returns 1.
            return _components.Count - 1;
        }
        #endregion


        /// <summary>
        /// ClearComponents
        /// </summary>
        [ComVisible(false)]
        public void ClearComponents()
        {
            // Runs on whichever thread calls it; ClearTreeViewEntries is the path that runs it on
            // the Dispatcher.
            Components.Clear();
        }

    }

    #endregion
}
