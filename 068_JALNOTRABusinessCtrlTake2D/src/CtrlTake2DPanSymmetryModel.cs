/*
 * Presents the PanSymmetry check, driven through a COM connection object, as a tree entry and a
 * region view in the shell. Construction registers this instance in the container, creates the
 * connection, hooks its PropertyChanged event and resolves the view. Changes from the connection
 * are re-raised by OnCOMPropertyChanged, which also updates the tree entry's icon and enabled and
 * visible flags from the mapped state name. Values are read from the connection on demand,
 * commands are forwarded to it, and _isActive controls whether design-area text is copied while
 * the view is active.
 */
using System.ComponentModel;
using EVTELIO.Business.Common;
using EVTELIO.Business.Common.Contracts;
using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.Composite.Regions;
using Unity;
using JALNOTRA.Business.CtrlTake2D.Contracts;
using JALNOTRA.Localization;
using JALNOTRA.Business.CtrlTake2D.COM;
using JALNOTRA.Presentation.CtrlTake2D.Contracts;
using EVTELIO.Instrumentation.MessageBoxService.Contracts;
using EVTELIO.Business.DesignAreaManager.Contracts;

namespace JALNOTRA.Business.CtrlTake2D
{
    public class CtrlTake2DPanSymmetryModel : ModelBase, ICtrlTake2DPanSymmetryModel
    {
        /// <summary>
        /// Backs every getter; reads go to it on each call, so no local copy can go stale.
        /// </summary>
        private readonly CtrlTake2DPanSymmetry _comConnection;
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// True between Activate and Cancel, and only then are DesignAreaText changes copied to
        /// DesignAreaManager.
        /// </summary>
        private bool _isActive;
        private readonly IPanSymmetryView _view;

        public CtrlTake2DPanSymmetryModel(IUnityContainer container, IEventAggregator eventAggregator)
            : base(container)
        {
            _eventAggregator = eventAggregator;

            Logger.Info("Initializing CtrlTake2DPanSymmetryModel");
            // The container then returns this instance for ICtrlTake2DPanSymmetryModel instead of
            // constructing another.
            Container.RegisterInstance(typeof(ICtrlTake2DPanSymmetryModel), this);

            IMessageBoxService messageBoxService = Container.Resolve<IMessageBoxService>();

            Logger.Info("Establishing com-Connection for 2D-PanSymmetryCheck");
            _comConnection = new CtrlTake2DPanSymmetry(Logger, messageBoxService);
            _comConnection.PropertyChanged += OnCOMPropertyChanged;

            _view = Container.Resolve<JALNOTRA.Presentation.CtrlTake2D.Contracts.IPanSymmetryView>();
        }

        private void OnCOMPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Each name gets its own check, so one event triggers at most one block; other names
            // are ignored.
            if (e.PropertyName == "StatusText")
            {
                RaisePropertyChanged("StatusText");
            }
            if (e.PropertyName == "DesignAreaText")
            {
                RaisePropertyChanged("DesignAreaText");
                if (_isActive)
                {
                    this.DesignAreaManager.DesignAreaText = DesignAreaText;
                }
            }
            if (e.PropertyName == "State")
            {
                string imagePath;
                // The icon changes only when StateImages has an entry for the mapped state name.
                if (this.StateImages.TryGetValue(State, out imagePath))
                {
                    TreeViewEntry.ImagePath = imagePath;
                }
                // NotAvailable only disables and Hidden only hides; any other state restores both
                // the enabled and the visible flag.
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
            {
                RaisePropertyChanged("IsDebug");
            }
        }

        #region Implementation of ICtrlTake2DPanSymmetryModel

        public string DesignAreaText
        {
            get
            {
                return _comConnection.DesignAreaText;
            }
        }

        public bool IsDebug
        {
            get
            {   
                return _comConnection.IsDebug;
            }
        }

        public void StartAcquisition()
        {
            Logger.Info("Event StartAcquisition fired");
            _comConnection.TriggerAcquisition();
        }
        public string StatusText
        {
            get
            {
                return _comConnection.StatusText;
            }
        }

        public override void Activate(IRegion region, int id)
        {
            const string viewName = "PanSymmetryControlTakeView";

            // The view is registered under its fixed name once, so later activations reuse it.
            if (region.GetView(viewName) == null)
            {
                region.Add(_view, viewName);
            }
            region.Activate(_view);

            // The text and image path are pushed once here, and later text changes are copied
            // while the model stays active.
            _isActive = true;
            DesignAreaManager.DesignAreaText = DesignAreaText;
            this.DesignAreaManager.DesignAreaImagePath = DesignAreaImagePath;
        }

        public override void Cancel()
        {
            Logger.Info("Event Cancel fired");
            // The connection is told to cancel, then the model stops copying text to the design
            // area.
            _comConnection.TriggerCancel();

            _isActive = false;
        }

        public override void Exit()
        {
            // Releases the connection; the active flag is left unchanged.
            _comConnection.UnregisterComObject();
        }

        public override string State
        {
            get
            {
                string stateComName;
                // Translates the connection's state id to a name; when no entry exists, the value
                // left by the failed TryGetValue is returned, null for a standard dictionary.
                StateComIds.TryGetValue(_comConnection.State, out stateComName);
                return stateComName;
            }
        }

        protected override string TreeViewEntryText
        {
            get
            {
                // Localized symmetry entry text, one space, then the localized control-takes
                // label.
                return LangDB.PanSymmetryTreeEntryText + " " + LangDB.ControlTakesText;
            }
        }

        #endregion
    }
}
