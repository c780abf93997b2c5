/*
 * Wraps a COM connection object for each of two 2D tests, Pan and Ceph, in a model that a tree
 * entry and a view can bind to. Each constructor registers the model in the container, creates its
 * COM object, subscribes to that object's PropertyChanged and resolves its view. COM notifications
 * are raised again under the same names, and a State change also sets the tree entry's image,
 * enabled flag and visible flag. Activate places the view in a region and marks the model active,
 * so design-area text changes reach DesignAreaManager until Cancel. Exit unregisters the COM
 * object.
 */
using System.ComponentModel;
using JALNOTRA.Business.ConstAccept2D.COM;
using JALNOTRA.Business.ConstAccept2D.Contracts;
using EVTELIO.Instrumentation.Logging.Contracts;
using Microsoft.Practices.Composite.Events;
using Unity;
using EVTELIO.Business.Common;
using JALNOTRA.Presentation.ConstAccept2D.Contracts;
using Microsoft.Practices.Composite.Regions;

namespace JALNOTRA.Business.ConstAccept2D
{
    #region 2D-Pan

    /// <summary>
    /// Model behind the Pan tree entry; the module's CreateView sets IsAcceptance and
    /// DesignAreaImagePath after construction.
    /// </summary>
    public class ConstAccept2DPanModel : ModelBase, IConstAccept2DPanModel
    {
        private readonly ConstAccept2DPan _comConnection;
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// True from Activate until Cancel, and read only by OnCOMPropertyChanged, so design-area
        /// text changes reach DesignAreaManager only while this model is the active one.
        /// </summary>
        private bool _isActive;
        private readonly IPanView _view;

        #region Constructor
        public ConstAccept2DPanModel(IUnityContainer container, IEventAggregator eventAggregator)
            : base(container)
        {
            _eventAggregator = eventAggregator;

            Logger.Info("Initializing ConstAccept2DCephModel");

            // Registers this object as the container instance for its interface, so later resolves
            // of IConstAccept2DPanModel return this same object.
            Container.RegisterInstance(typeof(IConstAccept2DPanModel), this);

            var messageBoxService = Container.Resolve<EVTELIO.Instrumentation.MessageBoxService.Contracts.IMessageBoxService>();

            Logger.Info("Establishing com-Connection for 2D-ConstAccept");
            _comConnection = new ConstAccept2DPan(Logger, messageBoxService);
            // From here on every COM property change goes through OnCOMPropertyChanged.
            _comConnection.PropertyChanged += OnCOMPropertyChanged;

            // The model starts as a constancy test until the module sets IsAcceptance from the
            // configuration.
            _isAcceptance = false;

            // The view is resolved once and reused on every Activate.
            _view = Container.Resolve<IPanView>();
        }

        #endregion

        /// <summary>
        /// The getters read the COM object directly and cache nothing here, so raising the same
        /// property name is enough for bindings to fetch the new value.
        /// </summary>
        private void OnCOMPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "StatusText")
                RaisePropertyChanged("StatusText");
            
            if (e.PropertyName == "DesignAreaText")
            {
                RaisePropertyChanged("DesignAreaText");
                // An inactive model still raises its own notification but leaves the shared design
                // area untouched.
                if(_isActive)
                    DesignAreaManager.DesignAreaText = DesignAreaText;
            }

            if (e.PropertyName == "State")
            {
                string path;
                // State is the name mapped from the COM id; the image changes only when
                // StateImages has an entry for that name.
                if (StateImages.TryGetValue(State, out path))
                    TreeViewEntry.ImagePath = path;

                // Each branch sets different flags: NotAvailable only disables, Hidden only hides,
                // and any other state enables and shows. A change from Hidden to NotAvailable
                // therefore leaves the entry both hidden and disabled.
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
                RaisePropertyChanged("IsDebug");
        }

        public string DesignAreaText
        {
            get { return _comConnection.DesignAreaText; }
        }

        public bool IsDebug
        {
            get { return _comConnection.IsDebug; }
        }

        public void StartAcquisition()
        {
            Logger.Info("Event StartAcquisition fired");
            _comConnection.TriggerAcquisition();
        }

        public string StatusText
        {
            get { return _comConnection.StatusText; }
        }

        /// <summary>
        /// The view is added under a fixed name only if the region lacks it, so repeated activation
        /// does not add it twice. The model is marked active before the text is pushed, so later
        /// text changes are forwarded too.
        /// </summary>
        public override void Activate(IRegion region, int id)
        {
            var viewName = "ConstAccept2DPanView";
            if (region.GetView(viewName) == null)
                region.Add(_view, viewName);

            region.Activate(_view);
            
            _isActive = true;
            DesignAreaManager.DesignAreaText = DesignAreaText;
            DesignAreaManager.DesignAreaImagePath = DesignAreaImagePath;
        }

        public override void Cancel()
        {
            Logger.Info("Event Cancel fired");
            _comConnection.TriggerCancel();
            // After this, design-area text changes stop reaching DesignAreaManager.
            _isActive = false;
        }

