/*
 * Exposes a Service2DEarPlugs COM connection as a ModelBase step. It offers status text, edit and
 * debug flags, an acquisition trigger and an ear plug confirmation. COM property changes arrive
 * through OnCOMPropertyChanged, which re-raises them and updates the tree entry when State
 * changes. It copies DesignAreaText to the design area only between Activate and Cancel. Activate
 * tells the COM object nothing; only Cancel, the two action methods and Exit call into it.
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

    public class Service2DEarPlugsModel : ModelBase, IService2DEarPlugsModel
    {
        private readonly Service2DEarPlugs _comConnection;
        private readonly IEventAggregator _eventAggregator;
        private readonly IEarPlugsView _view;
        /// <summary>
        /// Set by Activate and cleared by Cancel; while false, DesignAreaText changes are not
        /// copied to DesignAreaManager.
        /// </summary>
        private bool _isActive;

        public Service2DEarPlugsModel(IUnityContainer container, IEventAggregator eventAggregator)
            : base(container)
        {
            _eventAggregator = eventAggregator;

            this.Logger.Info("Initializing Service2DEarPlugsModel");

            // Registered under the IService2DEarPlugsModel interface, not the concrete type, so
            // only lookups by that interface return this instance.
            Container.RegisterInstance(typeof(IService2DEarPlugsModel), this);

            IMessageBoxService messageBox = this.Container.Resolve<IMessageBoxService>();
            this.Logger.Info("Establishing com-Connection for 2D-EarPlugAdjustment");
            _comConnection = new Service2DEarPlugs(this.Logger, messageBox);
			// This subscription is the only way COM-side changes reach bindings here. Exit does
			// not detach it.
			_comConnection.PropertyChanged += OnCOMPropertyChanged;
            this._view = Container.Resolve<IEarPlugsView>();
        }


        private void OnCOMPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // DesignAreaText is re-raised in every case but is copied to the design area only
            // while the step is active.
            if (e.PropertyName == "DesignAreaText")
            {
                RaisePropertyChanged("DesignAreaText");
                if (_isActive)
                    DesignAreaManager.DesignAreaText = DesignAreaText;
            }
            else if (e.PropertyName == "State")
            {
                string image;
                // The lookup uses the translated State string. When there is no image for it, the
                // tree icon is left unchanged.
                if (StateImages.TryGetValue(State, out image))
                {
                    TreeViewEntry.ImagePath = image;
                }

                // NotAvailable only disables and Hidden only hides, so a move from Hidden to
                // NotAvailable keeps the entry invisible. Only another state resets both flags.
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
                RaisePropertyChanged(e.PropertyName);
        }

        public string DesignAreaText
        {
            get
            {
                return _comConnection.DesignAreaText;
            }
        }

        public bool IsDebug
        {
            get { return _comConnection.IsDebug; }
        }

        public void StartAcquisition()
        {
            this.Logger.Info("Event StartAcquisition fired");
            _comConnection.TriggerAcquisition();
        }

        /// <summary>
        /// Passes the checkbox value through unchanged, so unchecking also reaches the COM object,
        /// as false.
        /// </summary>
        public void EarPlugOkChanged(bool isChecked)
        {
            this.Logger.Info("Event EarPlugOkChanged fired");
            _comConnection.TriggerEarPlugCheckedChanged(isChecked);
        }

        public string StatusText
        {
            get { return _comConnection.StatusText; }
        }

        public bool IsEditControlEnabled
        {
            get { return _comConnection.IsEditControlEnabled; }
        }

        public override void Activate(Microsoft.Practices.Composite.Regions.IRegion region, int id)
        {
            string viewName = "EarPlugsView";

            // The view is added under the fixed name only on first activation; later calls only
            // re-activate it.
            if (region.GetView(viewName) == null)
            {
                region.Add(_view, viewName);
            }
            region.Activate(_view);

            // No set-active trigger is sent here. The design area is filled straight from the COM
            // object's current text and the base class's image path.
            _isActive = true;
            DesignAreaManager.DesignAreaText = DesignAreaText;
            DesignAreaManager.DesignAreaImagePath = DesignAreaImagePath;
        }

        public override void Cancel()
        {
            this.Logger.Info("Event Cancel fired");
            _comConnection.TriggerCancel();
            // Cleared after the trigger returns, so a DesignAreaText change raised synchronously
            // during cancellation still reaches the design area.
            _isActive = false;

        }

        public override void Exit()
        {
            // Only unregisters the COM object; the event subscription and _isActive remain.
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
            get { return LangDB.EarPlugsText; }
        }
        #endregion  
    }
}
