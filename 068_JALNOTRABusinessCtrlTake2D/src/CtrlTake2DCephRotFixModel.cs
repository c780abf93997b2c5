/*
 * Wraps one 2D control-take check behind a COM connection object and shows it in the shell as a
 * tree entry and as a view in a region. The constructor registers this instance in the container,
 * opens the connection and subscribes to its PropertyChanged event. OnCOMPropertyChanged then
 * re-raises those changes under the same names and keeps the tree entry's icon, enabled flag and
 * visible flag in step with the mapped state. Each public value is read from the connection on
 * every call, and the commands only forward to it. Activate marks the model active so that later
 * design-area text changes reach DesignAreaManager, and Cancel clears that flag.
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
    public class CtrlTake2DCephRotFixModel : ModelBase, ICtrlTake2DCephRotFixModel
    {
        /// <summary>
        /// Source of every value this model exposes; the getters read it on each call, so there is
        /// no cached copy to keep in sync.
        /// </summary>
        private readonly CtrlTake2DCephRotFix _comConnection;
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// True from Activate until Cancel; only while it is set are DesignAreaText changes from
        /// the connection copied to DesignAreaManager.
        /// </summary>
        private bool _isActive;
        private readonly ICephRotFixView _view;

        public CtrlTake2DCephRotFixModel(IUnityContainer container, IEventAggregator eventAggregator)
            : base(container)
        {
            _eventAggregator = eventAggregator;

            Logger.Info("Initializing CtrlTake2DCephRotFixModel");
            // With Unity's instance registration, later resolves of ICtrlTake2DCephRotFixModel
            // return this object instead of building a new one.
            Container.RegisterInstance(typeof(ICtrlTake2DCephRotFixModel), this);

            IMessageBoxService messageBoxService = Container.Resolve<IMessageBoxService>();

            Logger.Info("Establishing com-Connection for 2D-CephRotFixCheck");
            _comConnection = new CtrlTake2DCephRotFix(Logger, messageBoxService);
            // All change notifications from the connection enter this model through
            // OnCOMPropertyChanged.
            _comConnection.PropertyChanged += OnCOMPropertyChanged;

            _view = Container.Resolve<JALNOTRA.Presentation.CtrlTake2D.Contracts.ICephRotFixView>();
        }

        private void OnCOMPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Each name is tested on its own, so a given event matches at most one block; names
            // not listed here are dropped.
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
                // State turns the connection's state id into a name through StateComIds; a name
                // with no entry in StateImages leaves the current icon unchanged.
                if (this.StateImages.TryGetValue(State, out imagePath))
                {
                    TreeViewEntry.ImagePath = imagePath;
                }
                // NotAvailable only disables the entry and Hidden only hides it, and each leaves
                // the other flag as it was; any other state re-enables and shows the entry.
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
            if (e.PropertyName == "IsQuickShot")
            {
                RaisePropertyChanged("IsQuickShot");
            }
            if (e.PropertyName == "IsQuickShotEnabled")
            {
                RaisePropertyChanged("IsQuickShotEnabled");
            }
        }

        #region Implementation of ICtrlTake2DCephRotFixModel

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

        public bool IsQuickShot
        {
            get
            { 
                return _comConnection.IsQuickShot;
            }
            // Writes straight through to the connection; listeners learn of the new value only if
            // the connection raises IsQuickShot, which the handler above forwards.
            set 
            { 
                _comConnection.IsQuickShot = value;
            }
        }

        public bool IsQuickShotEnabled
        {
            get
            {   
                return _comConnection.IsQuickShotEnabled;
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
            const string viewName = "CephRotFixControlTakeView";

            // The view is added under this fixed name only the first time, so repeated activation
            // reuses the same view and no duplicate is added.
            if (region.GetView(viewName) == null)
            {
                region.Add(_view, viewName);
            }
            region.Activate(_view);

            // From here on, DesignAreaText changes from the connection are copied to the design
            // area; the current text and this model's image path are pushed once now.
            _isActive = true;
            DesignAreaManager.DesignAreaText = DesignAreaText;
            this.DesignAreaManager.DesignAreaImagePath = DesignAreaImagePath;
        }

        public override void Cancel()
        {
            Logger.Info("Event Cancel fired");
            // After Cancel is sent to the connection, the model leaves the active state, so later
            // design-area text changes are only re-raised and not pushed.
            _comConnection.TriggerCancel();

            _isActive = false;
        }

        public override void Exit()
        {
            // Only releases the connection; _isActive is not touched here.
            _comConnection.UnregisterComObject();
        }

        public override string State
        {
            get
            {
                string stateComName;
                // Converts the connection's state id to its configured name; for an id with no
                // entry, the getter returns whatever TryGetValue leaves in the out variable, which
                // is null for a standard dictionary.
                StateComIds.TryGetValue(_comConnection.State, out stateComName);
                return stateComName;
            }
        }

        protected override string TreeViewEntryText
        {
            get
            {
                // Localized check name, one space, then the localized control-takes label.
                return string.Format("{0} {1}", LangDB.CephRotFixTreeEntryText, LangDB.ControlTakesText);
            }
        }

        #endregion
    }
}
