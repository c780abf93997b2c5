/*
 * Wraps a connection object for calibration backup and restore, exposes its properties to the view
 * and passes store, restore and cancel requests on to it. Change notifications from the connection
 * go through OnCOMPropertyChanged, which re-raises them for bindings and, on a state change,
 * updates the tree view entry's image, enabled and visible flags. Activate adds the view to the
 * region once and sets the model active, so design area text is pushed to DesignAreaManager only
 * between Activate and Cancel. Exit unregisters the connection.
 */
namespace CommonDevice.Business.SharedViews
{
    using EVTELIO.Business.Common;
    using EVTELIO.Business.Common.Contracts;
    using EVTELIO.Instrumentation.Logging.Contracts;
    using EVTELIO.Instrumentation.MessageBoxService.Contracts;
    using Contracts;
    using Microsoft.Practices.Composite.Events;
    using Microsoft.Practices.Composite.Regions;
    using Unity;
    using Presentation.SharedViews.Contracts;
    using System.ComponentModel;

    internal class CalibrationBackupModel : ModelBase, ICalibrationBackupModel
    {
        private readonly COM.CalibrationBackup _comConnection;
        private readonly IEventAggregator _eventAggregator;
        private readonly IMessageBoxService _messageBoxservice;
        private ServiceModule _module;
        private bool _isActive;
        private readonly ICalibrationBackupView _view;

        public CalibrationBackupModel(IUnityContainer container, IEventAggregator eventAggregator)
            : base(container)
        {
            _eventAggregator = eventAggregator;
            Logger.Info("Initializing CalibrationBackupDoseModel");
            _messageBoxservice = Container.Resolve<IMessageBoxService>();

            // Registers this instance in the container under its concrete type, so later
            // resolutions of CalibrationBackupModel return this same object.
            Container.RegisterInstance(typeof(CalibrationBackupModel), this);

            Logger.Info("Establishing com-Connection for DoseView");
            _comConnection = new COM.CalibrationBackup(Logger, _messageBoxservice);
            // From here on, every property change of the connection passes through
            // OnCOMPropertyChanged.
            _comConnection.PropertyChanged += OnCOMPropertyChanged;

            _view = Container.Resolve<ICalibrationBackupView>();
        }

        void OnCOMPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // DesignAreaText and State get extra handling; every other property name is re-raised
            // unchanged.
            if (e.PropertyName == "DesignAreaText")
            {
                RaisePropertyChanged("DesignAreaText");
                // While the model is inactive, text changes only raise the notification and are
                // not written to DesignAreaManager.
                if (_isActive)
                    DesignAreaManager.DesignAreaText = DesignAreaText;
            }
            else if (e.PropertyName == "State")
            {
                string imagePath;
                // A state with no entry in StateImages leaves the current image in place.
                if (StateImages.TryGetValue(State, out imagePath))
                    TreeViewEntry.ImagePath = imagePath;
                // "NotAvailable" disables the entry but keeps its visibility, and "Hidden" hides
                // it but keeps IsEnabled. Any other state, including null, enables and shows it.
                if (State == "NotAvailable")
                {
                    TreeViewEntry.IsEnabled = false;
                }
                else if (State == "Hidden")
                {
                    TreeViewEntry.IsVisible = false;
                }
                else
                {
                    TreeViewEntry.IsEnabled = true;
                    TreeViewEntry.IsVisible = true;
                }
                RaisePropertyChanged("State");
            }
            else
                RaisePropertyChanged(e.PropertyName);
        }

        public string DesignAreaText
        {
            get { return _comConnection.DesignAreaText; }
        }
        public ServiceModule Module
        {
            get { return _module; }
            set
            {
                _module = value;
                RaisePropertyChanged("Module");
            }
        }
        public string StoreDirectory
        {
            get
            {
                return _comConnection.StoreDirectory;
            }
            set
            {
                _comConnection.StoreDirectory = value;
            }
        }
        public string RestoreDirectory
        {
            get
            {
                return _comConnection.RestoreDirectory;
            }
            set
            {
                _comConnection.RestoreDirectory = value;
            }
        }
        public bool IsDX11ExchangeChecked
        {
            get
            {
                return _comConnection.IsDX11ExchangeChecked;
            }
            set
            {
                _comConnection.IsDX11ExchangeChecked = value;
            }
        }
        public bool IsDX11ExchangeVisible
        {
            get
            {
                return _comConnection.IsDX11ExchangeVisible;
            }
        }
        public bool IsRestoreEnabled
        {
            get
            {
                return _comConnection.IsRestoreEnabled;
            }
        }
        public bool IsStoreEnabled
        {
            get
            {
                return _comConnection.IsStoreEnabled;
            }
        }
        public bool IsDebug
        {
            get { return _comConnection.IsDebug; }
        }
        /// <summary>
        /// Restore and store only log and call the connection; nothing is returned to the caller.
        /// </summary>
        public void RestoreCalibrationData()
        {
            Logger.Info("Event RestoreCalibrationData fired");
            _comConnection.TriggerRestoreCalibrationData();
        }

        public void StoreCalibrationData()
        {
            Logger.Info("Event StoreCalibrationData fired");
            _comConnection.TriggerStoreCalibrationData();
        }
        public string StatusText
        {
            get { return _comConnection.StatusText; }
        }
        public override void Activate(IRegion region, int id)
        {
            const string viewName = "CalibrationBackupView";
            // The view is added under a fixed name only on the first call. Later calls just
            // activate it again, so it is never added twice.
            if (region.GetView(viewName) == null)
            {
                region.Add(_view, viewName);
            }
            region.Activate(_view);
            _isActive = true;
            // The current text and image are copied at activation, because later text changes are
            // forwarded only while _isActive is set.
            DesignAreaManager.DesignAreaText = DesignAreaText;
            DesignAreaManager.DesignAreaImagePath = DesignAreaImagePath;
        }
        public override void Cancel()
        {
            Logger.Info("Event Cancel fired");
            _comConnection.TriggerCancel();
            // Clearing the flag stops OnCOMPropertyChanged from writing design area text after a
            // cancel.
            _isActive = false;
        }
        public override void Exit()
        {
            _comConnection.UnregisterComObject();
        }

        public override string State
        {
            get
            {
                string state;
                // The result of TryGetValue is not checked, so an unmapped connection state gives
                // null. OnCOMPropertyChanged then treats it as an ordinary state and shows and
                // enables the entry.
                StateComIds.TryGetValue(_comConnection.State, out state);
                return state;
            }
        }
        protected override string TreeViewEntryText
        {
            // The tree view label comes from the localization database, not from the connection.
            get { return Localization.LangDB.CalibrationText; }
        }
    }
}
