/*
 * Wraps the COM connection for choosing a SUI file. The model relays selected property changes
 * from the COM object, and the view writes SUIPath and calls NewSUISelected to notify the COM
 * side. This step has no tree children. Activate shows the view and pushes the design area text,
 * Cancel only clears the active flag, and Exit unregisters the COM object.
 */
using System.ComponentModel;
using EVTELIO.Business.Common;
using EVTELIO.Instrumentation.MessageBoxService.Contracts;
using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.Composite.Regions;
using Unity;
using EVTELIO.Instrumentation.Logging.Contracts;
using JALNOTRA.Business.SWUpdate.COM;
using JALNOTRA.Localization;
using ISWUpdateSUISelectionModel = JALNOTRA.Business.SWUpdate.Contracts.ISWUpdateSUISelectionModel;

namespace JALNOTRA.Business.SWUpdate
{
    public class SWUpdateSUISelectionModel : ModelBase, ISWUpdateSUISelectionModel
    {

        /// <summary>
        /// Holds the path, status, debug flag and state; every property reads or writes through it.
        /// </summary>
        private readonly SWUpdateSUISelection _comConnection;
        private readonly IEventAggregator _eventAggregator;
        private bool _isActive;
        private readonly IMessageBoxService _messageBoxService;
        private readonly JALNOTRA.Presentation.SWUpdate.Contracts.ISUISelectionView _view;

        public SWUpdateSUISelectionModel(IUnityContainer container, IEventAggregator eventAggregator)
            : base(container)
        {
            Logger.Info("Initializing SWUpdateSUISelectionModel");

            _eventAggregator = eventAggregator;
            _messageBoxService = Container.Resolve<IMessageBoxService>();

            Container.RegisterInstance(typeof(ISWUpdateSUISelectionModel), this);

            Logger.Info("Establishing com-Connection for SWUpdate SUISelection");
            _comConnection = new SWUpdateSUISelection(Logger, _messageBoxService);
            _comConnection.PropertyChanged += OnCOMPropertyChanged;

            _view = Container.Resolve<JALNOTRA.Presentation.SWUpdate.Contracts.ISUISelectionView>();

        }

        /// <summary>
        /// These are separate checks rather than an else chain; only StatusText, DesignAreaText,
        /// State, IsDebug and SUIPath are relayed, and any other name is ignored, unlike the other
        /// two models.
        /// </summary>
        private void OnCOMPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "StatusText")
                RaisePropertyChanged("StatusText");
            if (e.PropertyName == "DesignAreaText")
            {
                RaisePropertyChanged("DesignAreaText");

                // The design area is updated only while active, so an inactive page does not
                // replace the shown text.
                if (_isActive)
                    DesignAreaManager.DesignAreaText = DesignAreaText;
            }

            if (e.PropertyName == "State")
            {
                string stateImagePath;
                if (StateImages.TryGetValue(State, out stateImagePath))
                    TreeViewEntry.ImagePath = stateImagePath;

                // NotAvailable only disables and Hidden only hides; any other state restores both
                // flags.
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

            if (e.PropertyName == "IsDebug")
                RaisePropertyChanged("IsDebug");

            if (e.PropertyName == "SUIPath")
                RaisePropertyChanged("SUIPath");
        }

        public string DesignAreaText
        {
            get { return _comConnection.DesignAreaText; }
        }

        public string StatusText
        {
            get { return _comConnection.StatusText; }
        }

        public bool IsDebug
        {
            get { return _comConnection.IsDebug; }
        }

        public string SUIPath
        {
            get { return _comConnection.SUIPath; }
            // Writes go straight to the COM object; NewSUISelected is a separate call that tells
            // it a new selection was made.
            set { _comConnection.SUIPath = value; }
        }

        public void NewSUISelected()
        {
            Logger.Info("Event NewSUISelected fired");
            _comConnection.TriggerNewSUISelected();
        }

        public override void Activate(IRegion region, int id)
        {
            if (region.GetView("SWUpdateSUISelectionView") == null)
                region.Add(_view, "SWUpdateSUISelectionView");
            region.Activate(_view);

            // Set before pushing the design area text, so later DesignAreaText changes from COM
            // are mirrored too.
            _isActive = true;

            DesignAreaManager.DesignAreaText = DesignAreaText;
            DesignAreaManager.DesignAreaImagePath = DesignAreaImagePath;
        }

        public override void Cancel()
        {
            // Unconditional, unlike the other models: there are no child entries to check and no
            // data to clear.
            _isActive = false;
        }

        public override void Exit()
        {
            _comConnection.UnregisterComObject();
        }

        /// <summary>
        /// Maps the numeric COM state through StateComIds; it returns null when the id has no
        /// entry.
        /// </summary>
        public override string State
        {
            get
            {
                string state;
                StateComIds.TryGetValue(_comConnection.State, out state);
                return state;
            }
        }

        protected override string TreeViewEntryText
        {
            get { return LangDB.SWUpdateSUISelectionText; }
        }
    }
}
