/*
 * Wraps a COM connection for the diaphragm step and exposes it as a bindable model. The
 * constructor registers the instance in the container, creates the COM wrapper, subscribes to its
 * PropertyChanged and resolves the view. COM property changes are forwarded as model
 * notifications. A "DesignAreaText" change also goes to the design area manager, but only while
 * the model is active, and a "State" change also updates the tree entry's image and its enabled
 * and visible flags. Activate shows the view and triggers SetActive on the COM side, Cancel
 * triggers the COM cancel and clears the active flag, and Exit unregisters the COM object.
 */
using System;
using System.ComponentModel;
using System.Windows;

using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.Composite.Regions;
using Unity;

using EVTELIO.Business.Common;
using EVTELIO.Business.Common.Contracts;
using EVTELIO.Instrumentation.Events;
using EVTELIO.Instrumentation.MessageBoxService.Contracts;

using JALNOTRALang = JALNOTRA.Localization;
using EVTELIO.Business.DesignAreaManager.Contracts;
using JALNOTRA.Business.Service3D.Contracts;
using JALNOTRA.Presentation.Service3D.Contracts;
using JALNOTRA.Business.Service3D.COM;

namespace JALNOTRA.Business.Service3D
{   
    /// <summary>
    /// Diese Klasse wird verwendet, um das IService3DDiaphragmModel umzusetzen.
    /// Es wird komplett per Eventsteuerung arbeiten (Keine COM-Events).
    /// </summary>
    public class Service3DDiaphragmModel : ModelBase, IService3DDiaphragmModel
    {
        #region Attributes
        /// <summary>
        /// Der zu verwendende Event-Aggregator
        /// </summary>
        private IEventAggregator _eventAggregator;

        /// <summary>
        /// Die Com-Connection
        /// </summary>
        private Service3DDiaphragm _comConnection;

        /// <summary>
        /// Flag, das angibt, ob dieses Model aktuell aktiv ist
        /// </summary>
        private bool _isActive = false;

        //UI Element
        private IDiaphragmView _view;
        #endregion

        #region Constructors
        public Service3DDiaphragmModel(IUnityContainer container, IEventAggregator eventAggregator)
            : base(container)
        {
            _eventAggregator = eventAggregator;

            Logger.Info("Initializing Service3DDiaphragmModel");
            // After this call, resolving IService3DDiaphragmModel from the container returns this
            // same instance, as Service3DModule.CreateView does.
            Container.RegisterInstance<IService3DDiaphragmModel>(this);
            var messageBoxService = Container.Resolve<IMessageBoxService>();

            //com-connection erstellen
            Logger.Info("Establishing com-Connection for 3D-Diaphragm");
            _comConnection = new Service3DDiaphragm(Logger, messageBoxService);
            // This subscription is the only route by which COM-side changes reach the bound view
            // and the tree entry.
            _comConnection.PropertyChanged += new PropertyChangedEventHandler(OnCOMPropertyChanged);

            //UIs erstellen
            _view = Container.Resolve<IDiaphragmView>();
        }
        #endregion //Constructors

