/*
 * Connects one COM check object to the application shell. The model passes acquisition and cancel
 * commands to the COM connection, reads its status text, design-area text, debug flag and state
 * each time they are asked for, and raises its change notifications again under the same names. A
 * State change is turned into a tree-entry image and enabled/visible flags through the base-class
 * lookup tables. A DesignAreaText change reaches the shared design area only between Activate and
 * Cancel. The constructor registers the instance before it builds the COM connection and the view,
 * and Exit unregisters the COM object.
 */
using System.ComponentModel;
using Microsoft.Practices.Composite.Events;
using Unity;
using EVTELIO.Business.Common.Contracts;
using EVTELIO.Instrumentation.MessageBoxService.Contracts;
using JALNOTRA.Business.CtrlTake3D.COM;
using JALNOTRA.Business.CtrlTake3D.Contracts;
using JALNOTRA.Localization;
using JALNOTRA.Presentation.CtrlTake3D.Contracts;

namespace JALNOTRA.Business.CtrlTake3D
{
    public class CtrlTake3DDarkCurrentModel : EVTELIO.Business.Common.ModelBase, ICtrlTake3DDarkCurrentModel
    {
        private readonly CtrlTake3DDarkCurrent _comConnection;
        private readonly IEventAggregator _eventAggregator;
        private bool _isActive;
        private readonly IDarkCurrentView _view;

        public CtrlTake3DDarkCurrentModel(IUnityContainer container, IEventAggregator eventAggregator) : base(container)
        {
            _eventAggregator = eventAggregator;
            Logger.Info("Initializing CtrlTake3DDarkCurrentModel");
            // Once the instance is registered, later resolves of ICtrlTake3DDarkCurrentModel, such
            // as the module's call in CreateView, return this object instead of building a new
            // one.
            Container.RegisterInstance(typeof(ICtrlTake3DDarkCurrentModel), this);

            var messageBoxService = Container.Resolve<IMessageBoxService>();
            Logger.Info("Establishing com-Connection for 3D-DarkCurrentCheck");
            _comConnection = new CtrlTake3DDarkCurrent(Logger, messageBoxService);
            // Every notification from the COM object goes through OnCOMPropertyChanged, so
            // bindings to this model follow the COM values without polling.
            _comConnection.PropertyChanged += OnCOMPropertyChanged;

            _view = Container.Resolve<IDarkCurrentView>();
        }

        /// <summary>
        /// Each branch tests the property name on its own, and every notification is re-raised
        /// under its own name. Only DesignAreaText and State have side effects.
        /// </summary>
        private void OnCOMPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "StatusText")
            {
                RaisePropertyChanged("StatusText");
            }

            if (e.PropertyName == "DesignAreaText")
            {
                RaisePropertyChanged("DesignAreaText");
                if (_isActive)
                {
                    // This runs only while the model is active. Otherwise the shared design area
                    // keeps the text of whichever model set it last.
                    DesignAreaManager.DesignAreaText = DesignAreaText;
                }
            }
           

            if (e.PropertyName == "State")
            {
                string imagePath;
                // State is read from the COM object again on every access, so this lookup and the
                // comparisons below each query the connection.
                if (StateImages.TryGetValue(State, out imagePath))
                {
                    TreeViewEntry.ImagePath = imagePath;
                }

                // NotAvailable only disables the entry and Hidden only hides it, and the other
                // flag keeps its previous value. Any other name re-enables the entry and shows it.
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

        public string DesignAreaText
        {
            get { return _comConnection.DesignAreaText; }
        }

        /// <summary>
        /// Erfragt COM Eigenschaft: Ist das Programm im Entwicklungsmodus gestartet?
        /// </summary>
        public bool IsDebug
        {
            get { return _comConnection.IsDebug; }
        }

        public void StartAcquisition()
        {
            Logger.Info("Event StartAcquisition fired");
            // Exceptions from the COM call are not caught here and reach the caller.
            _comConnection.TriggerAcquisition();
        }

        public string StatusText
        {
            get { return _comConnection.StatusText; }
        }

        public override void Activate(Microsoft.Practices.Composite.Regions.IRegion region, int id)
        {
            const string viewName = "DarkCurrentControlTakeView";
            // The view is added under a fixed name only on the first activation. Later activations
            // find it by that name and reuse it.
            if (region.GetView(viewName) == null)
            {
                region.Add(_view, viewName);
            }
            region.Activate(_view);
            // The flag is set before the text is copied, so COM text changes that arrive from now
            // on also reach DesignAreaManager.
            _isActive = true;
            DesignAreaManager.DesignAreaText = DesignAreaText;
            DesignAreaManager.DesignAreaImagePath = DesignAreaImagePath;
        }
        public override void Cancel()
        {
            Logger.Info("Event Cancel fired");
            _comConnection.TriggerCancel();
            // Cancel is the only place the flag is cleared. Activating another model does not
            // clear it.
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
                // StateComIds, filled by the module from the configured STATE entries, turns the
                // raw COM number into a state name. If no entry has that id, the method returns
                // whatever the failed lookup left in state.
                int comId = _comConnection.State;
                string state;
                StateComIds.TryGetValue(comId, out state);
                return state;
            }
        }

        protected override string TreeViewEntryText
        {
            get { return LangDB.DarkCurrentCheckText; }
        }
    }
}
