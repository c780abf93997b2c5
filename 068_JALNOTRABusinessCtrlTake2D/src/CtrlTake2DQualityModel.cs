/*
 * Exposes the 2D Quality check, driven through a COM connection object, as a tree entry and region
 * view, with separate pan and ceph acquisition commands. The constructor registers the instance,
 * creates the connection, subscribes to its changes and resolves the view. OnCOMPropertyChanged
 * re-raises status, design-area text, state, debug and ceph-enabled changes, and keeps the tree
 * entry's icon, enabled flag and visible flag in line with the mapped state. All values come from
 * the connection on each read, and _isActive decides whether text updates are copied to the design
 * area.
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
    public class CtrlTake2DQualityModel : ModelBase, ICtrlTake2DQualityModel
    {
        /// <summary>
        /// Holds all the state this model exposes; every getter asks it directly.
        /// </summary>
        private readonly CtrlTake2DQuality _comConnection;
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// Set in Activate and cleared in Cancel; it controls whether DesignAreaText changes are
        /// pushed to DesignAreaManager.
        /// </summary>
        private bool _isActive;
        private readonly IQualityView _view;

        public CtrlTake2DQualityModel(IUnityContainer container, IEventAggregator eventAggregator)
            : base(container)
        {
            _eventAggregator = eventAggregator;

            Logger.Info("Initializing CtrlTake2DQualityModel");
            // Makes later container resolves of ICtrlTake2DQualityModel return this object.
            Container.RegisterInstance(typeof(ICtrlTake2DQualityModel), this);

            IMessageBoxService messageBoxService = Container.Resolve<IMessageBoxService>();

            Logger.Info("Establishing com-Connection for 2D-QualityCheck");
            _comConnection = new CtrlTake2DQuality(Logger, messageBoxService);
            _comConnection.PropertyChanged += OnCOMPropertyChanged;

            _view = Container.Resolve<JALNOTRA.Presentation.CtrlTake2D.Contracts.IQualityView>();
        }

        private void OnCOMPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Each tested name is distinct, so one event runs at most one block; unlisted names
            // produce no notification.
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
                // Without an image entry for the mapped state, the existing icon stays.
                if (this.StateImages.TryGetValue(State, out imagePath))
                {
                    TreeViewEntry.ImagePath = imagePath;
                }
                // NotAvailable leaves visibility alone and Hidden leaves the enabled flag alone;
                // any other state enables and shows the entry.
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
            // Forwarded so that a bound ceph start control can refresh its enabled state.
            if (e.PropertyName == "IsStartAcquisitionCephEnabled")
            {
                RaisePropertyChanged("IsStartAcquisitionCephEnabled");
            }
        }

        #region Implementation of ICtrlTake2DQualityModel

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

        public bool IsStartAcquisitionCephEnabled
        {
            get
            {
                return _comConnection.IsStartAcquisitionCephEnabled;
            }
        }

        /// <summary>
        /// The pan and ceph starts are separate commands and each triggers its own acquisition on
        /// the connection.
        /// </summary>
        public void StartAcquisitionPan()
        {
            Logger.Info("Event StartAcquisition Pan fired");
            _comConnection.TriggerAcquisitionPan();
        }

        public void StartAcquisitionCeph()
        {
            Logger.Info("Event StartAcquisition Ceph fired");
            _comConnection.TriggerAcquisitionCeph();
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
            const string viewName = "Quality2DControlTakeView";

            // The view is added under its fixed name only the first time, so repeated activation
            // reuses it.
            if (region.GetView(viewName) == null)
            {
                region.Add(_view, viewName);
            }
            region.Activate(_view);

            // The current text and image path are pushed now, and later text changes follow while
            // the flag remains true.
            _isActive = true;
            DesignAreaManager.DesignAreaText = DesignAreaText;
            this.DesignAreaManager.DesignAreaImagePath = DesignAreaImagePath;
        }

        public override void Cancel()
        {
            Logger.Info("Event Cancel fired");
            // Cancel goes to the connection first, and then the model stops pushing text updates.
            _comConnection.TriggerCancel();

            _isActive = false;
        }

        public override void Exit()
        {
            // Releases the connection without resetting _isActive.
            _comConnection.UnregisterComObject();
        }

        public override string State
        {
            get
            {
                string stateComName;
                // The state id from the connection becomes a configured name; an unknown id
                // returns what the failed lookup leaves in the out variable, null for a standard
                // dictionary.
                StateComIds.TryGetValue(_comConnection.State, out stateComName);
                return stateComName;
            }
        }

        protected override string TreeViewEntryText
        {
            get
            {
                // Unlike the other checks, the entry text is a single localized string with
                // nothing appended.
                return LangDB.QualityCheckText;
            }
        }

        #endregion
    }
}
