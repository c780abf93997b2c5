/*
 * Exposes one panoramic reset step to the UI by wrapping a COM connection object that holds its
 * values and performs its actions. The constructor registers the model in the Unity container,
 * creates the connection, subscribes to its property changes and resolves the view. Changes from
 * the connection are relayed to listeners: a State change also updates the tree entry, and a text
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
    /// JALNOTRA.Business Pan-Reset model
    /// </summary>
    public class Reset2DPanResetModel : ModelBase, IReset2DPanResetModel
    {
        /// <summary>
        /// Backing store for every value and action of this model; nothing is cached here, so each
        /// read goes to the connection.
        /// </summary>
        private readonly Reset2DPanReset _comConnection;
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// Set by Activate and cleared by Cancel; OnCOMPropertyChanged checks it so that text
        /// changes reach DesignAreaManager only between those two calls.
        /// </summary>
        private bool _isActive;
        private readonly IPanResetView _view;

        /// <summary>
        /// Initializes a new instance of the <see cref="Reset2DPanResetModel"/> class.
        /// </summary>
        /// <param name="container">The container to register instance</param>
        /// <param name="eventAggregator"></param>
        public Reset2DPanResetModel(IUnityContainer container, IEventAggregator eventAggregator)
            : base(container)
        {
            this._eventAggregator = eventAggregator;

            Logger.Info("Initializing Reset2DPanResetModel");
            // Registering under the concrete type makes later resolves of Reset2DPanResetModel
            // from this container return this same instance.
            Container.RegisterInstance(typeof(Reset2DPanResetModel), this);

            var messageBoxService = Container.Resolve<IMessageBoxService>();

            Logger.Info("Establishing com-Connection for Reset2DPanResetModel");
            _comConnection = new Reset2DPanReset(Logger, messageBoxService);
            // Every change notification from the connection enters the model through this handler.
            _comConnection.PropertyChanged += OnCOMPropertyChanged;

            // Resolved once here and reused by every Activate call.
            _view = Container.Resolve<IPanResetView>();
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
                // the previous image stays.
                if (StateImages.TryGetValue(State, out imagePath))
                {
                    TreeViewEntry.ImagePath = imagePath;
                }

                // NotAvailable only disables and Hidden only hides, so each leaves the other flag
                // untouched. Any other state name enables and shows the entry again.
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

                // Raised after the tree entry is updated, so listeners see it already matching the
                // new state.
                RaisePropertyChanged("State");
            }
            else
            {
                // Forwarded unchanged, so bindings depend on the model property having the same
                // name as the connection property.
                RaisePropertyChanged(e.PropertyName);
            }
        }
        #endregion

        #region Properties of model

        public override void Activate(IRegion region, int id)
        {
            const string viewName = "PanResetView";

            // Looking the view up by name keeps repeated activations from adding it to the region
            // twice.
            if (region.GetView(viewName) == null)
            {
                region.Add(_view, viewName);
            }
            region.Activate(_view);
            _isActive = true;

            // Pushes the current values at activation, because text changes that arrived while the
            // model was inactive were not mirrored.
            DesignAreaManager.DesignAreaText = DesignAreaText;
            DesignAreaManager.DesignAreaImagePath = DesignAreaImagePath;
        }

        public override void Cancel()
        {
            Logger.Info("Event Cancel fired");
            // The connection is told to cancel before the flag is cleared.
            _comConnection.TriggerCancel();
            _isActive = false;
        }

        public override void Exit()
        {
            // Exit leaves the active flag as it is and only releases the COM registration.
            _comConnection.UnregisterComObject();
        }

        public override string State
        {
            get
            {
                int stateId = _comConnection.State;
                string state;
                // Maps the numeric COM state to its configured name. With a Dictionary, an id that
                // has no entry leaves the out value null, and that null is returned.
                StateComIds.TryGetValue(stateId, out state);

                return state;
            }
        }

        protected override string TreeViewEntryText
        {
            get
            {
                // Localized pan text and reset text joined by one space.
                return string.Format("{0} {1}", LangDB.PanText, LangDB.ResetText);
            }
        }

        #region COM-properties

        /// <summary>
        /// Each of the numeric properties below reads and writes the connection directly, with no
        /// validation or change notification of its own.
        /// </summary>
        public double A1
        {
            get { return _comConnection.A1; }
            set { _comConnection.A1 = value; }
        }

        public double TurnUnitOffset
        {
            get { return _comConnection.TurnUnitOffset; }
            set { _comConnection.TurnUnitOffset = value; }
        }

        public double A2
        {
            get { return _comConnection.A2; }
            set { _comConnection.A2 = value; }
        }

        public double Bf
        {
            get { return _comConnection.Bf; }
            set { _comConnection.Bf = value; }
        }

        public double Bw
        {
            get { return _comConnection.Bw; }
            set { _comConnection.Bw = value; }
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

        public double C1
        {
            get { return _comConnection.C1; }
            set { _comConnection.C1 = value; }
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