        public override void Exit()
        {
            // Only the COM object is released here; _isActive is left unchanged.
            _comConnection.UnregisterComObject();
        }

        private bool _isAcceptance;
        public bool IsAcceptance
        {
            get { return _isAcceptance; }
            set
            {
                _isAcceptance = value;
                RaisePropertyChanged("IsAcceptance");
                // IsConstancy is derived from this field, so both names are raised.
                RaisePropertyChanged("IsConstancy");
            }

        }

        public bool IsConstancy
        {
            get { return !_isAcceptance; }
        }

        public override string State
        {
            get
            {
                string str;
                // Maps the COM state id to a configured state name; an id with no entry leaves str
                // null, and null is returned.
                StateComIds.TryGetValue(_comConnection.State, out str);
                return str;
            }
        }

        protected override string TreeViewEntryText
        {
            get
            {
                // Example: with IsAcceptance true, the text is the acceptance label, a space, then
                // the Pan label.
                if(IsAcceptance)
                    return string.Format("{0} {1}", Localization.LangDB.AcceptanceTestText,
                        Localization.LangDB.PanText);
                else
                    return string.Format("{0} {1}", Localization.LangDB.ConstancyTestText,
                        Localization.LangDB.PanText);
            }
        }
    }

    #endregion

    #region 2D-Ceph
    /// <summary>
    /// Same structure as ConstAccept2DPanModel, bound to the Ceph COM object, ICephView and the
    /// view name ConstAccept2DCephView.
    /// </summary>
    public class ConstAccept2DCephModel : ModelBase, IConstAccept2DCephModel
    {
        private readonly ConstAccept2DCeph _comConnection;
        private readonly IEventAggregator _eventAggregator;
        private bool _isActive;
        private readonly ICephView _view;
        
        #region Constructor
        public ConstAccept2DCephModel(IUnityContainer container, IEventAggregator eventAggregator)
            : base(container)
        {
            _eventAggregator = eventAggregator;

            Logger.Info("Initializing ConstAccept2DCephModel");

            // Registers this object as the container instance, so later resolves of
            // IConstAccept2DCephModel return it.
            Container.RegisterInstance(typeof(IConstAccept2DCephModel), this);

            var messageBoxService = Container.Resolve<EVTELIO.Instrumentation.MessageBoxService.Contracts.IMessageBoxService>();
            
            Logger.Info("Establishing com-Connection for 2D-ConstAccept");
            _comConnection = new ConstAccept2DCeph(Logger, messageBoxService);
            _comConnection.PropertyChanged += OnCOMPropertyChanged;

            _isAcceptance = false;

            _view = Container.Resolve<ICephView>();
        }

        #endregion

        /// <summary>
        /// The same relay as in the Pan model, so bindings refresh from the live COM values.
        /// </summary>
        private void OnCOMPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "StatusText")
                RaisePropertyChanged("StatusText");

            if (e.PropertyName == "DesignAreaText")
            {
                RaisePropertyChanged("DesignAreaText");
                if (_isActive)
                    DesignAreaManager.DesignAreaText = DesignAreaText;
            }

            if (e.PropertyName == "State")
            {
                string path;
                if (StateImages.TryGetValue(State, out path))
                    TreeViewEntry.ImagePath = path;
                
                // As in the Pan model, NotAvailable only disables and Hidden only hides, and any
                // other state restores both flags.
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
                RaisePropertyChanged("IsDebug");
        }

        public string DesignAreaText
        {
            get { return _comConnection.DesignAreaText; }
        }

        public bool IsDebug
        {
            get { return _comConnection.IsDebug; }
        }

        public void StartAcquisition()
        {
            Logger.Info("Event StartAcquisition fired");
            _comConnection.TriggerAcquisition();
        }

        public string StatusText
        {
            get { return _comConnection.StatusText; }
        }

        public override void Activate(IRegion region, int id)
        {
            // The name differs from the Pan view's, so both views can be held in one region
            // without colliding.
            var viewName = "ConstAccept2DCephView";
            if (region.GetView(viewName) == null)
                region.Add(_view, viewName);

            region.Activate(_view);

            _isActive = true;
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

        private bool _isAcceptance;
        public bool IsAcceptance
        {
            get { return _isAcceptance; }
            set
            {
                _isAcceptance = value;
                RaisePropertyChanged("IsAcceptance");
                RaisePropertyChanged("IsConstancy");
            }

        }

        public bool IsConstancy
        {
            get { return !_isAcceptance; }
        }

        public override string State
        {
            get
            {
                string str;
                // An unknown COM id yields null, as in the Pan model.
                StateComIds.TryGetValue(_comConnection.State, out str);
                return str;
            }
        }

        protected override string TreeViewEntryText
        {
            get
            {
                if (IsAcceptance)
                    return string.Format("{0} {1}", Localization.LangDB.AcceptanceTestText,
                        Localization.LangDB.CephText);
                else
                    return string.Format("{0} {1}", Localization.LangDB.ConstancyTestText,
                        Localization.LangDB.CephText);
            }
        }
    }
    #endregion
}
