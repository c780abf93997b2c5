/*
 * Collects the data for manually adding a device (name, Ethernet address, IP address, subnet mask,
 * standard gateway and selected SCS) in local fields. SaveModelData copies them into the injected
 * model before each Save or focus-loss call, and OnModelPropertyChanged copies model changes back.
 * The view model listens to its own PropertyChanged event, so every notification re-evaluates
 * CanSave. CanSave enables saving only when the required fields are non-empty, and
 * IsCheckConnection decides which fields are required. The flags IsSetDefaultValues and
 * IsCheckConnection are not buffered: their setters call straight into the model.
 */
using System.ComponentModel;
using System.Collections.Generic;

using EVTELIO.Presentation.Common;
using EVTELIO.Presentation.Common.Contracts;
using Microsoft.Practices.Composite.Presentation.Commands;
using CommonServiceLocator;
using JALNOTRA.Business.DeviceConfig.Contracts;
using JALNOTRA.Presentation.DeviceConfig.Contracts;

namespace JALNOTRA.Presentation.DeviceConfig
{
    public class ManualAddViewModel : ServiceViewModelBase, IManualAddViewModel
    {
        #region members

        private readonly IDeviceConfigManualAddModel _model;
        private string _deviceName;
        private string _ethernetAddress;
        private string _ipAddress;
        private string _subnetMask;
        private string _standardGateway;
        private string _selectedScs;
        /// <summary>
        /// Both flags start with fixed values (false and true) in the constructor rather than from
        /// the model; the model hears about them only when their setters run.
        /// </summary>
        private bool _isSetDefaultValues;
        private bool _isCheckConnection;

        private DelegateCommand<object> _saveCommand;

        #endregion

        public ManualAddViewModel(IDeviceConfigManualAddModel model, IDeviceConfigModule module, IServiceLocator serviceLocator)
            : base(module, serviceLocator)
        {
            _model = model;
            _model.PropertyChanged += OnModelPropertyChanged;

            // Ties command availability to every property notification from this object, including
            // the ones relayed from the model.
            PropertyChanged += OnPropertyChanged;

            // register view in global commands
            var globalCommands = serviceLocator.GetInstance<IGlobalCommands>();
            globalCommands.ExitCommand.RegisterCommand(ExitCommand);

            // init view model members
            _deviceName = _model.DeviceName;
            _ethernetAddress = _model.EthernetAddress;
            _ipAddress = _model.IpAddress;
            _subnetMask = _model.SubnetMask;
            _standardGateway = _model.StandardGateway;
            _selectedScs = _model.SelectedScs;
            _isSetDefaultValues = false;
            _isCheckConnection = true;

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
                // OnPropertyChanged also reads this getter, so the first notification may create
                // the command before the view binds to it.
                if (_saveCommand == null)
                    _saveCommand = new DelegateCommand<object>(o => Save(), o => CanSave());

                return _saveCommand;
            }
        }

        #endregion

        #region properties

        public string EthernetAddress
        {
            get
            {
                return _ethernetAddress;
            }
            set
            {
                // Buffered like the other text fields: only a real change updates the field and
                // raises, and that raise re-runs CanSave.
                if (_ethernetAddress != value)
                {
                    _ethernetAddress = value;
                    RaisePropertyChanged("EthernetAddress");
                }
            }
        }

        public string IpAddress
        {
            get
            {
                return _ipAddress;
            }
            set
            {
                if (_ipAddress != value)
                {
                    _ipAddress = value;
                    RaisePropertyChanged("IpAddress");
                }
            }
        }

        public bool IsSetDefaultValues
        {
            get
            {
                return _isSetDefaultValues;
            }
            // No equality check: assigning the same value again still raises and calls
            // SetDefaultValues on the model with it.
            set
            {
                _isSetDefaultValues = value;
                RaisePropertyChanged("IsSetDefaultValues");
                _model.SetDefaultValues(_isSetDefaultValues);
            }
        }

        public bool IsCheckConnection
        {
            get
            {
                return _isCheckConnection;
            }
            set
            {
                // Unlike IsSetDefaultValues, only a real change is passed to the model; flipping
                // this flag changes which fields CanSave requires.
                if (_isCheckConnection != value)
                {
                    _isCheckConnection = value;
                    RaisePropertyChanged("IsCheckConnection");
                    _model.SetCheckConnection(value);
                }
            }
        }

        public string SubnetMask
        {
            get
            {
                return _subnetMask;
            }
            set
            {
                if (_subnetMask != value)
                {
                    _subnetMask = value;
                    RaisePropertyChanged("SubnetMask");
                }
            }
        }

        public string StandardGateway
        {
            get
            {
                return _standardGateway;
            }
            set
            {
                if (_standardGateway != value)
                {
                    _standardGateway = value;
                    RaisePropertyChanged("StandardGateway");
                }
            }
        }

