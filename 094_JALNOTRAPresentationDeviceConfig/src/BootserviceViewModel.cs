/*
 * Binds a device boot-service form to an IDeviceConfigBootserviceModel, keeping its own copies of
 * the five editable values so edits stay local until they are pushed. The constructor seeds these
 * copies from the model and subscribes to both the model's change events and its own. A model
 * notification overwrites the matching copy and re-raises the event, while the Ethernet address,
 * server list and debug flag are read straight from the model. SaveModelData copies the local
 * values into the model and runs before saving and before each lost-focus call to the model.
 */
namespace JALNOTRA.Presentation.DeviceConfig
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    using EVTELIO.Business.Common.Contracts;
    using EVTELIO.Presentation.Common;
    using EVTELIO.Presentation.Common.Contracts;

    using JALNOTRA.Business.DeviceConfig.Contracts;
    using JALNOTRA.Presentation.DeviceConfig.Contracts;

    using Microsoft.Practices.Composite;
    using Microsoft.Practices.Composite.Presentation.Commands;
    using CommonServiceLocator;

    public partial class BootserviceViewModel : ServiceViewModelBase, IBootserviceViewModel
    {
        /// <summary>
        /// Injected model that supplies the initial values and receives SaveModelData, Save and the
        /// lost-focus calls.
        /// </summary>
        private readonly IDeviceConfigBootserviceModel _model;

        /// <summary>
        /// Local copies of the editable values. They differ from the model only between a user edit
        /// and the next SaveModelData or model notification.
        /// </summary>
        private string _ipAddress;
        private string _subnetMask;
        private string _standardGateway;
        private string _selectedScs;
        private string _deviceName;

        private DelegateCommand<object> _saveCommand;

        public BootserviceViewModel(IDeviceConfigBootserviceModel model, IDeviceConfigModule module, IServiceLocator serviceLocator)
            : base(module, serviceLocator)
        {
            this._model = model;
            // Both subscriptions are made before the copies below, so later model changes reach
            // the fields through OnModelPropertyChanged.
            this._model.PropertyChanged += this.OnModelPropertyChanged;
            // Self-subscription, so any property change on this view model re-evaluates whether
            // saving is allowed.
            this.PropertyChanged += this.OnPropertyChanged;

            var globalCommands = serviceLocator.GetInstance<IGlobalCommands>();
            // Adds this view model's exit command to the application-wide exit composite, so a
            // global exit also runs it.
            globalCommands.ExitCommand.RegisterCommand(this.ExitCommand);
            this._ipAddress = this._model.IpAddress;
            this._subnetMask = this._model.SubnetMask;
            this._standardGateway = this._model.StandardGateway;
            this._selectedScs = this._model.SelectedScs;
            this._deviceName = this._model.DeviceName;

            // Status text is handled only by ParseStatusText, here and again whenever the model
            // reports a StatusText change.
            ParseStatusText(this._model.StatusText);
        }

        public string IpAddress
        {
            get
            {
                return this._ipAddress;
            }
            set
            {
                // String inequality compares by value, so assigning the same text raises no
                // notification and no CanExecuteChanged.
                if (this._ipAddress != value)
                {
                    this._ipAddress = value;
                    this.RaisePropertyChanged("IpAddress");
                }
            }
        }

        public string SubnetMask
        {
            get
            {
                return this._subnetMask;
            }
            set
            {
                if (this._subnetMask != value)
                {
                    this._subnetMask = value;
                    this.RaisePropertyChanged("SubnetMask");
                }
            }
        }

        public string StandardGateway
        {
            get
            {
                return this._standardGateway;
            }
            set
            {
                if (this._standardGateway != value)
                {
                    this._standardGateway = value;
                    this.RaisePropertyChanged("StandardGateway");
                }
            }
        }

        public string DeviceName
        {
            get { return this._deviceName; }
            set
            {
                if (this._deviceName != value)
                {
                    this._deviceName = value;
                    this.RaisePropertyChanged("DeviceName");
                }
            }
        }

        /// <summary>
        /// Read through to the model with no local copy. It cannot be set here and updates only via
        /// the relayed notification.
        /// </summary>
        public string EthernetAddress
        {
            get { return this._model.EthernetAddress; }
        }

        public string SelectedScs
        {
            get
            {
                return this._selectedScs;
            }
            set
            {
                if (this._selectedScs != value)
                {
                    this._selectedScs = value;
                    this.RaisePropertyChanged("SelectedScs");
                }
            }
        }

        public List<string> EvvovikControlServerList
        {
            get { return this._model.EvvovikControlServerList; }
        }
        public bool IsDebug
        {
            get { return this._model.IsDebug; }
        }

        /// <summary>
        /// Each check is independent. For editable values the model's value replaces any unsaved
        /// local edit: a model IpAddress change discards text typed but not yet pushed.
        /// Read-through values only re-raise the event.
        /// </summary>
        private void OnModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsDebug")
            {
                this.RaisePropertyChanged("IsDebug");
            }
            if (e.PropertyName == "StatusText")
            {
                ParseStatusText(this._model.StatusText);
            }
            if (e.PropertyName == "DeviceName")
            {
                this._deviceName = this._model.DeviceName;
                this.RaisePropertyChanged("DeviceName");
            }
            if (e.PropertyName == "EvvovikControlServerList")
            {
                this.RaisePropertyChanged("EvvovikControlServerList");
            }
            if (e.PropertyName == "EthernetAddress")
            {
                this.RaisePropertyChanged("EthernetAddress");
            }
            if (e.PropertyName == "IpAddress")
            {
                this._ipAddress = this._model.IpAddress;
                this.RaisePropertyChanged("IpAddress");
            }
            if (e.PropertyName == "SubnetMask")
            {
                this._subnetMask = this._model.SubnetMask;
                this.RaisePropertyChanged("SubnetMask");
            }
            if (e.PropertyName == "StandardGateway")
            {
                this._standardGateway = this._model.StandardGateway;
                this.RaisePropertyChanged("StandardGateway");
            }
            if (e.PropertyName == "SelectedScs")
            {
                this._selectedScs = this._model.SelectedScs;
                this.RaisePropertyChanged("SelectedScs");
            }
        }
        /// <summary>
        /// Fires for every property, including those re-raised from the model, so the save
        /// command's state follows CanSave after any change.
        /// </summary>
        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.SaveCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Local edits are pushed first, so the model saves what the form shows rather than its
        /// older values.
        /// </summary>
        private void Save()
        {
            this.SaveModelData();
            this._model.Save();
        }

        /// <summary>
        /// True only when all six values are non-empty. For example, an empty SelectedScs disables
        /// saving even if every other field is filled.
        /// </summary>
        private bool CanSave()
        {
            return !String.IsNullOrEmpty(this.DeviceName) && !String.IsNullOrEmpty(this.EthernetAddress) && !String.IsNullOrEmpty(this.IpAddress) 
                && !String.IsNullOrEmpty(this.SubnetMask) && !String.IsNullOrEmpty(this.StandardGateway) && !String.IsNullOrEmpty(this.SelectedScs);
        }

        /// <summary>
        /// All five values are pushed before the empty check, so an emptied IP address still
        /// reaches the model, but the model's IpAddressLostFocus is then skipped.
        /// </summary>
        public void IpAddressLostFocus()
        {
            this.SaveModelData();
            if (String.IsNullOrEmpty(this._ipAddress)) return;
            this._model.IpAddressLostFocus();
        }

        /// <summary>
        /// Same order as IpAddressLostFocus: push everything, then call the model only for a
        /// non-empty gateway.
        /// </summary>
        public void StandardGatewayLostFocus()
        {
            this.SaveModelData();
            if (String.IsNullOrEmpty(this._standardGateway)) return;
            this._model.StandardGatewayLostFocus();
        }

        /// <summary>
        /// Same order as IpAddressLostFocus: push everything, then call the model only for a
        /// non-empty subnet mask.
        /// </summary>
        public void SubnetMaskLostFocus()
        {
            this.SaveModelData();
            if (String.IsNullOrEmpty(this._subnetMask)) return;
            this._model.SubnetMaskLostFocus();
        }

        /// <summary>
        /// Copies every editable value, not only the one that changed, so pending edits in other
        /// fields reach the model too.
        /// </summary>
        private void SaveModelData()
        {
            this._model.IpAddress = this._ipAddress;
            this._model.StandardGateway = this._standardGateway;
            this._model.SelectedScs = this._selectedScs;
            this._model.SubnetMask = this._subnetMask;
            this._model.DeviceName = this._deviceName;
        }

        /// <summary>
        /// The parameter is ignored. The object-typed signature matches the delegates that
        /// DelegateCommand&lt;object&gt; expects.
        /// </summary>
        private void ExecuteSave(object o)
        {
            this.Save();
        }

        private bool CanExecuteSave(object o)
        {
            return this.CanSave();
        }

    }

}
