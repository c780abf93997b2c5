/*
 * Backs the pan filter view with a Service2DPanFilter COM connection. The constructor creates the
 * connection, subscribes to its changes and resolves the view. Reads go to the connection; MinFx
 * and MaxFx replace a zero from the COM side with fixed limits. Change events update view
 * bindings, the tree entry state and, while the model is active, the design area text. Activate
 * and Cancel switch that forwarding on and off, and Exit unregisters the COM object.
 */
using System.ComponentModel;
using System.Windows;
using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.Composite.Regions;
using Unity;
using EVTELIO.Business.Common;
using EVTELIO.Business.Common.Contracts;
using EVTELIO.Instrumentation.MessageBoxService.Contracts;
using JALNOTRA.Business.Service2D.COM;
using JALNOTRA.Business.Service2D.Contracts;
using JALNOTRA.Localization;
using JALNOTRA.Presentation.Service2D.Contracts;

namespace JALNOTRA.Business.Service2D
{
    /// <summary>
    /// Model of view for pan 2D sensor control.
    /// </summary>
    public class Service2DPanFilterModel : ModelBase, IService2DPanFilterModel
    {
        private readonly Service2DPanFilter _comConnection;
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// True only between Activate and Cancel; controls whether COM text changes reach the
        /// design area manager.
        /// </summary>
        private bool _isActive;
        private readonly IPanFilterView _view;

        /// <summary>
        /// Initializes a new instance of the Service2DPanFilter class.
        /// </summary>
        /// <param name="container">Unity-Container.</param>
        /// <param name="eventAggregator">Event-Aggregator.</param>
        public Service2DPanFilterModel(IUnityContainer container, IEventAggregator eventAggregator) 
            : base(container)
        {
            _eventAggregator = eventAggregator;
            Logger.Info("Initializing Service2DPanFilter");

            // Subsequent container resolves of Service2DPanFilterModel, including the view's
            // below, receive this instance.
            Container.RegisterInstance(typeof(Service2DPanFilterModel), this);

            IMessageBoxService messageBoxService = Container.Resolve<IMessageBoxService>();

            Logger.Info("Establishing com-Connection for 2D-PanFilter");
            _comConnection = new Service2DPanFilter(Logger, messageBoxService);
            _comConnection.PropertyChanged += OnCOMPropertyChanged;

            _view = Container.Resolve<IPanFilterView>();
        }

        /// <summary>
        /// Gets the com-objects design area text.
        /// </summary>
        public string DesignAreaText
        {
            get { return _comConnection.DesignAreaText; }
        }

        /// <summary>
        /// DesignAreaText and State need extra work; any other name, including Fx, MinFx and MaxFx,
        /// is re-raised unchanged.
        /// </summary>
        private void OnCOMPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "DesignAreaText")
            {
                RaisePropertyChanged("DesignAreaText");
                if (_isActive)
                {
                    DesignAreaManager.DesignAreaText = DesignAreaText;
                }
            }
            else if (e.PropertyName == "State")
            {
                string image;
                if (StateImages.TryGetValue(State, out image))
                {
                    TreeViewEntry.ImagePath = image;
                }

                // Only one flag changes per branch: NotAvailable leaves visibility and Hidden
                // leaves enablement as they were, until another state sets both to true.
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

        #region IModelBase-Methoden

        /// <summary>
        /// Activates the model.
        /// </summary>
        public override void Activate(IRegion region, int id)
        {
            // Ensures a single registration of the view in the region across repeated activations.
            string regionName = "PanFilterView";

            //Register view in region
            if (region.GetView(regionName) == null)
            {
                region.Add(_view, regionName);
            }

            region.Activate(_view);
            // Enabled before TriggerSetActive so text changes raised during that call are
            // forwarded too.
            _isActive = true;

            Logger.Info("Event SetActive fired");
            _comConnection.TriggerSetActive();

            //Signal design area manager
            DesignAreaManager.DesignAreaText = DesignAreaText;
            // Fills the design area now, since only later COM changes would reach it through the
            // handler.
            DesignAreaManager.DesignAreaImagePath = DesignAreaImagePath;
        }

        /// <summary>
        /// Cancels the current command.
        /// </summary>
        public override void Cancel()
        {
            Logger.Info("Event Cancel fired");
            _comConnection.TriggerCancel();
            // Cleared after the cancel trigger; text changes then notify only the view.
            _isActive = false;
        }

        /// <summary>
        /// Releases all devices.
        /// </summary>
        public override void Exit()
        {
            _comConnection.UnregisterComObject();
        }

        /// <summary>
        /// Gets the model's state.
        /// </summary>
        public override string State
        {
            get
            {
                string state;
                // An unmapped COM state code makes State null.
                StateComIds.TryGetValue(_comConnection.State, out state);
                return state;
            }
        }

        protected override string TreeViewEntryText
        {
            get { return LangDB.PanFilterTreeEntryText; }
        }

        #endregion

        #region IService2DPanFilterModel-Methoden und -Eigenschaften

        public bool IsSaveDataEnabled
        {
            get { return _comConnection.IsSaveDataEnabled; }
        }

        public bool IsEditControlEnabled
        {
            get { return _comConnection.IsEditControlEnabled; }
        }
        
        public double Bf
        {
            get { return _comConnection.Bf; }
        }

        public double Fx
        {
            get
            {
                if (_comConnection.Fx == 0)
                {
                    return 0;
                }
                return _comConnection.Fx;
            }
            set { _comConnection.Fx = value; } 
        }

        public double MinFx 
        {
            get
            {
                // A zero from the COM object counts as no limit and becomes -100; a COM value of
                // -50 is returned as -50. A real lower limit of 0 therefore reads as -100.
                if (_comConnection.MinFx == 0)
                {
                    return -100;
                }
                return _comConnection.MinFx;
            }
            // The setter stores the value as given; the zero substitution applies only when
            // reading.
            set { _comConnection.MinFx = value; }
        }

        public double MaxFx 
        {
            get
            {
                // A zero upper limit reads as 100, so the range then shown is -100 to 100 if MinFx
                // is also 0.
                if(_comConnection.MaxFx == 0)
                {
                    return 100;
                }
                return _comConnection.MaxFx;
            }
            set { _comConnection.MaxFx = value; }
        }

        public string StatusText
        {
            get { return _comConnection.StatusText; }
        }

        public bool IsDebug
        {
            get { return _comConnection.IsDebug; }
        }

        public bool IsInteractionEnabled
        {
            get
            {
                return _comConnection.IsInteractionEnabled;
            }
        }

        public void SaveData()
        {
            Logger.Info("Event SaveData fired");
            // SaveData only fires the COM trigger; whether saving is allowed is shown through
            // IsSaveDataEnabled, which is not checked here.
            _comConnection.TriggerSaveData();
        }

        public void StartAcquisition()
        {
            Logger.Info("Event StartAcquisition fired");
            _comConnection.TriggerAcquisition();
        }

        #endregion
    }
}
