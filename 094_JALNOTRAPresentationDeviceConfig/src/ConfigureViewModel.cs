/*
 * Holds the editable network settings of one device (IP address, subnet mask, standard gateway and
 * selected SCS) as local copies of the injected model's values. Edits stay in the view model until
 * SaveModelData copies all four fields into the model. That happens before every Save and before
 * each focus-loss call passed on from the view. In the other direction, OnModelPropertyChanged
 * copies changed model values into the local fields and re-raises the notification for the view.
 * Device name, Ethernet address, server list and debug flag have no local copy and are read
 * straight from the model.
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
    public class ConfigureViewModel : ServiceViewModelBase, IConfigureViewModel
    {
        #region members

        private readonly IDeviceConfigConfigureModel _model;
        /// <summary>
        /// Local edit buffers: the bound setters change only these, so the model sees typed values
        /// only after SaveModelData runs.
        /// </summary>
        private string _ipAddress;
        private string _subnetMask;
        private string _standardGateway;
        private string _selectedScs;

        private DelegateCommand<object> _saveCommand;

        #endregion

        public ConfigureViewModel(IDeviceConfigConfigureModel model, IDeviceConfigModule module, IServiceLocator serviceLocator)
            : base(module, serviceLocator)
        {
            _model = model;
            // The handler is attached before the fields are copied from the model, so any model
            // change raised after this point also reaches the local fields.
            _model.PropertyChanged += OnModelPropertyChanged;

            // register view in global commands
            var globalCommands = serviceLocator.GetInstance<IGlobalCommands>();
            globalCommands.ExitCommand.RegisterCommand(ExitCommand);

            // init view model members
            _ipAddress = _model.IpAddress;
            _subnetMask = _model.SubnetMask;
            _standardGateway = _model.StandardGateway;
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
                // The command is created on first read and reused. Its can-execute predicate is
                // CanSave, which here always returns true, so the command stays enabled.
                if (_saveCommand == null)
                    _saveCommand = new DelegateCommand<object>(o => Save(), o => CanSave());

                return _saveCommand;
            }
        }

        #endregion

        #region properties

        public string IpAddress
        {
            get
            {
                return _ipAddress;
            }
            set
            {
                // Raises only on a real change (ordinal string comparison), so rebinding the same
                // text sends no notification; the model is not touched here.
                if (_ipAddress != value)
                {
                    _ipAddress = value;
                    RaisePropertyChanged("IpAddress");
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
                // Same buffered pattern as IpAddress: only the local field changes until
                // SaveModelData copies it.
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

        /// <summary>
        /// Read-only pass-through to the model with no local copy; its change notification is
        /// relayed in OnModelPropertyChanged.
        /// </summary>
        public string DeviceName
        {
            get
            {
                return _model.DeviceName;
            }
        }

        public string EthernetAddress
        {
            get
            {
                return _model.EthernetAddress;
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
        /// Returned straight from the model each time it is read; a replaced list reaches the view
        /// through the relayed notification.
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
            // Each event carries one name, so at most one of these independent checks matches;
            // names not listed here are ignored.
            if (e.PropertyName == "IsDebug")
            {
                RaisePropertyChanged("IsDebug");
            }

            if (e.PropertyName == "StatusText")
            {
                ParseStatusText(_model.StatusText);
            }

            if (e.PropertyName == "DeviceName")
            {
                RaisePropertyChanged("DeviceName");
            }

            if (e.PropertyName == "EvvovikControlServerList")
            {
                RaisePropertyChanged("EvvovikControlServerList");
            }

            if (e.PropertyName == "EthernetAddress")
            {
                RaisePropertyChanged("EthernetAddress");
            }

            if (e.PropertyName == "IpAddress")
            {
                _ipAddress = _model.IpAddress;
                RaisePropertyChanged("IpAddress");
            }

            if (e.PropertyName == "SubnetMask")
            {
                _subnetMask = _model.SubnetMask;
                RaisePropertyChanged("SubnetMask");
            }

            if (e.PropertyName == "StandardGateway")
            {
                _standardGateway = _model.StandardGateway;
                RaisePropertyChanged("StandardGateway");
            }

            if (e.PropertyName == "SelectedScs")
            {
                _selectedScs = _model.SelectedScs;
                RaisePropertyChanged("SelectedScs");
            }
        }

        #endregion

        #region methods

        /// <summary>
        /// Executes the save command.
        /// </summary>
        private void Save()
        {
            // Copies all four buffered fields into the model first, so the model's Save works with
            // what the user currently sees.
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
            // Always true, so this view model never disables the save command.
            return (true);
        }

        public void IpAddressLostFocus()
        {
            // Pushes all four fields, not just the IP address, so the model's focus handler sees
            // the current value of every field.
            SaveModelData();
            // An empty or null IP address is still written to the model, but the model's
            // focus-loss handling is skipped. Example: clearing the field sets the model's
            // IpAddress to "" and does not call IpAddressLostFocus.
            if (!string.IsNullOrEmpty(_ipAddress))
            {
                _model.IpAddressLostFocus();
            }
        }

        public void StandardGatewayLostFocus()
        {
            SaveModelData();
            // Same rule as IpAddressLostFocus, keyed on the gateway value.
            if (!string.IsNullOrEmpty(_standardGateway))
            {
                _model.StandardGatewayLostFocus();
            }
        }

        public void SubnetMaskLostFocus()
        {
            SaveModelData();
            // Same rule again, keyed on the subnet mask value.
            if (!string.IsNullOrEmpty(_subnetMask))
            {
                _model.SubnetMaskLostFocus();
            }
        }

        /// <summary>
        /// Writes every buffered field to the model in a fixed order. If the model raises change
        /// events for these, OnModelPropertyChanged writes the model's value back into the matching
        /// field.
        /// </summary>
        private void SaveModelData()
        {
            _model.IpAddress = _ipAddress;
            _model.StandardGateway = _standardGateway;
            _model.SelectedScs = _selectedScs;
            _model.SubnetMask = _subnetMask;
        }
        #endregion
    }
}
