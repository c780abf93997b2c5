/*
 * Presents the calibration store and restore screen by passing each bindable property straight
 * through to the ICalibrationBackupModel. None of the setters raise PropertyChanged themselves.
 * The view refreshes only when the model raises its own PropertyChanged, which
 * OnModelPropertyChanged relays under the same property name. The store and restore commands are
 * created on first access and call the model's StoreCalibrationData and RestoreCalibrationData.
 * The constructor also hooks the view model's continue and exit commands into the application-wide
 * global commands, and feeds the model's status text to ParseStatusText both at startup and on
 * every later change.
 */
using System.ComponentModel;
using EVTELIO.Business.Common;
using EVTELIO.Business.Common.Contracts;
using EVTELIO.Presentation.Common;
using EVTELIO.Presentation.Common.Contracts;
using CommonDevice.Business.SharedViews.Contracts;
using CommonDevice.Presentation.SharedViews.Contracts;
using Microsoft.Practices.Composite.Presentation.Commands;
using CommonServiceLocator;
using CommonDevice.Localization;

namespace CommonDevice.Presentation.SharedViews
{
    /// <summary>
    /// The view model for the calibration backup/restore screen
    /// </summary>
    internal class CalibrationBackupViewModel : ServiceViewModelBase, ICalibrationBackupViewModel
    {
        #region fields

        /// <summary>
        /// Owns all of the screen's state; this class only forwards to it and listens to it.
        /// </summary>
        private readonly ICalibrationBackupModel _model;

        /// <summary>
        /// Created on first use by StoreCalibrationDataCommand and RestoreCalibrationDataCommand,
        /// which the view's Store and Restore buttons bind to.
        /// </summary>
        private DelegateCommand<object> _storeCalibrationDataCommand;
        private DelegateCommand<object> _restoreCalibrationDataCommand;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="CalibrationBackupViewModel"/> class.
        /// </summary>
        /// <param name="model">A model compliant with the ICalibrationBackupModel interface.</param>
        /// <param name="serviceLocator">The servicelocator instance.</param>
        public CalibrationBackupViewModel(ICalibrationBackupModel model, IServiceLocator serviceLocator)
            : base((IServiceModule)model.Module, serviceLocator)
        {

            _model = model;
            // Subscribing before the first ParseStatusText call means later status, directory and
            // enablement changes in the model reach the view.
            _model.PropertyChanged += OnModelPropertyChanged;

            IGlobalCommands globalCommands = serviceLocator.GetInstance<IGlobalCommands>();
            // RegisterCommand adds this view model's commands to the shared composite commands, so
            // invoking the global continue or exit also invokes these.
            globalCommands.ContinueCommand.RegisterCommand(ContinueCommand);
            globalCommands.ExitCommand.RegisterCommand(ExitCommand);

            // Shows the status the model already holds, since no StatusText change event fires for
            // the initial value.
            ParseStatusText(_model.StatusText);
        }

        /// <summary>
        /// The setter writes only to the model; the bound view sees the new value once the model
        /// raises "StoreDirectory" and OnModelPropertyChanged relays it.
        /// </summary>
        public string StoreDirectory
        {
            get
            {
                return _model.StoreDirectory;
            }

            set
            {
                _model.StoreDirectory = value;
            }
        }

        public string RestoreDirectory
        {
            get
            {
                return _model.RestoreDirectory;
            }

            set
            {
                _model.RestoreDirectory = value;
            }
        }

        /// <summary>
        /// Read-only here; it changes only when the model raises "IsStoreEnabled".
        /// </summary>
        public bool IsStoreEnabled
        {
            get
            {
                return _model.IsStoreEnabled;
            }
        }

        public bool IsRestoreEnabled
        {
            get
            {
                return _model.IsRestoreEnabled;
            }
        }

