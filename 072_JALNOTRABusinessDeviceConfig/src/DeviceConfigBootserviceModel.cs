/*
 * Backs the bootservice page, where a device's name, Ethernet address, IP address, subnet mask,
 * gateway and control server are edited. Each property is passed straight through to a
 * COM.DeviceConfigBootservice object. The constructor creates that object, subscribes to its
 * change notifications and resolves the view. Activate shows the view, marks the model active,
 * pushes design-area text and image, and starts the bootservice on the COM side. Cancel stops it
 * and clears the active flag. The three lost-focus methods forward the end of an edit as separate
 * triggers, apart from the value setters.
 */
using System.Collections.Generic;
using System.ComponentModel;
using EVTELIO.Business.Common;
using EVTELIO.Instrumentation.MessageBoxService.Contracts;
using Unity;
using JALNOTRA.Business.DeviceConfig.Contracts;
using JALNOTRA.Presentation.DeviceConfig.Contracts;
using Microsoft.Practices.Composite.Events;

using LangDB=JALNOTRA.Localization.LangDB;
using Microsoft.Practices.Composite.Regions;

namespace JALNOTRA.Business.DeviceConfig
{
	public class DeviceConfigBootserviceModel : ModelBase, IDeviceConfigBootserviceModel
	{

		#region LOCAL member variables

		/// <summary>
		/// All field values live in this object. The setters below write straight into it, and its
		/// PropertyChanged events are what keep the view current.
		/// </summary>
		private readonly COM.DeviceConfigBootservice _comConnection;
		readonly IEventAggregator _eventAggregator;
		/// <summary>
		/// While this flag is true, design-area text changes from the COM object are forwarded to
		/// the design area. Activate sets it and Cancel clears it.
		/// </summary>
		bool _isActive;

		#endregion

		#region local member properties

		readonly IBootserviceView _view;

		#endregion

		#region constructor

		/// <summary>
		/// Constructor
		/// </summary>
		public DeviceConfigBootserviceModel(IUnityContainer container, IEventAggregator eventAggregator) : base(container)
		{
			_eventAggregator = eventAggregator;
			Logger.Info("Initializing DeviceConfigBootserviceModel");
			
			// The registration comes before the view is resolved, so later resolutions of this
			// interface from the container return this same model.
			Container.RegisterInstance(typeof(IDeviceConfigBootserviceModel), this);
			
			IMessageBoxService msgBox = Container.Resolve<IMessageBoxService>();
			
			Logger.Info("Establishing com-Connection for DeviceConfig Bootservice");
			_comConnection = new COM.DeviceConfigBootservice(Logger, msgBox);
			_comConnection.PropertyChanged += OnCOMPropertyChanged;
			// create the view
			_view = Container.Resolve<IBootserviceView>();
		}

		#endregion

		#region private methods

		/// <summary>
		/// Besides re-raising notifications, this handler mirrors DesignAreaText into the design
		/// area while the model is active. It also turns State changes into the tree entry's image
		/// and flags.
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
				// A state without a configured image leaves the tree entry's image unchanged.
				if (StateImages.TryGetValue(State, out imagePath))
				{
					TreeViewEntry.ImagePath = imagePath;
				}

				// NotAvailable disables without hiding, and Hidden hides without disabling. Only
				// another state resets both flags to true, so a disabled entry stays disabled
				// after a later Hidden.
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
				// Any name other than DesignAreaText and State is passed on as is, so the view's
				// bindings to the forwarding properties refresh.
				RaisePropertyChanged(e.PropertyName);
			}
		}

		#endregion

		#region public properties

		public string DesignAreaText
		{
			get { return _comConnection.DesignAreaText; }
		}

		public string DeviceName
		{
			get { return _comConnection.DeviceName; }
			set { _comConnection.DeviceName = value; }
		}

		public string EthernetAddress
		{
			get { return _comConnection.EthernetAddress; }
			set { _comConnection.EthernetAddress = value; }
		}

		public string IpAddress
		{
			get { return _comConnection.IpAddress; }
			set { _comConnection.IpAddress = value; }
		}

		/// <summary>
		/// Only signals the end of an edit. The typed value has already reached the COM object
		/// through the IpAddress setter.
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
			const string viewName = "DeviceConfigBootserviceView";
			// The named lookup ensures the view is added to the region once, however often the
			// page is activated.
			if (region.GetView(viewName) == null)
			{
				region.Add(_view, viewName);
			}

			region.Activate(_view);

			// Activate sets the flag before the design area is written, so a text change raised
			// during the start below is also forwarded.
			_isActive = true;

			DesignAreaManager.DesignAreaText = DesignAreaText;
			DesignAreaManager.DesignAreaImagePath = DesignAreaImagePath;

			Logger.Info("Event StartBootservice fired");
			// The bootservice is started again on every activation, after the view and design area
			// are set up.
			_comConnection.TriggerStartBootservice();
		}

		public override void Cancel()
		{
			Logger.Info("Event Cancel fired");
			_comConnection.TriggerCancel();
			// The cancel trigger goes out first and the flag is cleared afterwards.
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
				// With a standard dictionary, an id missing from the configured states leaves
				// state null.
				StateComIds.TryGetValue(_comConnection.State, out state);
				return state;
			}
		}

		protected override string TreeViewEntryText { get { return LangDB.DeviceConfigBootserviceText; } }

		#endregion
	}
}
