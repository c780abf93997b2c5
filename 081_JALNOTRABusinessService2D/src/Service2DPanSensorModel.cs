/*
 * Wraps a Service2DPanSensor COM connection as a ModelBase step with adjustable S1 to S3, their
 * limits, read-only Da, Dx, Dy and TurnUnitOffset, and a fine adjustment switch. Construction
 * creates the connection and subscribes to its PropertyChanged. OnCOMPropertyChanged then
 * re-raises each change, updates the tree entry when State changes, and passes DesignAreaText to
 * the design area only while the step is active. Activate sets that active flag and Cancel clears
 * it. The properties are live pass-throughs, and SaveData and StartAcquisition only log and fire
 * COM triggers.
 */
namespace JALNOTRA.Business.Service2D
{
    using EVTELIO.Business.Common;
    using EVTELIO.Instrumentation.MessageBoxService.Contracts;
    using Microsoft.Practices.Composite.Events;
    using Unity;
    using JALNOTRA.Business.Service2D.Contracts;
    using JALNOTRA.Business.Service2D.COM;
    using JALNOTRA.Localization;
    using Microsoft.Practices.Composite.Regions;
    using JALNOTRA.Presentation.Service2D.Contracts;
    using System.ComponentModel;

    public class Service2DPanSensorModel : ModelBase, IService2DPanSensorModel
    {
        /// <summary>
        /// Assigned once in the constructor. All getters and setters go straight to it, so values
        /// are never cached here.
        /// </summary>
        private readonly Service2DPanSensor _comConnection;
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// True from Activate until Cancel; it decides whether DesignAreaText changes are copied to
        /// DesignAreaManager. Exit does not reset it.
        /// </summary>
        private bool _isActive;
        private readonly IPanSensorView _view;

        public Service2DPanSensorModel(IUnityContainer container, IEventAggregator eventAggregator)
            : base(container)
        {
            _eventAggregator = eventAggregator;

            this.Logger.Info("Initializing Service2DPanSensor");

            // Registered under the concrete model type, so resolving Service2DPanSensorModel
            // returns this same instance.
            Container.RegisterInstance(typeof(Service2DPanSensorModel), this);

            IMessageBoxService messageBox = this.Container.Resolve<IMessageBoxService>();
            this.Logger.Info("Establishing com-Connection for 2D-PanSensor");
            _comConnection = new Service2DPanSensor(this.Logger, messageBox);
            // The only route for COM-side changes to reach bindings on this model; Exit does not
            // unsubscribe.
            _comConnection.PropertyChanged += OnCOMPropertyChanged;
            // Resolved once here and reused by every Activate call.
            this._view = Container.Resolve<IPanSensorView>();
        }

        public string DesignAreaText
		{
			get {
				return _comConnection.DesignAreaText;
			}
		}

		void OnCOMPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// DesignAreaText is always re-raised, but it goes to the design area only while
			// active, so an inactive step does not overwrite the shown text.
			if(e.PropertyName == "DesignAreaText")
			{
				RaisePropertyChanged("DesignAreaText");
				if(_isActive)
					DesignAreaManager.DesignAreaText = DesignAreaText;
			}
			else if(e.PropertyName == "State")
			{
				string image;
				// Uses the translated State string as the key; without a matching image the tree
				// icon is kept.
				if(StateImages.TryGetValue(State, out image)) {
					TreeViewEntry.ImagePath = image;
				}

				// NotAvailable only disables and Hidden only hides, so going from Hidden to
				// NotAvailable leaves the entry invisible. Any other state resets both flags.
				if(State == "NotAvailable") {
					TreeViewEntry.IsEnabled = false;
				} else if(State == "Hidden") {
					TreeViewEntry.IsVisible = false;
				}
				else
				{
					TreeViewEntry.IsEnabled = true;
					TreeViewEntry.IsVisible = true;
				}

				// Raised after the tree entry changes, so listeners see the new icon and flags
				// with the new State.
				RaisePropertyChanged("State");
			}
			else
				RaisePropertyChanged(e.PropertyName);
		}