        #region COM-Event handling Methods
        /// <summary>
        /// Property names are matched by exact, case-sensitive string comparison; only the two
        /// names below get extra handling.
        /// </summary>
        void OnCOMPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "DesignAreaText")
            {
                RaisePropertyChanged("DesignAreaText");
                //Nur wenn das Model aktiv ist, den DesignAreaManager aktualisieren
                if (_isActive)
                {
                    // While inactive, only the notification is raised; Activate copies the current
                    // text to the manager once the model becomes active again.
                    this.DesignAreaManager.DesignAreaText = this.DesignAreaText;
               }
            }
            else if (e.PropertyName == "State")
            {
                string imagePath;
                // If the state name has no configured image, the entry keeps its previous image.
                if (this.StateImages.TryGetValue(State, out imagePath))
                {
                    TreeViewEntry.ImagePath = imagePath;
                }

                // NotAvailable only disables and Hidden only hides, so each leaves the other flag
                // as it was. For example, Hidden followed by NotAvailable leaves the entry both
                // hidden and disabled; any other state restores both flags.
                if (State == "NotAvailable")
                {
                    TreeViewEntry.IsEnabled = false;
                }
                else if
                    (State == "Hidden")
                {
                    TreeViewEntry.IsVisible = false;
                }
                else
                {
                    TreeViewEntry.IsEnabled = true;
                    TreeViewEntry.IsVisible = true;
                }
                // Raised last, after the tree entry already reflects the new state.
                RaisePropertyChanged("State");
            }
            else
            {
                // Any other COM name is forwarded unchanged, so a COM change named like a model
                // property, such as Sx, reaches bindings under that same name.
                RaisePropertyChanged(e.PropertyName);
            }
        }
        #endregion //COM-Event handling Methods

        #region IService3DDiaphragmModel Members
        public string DesignAreaText { get { return _comConnection.DesignAreaText; } }
        public string StatusText { get { return _comConnection.StatusText; } }
        public bool IsDebug { get { return _comConnection.IsDebug; } }
        /// <summary>
        /// The setters write straight to the COM object and raise no notification themselves; a
        /// binding refreshes only when the COM side reports the change back through
        /// OnCOMPropertyChanged.
        /// </summary>
        public double Sx { get { return _comConnection.Sx; } set { _comConnection.Sx = value; } }
        public double Swx { get { return _comConnection.Swx; } set { _comConnection.Swx = value; } }
        public double Sy { get { return _comConnection.Sy; } set { _comConnection.Sy = value; } }
        public double Swy { get { return _comConnection.Swy; } set { _comConnection.Swy = value; } }
        public double MinSx { get { return _comConnection.MinSx; } }
        public double MinSy { get { return _comConnection.MinSy; } }
        public double MinSwx { get { return _comConnection.MinSwx; } }
        public double MinSwy { get { return _comConnection.MinSwy; } }
        public double MaxSx { get { return _comConnection.MaxSx; } }
        public double MaxSy { get { return _comConnection.MaxSy; } }
        public double MaxSwx { get { return _comConnection.MaxSwx; } }
        public double MaxSwy { get { return _comConnection.MaxSwy; } }
        public double Bx { get { return _comConnection.Bx; } }
        public double By { get { return _comConnection.By; } }
        public double Bwx { get { return _comConnection.Bwx; } }
        public double Bwy { get { return _comConnection.Bwy; } }
        public bool IsSaveDataEnabled { get { return _comConnection.IsSaveDataEnabled; } }
        public bool IsEditControlEnabled { get { return _comConnection.IsEditControlEnabled; } }

        public void StartAcquisition()
        {
            Logger.Info("Event StartAcquisition fired");
            _comConnection.TriggerAcquisition();
        }

        public void SaveData()
        {
            Logger.Info("Event SaveData fired");
            _comConnection.TriggerSaveData();
        }
        #endregion IService3DDiaphragmModel Members

        #region IModelBase Members
        public override void Activate(IRegion region, int id)
        {

            //UI Element einfügen
            if (region.GetView("DiaphragmView") == null)
            {
                // The view is added under the key "DiaphragmView" only once; later activations
                // reuse the same instance and only activate it.
                region.Add(_view, "DiaphragmView");
            }
            region.Activate(_view);
            // The flag is set before TriggerSetActive, so any DesignAreaText change raised during
            // that call is already passed on to the manager.
            _isActive = true;

            //SetActive  für das COM-Object triggern
            Logger.Info("Event SetActive fired");
            _comConnection.TriggerSetActive();

            //Designarea setzen
            DesignAreaManager.DesignAreaText = this.DesignAreaText;
            // The image path is the one assigned by the module from the configuration when the
            // model was created.
            DesignAreaManager.DesignAreaImagePath = this.DesignAreaImagePath;
        }

        public override void Cancel()
        {
            Logger.Info("Event Cancel fired");
            // The COM cancel runs before the flag is cleared, so design-area text changes raised
            // during the cancel still reach the manager.
            _comConnection.TriggerCancel();
            _isActive = false;
        }

        public override void Exit()
        {
            // Only the COM object is released here; the active flag and the region's view are left
            // as they are.
            _comConnection.UnregisterComObject();
        }

        public override string State
        {
            get
            {
                string state;
                // The COM state is an integer id that is mapped to a state name such as "Ok" or
                // "Hidden". An id without a mapping leaves state at its default, null for a
                // dictionary lookup.
                StateComIds.TryGetValue(_comConnection.State, out state);
                return state;
            }
        }
        #endregion //IModelBase Members

        #region ModelBase Members
        protected override string TreeViewEntryText
        {
            get
            {
                return JALNOTRALang.LangDB.DiaphragmText;
            }
        }
        #endregion //ModelBase Members
    }
}
