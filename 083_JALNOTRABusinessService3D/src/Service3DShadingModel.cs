using System;
using System.ComponentModel;
using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.Composite.Regions;
using Unity;
using EVTELIO.Business.Common;
using EVTELIO.Instrumentation.Events;
using EVTELIO.Instrumentation.MessageBoxService.Contracts;
using JALNOTRA.Business.Service3D.COM;
using JALNOTRA.Business.Service3D.Contracts;
using JALNOTRA.Localization;
using JALNOTRA.Presentation.Service3D.Contracts;

namespace JALNOTRA.Business.Service3D
{
	/// <summary>
	/// Service3D Shading Model
	/// </summary>
	public class Service3DShadingModel : ModelBase, IService3DShadingModel
	{
		private readonly Service3DShading _comConnection;
		private readonly IEventAggregator _eventAggregator;
		private bool _isActive;
		private readonly IShadingView _view;

		/// <summary>
		/// Initializes a new instance of the <see cref="Service3DShadingModel"/> class.
		/// </summary>
		/// <param name="container">The container.</param>
		/// <param name="eventAggregator">The event aggregator.</param>
		public Service3DShadingModel(IUnityContainer container, IEventAggregator eventAggregator)
			: base(container)
		{
			_eventAggregator = eventAggregator;
			Logger.Info("Initializing Service3DShadingModel");
			// Registered before the COM connection is created, so anything resolving
			// IService3DShadingModel while this constructor runs gets this instance.
			Container.RegisterInstance(typeof(IService3DShadingModel), this);

			var messageBoxService = Container.Resolve<IMessageBoxService>();

			Logger.Info("Establishing com-Connection for 3D-Shading");
			_comConnection = new Service3DShading(Logger, messageBoxService);
			// Subscribed right after construction so no state or text change from the COM side is
			// missed; every later update arrives through this handler.
			_comConnection.PropertyChanged += OnCOMPropertyChanged;
			_view = Container.Resolve<IShadingView>();
		}

        
		/// <summary>
		/// Called when property in the com module changed.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="System.ComponentModel.PropertyChangedEventArgs"/> instance containing the event data.</param>
		private void OnCOMPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// The design area is shared, so it is only overwritten while this step is the active
			// one; otherwise just bindings are notified.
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
				// States with no image entry keep the previous tree image.
				if (StateImages.TryGetValue(State, out imagePath)) 
                    TreeViewEntry.ImagePath = imagePath;

			    // "NotAvailable" only disables and "Hidden" only hides; neither resets the other
			    // flag, so a hidden entry stays hidden until a different state arrives.
			    if (State == "NotAvailable")
			        TreeViewEntry.IsEnabled = false;
			    else if (State == "Hidden")
			        TreeViewEntry.IsVisible = false;
			    else
			    {
			        TreeViewEntry.IsEnabled = true;
			        TreeViewEntry.IsVisible = true;
			    }
                // Raised after the tree entry is updated, so listeners see the matching icon and
                // flags.
                RaisePropertyChanged("State");
			}
			else
			{
				RaisePropertyChanged(e.PropertyName);
			}
		}

		/// <summary>
		/// Gets the design area text.
		/// </summary>
		/// <value>
		/// The design area text.
		/// </value>
		public string DesignAreaText { get { return _comConnection.DesignAreaText; } }


		/// <summary>
		/// Gets the status text.
		/// </summary>
		/// <value>
		/// The status text.
		/// </value>
		public string StatusText { get { return _comConnection.StatusText; } }


		/// <summary>
		/// Gets a value indicating whether this instance is debug.
		/// </summary>
		/// <value>
		/// <c>true</c> if this instance is debug; otherwise, <c>false</c>.
		/// </value>
		public bool IsDebug { get { return _comConnection.IsDebug; } }

		/// <summary>
		/// Gets a value indicating whether this instance is SaveData enabled.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is SaveData enabled; otherwise, <c>false</c>.
		/// </value>
		public bool IsSaveDataEnabled { get { return _comConnection.IsSaveDataEnabled; } }

		/// <summary>
		/// Starts the acquisition.
		/// </summary>
		public void StartAcquisition()
		{
			try
			{
				// Errors from the COM call are only logged and never reach the caller, so a failed
				// trigger is silent to the UI.
				Logger.Info("Event StartAcquisition fired");
				_comConnection.TriggerAcquisition();
			}
			catch (Exception ex)
			{
				Logger.Error("Error while fireing StartAcquisition event. Exception message is: " + ex);
			}
		}

		/// <summary>
		/// Saves the data.
		/// </summary>
		public void SaveData()
		{
			try
			{
				Logger.Info("Event SaveData fired");
				_comConnection.TriggerSaveData();
			}
			catch (Exception ex)
			{
				Logger.Error("Error while fireing SaveData event. Exception message is: " + ex);
			}
		}

        /// <summary>
        /// Activates the specified region.
        /// </summary>
        /// <param name="region">The region.</param>
        /// <param name="id">The id.</param>
		public override void Activate(IRegion region, int id)
		{
		    // The view is added once under its name and reused on later activations, so it is
		    // never added to the region twice.
		    if (region.GetView("ShadingView") == null)
				region.Add(_view, "ShadingView");
			region.Activate(_view);

			// Set before the design area is filled, so later text changes from the COM side are
			// passed on.
			_isActive = true;
			DesignAreaManager.DesignAreaText = DesignAreaText;
			DesignAreaManager.DesignAreaImagePath = DesignAreaImagePath;
		}

		/// <summary>
		/// Cancels this instance.
		/// </summary>
		public override void Cancel()
		{
			Logger.Info("Event Cancel fired");
			_comConnection.TriggerCancel();
			// After Cancel, design area texts from the COM side no longer reach DesignAreaManager
			// until Activate runs again.
			_isActive = false;
		}

		/// <summary>
		/// Exits the interaction with the COM-Server
		/// </summary>
		public override void Exit()
		{
			_comConnection.UnregisterComObject();
		}

		/// <summary>
		/// Gets the state.
		/// </summary>
		/// <value>
		/// The state.
		/// </value>
		public override string State
		{
			get
			{
				//translate from com to gui
				string state;
				// An unknown COM state leaves state null, so the state handler then shows an
				// enabled, visible entry and keeps the old image.
				StateComIds.TryGetValue(_comConnection.State, out state);
				return state;
			}
		}

		/// <summary>
		/// Gets the TreeViewEntry text.
		/// </summary>
		/// <value>
		/// The TreeViewEntry text.
		/// </value>
		protected override string TreeViewEntryText
		{
			get
			{
				return LangDB.ShadingText;
			}
		}
	}
}
