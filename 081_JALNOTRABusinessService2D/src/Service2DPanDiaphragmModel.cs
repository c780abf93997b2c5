/*
 * Wraps a Service2DPanDiaphragm COM connection as a ModelBase step with adjustable Sx and Sy,
 * read-only Sw, Sv, Bw, Bx and By, limit values and a fine adjustment switch. The constructor
 * builds the connection and subscribes to its PropertyChanged. From then on, OnCOMPropertyChanged
 * re-raises each change, updates the tree entry when State changes, and copies DesignAreaText to
 * the design area only between Activate and Cancel. Every property reads or writes the COM object
 * live. SaveData and StartAcquisition log and fire the matching COM trigger.
 */
namespace JALNOTRA.Business.Service2D
{
    using EVTELIO.Business.Common;
    using EVTELIO.Business.DesignAreaManager.Contracts;
    using EVTELIO.Instrumentation.MessageBoxService.Contracts;
    using Microsoft.Practices.Composite.Events;
    using Unity;
    using JALNOTRA.Business.Service2D.Contracts;
    using JALNOTRA.Business.Service2D.COM;
    using JALNOTRA.Localization;
    using Microsoft.Practices.Composite.Regions;
    using JALNOTRA.Presentation.Service2D.Contracts;
    using System.ComponentModel;

    public class Service2DPanDiaphragmModel : ModelBase, IService2DPanDiaphragmModel
    {
        /// <summary>
        /// Assigned once in the constructor. Each getter reads it and each setter writes it
        /// directly, so nothing is cached in this model.
        /// </summary>
        private readonly Service2DPanDiaphragm _comConnection;
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// True from Activate until Cancel; it controls whether DesignAreaText changes are copied
        /// to DesignAreaManager. Exit leaves it unchanged.
        /// </summary>
        private bool _isActive;
        private readonly IPanDiaphragmView _view;

        public Service2DPanDiaphragmModel(IUnityContainer container, IEventAggregator eventAggregator)
            : base(container)
        {
            _eventAggregator = eventAggregator;

            this.Logger.Info("Initializing Service2DPanDiaphragm");

            // Registered under the concrete model type, so resolving Service2DPanDiaphragmModel
            // returns this same instance.
            Container.RegisterInstance(typeof(Service2DPanDiaphragmModel), this);

            IMessageBoxService messageBox = this.Container.Resolve<IMessageBoxService>();
            this.Logger.Info("Establishing com-Connection for 2D-PanDiaphragm");
            _comConnection = new Service2DPanDiaphragm(this.Logger, messageBox);
            // This is the only path by which COM changes reach bindings on this model. The handler
            // is not detached in Exit.
            _comConnection.PropertyChanged += OnCOMPropertyChanged;
            // Resolved once; Activate reuses this instance and adds it to a region only if no view
            // with its name is present yet.
            this._view = Container.Resolve<IPanDiaphragmView>();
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
			// the step is active.
			if(e.PropertyName == "DesignAreaText")
			{
				RaisePropertyChanged("DesignAreaText");
				if(_isActive)
					DesignAreaManager.DesignAreaText = DesignAreaText;
			}
			else if(e.PropertyName == "State")
			{
				string image;
				// The lookup uses the translated State string; without a matching image the tree
				// icon stays unchanged.
				if(StateImages.TryGetValue(State, out image)) {
					TreeViewEntry.ImagePath = image;
				}

				// NotAvailable only disables and Hidden only hides, so moving from Hidden to
				// NotAvailable leaves the entry invisible. Any other state re-enables and shows
				// it.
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
            string viewName = "PanDiaphragmView";

            // Adds the view under the fixed name on first activation only; later calls just
            // re-activate it.
            if (region.GetView(viewName) == null)
            {
                region.Add(_view, viewName);
            }
            region.Activate(_view);

            // Set before TriggerSetActive, so a DesignAreaText change the COM side raises
            // synchronously during that call already reaches the design area.
            _isActive = true;
            this.Logger.Info("Event SetActive fired");
            _comConnection.TriggerSetActive();
            // Pushed again after the trigger, so the design area reflects current values even if
            // no change was raised.
            DesignAreaManager.DesignAreaText = DesignAreaText;
            DesignAreaManager.DesignAreaImagePath = DesignAreaImagePath;
        }

        public override void Cancel()
        {
            this.Logger.Info("Event Cancel fired");
            _comConnection.TriggerCancel();
			// Cleared only after TriggerCancel returns, so text changes raised synchronously
			// during cancellation still reach the design area.
			_isActive = false;
        }

        public override void Exit()
        {
            // Only unregisters the COM object; the event subscription and _isActive are kept.
            _comConnection.UnregisterComObject();
        }

        #region PublicProperties

        public override string State
        {
            get
            {
                string instrfunStatus;
                // Maps the raw COM state id to the state name; an id missing from StateComIds
                // yields whatever TryGetValue leaves in the out variable, with no fallback.
                StateComIds.TryGetValue(_comConnection.State, out instrfunStatus);
                return instrfunStatus;
            }
        }

        protected override string TreeViewEntryText
        {
            get { return LangDB.PanDiaphragmTreeEntryText; }
        }

        public bool IsSaveDataEnabled
        {
            get { return _comConnection.IsSaveDataEnabled; }
        }

        public bool IsEditControlEnabled
        {
            get { return _comConnection.IsEditControlEnabled; }
        }

        public double Sw
        {
            get { return _comConnection.Sw; }
        }

        public double Sv
        {
            get { return _comConnection.Sv; }
        }

        public double Bw
        {
            get { return _comConnection.Bw; }
        }

        public double Bx 
        {
            get { return _comConnection.Bx; }
        }

        public double By
        {
            get { return _comConnection.By; }
        }

        public bool FineAdjustment
        {
            get { return _comConnection.FineAdjustment; }
            // Written straight through. This model neither checks IsFineAdjustmentEnabled first
            // nor raises a change itself.
            set { _comConnection.FineAdjustment = value; }
        }

        public bool IsDebug
        {
            get { return _comConnection.IsDebug; }
        }
        public double MaxSx
        {
            get { return _comConnection.MaxSx; }
        }
         public double MaxSy
         {
             get { return _comConnection.MaxSy; }
         }
          public double MinSx
          {
              get { return _comConnection.MinSx; }
          }
           public double MinSy
           {
               get { return _comConnection.MinSy; }
           }
        public string StatusText
        {
            get { return _comConnection.StatusText; }
        }
    
        public double Sx
        {
            get { return _comConnection.Sx; }
            // Passed to the COM object with no clamping to MinSx or MaxSx here. Bindings refresh
            // only if the COM side reports Sx back through OnCOMPropertyChanged.
            set { _comConnection.Sx = value; }
        }
         public double Sy
         {
             get { return _comConnection.Sy; }
             // Same as Sx: not clamped to MinSy or MaxSy, and no change is raised locally.
             set { _comConnection.Sy = value; }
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
            // Fires the save trigger whether or not IsSaveDataEnabled is true.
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
