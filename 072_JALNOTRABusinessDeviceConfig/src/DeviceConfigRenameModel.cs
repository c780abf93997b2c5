/*
 * Backs the page for renaming a device. The old name is shown read-only, the new name is passed
 * through to a COM.DeviceConfigRename object, and Save triggers the rename there. The constructor
 * creates that COM object, subscribes to its notifications and resolves the view. Activate shows
 * the view, marks the model active and pushes design-area text and image without starting any COM
 * action. While the model is active, design-area text changes from the COM object reach the design
 * area, and state changes set the tree entry's image and flags.
 */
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
	public class DeviceConfigRenameModel : ModelBase, IDeviceConfigRenameModel
	{
		#region Local Member Variables

		/// <summary>
		/// The old and new names, status text and state all live in this object and are read
		/// through it on every access.
		/// </summary>
		private readonly COM.DeviceConfigRename _comConnection;
		readonly IEventAggregator _eventAggregator;
		/// <summary>
		/// Set by Activate and cleared by Cancel. It decides whether design-area text changes are
		/// copied to the design area.
		/// </summary>
		bool _isActive;

		#endregion

		#region Local Member Properties

		readonly IRenameView _view;

		#endregion

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		public DeviceConfigRenameModel(IUnityContainer container, IEventAggregator eventAggregator)
            : base(container)
        {
			_eventAggregator = eventAggregator;
            Logger.Info("Initializing DeviceConfigRenameModel");

			// Registered before the view is resolved, so later resolutions of this interface from
			// the container return this instance.
			Container.RegisterInstance(typeof(IDeviceConfigRenameModel), this);

			IMessageBoxService msgBox = Container.Resolve<IMessageBoxService>();

			Logger.Info("Establishing com-Connection for DeviceConfig Rename");
			_comConnection = new COM.DeviceConfigRename(Logger, msgBox);
			_comConnection.PropertyChanged += OnCOMPropertyChanged;
			// create the view
			_view = Container.Resolve<IRenameView>();
		}

		#endregion

		#region private methods

		/// <summary>
		/// Besides re-raising notifications, this handler keeps the design area and tree entry in
		/// step with the COM object.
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
				if (StateImages.TryGetValue(State, out imagePath))
				{
					TreeViewEntry.ImagePath = imagePath;
				}

				// NotAvailable only disables the entry and Hidden only hides it. Any other state
				// resets both flags, so a hidden entry stays hidden after a later NotAvailable.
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
                // Re-raised under the same name so bindings on this model's pass-through
                // properties refresh.
                RaisePropertyChanged(e.PropertyName);
            }
        }

        #endregion
        
        #region Public Properties

        public string DesignAreaText 
        {
            get { return _comConnection.DesignAreaText; }
        }

        public bool IsDebug
		{
			get { return _comConnection.IsDebug; }
		}

		/// <summary>
		/// The only editable value on this page. Its setter writes straight to the COM object.
		/// </summary>
		public string NewName
		{
			get { return _comConnection.NewName; }
			set { _comConnection.NewName = value;}
		}

		public string OldName
		{
			get { return _comConnection.OldName; }
		}

		public void Save()
		{
			Logger.Info("Event Save fired");
			_comConnection.TriggerSave();
		}

		public string StatusText
		{
			get { return _comConnection.StatusText; }
		}

		#endregion

		#region ModelBase

		public override void Activate(IRegion region, int id)
		{
			const string viewName = "DeviceConfigRenameView";
			// The named lookup keeps the view from being added to the region more than once.
			if (region.GetView(viewName) == null)
			{
				region.Add(_view, viewName);
			}

			region.Activate(_view);

			_isActive = true;

			// The values are pushed on activation because notifications update the design area
			// only while the model is active.
			DesignAreaManager.DesignAreaText = DesignAreaText;
			DesignAreaManager.DesignAreaImagePath = DesignAreaImagePath;
		}

		public override void Cancel()
		{
			Logger.Info("Event Cancel fired");
			_comConnection.TriggerCancel();
			// Cleared after the cancel trigger, so design-area text changes from then on are no
			// longer forwarded.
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
				// With a standard dictionary, a state id not found among the configured states
				// leaves state null.
				StateComIds.TryGetValue(_comConnection.State, out state);
				return state;
			}
		}

		protected override string TreeViewEntryText { get { return LangDB.DeviceConfigRenameText; } }

		#endregion
	}
}
