/*
 * Wraps a Service2DPanSymmetry COM connection as a ModelBase step with adjustable S1 to S3, their
 * limits, and read-only Da, Dx, Dy and C1. The constructor creates the connection and subscribes
 * to its PropertyChanged. OnCOMPropertyChanged then re-raises each change and updates the tree
 * entry when State changes. It copies DesignAreaText to the design area only between Activate and
 * Cancel. The properties read and write the COM object live, and SaveData and StartAcquisition log
 * and fire the matching COM trigger.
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

    public class Service2DPanSymmetryModel : ModelBase, IService2DPanSymmetryModel
    {
        /// <summary>
        /// Set once in the constructor; every property goes straight to it, so nothing is cached in
        /// this model.
        /// </summary>
        private readonly Service2DPanSymmetry _comConnection;
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// True from Activate until Cancel; while false, DesignAreaText changes are not copied to
        /// DesignAreaManager. Exit does not touch it.
        /// </summary>
        private bool _isActive;
        private readonly IPanSymmetryView _view;

        public Service2DPanSymmetryModel(IUnityContainer container, IEventAggregator eventAggregator)
            : base(container)
        {
            _eventAggregator = eventAggregator;

            this.Logger.Info("Initializing Service2DPanSymmetry");

            // Registered under the concrete model type, so resolving Service2DPanSymmetryModel
            // yields this same instance.
            Container.RegisterInstance(typeof(Service2DPanSymmetryModel), this);

            IMessageBoxService messageBox = this.Container.Resolve<IMessageBoxService>();
            this.Logger.Info("Establishing com-Connection for 2D-PanSymmetry");
            _comConnection = new Service2DPanSymmetry(this.Logger, messageBox);
            // The only path for COM changes to reach bindings here; the handler is not removed in
            // Exit.
            _comConnection.PropertyChanged += OnCOMPropertyChanged;
            // Resolved once and reused by each Activate call.
            this._view = Container.Resolve<IPanSymmetryView>();
        }

        public string DesignAreaText
		{
			get {
				return _comConnection.DesignAreaText;
			}
		}

		void OnCOMPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// DesignAreaText is always re-raised but goes to the design area only while the step
			// is active.
			if(e.PropertyName == "DesignAreaText")
			{
				RaisePropertyChanged("DesignAreaText");
				if(_isActive)
					DesignAreaManager.DesignAreaText = DesignAreaText;
			}
			else if(e.PropertyName == "State")
			{
				string image;
				// The key is the translated State string; with no matching image the tree icon
				// remains as it was.
				if(StateImages.TryGetValue(State, out image)) {
					TreeViewEntry.ImagePath = image;
				}

				// NotAvailable only disables and Hidden only hides, so from Hidden to NotAvailable
				// the entry stays invisible. Any other state enables and shows it again.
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
				// with the new State.
				RaisePropertyChanged("State");
			}
			else
				RaisePropertyChanged(e.PropertyName);
		}

        public override void Activate(Microsoft.Practices.Composite.Regions.IRegion region, int id)
        {
            string viewName = "PanSymmetryView";

            // Adds the view under the fixed name on first activation only; later calls only
            // re-activate it.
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
            // Pushed again after the trigger, so the design area shows current values even without
            // a raised change.
            DesignAreaManager.DesignAreaText = DesignAreaText;
            DesignAreaManager.DesignAreaImagePath = DesignAreaImagePath;
        }

        public override void Cancel()
        {
            this.Logger.Info("Event Cancel fired");
            _comConnection.TriggerCancel();
			// Cleared only after TriggerCancel returns, so changes raised synchronously during
			// cancellation still reach the design area.
			_isActive = false;
        }

        public override void Exit()
        {
            // Only unregisters the COM object; the subscription and _isActive stay as they are.
            _comConnection.UnregisterComObject();
        }

        #region PublicProperties

        public override string State
        {
            get
            {
                string instrfunStatus;
                // Maps the raw COM state id to a state name with no fallback; an id missing from
                // StateComIds yields whatever TryGetValue leaves in the out variable.
                StateComIds.TryGetValue(_comConnection.State, out instrfunStatus);
                return instrfunStatus;
            }
        }

        protected override string TreeViewEntryText
        {
            get { return LangDB.PanSymmetryTreeEntryText; }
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

        public bool IsDebug
        {
            get { return _comConnection.IsDebug; }
        }

        public double C1
        {
            get { return _comConnection.C1; }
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
            // Written through with no clamping to MinS1 or MaxS1 here. The UI refreshes only when
            // the COM side reports S1 back through OnCOMPropertyChanged.
            set { _comConnection.S1 = value; }
        }

        public double S2
        {
            get { return _comConnection.S2; }
            // Same as S1: not checked against MinS2 or MaxS2, and no change is raised locally.
            set { _comConnection.S2 = value; }
        }

        public double S3
        {
            get { return _comConnection.S3; }
            // Same as S1: not limited to MinS3 or MaxS3 in this model.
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
