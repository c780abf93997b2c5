/*
 * Wraps a COM connection object for the extended 3D acceptance/constancy test and registers itself
 * in the Unity container as IConstAccept3DExtModel. Every PropertyChanged raised by the COM object
 * is relayed as this model's own notification. Design-area text and state are also copied into the
 * shared design area and the model's tree view entry. The module sets IsAcceptance and
 * DesignAreaImagePath after resolving the model. Activate shows the view and marks the model
 * active until Cancel, and Exit unregisters the COM object.
 */
namespace JALNOTRA.Business.ConstAccept3D
{
    using System.ComponentModel;
    using System.Windows;
    using EVTELIO.Business.Common;
    using EVTELIO.Business.Common.Contracts;
    using EVTELIO.Instrumentation.MessageBoxService.Contracts;
    using Microsoft.Practices.Composite.Events;
    using Microsoft.Practices.Composite.Regions;
    using Unity;
    using Contracts;
    using PresentationContracts = JALNOTRA.Presentation.ConstAccept3D.Contracts;
    using JALNOTRA.Localization;

    public class ConstAccept3DExtModel : ModelBase, IConstAccept3DExtModel
    {
        private readonly COM.ConstAccept3DExt _comConnection;
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// Set by Activate and cleared by Cancel. Design-area text changes from the COM object are
        /// copied to DesignAreaManager only while this is true.
        /// </summary>
        private bool _isActive;
        /// <summary>
        /// Starts false, so the model is in constancy mode until the module sets IsAcceptance from
        /// the configuration.
        /// </summary>
        private bool _isAcceptance;
        private readonly PresentationContracts.IConstAccept3DExtView _view;

        public ConstAccept3DExtModel(IUnityContainer container, IEventAggregator eventAggregator)
            : base(container)
        {
            _eventAggregator = eventAggregator;

            Logger.Info("Initializing Acceptance3D");

            // register model instance with container
            Container.RegisterInstance(typeof(IConstAccept3DExtModel), this);

            var messageBoxService = Container.Resolve<IMessageBoxService>();

            Logger.Info("Establishing com-Connection for Acceptance3D Extension");
            _comConnection = new COM.ConstAccept3DExt(Logger, messageBoxService);
            // The handler is attached in the constructor, so COM notifications are relayed from
            // the moment the object exists.
            _comConnection.PropertyChanged += OnCOMPropertyChanged;

            _isAcceptance = false;

            // Resolved once and reused on every activation.
            _view = Container.Resolve<PresentationContracts.IConstAccept3DExtView>();
        }

        #region IConstAccept3DExtModel Members

        public string DesignAreaText
        {
            get { return _comConnection.DesignAreaText; }
        }

        public bool IsAcceptance
        {
            get
            {
                return _isAcceptance;
            }
            set
            {
                _isAcceptance = value;
                // IsConstancy is derived from the same field, so both names are raised to keep
                // bindings on either one current.
                RaisePropertyChanged("IsAcceptance");
                RaisePropertyChanged("IsConstancy");
            }
        }

        public bool IsConstancy
        {
            get
            {
                return !_isAcceptance;
            }
        }

        public bool IsDebug
        {
            get { return _comConnection.IsDebug; }
        }

        public string StatusText
        {
            get { return _comConnection.StatusText; }
        }

        public void StartAcquisition()
        {
            Logger.Info("Event StartAcquisition fired");
            _comConnection.TriggerAcquisition();
        }

        #endregion

        private void OnCOMPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Design-area text is re-raised and, while active, pushed to the shared design area.
            // State updates the tree view entry. Any other property name is re-raised unchanged.
            if (e.PropertyName == "DesignAreaText")
            {
                RaisePropertyChanged("DesignAreaText");

                if (_isActive)
                    DesignAreaManager.DesignAreaText = DesignAreaText;
            }
            else if (e.PropertyName == "State")
            {
                string imagePath;
                // When the state has no image entry, the tree view entry keeps its previous image.
                if (StateImages.TryGetValue(State, out imagePath))
                {
                    TreeViewEntry.ImagePath = imagePath;
                }
                // "NotAvailable" only disables and "Hidden" only hides, while every other state
                // both enables and shows the entry. For example, going from Hidden to NotAvailable
                // leaves the entry hidden.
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

        #region implemented abstract members of ModelBase

        public override void Activate(IRegion region, int id)
        {
            const string viewName = "AcceptanceExtView";

            // The name check keeps repeated activations from adding the same view to the region
            // twice.
            if (region.GetView(viewName) == null) region.Add(_view, viewName);

            region.Activate(_view);

            _isActive = true;

            // Copies the current text and image path into the shared design area on each
            // activation, because later text changes only arrive through the COM handler.
            DesignAreaManager.DesignAreaText = DesignAreaText;
            DesignAreaManager.DesignAreaImagePath = DesignAreaImagePath;
        }

        public override void Cancel()
        {
            Logger.Info("Event Cancel fired");
            _comConnection.TriggerCancel();
            // Cleared after the cancel is triggered, so later COM text changes no longer overwrite
            // the shared design area.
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
                string stateName;
                // An unmapped COM state id leaves stateName at whatever TryGetValue assigns on
                // failure, which is null for a standard dictionary.
                StateComIds.TryGetValue(_comConnection.State, out stateName);
                return stateName;
            }
        }

        protected override string TreeViewEntryText
        {
            get
            {
                // With IsAcceptance true the entry reads the localized acceptance text followed by
                // " 3D extended"; otherwise it uses the constancy text.
                return IsAcceptance ? string.Format("{0} 3D extended", LangDB.AcceptanceTestText) : string.Format("{0} 3D extended", LangDB.ConstancyTestText);
            }
        }
        #endregion
    }
}
