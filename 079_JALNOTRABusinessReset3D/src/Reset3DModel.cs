/*
 * Connects a COM connection object to the application's model layer for the Reset 3D view. The
 * constructor creates the connection and subscribes to its PropertyChanged events.
 * OnCOMPropertyChanged re-raises those events and turns state changes into updates of the tree
 * entry's image, enablement and visibility. Activate shows the view and sets the active flag,
 * which lets later text changes reach DesignAreaManager; Cancel clears that flag. The numeric
 * properties and the trigger methods pass straight through to the connection.
 */
using System.ComponentModel;
using JALNOTRA.Business.Reset3D.COM;
using JALNOTRA.Business.Reset3D.Contracts;
using EVTELIO.Business.Common;
using EVTELIO.Instrumentation.MessageBoxService.Contracts;
using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.Composite.Regions;
using Unity;
using JALNOTRA.Presentation.Reset3D.Contracts;

namespace JALNOTRA.Business.Reset3D
{
    public class Reset3DModel : ModelBase, IReset3DModel
    {
        private readonly JALNOTRA.Business.Reset3D.COM.Reset3D _comConnection;
        /// <summary>
        /// True between Activate and Cancel, and while set, text changes from the connection are
        /// copied to DesignAreaManager; Exit does not clear it.
        /// </summary>
        private bool _isActive;
        /// <summary>
        /// Resolved once in the constructor and reused by every Activate, so the region always
        /// receives the same view instance.
        /// </summary>
        private readonly IReset3DView _view;

        public Reset3DModel(IUnityContainer container, IEventAggregator eventAggregator) : base(container)
        {
            // Registers this instance under its concrete type before the connection is created, so
            // later resolves of Reset3DModel from the container return this object.
            Container.RegisterInstance(typeof (Reset3DModel), this);
            var messageBoxService = Container.Resolve<IMessageBoxService>();
            Logger.Info("Establishing com-Connection for Reset 3D");
            _comConnection = new JALNOTRA.Business.Reset3D.COM.Reset3D(Logger, messageBoxService);

            // From here on, every property change the connection reports goes through
            // OnCOMPropertyChanged for the life of this model.
            _comConnection.PropertyChanged += OnCOMPropertyChanged;
            _view = Container.Resolve<IReset3DView>();
        }

        public string DesignAreaText
        {
            get { return _comConnection.DesignAreaText; }
        }

        private void OnCOMPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "DesignAreaText")
            {
                RaisePropertyChanged("DesignAreaText");
                // The text is pushed only while the view is active; otherwise the next Activate
                // copies the current value.
                if (_isActive)
                {
                    DesignAreaManager.DesignAreaText = DesignAreaText;    
                }                
            }
            else if (e.PropertyName == "State")
            {
                string imagePath;
                // A state with no image entry leaves the current tree image unchanged.
                if (StateImages.TryGetValue(State, out imagePath))
                {
                    TreeViewEntry.ImagePath = imagePath;
                }

                // NotAvailable only disables and Hidden only hides, and neither resets the other
                // flag, so going from Hidden to NotAvailable leaves the entry hidden; any other
                // state restores both flags.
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

                // Raised after the tree entry is updated, so listeners already see an entry that
                // matches the new state.
                RaisePropertyChanged("State");
            }
            else
            {
                // Any other property name is forwarded unchanged, so bindings to the pass-through
                // properties refresh when the connection reports a change.
                RaisePropertyChanged(e.PropertyName);
            }
        }


        public override void Activate(IRegion region, int id)
        {
            const string viewName = "Reset3DView";
            // The view is added under a fixed name only on the first activation; later calls find
            // it and just activate it again.
            if (region.GetView(viewName) == null)
            {
                region.Add(_view, viewName);
            }
            region.Activate(_view);

            _isActive = true;
            // The current text and image are pushed on every activation, which covers changes that
            // arrived while the model was inactive.
            DesignAreaManager.DesignAreaText = DesignAreaText;
            DesignAreaManager.DesignAreaImagePath = DesignAreaImagePath;
        }

        public override void Cancel()
        {
            Logger.Info("Event Cancel fired");
            _comConnection.TriggerCancel();
            // From now on, text changes are no longer forwarded until the next Activate.
            _isActive = false;
        }

        public override void Exit()
        {
            // Only unregisters the COM object; the active flag and the PropertyChanged
            // subscription stay as they are.
            _comConnection.UnregisterComObject();
        }

        public override string State
        {
            get
            {
                string result;
                // Maps the connection's numeric state to a state name; an id with no entry leaves
                // result at its default, null, so callers can receive a null state.
                StateComIds.TryGetValue(_comConnection.State, out result);
                return result;
            }
        }

        protected override string TreeViewEntryText
        {
            get { return Localization.LangDB.ResetText; }
        }

        #region attributes
        /// <summary>
        /// Each attribute property reads and writes the connection directly, with no caching or
        /// validation here.
        /// </summary>
        public double Bwx
        {
            get { return _comConnection.Bwx; }
            set { _comConnection.Bwx = value; }
        }

        public double Bwy
        {
            get { return _comConnection.Bwy; }
            set { _comConnection.Bwy = value; }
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
            get { return _comConnection.StatusText; }
        }

        public bool IsDebug
        {
            get { return _comConnection.IsDebug; }
        }

        public void SaveData()
        {
            Logger.Info("Event SaveData fired");
            // SaveData and ResetAdjustment both log the event and then fire the matching trigger
            // on the connection.
            _comConnection.TriggerSaveData();
        }

        public void ResetAdjustment()
        {
            Logger.Info("Event ResetAdjustment fired");
            _comConnection.TriggerResetAdjustment();

        }

        public double TurnUnitOffset
        {
            get { return _comConnection.TurnUnitOffset; }
            set { _comConnection.TurnUnitOffset = value; }
        }

        public double A1
        {
            get { return _comConnection.A1; }
            set { _comConnection.A1 = value; }
        }

        public double A2
        {
            get { return _comConnection.A2; }
            set { _comConnection.A2 = value; }
        }

        public double DAlpha
        {
            get { return _comConnection.DAlpha; }
            set { _comConnection.DAlpha = value; }
        }
        #endregion
    }
}
