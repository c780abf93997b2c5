/*
 * Backs the automatic device search page by passing each view property and command through to a
 * COM.DeviceConfigAutoSearch object and re-raising that object's change notifications. The
 * constructor builds the COM object, subscribes to its PropertyChanged event and resolves the
 * view. Activate shows the view in a region, marks the model active and starts a search. Cancel
 * stops the search and clears the active flag. While the model is active, design-area text changes
 * coming from the COM object are copied to the design area. State changes set the tree entry's
 * image, enabled flag and visible flag.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Threading;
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
	public class DeviceConfigAutoSearchModel : ModelBase, IDeviceConfigAutoSearchModel
	{
		#region local member variables

		/// <summary>
		/// Every public property declared here reads or writes through this object, so the model
		/// holds none of those values itself.
		/// </summary>
		private readonly COM.DeviceConfigAutoSearch _comConnection;
		readonly IEventAggregator _eventAggregator;
		readonly IAutoSearchView _view;
		/// <summary>
		/// Set by Activate and cleared by Cancel. It decides whether design-area text changes from
		/// the COM object are copied to the design area.
		/// </summary>
		bool _isActive;
		#endregion

		#region constructor

		/// <summary>
		/// Constructor
		/// </summary>
		public DeviceConfigAutoSearchModel(IUnityContainer container, IEventAggregator eventAggregator)
			: base(container)
		{
			_eventAggregator = eventAggregator;
			Logger.Info("Initializing DeviceConfigAutoSearchModel");

			// The model registers itself before the view is resolved, so anything resolved from
			// the container afterwards that asks for this interface receives this instance.
			Container.RegisterInstance(typeof(IDeviceConfigAutoSearchModel), this);

			IMessageBoxService msgBox = Container.Resolve<IMessageBoxService>();

			Logger.Info("Establishing com-Connection for DeviceConfig AutoSearch");
			_comConnection = new COM.DeviceConfigAutoSearch(Logger, msgBox);
			_comConnection.PropertyChanged += OnCOMPropertyChanged;
			// create the view
			_view = Container.Resolve<IAutoSearchView>();
		}

		#endregion

		#region private methods

		/// <summary>
		/// The COM object's property names are translated into this model's notifications.
		/// DesignAreaText and State also update shared UI, and every other name is re-raised
		/// unchanged.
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
				// If the state name has no image entry, the tree entry keeps its current image.
				if (StateImages.TryGetValue(State, out imagePath))
				{
					TreeViewEntry.ImagePath = imagePath;
				}
				// NotAvailable only disables the entry and Hidden only hides it, each leaving the
				// other flag as it was. Any other state restores both. For example, Hidden
				// followed by NotAvailable leaves the entry hidden and disabled until some third
				// state arrives.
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
				RaisePropertyChanged(e.PropertyName);
			}
		}

		#endregion

		#region public properties

		public string DesignAreaText
		{
			get { return _comConnection.DesignAreaText; }
		}

		public bool IsCheckConnection
		{
			get { return _comConnection.IsCheckConnection; }
			set { _comConnection.IsCheckConnection = value; }
		}

		public ObservableCollection<Device> Devices
		{
			get { return _comConnection.Devices; }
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

		public string StatusText
		{
			get { return _comConnection.StatusText; }
		}

		public void RestartAutoSearch()
		{
			Logger.Info("Event StartAutoSearch fired");
			_comConnection.TriggerStartAutoSearch();
		}

		/// <summary>
		/// Write-only. When the module creates this model, it passes its dispatcher here, and the
		/// model hands it on to the COM object.
		/// </summary>
		public Dispatcher Dispatcher
		{
			set { _comConnection.Dispatcher = value; }
		}

		public int SelectedDevice
		{
			get { return _comConnection.SelectedDeviceIndex; }
			set { _comConnection.SelectedDeviceIndex = value; }
		}

		#endregion

		#region ModelBase

		public override void Activate(IRegion region, int id)
		{
			const string viewName = "DeviceConfigAutoSearchView";
			// The view is added under a fixed name only on the first activation, and later
			// activations find it and reuse it.
			if (region.GetView(viewName) == null)
			{
				region.Add(_view, viewName);
			}

			region.Activate(_view);

			_isActive = true;

			// The current text and image are pushed on activation because change notifications
			// update the design area only while the model is active.
			DesignAreaManager.DesignAreaText = DesignAreaText;
			DesignAreaManager.DesignAreaImagePath = DesignAreaImagePath;

			Logger.Info("Event StartAutoSearch fired");
			// Every activation starts a new search, not only explicit RestartAutoSearch calls.
			_comConnection.TriggerStartAutoSearch();
		}

		public override void Cancel()
		{
			Logger.Info("Event Cancel fired");
			_comConnection.TriggerCancel();
			// The flag is cleared after the cancel trigger, so design-area text changes raised
			// from then on no longer reach the design area.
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
				// Translates the COM object's state id into the state name loaded from
				// configuration. With a standard dictionary, an id without an entry leaves state
				// null.
				StateComIds.TryGetValue(_comConnection.State, out state);
				return state;
			}
		}

		protected override string TreeViewEntryText { get { return LangDB.DeviceConfigAutoSearchText; } }

		#endregion
	}
}
