using System.ComponentModel;
using EVTELIO.Business.Common;
using EVTELIO.Business.Common.Contracts;
using EVTELIO.Instrumentation.Logging.Contracts;
using EVTELIO.Instrumentation.MessageBoxService.Contracts;
using Unity;
using JALNOTRA.Business.PluginConfig.COM;
using JALNOTRA.Business.PluginConfig.Contracts;
using JALNOTRA.Localization;
using JALNOTRA.Presentation.PluginConfig.Contracts;
using Microsoft.Practices.Composite.Regions;

namespace JALNOTRA.Business.PluginConfig
{
    /// <summary>
    /// Model class to handle the plugin-config-setup view
    /// </summary>
    public class PluginConfigGeneralSettingsModel : ModelBase, IPluginConfigGeneralSettingsModel
    {
        private readonly PluginConfigGeneralSettings _comConnection;
        private bool _isActive;
        private readonly IMessageBoxService _messageBoxService;
        private readonly IGeneralSettingsView _view;


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="container">IUnityContainer of the parent module</param>
        public PluginConfigGeneralSettingsModel(IUnityContainer container) : base(container)
        {
            Logger.Info("Initializing PluginConfigGeneralSettingsModel");
            _messageBoxService = Container.Resolve<IMessageBoxService>();
            // Registers this instance so that resolving IPluginConfigGeneralSettingsModel from the
            // container returns this object instead of a new one.
            Container.RegisterInstance(typeof(IPluginConfigGeneralSettingsModel), this);
            Logger.Info("Establishing com-Connection for PluginConfig GeneralSettings");
            // The COM connection is created before the handler is attached. Any PropertyChanged it
            // raises from then on goes through OnCOMPropertyChanged.
            _comConnection = new PluginConfigGeneralSettings(Logger, _messageBoxService);
            _comConnection.PropertyChanged += OnCOMPropertyChanged;
            _view = Container.Resolve<IGeneralSettingsView>();  
        }

        /// <summary>
        /// Forwards COM property changes to the view bindings. State changes also update the tree
        /// entry's image, enabled flag and visibility.
        /// </summary>
        private void OnCOMPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "DesignAreaText")
            {
                RaisePropertyChanged("DesignAreaText");
                // DesignAreaManager is shared by all pages, so the label is only updated while
                // this page is shown. Otherwise it would overwrite another page's text.
                if (_isActive)
                {
                    DesignAreaManager.DesignAreaText = DesignAreaText;
                }
            }
            else if (e.PropertyName == "State")
            {
                string path;
                // A state with no image mapping leaves the current tree image unchanged.
                if (StateImages.TryGetValue(State, out path))
                {
                    TreeViewEntry.ImagePath = path;
                }
                // NotAvailable only disables the entry and Hidden only hides it. Any other state
                // turns both enabled and visible back on.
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
                // Raised after the tree entry is updated, so listeners see the final entry state.
                RaisePropertyChanged("State");
            }
            else
            {
                // Other names are forwarded unchanged, so binding names must match the COM
                // property names.
                RaisePropertyChanged(e.PropertyName);
            }
        }

        /// <summary>
        /// Current text for the DesignArea label.
        /// </summary>
        public string DesignAreaText
        {
            get { return _comConnection.DesignAreaText; }
        }

        /// <summary>
        /// Foldername where JALNOTRA data is stored
        /// </summary>
        public string DataContainerPath
        {
            get
            {
                return _comConnection.DataContainerPath;
            }
            set
            {
                _comConnection.DataContainerPath = value;
            }
        }

        /// <summary>
        /// LogLevel for COM-Logging
        /// </summary>
        public int LogLevel
        {
            get { return _comConnection.LogLevel; }
            set
            {
                _comConnection.LogLevel = value;
            }
        }

        /// <summary>
        /// Flag for using logfile language settings
        /// </summary>
        public bool LanguageOutput
        {
            get { return _comConnection.LanguageOutput; }
            set
            {
                _comConnection.LanguageOutput = value;
            }
        }

        /// <summary>
        /// Saves data via com
        /// </summary>
        public void SaveData()
        {
            Logger.Info("Event SaveData fired");
            _comConnection.TriggerSaveData();
        }

        /// <summary>
        /// Plugin status information. OK if empty.
        /// </summary>
        public string StatusText
        {
            get { return _comConnection.StatusText; }
        }

        /// <summary>
        /// Enable debug specific features.
        /// </summary>
        public bool IsDebug
        {
            get { return _comConnection.IsDebug; }
        }

        /// <summary>
        /// Days for which images are retained in trashcollection
        /// </summary>
        public int RetensionDays
        {
            get { return _comConnection.RetensionDays; }
            set
            {
                _comConnection.RetensionDays = value;
            }
        }

        /// <summary>
        /// Trashcollection active property
        /// </summary>
        public bool IsTrashCollectionActive
        {
            get { return _comConnection.IsTrashCollectionActive; }
            set
            {
                _comConnection.IsTrashCollectionActive = value;
            }
        }

        #region IModelBase members

        /// <summary>
        /// Invokes services for activating this view. Must be called to activate the view.
        /// </summary>
        /// <param name="region">IRegion to show the view in</param>
        /// <param name="id">Unique Id of the corresponding treeview entry.</param>
        public override void Activate(IRegion region, int id)
        {
            //  Add view to the region.
            if (region.GetView("PluginConfigGeneralSettingsView") == null)
            {
                // The view is added to the region only once, keyed by name. Later activations
                // reuse it.
                region.Add(_view, "PluginConfigGeneralSettingsView");
            }
            region.Activate(_view);
            // Set before the label is pushed, so COM text changes from now on also reach
            // DesignAreaManager.
            _isActive = true;
            DesignAreaManager.DesignAreaText = DesignAreaText;
            DesignAreaManager.DesignAreaImagePath = DesignAreaImagePath;
        }

        /// <summary>
        /// Invokes services needed to cancel the usage of the view. This method must be called
        /// if the user selects another treeview entry.
        /// </summary>
        public override void Cancel()
        {
            // After this, DesignAreaText changes from COM no longer reach DesignAreaManager.
            _isActive = false;
        }

        /// <summary>
        /// Unregister COM-Object.
        /// </summary>
        public override void Exit()
        {
            //  Release COM-Object
            _comConnection.UnregisterComObject();
        }

        /// <summary>
        /// Current model state
        /// </summary>
        public override string State
        {
            get
            {
                string state;
                // A COM state id without a mapping leaves state null.
                StateComIds.TryGetValue(_comConnection.State, out state);
                return state;
            }
        }

        /// <summary>
        /// returns the module's default name as stored in LangDB
        /// </summary>
        protected override string TreeViewEntryText
        {
            get { return LangDB.PluginConfigGeneralSettingsText; }
        }

        #endregion
    }
}