        public override void Activate(Microsoft.Practices.Composite.Regions.IRegion region, int id)
        {
            string viewName = "PanSensorView";

            // The view is added under the fixed name only on first activation; afterwards it is
            // only re-activated.
            if (region.GetView(viewName) == null)
            {
                region.Add(_view, viewName);
            }
            region.Activate(_view);

            // Set before TriggerSetActive, so a DesignAreaText change raised synchronously during
            // that call is already copied to the design area.
            _isActive = true;
            this.Logger.Info("Event SetActive fired");
            _comConnection.TriggerSetActive();
            // Pushed again after the trigger, so the design area shows current values even if
            // nothing was raised.
            DesignAreaManager.DesignAreaText = DesignAreaText;
            DesignAreaManager.DesignAreaImagePath = DesignAreaImagePath;
        }

        public override void Cancel()
        {
            this.Logger.Info("Event Cancel fired");
            _comConnection.TriggerCancel();
			// Cleared after TriggerCancel returns, so changes raised synchronously during
			// cancellation still reach the design area.
			_isActive = false;
        }

        public override void Exit()
        {
            // Only unregisters the COM object; the handler and _isActive are left in place.
            _comConnection.UnregisterComObject();
        }

        #region PublicProperties

        public override string State
        {
            get
            {
                string instrfunStatus;
                // Maps the raw COM state id to a state name. There is no fallback, so an id
                // missing from StateComIds yields whatever TryGetValue leaves in the out variable.
                StateComIds.TryGetValue(_comConnection.State, out instrfunStatus);
                return instrfunStatus;
            }
        }

        protected override string TreeViewEntryText
        {
            get { return LangDB.PanSensorTreeEntryText; }
        }

        public bool IsSaveDataEnabled
        {
            get { return _comConnection.IsSaveDataEnabled; }
        }

        public bool IsEditControlEnabled
        {
            get { return _comConnection.IsEditControlEnabled; }
        }

        public double Da 
        {
            get { return _comConnection.Da; }
        }

        public double Dx
        {
            get { return _comConnection.Dx; }
        }

        public double Dy
        {
            get { return _comConnection.Dy; }
        }

        public bool FineAdjustment
        {
            get { return _comConnection.FineAdjustment; }
            // Passed straight to the COM object without checking IsFineAdjustmentEnabled; no
            // change is raised locally.
            set { _comConnection.FineAdjustment = value; }
        }

        public bool IsDebug
        {
            get { return _comConnection.IsDebug; }
        }

        public double TurnUnitOffset
        {
            get { return _comConnection.TurnUnitOffset; }
        }

        public double MaxS1
        {
            get { return _comConnection.MaxS1; }
        }
        public double MaxS2
        {
            get { return _comConnection.MaxS2; }
        }
        public double MaxS3
        {
            get { return _comConnection.MaxS3; }
        }

        public double MinS1
        {
            get { return _comConnection.MinS1; }
        }

        public double MinS2
        {
            get { return _comConnection.MinS2; }
        }
        public double MinS3
        {
            get { return _comConnection.MinS3; }
        }

        public double S1
        {
            get { return _comConnection.S1; }
            // Written through with no clamping to MinS1 or MaxS1 here. Bindings update only when
            // the COM side reports S1 back via OnCOMPropertyChanged.
            set { _comConnection.S1 = value; }
        }

        public double S2
        {
            get { return _comConnection.S2; }
            // Same as S1: no range check against MinS2 or MaxS2, and no local change notification.
            set { _comConnection.S2 = value; }
        }

        public double S3
        {
            get { return _comConnection.S3; }
            // Same as S1: not limited to MinS3 or MaxS3 here.
            set { _comConnection.S3 = value; }
        }

        public string StatusText
        {
            get { return _comConnection.StatusText; }
        }

        public bool IsInteractionEnabled
        {
            get
            {
                return _comConnection.IsInteractionEnabled;
            }
        }

        public bool IsFineAdjustmentEnabled
        {
            get
            {
                return _comConnection.IsFineAdjustmentEnabled;
            }
        }
        #endregion


        #region Methods


        public void SaveData()
        {
            this.Logger.Info("Event SaveData fired");
            // Fires the save trigger regardless of IsSaveDataEnabled.
            _comConnection.TriggerSaveData();
        }

        public void StartAcquisition()
        {
            this.Logger.Info("Event StartAcquisition fired");
            // Logs and fires the acquisition trigger; nothing is returned or awaited.
            _comConnection.TriggerAcquisition();
        }
        #endregion

    }
}
