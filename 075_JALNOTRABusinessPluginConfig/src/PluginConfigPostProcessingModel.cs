/*
 * Presents one COM connection that keeps separate Pan and Ceph post-processing settings as a
 * single set of properties, routed by _currentViewNumber (0 for Pan, any other value for Ceph).
 * Activate derives that number from the clicked tree entry, shows the matching view in the region
 * and raises change notifications so bindings re-read the other side's values. Change events from
 * the COM object are forwarded as PropertyChanged, and State changes also update the tree entry's
 * image, enabled and visible flags. The two sub-entries created in InitializeTreeViewSubEntries
 * fix the index order that Activate relies on.
 */
using System.Collections.Generic;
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
    /// Model class to handle the plugin-config-postprocessing view
    /// </summary>
    public class PluginConfigPostProcessingModel : ModelBase, IPluginConfigPostProcessingModel
    {
        #region Constructor & Initialization

        private readonly PluginConfigPostProcessing _comConnection;
        private bool _isActive;
        private readonly IMessageBoxService _messageBoxService;
        private readonly IPostProcessingView _viewPan;
        private readonly IPostProcessingView _viewCeph;
        /// <summary>
        /// Index of the displayed side: 0 is Pan, 1 is Ceph, matching the position of the
        /// sub-entries in TreeViewEntry.SubEntries.
        /// </summary>
        private int _currentViewNumber;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="container">IUnityContainer of the parent module</param>
        public PluginConfigPostProcessingModel(IUnityContainer container) : base(container)
        {
            Logger.Info("Initializing PluginConfigPostProcessingModel");
            _messageBoxService = Container.Resolve<IMessageBoxService>();
            Container.RegisterInstance(typeof(IPluginConfigPostProcessingModel), this);
            Logger.Info("Establishing com-Connection for PluginConfig PostProcessing");
            _comConnection = new PluginConfigPostProcessing(Logger, _messageBoxService);
            // From here on, COM-side property changes arrive through OnCOMPropertyChanged.
            _comConnection.PropertyChanged += OnCOMPropertyChanged;
            // The number is 0 while the Pan view is resolved and 1 while the Ceph view is
            // resolved, then reset to 0 so the model starts on Pan.
            _currentViewNumber = 0;
            _viewPan = Container.Resolve<IPostProcessingView>();
            _currentViewNumber = 1;
            _viewCeph = Container.Resolve<IPostProcessingView>();
            _currentViewNumber = 0;
        }

        private void OnCOMPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "DesignAreaText")
            {
                RaisePropertyChanged("DesignAreaText");
                // The shared design-area label is only updated while this model is the active one,
                // so a change in the background does not overwrite another view's label.
                if (_isActive)
                {
                    DesignAreaManager.DesignAreaText = DesignAreaText;
                }
            }
            else if (e.PropertyName == "State")
            {
                string path;
                // The tree image changes only when the current state has an image entry; otherwise
                // the old image stays.
                if (StateImages.TryGetValue(State, out path))
                {
                    TreeViewEntry.ImagePath = path;
                }
                // NotAvailable only disables and Hidden only hides, each leaving the other flag as
                // it was; any other state restores both. For example, going from NotAvailable to
                // Hidden leaves the entry both disabled and hidden.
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
                // Other names are forwarded unchanged, so a binding to a model property with the
                // same name re-reads it.
                RaisePropertyChanged(e.PropertyName);
            }
        }

        #endregion

        #region IPluginConfigPostProcessingModel implementation

        /// <summary>
        /// Current text for the DesignArea label. PostProcessingLanguage is added.
        /// </summary>
        public string DesignAreaText
        {
            get {
                // Prefixes the side name, e.g. on Pan with COM text X the result is the localized
                // Pan text, a colon and space, then X.
                if (_currentViewNumber == 0)
                {
                    return string.Format("{0}: {1}", LangDB.PanText, _comConnection.DesignAreaText); 
                }
                return string.Format("{0}: {1}", LangDB.CephText, _comConnection.DesignAreaText);
            }
        }

        /// <summary>
        /// Saves data via com
        /// </summary>
        public void SaveData()
        {
            // Only the displayed side's save trigger is called; the other side is not saved here.
            if (_currentViewNumber == 0)
            {
                Logger.Info("Event SaveDataPan fired");
                _comConnection.TriggerSaveDataPan();
            }
            else
            {
                Logger.Info("Event SaveDataCeph fired");
                _comConnection.TriggerSaveDataCeph();
            }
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
        /// Flag to determine wheter Postprocessing is active or not.
        /// </summary>
        public bool IsPostProcessingActive
        {
            get
            {
                // Any value other than 0 selects the Ceph setting, here and in every other
                // per-side accessor of this model.
                if (_currentViewNumber == 0)
                {
                    return _comConnection.IsPostProcessingActivePan;
                }
                return _comConnection.IsPostProcessingActiveCeph;
            }
            set
            {
                if (_currentViewNumber == 0)
                {
                    _comConnection.IsPostProcessingActivePan = value;
                }
                else
                {
                    _comConnection.IsPostProcessingActiveCeph = value;
                }
            }
        }

        /// <summary>
        /// Brightness value. Not used when IsPostProcessingActive is false.
        /// </summary>
        public int Brightness
        {
            get {              
                if (_currentViewNumber == 0)
                {
                    return _comConnection.BrightnessPan;
                }
                return _comConnection.BrightnessCeph;
            }
            set
            {
                if (_currentViewNumber == 0)
                {
                    _comConnection.BrightnessPan = value;
                }
                else
                {
                    _comConnection.BrightnessCeph = value;
                }
            }
        }

        /// <summary>
        /// Contrast value. Not used when IsPostProcessingActive is false.
        /// </summary>
        public int Contrast
        {
            get {
                if (_currentViewNumber == 0)
                {
                    return _comConnection.ContrastPan;
                }
                return _comConnection.ContrastCeph; 
            }
            set
            {
                if (_currentViewNumber == 0)
                {
                    _comConnection.ContrastPan = value;
                }
                else
                {
                    _comConnection.ContrastCeph = value;
                }
            }
        }

        /// <summary>
        /// Unsharp Mask parameter. Not used when fileter is none.
        /// </summary>
        public List<string> Filter {
            // One filter list serves both sides; only the selected indices differ per side.
            get { return _comConnection.Filter; }
        }

        /// <summary>
        /// Index of the selected filter item. Not used when fileter is none.
        /// </summary>
        public int[] SelectedFilter
        {
            // Returns the Pan or Ceph selection depending on the displayed side; the model offers
            // no setter.
            get {
                if (_currentViewNumber == 0)
                {
                    return _comConnection.SelectedFilterPan;
                }
                return _comConnection.SelectedFilterCeph; 
            }
        }

        /// <summary>
        /// Current header for displayed view
        /// </summary>
        public string ViewHeader
        {
            get
            {
                if (_currentViewNumber == 0)
                {
                    return LangDB.PanText;
                }
                return LangDB.CephText;
            }
        }

        /// <summary>
        /// true if images are 16bit
        /// </summary>
        public bool Is16Bit
        {
            get
            {
                if (_currentViewNumber == 0)
                {
                    return _comConnection.Is16BitPan;
                }
                return _comConnection.Is16BitCeph; 
            }
            set
            {
                if (_currentViewNumber == 0)
                {
                    _comConnection.Is16BitPan = value;
                }
                else
                {
                    _comConnection.Is16BitCeph = value;
                }
            }
        }

        #endregion

        #region IModelBase members

        /// <summary>
        /// Invokes services for activating this view. Must be called to activate the view.
        /// </summary>
        /// <param name="region">IRegion to show the view in</param>
        /// <param name="id">Unique Id of the corresponding treeview entry.</param>
        public override void Activate(IRegion region, int id)
        {
            _isActive = true;
            // Reset first, so an id that matches neither the parent nor a sub-entry falls back to
            // Pan.
            _currentViewNumber = 0;
            // Selecting the parent entry itself shows Pan.
            if (id == TreeViewEntry.Id)
            {
                _currentViewNumber = 0;
            }
            else
            {
                foreach (ITreeViewEntry subEntry in TreeViewEntry.SubEntries)
                {
                    if (subEntry.Id == id)
                    {
                        // IndexOf yields 0 for the Pan entry and 1 for the Ceph entry, given the
                        // order used in InitializeTreeViewSubEntries.
                        _currentViewNumber = TreeViewEntry.SubEntries.IndexOf(subEntry);
                    }
                }
            }
            // Marks the sub-entry as selected even when the parent was clicked; this needs at
            // least _currentViewNumber + 1 sub-entries.
            TreeViewEntry.SubEntries[_currentViewNumber].IsSelected = true;

            //  Add view to the region.
            if (_currentViewNumber == 0)
            {
                const string viewName = "PluginConfigPostProcessingViewPan";
                // Each view is added to the region once under its own name; later activations only
                // activate it.
                if (region.GetView(viewName) == null)
                {
                    region.Add(_viewPan, viewName);
                }
                region.Activate(_viewPan);
            }
            else
            {
                const string viewName = "PluginConfigPostProcessingViewCeph";
                if (region.GetView(viewName) == null)
                {
                    region.Add(_viewCeph, viewName);
                }
                region.Activate(_viewCeph);
            }
            // Computed after the view number is set, so the label carries the new side's prefix.
            DesignAreaManager.DesignAreaText = DesignAreaText;
            DesignAreaManager.DesignAreaImagePath = DesignAreaImagePath;
            // All of these properties depend on _currentViewNumber, so bindings must be told to
            // re-read them after the switch.
            RaisePropertyChanged("ViewHeader");
            RaisePropertyChanged("Brightness");
            RaisePropertyChanged("Contrast");
            RaisePropertyChanged("Is16Bit");
            RaisePropertyChanged("IsPostProcessingActive");
            RaisePropertyChanged("SelectedFilter");
            // Clears the connection's status text on every activation.
            _comConnection.StatusText = "";
        }

        /// <summary>
        /// Invokes services needed to cancel the usage of the view. This method must be called
        /// if the user selects another treeview entry.
        /// </summary>
        public override void Cancel()
        {
            // Only clears the active flag, which stops COM label changes from reaching the design
            // area; the views stay in the region.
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
                // A COM state id with no mapping leaves state null.
                StateComIds.TryGetValue(_comConnection.State, out state);
                return state;
            }
        }

        /// <summary>
        /// Create Pan/Ceph SubEntries
        /// </summary>
        public override void InitializeTreeViewSubEntries()
        {
            //  Initialize SubEntries
            if (TreeViewEntry.SubEntries == null)
            {
                // Creates the collection only when missing, so existing sub-entries are kept and
                // the two new ones are appended after them.
                TreeViewEntry.SubEntries = new System.Collections.ObjectModel.ObservableCollection<ITreeViewEntry>();
            }
            //  Pan
            var entryPan = Container.Resolve<ITreeViewEntry>();
            entryPan.Text = LangDB.PanText;
            // Pan is added first so that, in a fresh collection, its index is 0, the value
            // Activate maps to the Pan view.
            TreeViewEntry.SubEntries.Add(entryPan);
            //  Ceph
            var entryCeph = Container.Resolve<ITreeViewEntry>();
            entryCeph.Text = LangDB.CephText;
            // Ceph follows and takes index 1, which Activate maps to the Ceph view.
            TreeViewEntry.SubEntries.Add(entryCeph);
            // Expanded so both sub-entries are shown under the parent.
            TreeViewEntry.IsExpanded = true;
        }

        /// <summary>
        /// returns the module's default name as stored in LangDB
        /// </summary>
        protected override string TreeViewEntryText
        {
            get { return LangDB.PluginConfigActiveText; }
        }

        #endregion
    }
}