        /// <summary>
        /// The checkbox state lives in the model; a set is reflected back to the view only through
        /// the model's "IsDX11ExchangeChecked" notification.
        /// </summary>
        public bool IsDX11ExchangeChecked
        {
            get
            {
                return _model.IsDX11ExchangeChecked;
            }

            set
            {
                _model.IsDX11ExchangeChecked = value;
            }
        }

        public bool IsDX11ExchangeVisible
        {
            get
            {
                return _model.IsDX11ExchangeVisible;
            }
        }

        public DelegateCommand<object> StoreCalibrationDataCommand
        {
            // Created once and reused, so every binding shares one command instance. Its
            // can-execute callback returns true, so the command itself never disables the button.
            get { return _storeCalibrationDataCommand ?? (_storeCalibrationDataCommand = new DelegateCommand<object>(OnStoreCalibrationDataExecute, OnStoreCalibrationDataCanExecute)); }
        }

        public DelegateCommand<object> RestoreCalibrationDataCommand
        {
            get { return _restoreCalibrationDataCommand ?? (_restoreCalibrationDataCommand = new DelegateCommand<object>(OnRestoreCalibrationDataExecute, OnRestoreCalibrationDataCanExecute)); }
        }

        public string DX11Exchange
        {
            get
            {
                // Fills the localized exchange text's format placeholder with "DX11" on every
                // read, so the label follows the current language resource.
                return string.Format(LangDB.ExchangeText, "DX11");
            }
        }

        #region event handling

        /// <summary>
        /// Reaction on property changes of the model.
        /// </summary>
        /// <param name="sender">The object where the propertychanged event event occurs.</param>
        /// <param name="e">The event args.</param>
        private void OnModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Property names are matched as literal strings, so renaming a model property without
            // updating these checks silently stops the view from refreshing.
            if (e.PropertyName == "StatusText")
            {
                this.ParseStatusText(_model.StatusText);
            }

            if (e.PropertyName == "Module")
            {
                // Copies the model's module into the base class; no change notification is raised
                // here for it.
                Module = _model.Module;
            }
            if (e.PropertyName == "StoreDirectory")
            {
                RaisePropertyChanged("StoreDirectory");
            }

            if (e.PropertyName == "RestoreDirectory")
            {
                RaisePropertyChanged("RestoreDirectory");
            }

            if (e.PropertyName == "IsDX11ExchangeChecked")
            {
                RaisePropertyChanged("IsDX11ExchangeChecked");
            }

            if (e.PropertyName == "IsDX11ExchangeVisible")
            {
                RaisePropertyChanged("IsDX11ExchangeVisible");
            }

            if (e.PropertyName == "IsRestoreEnabled")
            {
                RaisePropertyChanged("IsRestoreEnabled");
            }

            if (e.PropertyName == "IsStoreEnabled")
            {
                RaisePropertyChanged("IsStoreEnabled");
            }
        }

        private void StoreCalibrationData()
        {
            _model.StoreCalibrationData();
        }

        /// <summary>
        /// Always true, so store is never blocked at the command level.
        /// </summary>
        private bool CanStoreCalibrationData()
        {
            return true;
        }

        private void RestoreCalibrationData()
        {
            _model.RestoreCalibrationData();
        }

        /// <summary>
        /// Always true, as for store.
        /// </summary>
        private bool CanRestoreCalibrationData()
        {
            return true;
        }

        /// <summary>
        /// The command parameter is ignored; store always uses the model's current StoreDirectory
        /// state.
        /// </summary>
        private void OnStoreCalibrationDataExecute(object parameter)
        {
            StoreCalibrationData();
        }

        private bool OnStoreCalibrationDataCanExecute(object parameter)
        {
            return CanStoreCalibrationData();
        }

        private void OnRestoreCalibrationDataExecute(object parameter)
        {
            RestoreCalibrationData();
        }

        private bool OnRestoreCalibrationDataCanExecute(object parameter)
        {
            return CanRestoreCalibrationData();
        }

        #endregion


    }
}