        public string DeviceName
        {
            get
            {
                return _deviceName;
            }
            set
            {
                if (_deviceName != value)
                {
                    _deviceName = value;
                    RaisePropertyChanged("DeviceName");
                }
            }
        }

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

        /// <summary>
        /// Returned straight from the model on each read, with no local copy.
        /// </summary>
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
            // Each buffered field takes the model's value before the view is notified, so a
            // model-side change replaces any unsaved edit in that field.
            switch (e.PropertyName)
            {
                case "IsDebug":
                    RaisePropertyChanged("IsDebug");
                    break;
                case "StatusText":
                    ParseStatusText(_model.StatusText);
                    break;
                case "EvvovikControlServerList":
                    RaisePropertyChanged("EvvovikControlServerList");
                    break;
                case "DeviceName":
                    _deviceName = _model.DeviceName;
                    RaisePropertyChanged("DeviceName");
                    break;
                case "EthernetAddress":
                    _ethernetAddress = _model.EthernetAddress;
                    RaisePropertyChanged("EthernetAddress");
                    break;
                case "IpAddress":
                    _ipAddress = _model.IpAddress;
                    RaisePropertyChanged("IpAddress");
                    break;
                case "SubnetMask":
                    _subnetMask = _model.SubnetMask;
                    RaisePropertyChanged("SubnetMask");
                    break;
                case "StandardGateway":
                    _standardGateway = _model.StandardGateway;
                    RaisePropertyChanged("StandardGateway");
                    break;
                case "SelectedScs":
                    _selectedScs = _model.SelectedScs;
                    RaisePropertyChanged("SelectedScs");
                    break;
                // Unknown names are ignored; returning here has the same effect as break, since
                // nothing follows the switch.
                default:
                    return;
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
        /// Executes the save command.
        /// </summary>
        private void Save()
        {
            // Pushes all six text fields first so the model's Save works with the current edits;
            // the two flags were already sent by their setters.
            SaveModelData();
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
            // Connection check on: only IP address, subnet mask, gateway and SCS are required.
            // Example: those four filled and the name empty gives true.
            if (IsCheckConnection)
            {
                return (IpAddress != null && IpAddress != "" &&
                    SubnetMask != null && SubnetMask != "" &&
                    StandardGateway != null && StandardGateway != "" &&
                    SelectedScs != null && SelectedScs != "");
            }
            else
            {
                // Connection check off: the Ethernet address and device name are required as well.
                // Example: the same four fields filled but the Ethernet address empty gives false,
                // so the save command is disabled.
                return (IpAddress != null && IpAddress != "" &&
                    SubnetMask != null && SubnetMask != "" &&
                    StandardGateway != null && StandardGateway != "" &&
                    SelectedScs != null && SelectedScs != "" &&
                    EthernetAddress != null && EthernetAddress != "" &&
                    DeviceName != null && DeviceName != "");
            }
        }

        public void EthernetAddressLostFocus()
        {
            // Writes all buffered fields before the check, so the model holds current values even
            // when its focus handler is skipped for an empty Ethernet address.
            SaveModelData();
            if (!string.IsNullOrEmpty(_ethernetAddress))
            {
                _model.EthernetAddressLostFocus();
            }
        }

        public void DeviceNameLostFocus()
        {
            SaveModelData();
            // Same pattern, keyed on the device name; an empty name is stored but not handed to
            // the model's focus handler.
            if (!string.IsNullOrEmpty(_deviceName))
            {
                _model.DeviceNameLostFocus();
            }
        }

        public void IpAddressLostFocus()
        {
            SaveModelData();
            // Same pattern, keyed on the IP address.
            if (!string.IsNullOrEmpty(_ipAddress))
            {
                _model.IpAddressLostFocus();
            }
        }

        public void StandardGatewayLostFocus()
        {
            SaveModelData();
            // Same pattern, keyed on the standard gateway.
            if (!string.IsNullOrEmpty(_standardGateway))
            {
                _model.StandardGatewayLostFocus();
            }
        }

        public void SubnetMaskLostFocus()
        {
            SaveModelData();
            // Same pattern, keyed on the subnet mask.
            if (!string.IsNullOrEmpty(_subnetMask))
            {
                _model.SubnetMaskLostFocus();
            }
        }

        /// <summary>
        /// Copies all six text fields into the model in a fixed order; the flags are not included.
        /// If the model raises change events for these, OnModelPropertyChanged writes the model
        /// values back into the fields and re-raises, which re-runs CanSave.
        /// </summary>
        private void SaveModelData()
        {
            _model.DeviceName = _deviceName;
            _model.EthernetAddress = _ethernetAddress;
            _model.IpAddress = _ipAddress;
            _model.StandardGateway = _standardGateway;
            _model.SelectedScs = _selectedScs;
            _model.SubnetMask = _subnetMask;
        }
        #endregion
    }
}
