/*
 * Exposes a Service2DCephRotFix COM connection as the model for the ceph rot-fix view. The
 * constructor builds the connection and subscribes to its change events, then resolves the view.
 * Every data property reads the connection, and the settable ones write through to it: S1 to S3,
 * FineAdjustment and IsAdjustmentDialogVisible. Change events from the connection become model
 * notifications; a State change also updates the tree entry's image, enablement and visibility.
 * Activate shows the view and fires the COM set-active trigger. While the model is active, design
 * area text follows the connection.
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
    /// Model of view for cephherfix 2D sensor control.
    /// </summary>
    public class Service2DCephRotFixModel : ModelBase, IService2DCephRotFixModel
    {
        /// <summary>
        /// Sole backing store for all values shown by this model; nothing is cached, so each getter
        /// returns the COM object's current value.
        /// </summary>
        private readonly Service2DCephRotFix _comConnection;
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// Set by Activate and cleared by Cancel; decides whether DesignAreaText changes are copied
        /// to the design area manager.
        /// </summary>
        private bool _isActive;
        private readonly ICephRotFixView _view;

        /// <summary>
        /// Initializes a new instance of the Service2DCephRotFixModel class.
        /// </summary>
        /// <param name="container">Unity-Container.</param>
        /// <param name="eventAggregator">Event-Aggregator.</param>
        public Service2DCephRotFixModel(IUnityContainer container, IEventAggregator eventAggregator) 
            : base(container)
        {
            _eventAggregator = eventAggregator;
            Logger.Info("Initializing Service2DCephRotFix");

            // Registered before the view is resolved, so resolving Service2DCephRotFixModel from
            // the container afterwards yields this object rather than a new one.
            Container.RegisterInstance(typeof(Service2DCephRotFixModel), this);

            IMessageBoxService messageBoxService = Container.Resolve<IMessageBoxService>();

            Logger.Info("Establishing com-Connection for 2D-CephRotFix");
            _comConnection = new Service2DCephRotFix(Logger, messageBoxService);
            // Subscribing here, before any activation, means State changes update the tree entry
            // even while the view is not shown.
            _comConnection.PropertyChanged += OnCOMPropertyChanged;

            _view = Container.Resolve<ICephRotFixView>();
        }

        /// <summary>
        /// Gets the com-objects design area text.
        /// </summary>
        public string DesignAreaText
        {
            get { return _comConnection.DesignAreaText; }
        }

        /// <summary>
        /// The DesignAreaText and State cases handle design area text and tree entry state; all
        /// other names are re-raised as is, so the interface's property names must match the COM
        /// object's.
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
                // With no image for the current state, the entry keeps its last image.
                if (StateImages.TryGetValue(State, out image))
                {
                    TreeViewEntry.ImagePath = image;
                }

                // Each of the first two branches sets a single flag. For example, after Hidden,
                // IsEnabled keeps whatever it had. Only a state other than these two resets both
                // flags to true.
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
            // Checked by name so the view is added to the region once; later calls only activate
            // it.
            string regionName = "CephRotFixView";

            //Register view in region
            if (region.GetView(regionName) == null)
            {
                region.Add(_view, regionName);
            }

            region.Activate(_view);
            // The flag is set before TriggerSetActive so that text changes raised during that call
            // are forwarded.
            _isActive = true;

            Logger.Info("Event SetActive fired");
            _comConnection.TriggerSetActive();

            //Signal design area manager
            DesignAreaManager.DesignAreaText = DesignAreaText;
            // Sets the design area explicitly, since the handler reacts only to changes made after
            // this point.
            DesignAreaManager.DesignAreaImagePath = DesignAreaImagePath;
        }

        /// <summary>
        /// Cancels the current command.
        /// </summary>
        public override void Cancel()
        {
            Logger.Info("Event Cancel fired");
            _comConnection.TriggerCancel();
            // The COM cancel is triggered first, then forwarding stops.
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
                // An unmapped COM state code yields null here, which the handler treats like any
                // state other than NotAvailable and Hidden.
                StateComIds.TryGetValue(_comConnection.State, out state);
                return state;
            }
        }

        protected override string TreeViewEntryText
        {
            get { return LangDB.CephRotFixTreeEntryText; }
        }

        #endregion

        #region IService2DCephRotFixModel-Methoden und -Eigenschaften

        public bool IsSaveDataEnabled
        {
            get { return _comConnection.IsSaveDataEnabled; }
        }

        public bool IsEditControlEnabled
        {
            get { return _comConnection.IsEditControlEnabled; }
        }

        public bool IsAdjustmentDialogVisible
        {
            get { return _comConnection.IsAdjustmentDialogVisible; }
            // Setter writes straight to the COM object; a visibility change is seen only if the
            // object then raises PropertyChanged.
            set { _comConnection.IsAdjustmentDialogVisible = value; } 
        }

        public double LxAdjustment
        {
            get { return _comConnection.LxAdjustment; }
        }

        public double LyAdjustment
        {
            get { return _comConnection.LyAdjustment; }
        }

        public double Da
        {
            get { return _comConnection.Da; }
        }

        public double Dx
        {
            get { return _comConnection.Dx; }
        }

        public double Dy
        {
            get { return _comConnection.Dy; }
        }

        public bool FineAdjustment
        {
            get { return _comConnection.FineAdjustment; }
            // Passed through unchanged; IsFineAdjustmentEnabled is read separately and not checked
            // here.
            set { _comConnection.FineAdjustment = value; }
        }

        public bool IsDebug
        {
            get { return _comConnection.IsDebug; }
        }

        public double Lx
        {
            get { return _comConnection.Lx; }
        }

        public double Ly
        {
            get { return _comConnection.Ly; }
        }

        public double MaxS1
        {
            get { return _comConnection.MaxS1; }
        }

        public double MaxS2
        {
            get { return _comConnection.MaxS2; }
        }

        public double MaxS3
        {
            get { return _comConnection.MaxS3; }
        }

        public double MinS1
        {
            get { return _comConnection.MinS1; }
        }

        public double MinS2
        {
            get { return _comConnection.MinS2; }
        }

        public double MinS3
        {
            get { return _comConnection.MinS3; }
        }

        public double S1
        {
            get { return _comConnection.S1; }
            // S1, S2 and S3 are written without comparing to their Min and Max counterparts; any
            // limits are up to the COM object.
            set { _comConnection.S1 = value; }
        }

        public double S2
        {
            get { return _comConnection.S2; }
            set { _comConnection.S2 = value; }
        }

        public double S3
        {
            get { return _comConnection.S3; }
            set { _comConnection.S3 = value; }
        }

        public string StatusText
        {
            get { return _comConnection.StatusText; }
        }

        public bool IsInteractionEnabled
        {
            get
            {
                return _comConnection.IsInteractionEnabled;
            }
        }

        public bool IsFineAdjustmentEnabled
        {
            get
            {
                return _comConnection.IsFineAdjustmentEnabled;
            }
        }

        public void SaveData()
        {
            Logger.Info("Event SaveData fired");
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
