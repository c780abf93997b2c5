/*
 * Presents a manual device-add form by forwarding every field and user action to a
 * DeviceConfigManualAdd connection object, which holds the actual values. Change notifications
 * from that object are re-raised as this model's own, and DesignAreaText and State get extra
 * handling that updates the tree entry and the shared design area. Activate adds the view to the
 * region once, marks the model active and pushes the current text and image. Cancel clears the
 * active flag, and Exit unregisters the connection object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using EVTELIO.Business.Common;
using EVTELIO.Instrumentation.Logging.Contracts;
using EVTELIO.Instrumentation.MessageBoxService.Contracts;
using Microsoft.Practices.Composite.Events;
using Unity;
using JALNOTRA.Business.DeviceConfig.COM;
using JALNOTRA.Business.DeviceConfig.Contracts;
using JALNOTRA.Presentation.DeviceConfig.Contracts;
using JALNOTRA.Localization;

namespace JALNOTRA.Business.DeviceConfig
{
	public class DeviceConfigManualAddModel : ModelBase, IDeviceConfigManualAddModel
	{
		/// <summary>
		/// Backing store for all form values; the properties below delegate to it and keep no
		/// copies here.
		/// </summary>
		private readonly DeviceConfigManualAdd _comConnection;
		private readonly IEventAggregator _eventAggregator;
		private readonly IManualAddView _view;
		/// <summary>
		/// Set by Activate and cleared by Cancel; only while it is true do DesignAreaText changes
		/// reach the shared design area.
		/// </summary>
		private bool _isActive;

		public DeviceConfigManualAddModel(IUnityContainer container, IEventAggregator eventAggregator) : base(container)
		{
			_eventAggregator = eventAggregator;
			Logger.Info("Initializing DeviceConfigManualAddModel");
			// After this registration, resolving IDeviceConfigManualAddModel from the container
			// returns this object, including any resolution made while resolving the view below.
			Container.RegisterInstance(typeof(IDeviceConfigManualAddModel), this);
			var msgServ = Container.Resolve<IMessageBoxService>();

			Logger.Info("Establishing com-Connection for DeviceConfig ManualAdd");
			_comConnection = new DeviceConfigManualAdd(Logger, msgServ);
			// This handler is the only path by which changes made inside the connection object
			// reach bindings on this model.
			_comConnection.PropertyChanged += OnCOMPropertyChanged;

			_view = Container.Resolve<IManualAddView>();
		}

		private void OnCOMPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "DesignAreaText")
			{
				RaisePropertyChanged("DesignAreaText");
				if (_isActive)
				{
					DesignAreaManager.DesignAreaText = DesignAreaText;
				}
			}
			else if (e.PropertyName == "State")
			{
				String statePath;
				// State is the translated string from the State getter; if no image is mapped for
				// it, the tree entry keeps its previous image.
				if (StateImages.TryGetValue(State, out statePath))
				{
					TreeViewEntry.ImagePath = statePath;
				}
				// NotAvailable only disables the entry and Hidden only hides it, leaving the other
				// flag as it was; any other state restores both.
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
			{
				// Other names are forwarded unchanged, so property names must match between this
				// model and the connection object.
				RaisePropertyChanged(e.PropertyName);
			}
		}

		public String DesignAreaText
		{
			get { return _comConnection.DesignAreaText; }
		}

		public String DeviceName
		{
			get { return _comConnection.DeviceName; }
			set { _comConnection.DeviceName = value; }
		}

		public String EthernetAddress
		{
			get { return _comConnection.EthernetAddress; }
			set { _comConnection.EthernetAddress = value; }
		}

		public void EthernetAddressLostFocus()
		{
			Logger.Info("Event EthernetAddressFocus fired");
			_comConnection.TriggerEthernetAddressLostFocus();
		}

		public void DeviceNameLostFocus()
		{
			Logger.Info("Event DeviceNameLostFocus fired");
			_comConnection.TriggerDeviceNameLostFocus();
		}

		public String IpAddress
		{
			get { return _comConnection.IpAddress; }
			set { _comConnection.IpAddress = value; }
		}

		public void IpAddressLostFocus()
		{
			Logger.Info("Event IpAddressLostFocus fired");
			_comConnection.TriggerIpAddressLostFocus();
		}

		public Boolean IsDebug
		{
			get { return _comConnection.IsDebug; }
		}

		public void Save()
		{
			Logger.Info("Event Save fired");
			_comConnection.TriggerSave();
		}

		public String SelectedScs
		{
			// Reads and writes the connection object's EvvovikControlServer; the choices come from
			// EvvovikControlServerList.
			get { return _comConnection.EvvovikControlServer; }
			set { _comConnection.EvvovikControlServer = value; }
		}

		public void SetDefaultValues(bool isChecked)
		{
			Logger.Info("Event SetDefaultValues fired");
			_comConnection.TriggerSetDefaultValuesChanged(isChecked);
		}

		public void SetCheckConnection(bool isChecked)
		{
			Logger.Info("Event CheckConnectionChanged fired");
			_comConnection.TriggerCheckConnectionChanged(isChecked);
		}

		public List<String> EvvovikControlServerList
		{
			get { return _comConnection.EvvovikControlServerList; }
		}

		public String StandardGateway
		{
			get { return _comConnection.StandardGateway; }
			set { _comConnection.StandardGateway = value; }
		}

		public void StandardGatewayLostFocus()
		{
			Logger.Info("Event StandardGatewayLostFocus fired");
			_comConnection.TriggerStandardGatewayLostFocus();
		}

		public String StatusText
		{
			get { return _comConnection.StatusText; }
		}

		public String SubnetMask
		{
			get { return _comConnection.SubnetMask; }
			set { _comConnection.SubnetMask = value; }
		}

		public void SubnetMaskLostFocus()
		{
			Logger.Info("Event SubnetMaskLostFocus fired");
			_comConnection.TriggerSubnetMaskLostFocus();
		}

		public override void Activate(Microsoft.Practices.Composite.Regions.IRegion region, Int32 id)
		{
			const string manualAdd = "DeviceConfigManualAddView";

			// The view is added under this fixed name only on first activation; later activations
			// reuse it.
			if (region.GetView(manualAdd) == null)
			{
				region.Add(_view, manualAdd);
			}

			region.Activate(_view);
			_isActive = true;
			// Pushes the current text at once, because changes raised while inactive were not
			// forwarded.
			DesignAreaManager.DesignAreaText = DesignAreaText;
			DesignAreaManager.DesignAreaImagePath = DesignAreaImagePath;
		}

		public override void Cancel()
		{
			Logger.Info("Event Cancel fired");
			_comConnection.TriggerCancel();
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
				String stateStr;
				// The lookup's result is ignored, so an unmapped connection state leaves stateStr
				// at its default and State returns null.
				StateComIds.TryGetValue(_comConnection.State, out stateStr);
				return stateStr;
			}
		}

		protected override string TreeViewEntryText
		{
			get { return LangDB.DeviceConfigManualAddText; }
		}
	}
}
