/*
 * Wraps a COM connection object for the 3D acceptance/constancy test and exposes the artefact
 * check, the diaphragm-border check, the length, the serial number and the status as pass-through
 * properties. Every PropertyChanged from the COM object is relayed, and design-area text and state
 * are mirrored into the shared design area and the tree view entry. The module resolves the model,
 * then sets IsAcceptance and DesignAreaImagePath. Activate shows the view and marks the model
 * active; Cancel clears that flag; Exit unregisters the COM object.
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

    public class ConstAccept3DModel : ModelBase, IConstAccept3DModel
    {
        private readonly COM.ConstAccept3D _comConnection;
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// True between Activate and Cancel. COM design-area text changes reach DesignAreaManager
        /// only while it is set.
        /// </summary>
        private bool _isActive;
        private bool _isAcceptance;
        private readonly PresentationContracts.IConstAccept3DView _view;


        public ConstAccept3DModel(IUnityContainer container, IEventAggregator eventAggregator)
            : base(container)
        {
            // Registers this instance before doing anything else, so later resolves of
            // IConstAccept3DModel from the container return this object.
            Container.RegisterInstance(typeof(IConstAccept3DModel), this);
            _eventAggregator = eventAggregator;

            var messageBoxService = Container.Resolve<IMessageBoxService>();

            Logger.Info("Establishing com-Connection for Acceptance3D");
            _comConnection = new COM.ConstAccept3D(Logger, messageBoxService);
            // Subscribed at construction, so every COM property change from here on is relayed
            // through OnCOMPropertyChanged.
            _comConnection.PropertyChanged += OnCOMPropertyChanged;

            _isAcceptance = false;

            // Resolved once here and reused by Activate.
            _view = Container.Resolve<PresentationContracts.IConstAccept3DView>();
        }

        #region IConstAccept3DModel Members

        public string DesignAreaText
        {
            get { return _comConnection.DesignAreaText; }
        }

        /// <summary>
        /// Only logs and forwards to the COM object. Any resulting change comes back through the
        /// relayed PropertyChanged.
        /// </summary>
        public void ArtefactChanged()
        {
            Logger.Info("Event ArtefactChanged fired");
            _comConnection.TriggerArtefactChanged();
        }

        /// <summary>
        /// Same pattern as ArtefactChanged: log, then trigger on the COM side.
        /// </summary>
        public void DiaphragmBorderChanged()
        {
            Logger.Info("Event DiaphragmBorderChanged fired");
            _comConnection.TriggerDiaphragmBorderChanged();
        }

        /// <summary>
        /// Checking and saving both happen on the COM side; this method only logs and triggers.
        /// </summary>
        public void CheckAndSave()
        {
            Logger.Info("Event CheckAndSave fired");
            _comConnection.TriggerCheckAndSave();
        }

        /// <summary>
        /// The setter writes straight to the COM object and raises nothing itself. Bindings see the
        /// new value only if the COM object raises PropertyChanged, which OnCOMPropertyChanged
        /// relays.
        /// </summary>
        public bool IsArtefactChecked
        {
            get { return _comConnection.IsArtefactChecked; }
            set { _comConnection.IsArtefactChecked = value; }
        }

        public bool IsDiaphragmBorderChecked
        {
            get { return _comConnection.IsDiaphragmBorderChecked; }
            set { _comConnection.IsDiaphragmBorderChecked = value; }
        }

        /// <summary>
        /// Read-only here; whether the artefact check can be used is decided entirely by the COM
        /// object.
        /// </summary>
        public bool IsArtefactCheckEnabled
        {
            get { return _comConnection.IsArtefactCheckEnabled; }
        }

        public bool IsDebug
        {
            get { return _comConnection.IsDebug; }
        }

        /// <summary>
        /// Passed through with no range check in this model.
        /// </summary>
        public double Length
        {
            get { return _comConnection.Length; }
            set { _comConnection.Length = value; }
        }

        /// <summary>
        /// Passed through unchanged; no validation happens here.
        /// </summary>
        public string SerialNumber
        {
            get { return _comConnection.SerialNumber; }
            set { _comConnection.SerialNumber = value; }
        }

        public void StartAcquisition()
        {
            Logger.Info("Event StartAcquisition fired");
            _comConnection.TriggerAcquisition();
        }

        public string StatusText
        {
            get { return _comConnection.StatusText; }
        }

        #endregion

        public bool IsAcceptance
        {
            get
            {
                return _isAcceptance;
            }
            set
            {
                // IsConstancy is always the inverse of this field, so both names are raised.
                _isAcceptance = value;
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

        private void OnCOMPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Design-area text is re-raised and, if active, pushed to the shared design area.
            // "State" updates the tree view entry. Any other name is relayed unchanged.
            if (e.PropertyName == "DesignAreaText")
            {
                RaisePropertyChanged("DesignAreaText");
                if (_isActive)
                    DesignAreaManager.DesignAreaText = DesignAreaText;
            }
            else if (e.PropertyName == "State")
            {
                string imagePath;
                // A state without an image leaves the current tree view image in place.
                if (StateImages.TryGetValue(State, out imagePath))
                {
                    TreeViewEntry.ImagePath = imagePath;
                }
                // NotAvailable disables without touching visibility, and Hidden hides without
                // touching enablement. Any other state restores both.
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
            const string viewName = "AcceptanceView";

            // Adds the view only if no view named "AcceptanceView" is already in the region, so
            // repeated activation does not add a duplicate.
            if (region.GetView(viewName) == null) region.Add(_view, viewName);

            region.Activate(_view);
            _isActive = true;

            // Pushes the current design-area text and image on activation, because the COM handler
            // only forwards later changes.
            DesignAreaManager.DesignAreaText = DesignAreaText;
            DesignAreaManager.DesignAreaImagePath = DesignAreaImagePath;
        }

        public override void Cancel()
        {
            Logger.Info("Event Cancel fired");
            _comConnection.TriggerCancel();
            // Clearing the flag stops COM text updates from reaching the shared design area after
            // cancelling.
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
                // When the COM id has no entry, TryGetValue's failure value is returned, which is
                // null for a standard dictionary.
                StateComIds.TryGetValue(_comConnection.State, out stateName);
                return stateName;
            }
        }

        protected override string TreeViewEntryText
        {
            get
            {
                // Produces the localized acceptance or constancy text followed by " 3D".
                return IsAcceptance ? string.Format("{0} 3D", LangDB.AcceptanceTestText) : string.Format("{0} 3D", LangDB.ConstancyTestText);
            }
        }
        #endregion
    }
}
