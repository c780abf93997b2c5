/*
 * Wraps a COM connection for the 2D ceph diaphragm check and exposes its status text, design-area
 * text, debug flag and state to the UI. The constructor creates the connection and subscribes to
 * its property changes. OnCOMPropertyChanged re-raises those changes as this model's own
 * notifications and mirrors state onto the tree view entry. Activate shows the view and sets
 * _isActive so later design-area text updates reach DesignAreaManager; Cancel clears that flag.
 * Exit unregisters the COM object.
 */
using System;
using System.ComponentModel;
using EVTELIO.Business.Common;
using EVTELIO.Business.Common.Contracts;
using EVTELIO.Instrumentation.MessageBoxService.Contracts;
using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.Composite.Regions;
using Unity;
using JALNOTRA.Business.CtrlTake2D.COM;
using JALNOTRA.Business.CtrlTake2D.Contracts;
using JALNOTRA.Localization;
using JALNOTRA.Presentation.CtrlTake2D.Contracts;

namespace JALNOTRA.Business.CtrlTake2D
{
    public class CtrlTake2DCephDiaphragmModel : ModelBase, ICtrlTake2DCephDiaphragmModel
    {
        #region private fields

        private readonly CtrlTake2DCephDiaphragm _comConnection;
        private readonly IEventAggregator _eventAggregator;
        private bool _isActive;
        private readonly ICephDiaphragmView _view;

        #endregion

        public CtrlTake2DCephDiaphragmModel(IUnityContainer container, IEventAggregator eventAggregator)
            : base(container)
        {
            _eventAggregator = eventAggregator;
            Logger.Info("Initializing CtrlTake2DCephDiaphragmModel");


            // Registered before the view is resolved below, so from here on any resolve of the
            // interface returns this instance.
            Container.RegisterInstance(typeof(ICtrlTake2DCephDiaphragmModel), this);


            var messageBoxService = Container.Resolve<IMessageBoxService>();

            Logger.Info("Establishing com-Connection for 2D-CephDiaphragmCheck");
            _comConnection = new CtrlTake2DCephDiaphragm(Logger, messageBoxService);
            // Every change on the connection goes through this handler, which keeps the model's
            // notifications in step with the COM side.
            _comConnection.PropertyChanged += OnCOMPropertyChanged;

            _view = Container.Resolve<ICephDiaphragmView>();
        }

        //return the text for the tree view entry: CephText + DiaphragmControlText 
        protected override String TreeViewEntryText
        {
            get { return String.Format("{0} {1}", LangDB.CephText, LangDB.DiaphragmControlText); }
        }

        private void OnCOMPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "StatusText")
            {
                RaisePropertyChanged("StatusText");
            }
            if (e.PropertyName == "DesignAreaText")
            {
                RaisePropertyChanged("DesignAreaText");
                // Only pushed while this check is active; when inactive the text is just
                // announced, and Activate copies the current value later.
                if (_isActive)
                {
                    DesignAreaManager.DesignAreaText = DesignAreaText;
                }
            }
            if (e.PropertyName == "State")
            {
                string iconPath;
                // State turns the COM state id into a name; a name with no image entry leaves the
                // current icon unchanged.
                if (StateImages.TryGetValue(State, out iconPath))
                {
                    TreeViewEntry.ImagePath = iconPath;
                }
                //special handling for the states not available and hidden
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

                // Raised after the tree entry is updated, so listeners see the entry and icon
                // already matching the new state.
                RaisePropertyChanged("State");
            }
            if (e.PropertyName == "IsDebug")
            {
                RaisePropertyChanged("IsDebug");
            }
        }

        #region ICtrlTake2DCephDiaphragmModel Members

        public String DesignAreaText
        {
            get { return _comConnection.DesignAreaText; }
        }

        public Boolean IsDebug
        {
            get { return _comConnection.IsDebug; }
        }

        public void StartAcquisition()
        {
            Logger.Info("Event StartAcquisition fired");
            _comConnection.TriggerAcquisition();
        }

        public String StatusText
        {
            get { return _comConnection.StatusText; }
        }

        #endregion

        #region Methods concerning activation, deactivation and unloading

        public override void Activate(IRegion region, Int32 id)
        {
            const String viewName = "CephDiaphragmControlTakeView";
            // The view is added once under a fixed name; later activations reuse it and only make
            // it active again.
            if (region.GetView(viewName) == null)
            {
                region.Add(_view, viewName);
            }
            region.Activate(_view);
            _isActive = true;
            // Copies the current text and image on activation, because changes made while inactive
            // were not forwarded.
            DesignAreaManager.DesignAreaText = DesignAreaText;
            DesignAreaManager.DesignAreaImagePath = DesignAreaImagePath;
        }

        public override void Cancel()
        {
            Logger.Info("Event Cancel fired");
            _comConnection.TriggerCancel();
            // Stops further design-area text forwarding until the next Activate.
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
                string iconPath;
                // If the COM id is not in StateComIds, TryGetValue leaves the result null, so
                // State returns null.
                StateComIds.TryGetValue(_comConnection.State, out iconPath);
                return iconPath;
            }
        }
        #endregion
    }
}
