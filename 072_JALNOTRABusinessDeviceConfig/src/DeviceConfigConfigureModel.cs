/*
 * Backs the page for configuring a device's network settings: Ethernet address, IP address, subnet
 * mask, gateway and control server. Each property forwards to a COM.DeviceConfigConfigure object.
 * The constructor creates and subscribes to that object and resolves the view. Change
 * notifications from the COM object are re-raised, mirrored to the design area while the model is
 * active, and turned into tree entry state. Unlike the auto-search and bootservice pages,
 * activation starts no COM action. The COM side is reached only through Save, Cancel, Exit, the
 * setters and the lost-focus triggers.
 */
using System.Collections.Generic;
using System.ComponentModel;
using EVTELIO.Business.Common;
using EVTELIO.Instrumentation.MessageBoxService.Contracts;
using Unity;
using JALNOTRA.Business.DeviceConfig.Contracts;
using JALNOTRA.Presentation.DeviceConfig.Contracts;
using Microsoft.Practices.Composite.Events;
using LangDB = JALNOTRA.Localization.LangDB;
using Microsoft.Practices.Composite.Regions;

namespace JALNOTRA.Business.DeviceConfig
{
	public class DeviceConfigConfigureModel : ModelBase, IDeviceConfigConfigureModel
	{

		#region LOCAL member variables

		/// <summary>
		/// Holds the values and actions for this page. The public members below are thin
		/// pass-throughs to it.
		/// </summary>
		private readonly COM.DeviceConfigConfigure _comConnection;
		readonly IEventAggregator _eventAggregator;
		/// <summary>
		/// Activate sets this flag and Cancel clears it. Only while it is true are design-area text
		/// changes copied to the design area.
		/// </summary>
		bool _isActive;

		#endregion

		#region local member properties

		readonly IConfigureView _view;

		#endregion

		#region constructor

		/// <summary>
		/// Constructor
		/// </summary>
		public DeviceConfigConfigureModel(IUnityContainer container, IEventAggregator eventAggregator) : base(container)
		{
			_eventAggregator = eventAggregator;
			Logger.Info("Initializing DeviceConfigConfigureModel");
			
			// The instance is registered before the view is resolved, so anything resolved after
			// this point that needs the interface gets this model.
			Container.RegisterInstance(typeof(IDeviceConfigConfigureModel), this);
			
			IMessageBoxService msgBox = Container.Resolve<IMessageBoxService>();
			
			Logger.Info("Establishing com-Connection for DeviceConfig Configure");
			_comConnection = new COM.DeviceConfigConfigure(Logger, msgBox);
			_comConnection.PropertyChanged += OnCOMPropertyChanged;
			// create the view
			_view = Container.Resolve<IConfigureView>();
		}

		#endregion

		#region private methods

		/// <summary>
		/// Routes the COM object's notifications: design-area text, state, and everything else
		/// re-raised by name.
		/// </summary>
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
				string imagePath;
				// A state without an image entry keeps the current image on the tree entry.
				if (StateImages.TryGetValue(State, out imagePath))
				{
					TreeViewEntry.ImagePath = imagePath;
				}
				// The two special states each change one flag only, and any other state sets both
				// flags to true. For example, NotAvailable followed by Hidden leaves the entry
				// disabled and hidden.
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
				// Re-raised under the same name so bindings on the matching pass-through property
				// refresh.
				RaisePropertyChanged(e.PropertyName);
			}
		}

		#endregion

		#region public properties

		public string DesignAreaText 
		{
			get { return _comConnection.DesignAreaText; }
		}

		/// <summary>
		/// Read-only on this page: the device name is shown but not edited here.
		/// </summary>
		public string DeviceName
		{
			get { return _comConnection.DeviceName; }
		}

		public string EthernetAddress
		{
			get { return _comConnection.EthernetAddress; }
			set { _comConnection.EthernetAddress = value;}
		}

		public string IpAddress
		{
			get { return _comConnection.IpAddress; }
			set { _comConnection.IpAddress = value;}
		}

		/// <summary>
		/// Tells the COM object that editing of the IP field has ended. The value itself arrives
		/// separately through the IpAddress setter.
		/// </summary>
		public void IpAddressLostFocus()
		{
			Logger.Info("Event IpAddressLostFocus fired");
			_comConnection.TriggerIpAddressLostFocus();
		}

		public bool IsDebug
		{
			get { return _comConnection.IsDebug; }
		}

		public void Save()
		{
			Logger.Info("Event Save fired");
			_comConnection.TriggerSave();
		}

		/// <summary>
		/// Exposed to the view as SelectedScs while the COM object calls it EvvovikControlServer.
		/// </summary>
		public string SelectedScs
		{
			get { return _comConnection.EvvovikControlServer; }
			set { _comConnection.EvvovikControlServer = value; }
		}

		public List<string> EvvovikControlServerList
		{
			get { return _comConnection.EvvovikControlServerList; }
		}

		public string StandardGateway
		{
			get { return _comConnection.StandardGateway; }
			set { _comConnection.StandardGateway = value; }
		}

		public void StandardGatewayLostFocus()
		{
			Logger.Info("Event StandardGatewayLostFocus fired");
			_comConnection.TriggerStandardGatewayLostFocus();
		}

		public string StatusText
		{
			get { return _comConnection.StatusText; }
		}

		public string SubnetMask
		{
			get { return _comConnection.SubnetMask; }
			set { _comConnection.SubnetMask = value; }
		}

		public void SubnetMaskLostFocus()
		{
			Logger.Info("Event SubnetMaskLostFocus fired");
			_comConnection.TriggerSubnetMaskLostFocus();
		}

		#endregion

		#region ModelBase

		public override void Activate(IRegion region, int id)
		{
			const string viewName = "DeviceConfigConfigureView";
			// The view is added to the region under this name only on the first activation.
			if (region.GetView(viewName) == null)
			{
				region.Add(_view, viewName);
			}

			region.Activate(_view);

			_isActive = true;

			DesignAreaManager.DesignAreaText = DesignAreaText;
			// The current text and image are pushed here, because notifications alone update the
			// design area only while the model is active.
			DesignAreaManager.DesignAreaImagePath = DesignAreaImagePath;
		}

		public override void Cancel()
		{
			Logger.Info("Event Cancel fired");
			_comConnection.TriggerCancel();
			// The flag is cleared after the COM cancel, so later text changes stay off the design
			// area.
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
				// Looks up the configured state name for the COM object's state id. With a
				// standard dictionary, an unknown id yields null.
				StateComIds.TryGetValue(_comConnection.State, out state);
				return state;
			}
		}

		protected override string TreeViewEntryText { get { return LangDB.DeviceConfigConfigureText; } }

		#endregion
	}
}
