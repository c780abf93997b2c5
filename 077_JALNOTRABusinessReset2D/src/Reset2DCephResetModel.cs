/*
 * Exposes one ceph reset step to the UI by wrapping a COM connection object that holds its values
 * and performs its actions. The constructor registers the model in the Unity container, creates
 * the connection, subscribes to its property changes and resolves the view. Changes from the
 * connection are relayed to listeners: a State change also updates the tree entry, and a text
 * change reaches DesignAreaManager only while the model is active. Activate shows the view and
 * sets the active flag, Cancel clears it, and Exit unregisters the COM object.
 */
using System.ComponentModel;
using EVTELIO.Business.Common;
using EVTELIO.Instrumentation.MessageBoxService.Contracts;
using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.Composite.Regions;
using Unity;
using JALNOTRA.Business.Reset2D.COM;
using JALNOTRA.Business.Reset2D.Contracts;
using JALNOTRA.Localization;
using JALNOTRA.Presentation.Reset2D.Contracts;

namespace JALNOTRA.Business.Reset2D
{
    /// <summary>
    /// JALNOTRA.Business Ceph-Reset model
    /// </summary>
    public class Reset2DCephResetModel : ModelBase, IReset2DCephResetModel
    {
        /// <summary>
        /// Backing store for every value and action of this model; the model caches nothing, so
        /// each read goes to the connection.
        /// </summary>
        private readonly Reset2DCephReset _comConnection;
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// Set by Activate and cleared by Cancel; OnCOMPropertyChanged checks it so that text
        /// changes reach DesignAreaManager only between those two calls.
        /// </summary>
        private bool _isActive;
        private readonly ICephResetView _view;

        /// <summary>
        /// Initializes a new instance of the <see cref="Reset2DCephResetModel"/> class.
        /// </summary>
        /// <param name="container">The container to register instance</param>
        /// <param name="eventAggregator"></param>
        public Reset2DCephResetModel(IUnityContainer container, IEventAggregator eventAggregator)
            : base(container)
        {
            this._eventAggregator = eventAggregator;

            Logger.Info("Initializing Reset2DCephReset");
            // Registering under the concrete type makes later resolves of Reset2DCephResetModel
            // from this container return this same instance.
            Container.RegisterInstance(typeof(Reset2DCephResetModel), this);

            var messageBoxService = Container.Resolve<IMessageBoxService>();

            Logger.Info("Establishing com-Connection for 2D-CephReset");
            _comConnection = new Reset2DCephReset(Logger, messageBoxService);
            // All change notifications from the connection enter the model through this handler.
            _comConnection.PropertyChanged += OnCOMPropertyChanged;

            // Resolved once here and reused by every Activate call.
            _view = Container.Resolve<ICephResetView>();
        }

        #region View properties

        public string DesignAreaText
        {
            get
            {
                return _comConnection.DesignAreaText;
            }
        }

        #endregion

        #region Event handlers from COM connection

        private void OnCOMPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The text case forwards the change and, only while active, mirrors it to the design
            // area. The State case updates the tree entry before notifying. Any other name is
            // forwarded as is.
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
                string imagePath;
                // The image is replaced only when the current state name has an entry; otherwise
                // the tree entry keeps its previous image.
                if (StateImages.TryGetValue(State, out imagePath))
                {
                    TreeViewEntry.ImagePath = imagePath;
                }

                // NotAvailable only disables and Hidden only hides, so each leaves the other flag
                // as it was. Any other state name turns both back on.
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

                // Raised after the tree entry is updated, so listeners see the entry already
                // matching the new state.
                RaisePropertyChanged("State");
            }
            else
            {
                // Forwarded unchanged, so bindings rely on the model property having the same name
                // as the connection property.
                RaisePropertyChanged(e.PropertyName);
            }
        }
        #endregion

        #region Properties of model

        public override void Activate(IRegion region, int id)
        {
            const string viewName = "CephResetView";

            // Looking the view up by name keeps repeated activations from adding it to the region
            // a second time.
            if (region.GetView(viewName) == null)
            {
                region.Add(_view, viewName);
            }
            region.Activate(_view);
            _isActive = true;

            // Pushes the current values at activation, because the change handler skips
            // DesignAreaManager while the model is inactive.
            DesignAreaManager.DesignAreaText = DesignAreaText;
            DesignAreaManager.DesignAreaImagePath = DesignAreaImagePath;
        }

        public override void Cancel()
        {
            Logger.Info("Event Cancel fired");
            _comConnection.TriggerCancel();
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
                int stateId = _comConnection.State;
                string state;
                // Maps the numeric COM state to its configured name. With a Dictionary, an id that
                // has no entry leaves the out value null, and that null is what gets returned.
                StateComIds.TryGetValue(stateId, out state);

                return state;
            }
        }

        protected override string TreeViewEntryText
        {
            get
            {
                // Localized ceph text and reset text joined by one space.
                return string.Format("{0} {1}", LangDB.CephText, LangDB.ResetText);
            }
        }

        #region COM-properties

        /// <summary>
        /// Each of the numeric properties below reads and writes the connection directly, with no
        /// validation or change notification of its own.
        /// </summary>
        public double Dxq
        {
            get { return _comConnection.Dxq; }
            set { _comConnection.Dxq = value; }
        }

        public double Dyq
        {
            get { return _comConnection.Dyq; }
            set { _comConnection.Dyq = value; }
        }

        public double Daq
        {
            get { return _comConnection.Daq; }
            set { _comConnection.Daq = value; }
        }

        public double Bx
        {
            get { return _comConnection.Bx; }
            set { _comConnection.Bx = value; }
        }

        public double By
        {
            get { return _comConnection.By; }
            set { _comConnection.By = value; }
        }

        public double Da
        {
            get { return _comConnection.Da; }
            set { _comConnection.Da = value; }
        }

        public double Dx
        {
            get { return _comConnection.Dx; }
            set { _comConnection.Dx = value; }
        }

        public double Dy
        {
            get { return _comConnection.Dy; }
            set { _comConnection.Dy = value; }
        }

        public string StatusText
        {
            get
            {
                return _comConnection.StatusText;
            }
        }

        public bool IsDebug
        {
            get
            {
                return _comConnection.IsDebug;
            }
        }

        public bool IsInteractionEnabled
        {
            get
            {
                return _comConnection.IsInteractionEnabled;
            }
        }
        #endregion

        public void SaveData()
        {
            Logger.Info("Event SaveData fired");
            // Like the two methods below, this logs the request and then leaves the work to the
            // connection.
            _comConnection.TriggerSaveData();
        }

        public void ResetAdjustment()
        {
            Logger.Info("Event ResetAdjustment fired");
            _comConnection.TriggerResetAdjustment();
        }

        public void ResetDiaphragm()
        {
            Logger.Info("Event ResetDiaphragm fired");
            _comConnection.TriggerResetDiaphragm();
        }

        #endregion
    }
}
