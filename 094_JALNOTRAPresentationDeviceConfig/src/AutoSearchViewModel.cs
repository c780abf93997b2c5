using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using EVTELIO.Presentation.Common;
using EVTELIO.Presentation.Common.Contracts;
using Microsoft.Practices.Composite.Presentation.Commands;
using CommonServiceLocator;
using JALNOTRA.Business.DeviceConfig.Contracts;
using JALNOTRA.Presentation.DeviceConfig.Contracts;

namespace JALNOTRA.Presentation.DeviceConfig
{
    /// <summary>
    /// Drives the device search; device list, selection and connection check live in the model,
    /// only the control server is held locally.
    /// </summary>
    public class AutoSearchViewModel : ServiceViewModelBase, IAutoSearchViewModel
    {
        #region members

        private readonly IDeviceConfigAutoSearchModel _model;
        private string _selectedScs;

        private DelegateCommand<object> _saveCommand;
        private DelegateCommand<object> _restartCommand;

        #endregion

        public AutoSearchViewModel(IDeviceConfigAutoSearchModel model, IDeviceConfigModule module, IServiceLocator serviceLocator)
            : base(module, serviceLocator)
        {
            _model = model;
            model.PropertyChanged += OnModelPropertyChanged;

            // Any view model notification re-queries CanSave, so the button follows SelectedDevice
            // changes from the model too.
            PropertyChanged += OnPropertyChanged;

            // register view in global commands
            var globalCommands = serviceLocator.GetInstance<IGlobalCommands>();
            // Registering with the global exit command lets the shell's exit also run this view's
            // exit handling.
            globalCommands.ExitCommand.RegisterCommand(ExitCommand);

            // init view model members
            _selectedScs = _model.SelectedScs;

            // parse status to display text with appropriate color
            ParseStatusText(_model.StatusText);
        }

        #region commands

        /// <summary>
        /// gets the save command, which is usually executed by view inputs like button clicks etc
        /// </summary>
        /// <value>the save command.</value>
        public DelegateCommand<object> SaveCommand
        {
            get
            {
                if (_saveCommand == null)
                    _saveCommand = new DelegateCommand<object>(o => Save(), o => CanSave());

                return _saveCommand;
            }
        }

        public DelegateCommand<object> RestartCommand
        {
            get
            {
                if (_restartCommand == null)
                    _restartCommand = new DelegateCommand<object>(o => Restart());

                return _restartCommand;
            }
        }

        #endregion

        #region properties

        public string SelectedScs
        {
            get
            {
                return _selectedScs;
            }
            set
            {
                if (_selectedScs != value)
                {
                    _selectedScs = value;
                    RaisePropertyChanged("SelectedScs");
                }
            }
        }

        public List<string> EvvovikControlServerList
        {
            get
            {
                return _model.EvvovikControlServerList;
            }
        }

        public bool IsDebug
        {
            get
            {
                return _model.IsDebug;
            }
        }

        public ObservableCollection<Device> Devices
        {
            get
            {
                return _model.Devices;
            }
        }

        public int SelectedDevice
        {
            get
            {
                return _model.SelectedDevice;
            }
            // Bound to the list's SelectedIndex; -1 means nothing is selected.
            set
            {
                _model.SelectedDevice = value;
                RaisePropertyChanged("SelectedDevice");
            }
        }

        public bool IsCheckConnection
        {
            get
            {
                return _model.IsCheckConnection;
            }
            set
            {

                // No notification here; the view is updated when the model raises
                // IsCheckConnection and the handler below relays it.
                _model.IsCheckConnection = value;
            }
        }

        #endregion

        #region event handler

        /// <summary>
        /// Called when the model emits the PropertyChanged event. Depending on the name of the changed
        /// property the appropriate view model members will be updated.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.ComponentModel.PropertyChangedEventArgs"/> instance containing the event data.</param>
        private void OnModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsDebug")
            {
                RaisePropertyChanged("IsDebug");
            }

            if (e.PropertyName == "StatusText")
            {
                ParseStatusText(_model.StatusText);
            }

            if (e.PropertyName == "EvvovikControlServerList")
            {
                RaisePropertyChanged("EvvovikControlServerList");
            }

            if (e.PropertyName == "SelectedScs")
            {
                _selectedScs = _model.SelectedScs;
                RaisePropertyChanged(e.PropertyName);
            }

            if (e.PropertyName == "IsCheckConnection")
            {
                RaisePropertyChanged(e.PropertyName);
            }

            if (e.PropertyName == "SelectedDevice")
            {
                // Relaying this notification is what re-enables or disables Save when the model
                // changes the selection.
                RaisePropertyChanged(e.PropertyName);
            }
        }

        /// <summary>
        /// Called when a property of the view model emits the PropertyChanged event.
        /// Updates the command availability.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.ComponentModel.PropertyChangedEventArgs"/> instance containing the event data.</param>
        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // update availability of commands

            SaveCommand.RaiseCanExecuteChanged();
        }

        #endregion

        #region methods

        /// <summary>
        /// Executes the restart command.
        /// </summary>
        private void Restart()
        {
            // The chosen control server is pushed first so the new search runs against it.
            _model.SelectedScs = _selectedScs;
            _model.RestartAutoSearch();
        }

        /// <summary>
        /// Executes the save command.
        /// </summary>
        private void Save()
        {
            // The control server is pushed before saving so the model saves with the one shown.
            _model.SelectedScs = _selectedScs;
            _model.Save();
        }

        /// <summary>
        /// Determines whether the save command can be executed.
        /// </summary>
        /// <returns>
        /// <c>true</c> if this instance can save; otherwise, <c>false</c>.
        /// </returns>
        private bool CanSave()
        {
            // Save needs a selected device; SelectedIndex is -1 when the list has no selection.
            return (SelectedDevice >= 0);
        }

        #endregion
    }
}
