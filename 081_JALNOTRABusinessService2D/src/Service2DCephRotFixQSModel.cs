/*
 * Adapts a Service2DCephRotFixQS COM connection into the model for its view, with the same
 * lifecycle as the other 2D models. The constructor creates the connection, hooks its
 * PropertyChanged event and resolves the view. The handler passes changes on and keeps the tree
 * entry in line with the state. Activate shows the view, starts the COM side and fills the design
 * area; Cancel stops forwarding design area text. The tree text joins two localized strings.
 */
using System;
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
    public class Service2DCephRotFixQSModel : ModelBase, IService2DCephRotFixQSModel
    {
        private readonly Service2DCephRotFixQS _comConnection;
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// Guards the forwarding of DesignAreaText: true only between Activate and Cancel.
        /// </summary>
        private bool _isActive;
        private readonly ICephRotFixQSView _view;

        /// <summary>
        /// Initializes a new instance of the Service2DCephRotFixQSModel class.
        /// </summary>
        /// <param name="container">Unity-Container.</param>
        public Service2DCephRotFixQSModel(IUnityContainer container, IEventAggregator eventAggregator)
            : base(container)
        {
            _eventAggregator = eventAggregator;
            Logger.Info("Initializing Service2DCephRotFixQS");

            // Makes container resolves of the concrete type return this instance, including any
            // made by the view resolved a few lines below.
            Container.RegisterInstance(typeof(Service2DCephRotFixQSModel), this);

            IMessageBoxService messageBoxService = Container.Resolve<IMessageBoxService>();

            Logger.Info("Establishing com-Connection for 2D-CephRotFixQS");
            _comConnection = new Service2DCephRotFixQS(Logger, messageBoxService);
            _comConnection.PropertyChanged += OnCOMPropertyChanged;

            _view = Container.Resolve<ICephRotFixQSView>();
        }

        /// <summary>
        /// Gets the com-objects design area text.
        /// </summary>
        public string DesignAreaText
        {
            get { return _comConnection.DesignAreaText; }
        }

        /// <summary>
        /// Only DesignAreaText and State get extra handling; every other COM property name is
        /// re-raised as the model's own notification under the same name.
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
                // The tree entry image is replaced only when StateImages has an entry for the
                // mapped state name.
                if (StateImages.TryGetValue(State, out image))
                {
                    TreeViewEntry.ImagePath = image;
                }

                // These branches are not symmetric: NotAvailable disables without hiding, Hidden
                // hides without disabling, and other states re-enable and show.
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
            // The name is used both to find an existing view in the region and to register it, so
            // the view is added at most once.
            string regionName = "CephRotFixQSView";

            //Register view in region
            if (region.GetView(regionName) == null)
            {
                region.Add(_view, regionName);
            }

            region.Activate(_view);
            // Enables forwarding before TriggerSetActive, so text changes the COM side raises from
            // then on reach the design area manager.
            _isActive = true;

            Logger.Info("Event SetActive fired");
            _comConnection.TriggerSetActive();

            //Signal design area manager
            DesignAreaManager.DesignAreaText = DesignAreaText;
            // The current text and configured image are set directly, because earlier COM changes
            // were not forwarded while inactive.
            DesignAreaManager.DesignAreaImagePath = DesignAreaImagePath;
        }

        /// <summary>
        /// Cancels the current command.
        /// </summary>
        public override void Cancel()
        {
            Logger.Info("Event Cancel fired");
            _comConnection.TriggerCancel();
            // From here on, DesignAreaText changes only notify the view.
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
                // Maps the raw COM state code to a state name through StateComIds; an unknown code
                // gives null.
                StateComIds.TryGetValue(_comConnection.State, out state);
                return state;
            }
        }

        protected override string TreeViewEntryText
        {
            // Joins the two localized texts with one space, for example "<rot-fix text>
            // <quick-shot text>".
            get { return String.Format("{0} {1}", LangDB.CephRotFixTreeEntryText, LangDB.QuickShotText); }
        }

        #endregion

        #region IService2DCephRotFixQSModel-Methoden und -Eigenschaften

        public bool IsSaveDataEnabled
        {
            get { return _comConnection.IsSaveDataEnabled; }
        }

        public bool IsEditControlEnabled
        {
            get { return _comConnection.IsEditControlEnabled; }
        }

        public double Daq
        {
            get { return _comConnection.Daq; }
        }

        public double Dxq
        {
            get { return _comConnection.Dxq; }
        }

        public double Dyq
        {
            get { return _comConnection.Dyq; }
        }

        public bool IsDebug
        {
            get { return _comConnection.IsDebug; }
        }

        public double MaxS1
        {
            get { return _comConnection.MaxS1; }
        }

        public double MinS1
        {
            get { return _comConnection.MinS1; }
        }

        public double S1
        {
            get { return _comConnection.S1; }
            // The value goes straight to the COM object, with no range check against MinS1 or
            // MaxS1 in the model.
            set { _comConnection.S1 = value; }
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
