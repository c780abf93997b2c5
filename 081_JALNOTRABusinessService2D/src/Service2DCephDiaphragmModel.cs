/*
 * Wraps a Service2DCephDiaphragm COM connection as a ModelBase step that can be shown, activated
 * and cancelled. The constructor creates the connection and subscribes to its PropertyChanged, so
 * every later COM change flows through OnCOMPropertyChanged. That handler re-raises the change
 * under the same name, updates the tree entry when State changes, and passes DesignAreaText on to
 * the design area only between Activate and Cancel. The remaining properties read or write the COM
 * object live, with no caching. SaveData and StartAcquisition only log and fire the matching COM
 * trigger.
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

    public class Service2DCephDiaphragmModel : ModelBase, IService2DCephDiaphragmModel
    {
        /// <summary>
        /// Created once in the constructor and never replaced, so every getter returns the COM
        /// object's current value and every setter writes to it directly.
        /// </summary>
        private readonly Service2DCephDiaphragm _comConnection;
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// True from Activate until Cancel, and it decides whether DesignAreaText changes are
        /// copied to DesignAreaManager. Exit does not reset it.
        /// </summary>
        private bool _isActive;
        private readonly ICephDiaphragmView _view;

        public Service2DCephDiaphragmModel(IUnityContainer container, IEventAggregator eventAggregator)
            : base(container)
        {
            _eventAggregator = eventAggregator;

            this.Logger.Info("Initializing Service2DCephDiaphragm");

            // Registered under the concrete model type, so resolving Service2DCephDiaphragmModel
            // from the container returns this same instance.
            Container.RegisterInstance(typeof(Service2DCephDiaphragmModel), this);

            IMessageBoxService messageBox = this.Container.Resolve<IMessageBoxService>();
            this.Logger.Info("Establishing com-Connection for 2D-Cephdiaphragm");
            _comConnection = new Service2DCephDiaphragm(this.Logger, messageBox);
            // This subscription is the only way COM-side changes reach bindings on this model.
            // Exit does not detach it.
            _comConnection.PropertyChanged += OnCOMPropertyChanged;
            // Resolved once and reused, so Activate adds this same view instance to a region only
            // on first use.
            this._view = Container.Resolve<ICephDiaphragmView>();
        }

        public string DesignAreaText
		{
			get {
				return _comConnection.DesignAreaText;
			}
		}

		void OnCOMPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// DesignAreaText is always re-raised, but it is copied to the design area only while
			// the step is active, so an inactive step cannot overwrite another step's text.
			if(e.PropertyName == "DesignAreaText")
			{
				RaisePropertyChanged("DesignAreaText");
				if(_isActive)
					DesignAreaManager.DesignAreaText = DesignAreaText;
			}
			else if(e.PropertyName == "State")
			{
				string image;
				// The lookup uses the translated State string, not the raw COM id. When
				// StateImages has no entry for it, the tree icon stays as it was.
				if(StateImages.TryGetValue(State, out image)) {
					TreeViewEntry.ImagePath = image;
				}

				// NotAvailable only disables the entry and Hidden only hides it; neither touches
				// the other flag. For example, going from Hidden to NotAvailable leaves the entry
				// invisible, and only a third state resets both flags.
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

				// Raised after the tree entry is updated, so listeners see the new icon and flags
				// together with the new State.
				RaisePropertyChanged("State");
			}
			else
				RaisePropertyChanged(e.PropertyName);
		}

        public override void Activate(Microsoft.Practices.Composite.Regions.IRegion region, int id)
        {
            string viewName = "CephDiaphragmView";

            // The view is added under the fixed name only on first activation. Later calls find it
            // already present and only re-activate it.
            if (region.GetView(viewName) == null)
            {
                region.Add(_view, viewName);
            }
            region.Activate(_view);

            // Set before TriggerSetActive, so a DesignAreaText change that the COM side raises
            // synchronously during that call is already copied to the design area.
            _isActive = true;
            this.Logger.Info("Event SetActive fired");
            _comConnection.TriggerSetActive();
            // Pushed again after the trigger, so the design area shows the current text and image
            // even if the COM side raised no change.
            DesignAreaManager.DesignAreaText = DesignAreaText;
            DesignAreaManager.DesignAreaImagePath = DesignAreaImagePath;        
        }

        public override void Cancel()
        {
            this.Logger.Info("Event Cancel fired");
            // The flag is cleared only after the trigger returns, so a DesignAreaText change
            // raised synchronously during cancellation still reaches the design area.
            _comConnection.TriggerCancel();
			_isActive = false;
        }

        public override void Exit()
        {
            // Only unregisters the COM object; the PropertyChanged subscription and _isActive stay
            // as they are.
            _comConnection.UnregisterComObject();
        }

        #region PublicProperties

        public override string State
        {
            get
            {
                string instrfunStatus;
                // Maps the raw COM state id to the state name that the handler compares. No
                // fallback is applied, so an id missing from StateComIds yields whatever
                // TryGetValue leaves in the out variable.
                StateComIds.TryGetValue(_comConnection.State, out instrfunStatus);
                return instrfunStatus;
            }
        }

        protected override string TreeViewEntryText
        {
            get { return LangDB.CephDiaphragmTreeEntryText; }
        }

        public bool IsSaveDataEnabled
        {
            get { return _comConnection.IsSaveDataEnabled; }
        }

        public bool IsEditControlEnabled
        {
            get { return _comConnection.IsEditControlEnabled; }
        }

        public double Bx 
        {
            get { return _comConnection.Bx; }
        }

        public double By
        {
            get { return _comConnection.By; }
        }


        public bool IsDebug
        {
            get { return _comConnection.IsDebug; }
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

        public double MaxS4
        {
            get { return _comConnection.MaxS4; }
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

        public double MinS4
        {
            get { return _comConnection.MinS4; }
        }

        /// <summary>
        /// Written straight to the COM object, with no check against MinS1 or MaxS1 here. The
        /// setter raises no change itself, so bindings refresh only when the COM side reports S1
        /// back through OnCOMPropertyChanged.
        /// </summary>
        public double S1
        {
            get { return _comConnection.S1; }
            set { _comConnection.S1 = value; }
        }

        public double S2
        {
            get { return _comConnection.S2; }
            set { _comConnection.S2 = value; }
        }

        public double S3
        {
            get { return _comConnection.S3; }
            set { _comConnection.S3 = value; }
        }
        public double S4
        {
            get { return _comConnection.S4; }
            set { _comConnection.S4 = value; }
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

        #endregion


        #region Methods

        /// <summary>
        /// Fires the COM save trigger whether or not IsSaveDataEnabled is true.
        /// </summary>
        public void SaveData()
        {
            this.Logger.Info("Event SaveData fired");
            _comConnection.TriggerSaveData();
        }

        /// <summary>
        /// Logs and fires the acquisition trigger; nothing is returned or awaited here.
        /// </summary>
        public void StartAcquisition()
        {
            this.Logger.Info("Event StartAcquisition fired");
            _comConnection.TriggerAcquisition();
        }
        #endregion

    }
}
