/*
 * Wraps the COM connection for the component-update step of the software update and exposes its
 * data to a view and to a tree-view navigation entry. The COM object raises PropertyChanged, and
 * OnCOMPropertyChanged relays those events: it updates the tree entry's image, enabled and visible
 * flags, and patches the component and version sub-entries when Components or Versions change.
 * Activate shows the view and maps the clicked tree id to component and version indices. It then
 * fills DisplayComponent from those indices and, on the first activation of the root entry, asks
 * the COM side for data. Cancel tears this down only when no entry in this subtree is still
 * selected. Exit unregisters the COM object. The selection indices live in the COM object, where
 * -1 means nothing is selected.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using EVTELIO.Business.Common;
using EVTELIO.Business.Common.Contracts;
using EVTELIO.Instrumentation.MessageBoxService.Contracts;
using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.Composite.Regions;
using Unity;
using EVTELIO.Instrumentation.Logging.Contracts;
using JALNOTRA.Business.SWUpdate.COM;
using JALNOTRA.Business.SWUpdate.Contracts;
using JALNOTRA.Localization;
using Dispatcher = System.Windows.Threading.Dispatcher;
using ISWUpdateComponentUpdateModel = JALNOTRA.Business.SWUpdate.Contracts.ISWUpdateComponentUpdateModel;

namespace JALNOTRA.Business.SWUpdate
{
    public class SWUpdateComponentUpdateModel : ModelBase, ISWUpdateComponentUpdateModel
    {

        /// <summary>
        /// Owns all data shown by this model; nearly every property is a pass-through getter or
        /// setter on this object.
        /// </summary>
        private readonly SWUpdateComponentUpdate _comConnection;
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// True from Activate until a Cancel that finds nothing selected; it gates mirroring
        /// DesignAreaText, expanding the tree, and the one-time data request in Activate.
        /// </summary>
        private bool _isActive;
        private readonly IMessageBoxService _messageBoxService;
        private readonly JALNOTRA.Presentation.SWUpdate.Contracts.IComponentUpdateView _view;
        /// <summary>
        /// A single instance reused for the whole lifetime; Activate overwrites its fields and
        /// raises DisplayComponent instead of creating a new object.
        /// </summary>
        private readonly SWUpdateComponentBase _displayComponent;

        public SWUpdateComponentUpdateModel(IUnityContainer container, IEventAggregator eventAggregator)
            : base(container)
        {
            Logger.Info("Initializing SWUpdateComponentUpdateModel");

            _eventAggregator = eventAggregator;
            _messageBoxService = Container.Resolve<IMessageBoxService>();

            // Registers this instance so later resolves of the interface from the container return
            // this same model.
            Container.RegisterInstance(typeof(ISWUpdateComponentUpdateModel), this);

            Logger.Info("Establishing com-Connection for SWUpdate ComponentUpdate");
            _comConnection = new SWUpdateComponentUpdate(Logger, _messageBoxService);
            // Subscribed before the indices are reset below, so any change notification those
            // setters cause is already relayed.
            _comConnection.PropertyChanged += OnCOMPropertyChanged;

            _view = Container.Resolve<JALNOTRA.Presentation.SWUpdate.Contracts.IComponentUpdateView>();

            // -1 is the "no selection" value that DisplayState and the other Display getters test
            // before indexing Components.
            SelectedComponentIndex = -1;
            SelectedVersionIndex = -1;

            _displayComponent = new SWUpdateComponentBase();

        }

        /// <summary>
        /// Routes COM property names: DesignAreaText and State get extra handling, Components and
        /// Versions patch the tree instead of being relayed, and every other name is forwarded
        /// unchanged.
        /// </summary>
        private void OnCOMPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "DesignAreaText")
            {
                RaisePropertyChanged("DesignAreaText");

                // Only an active model writes into DesignAreaManager, so an inactive page does not
                // overwrite the text of the page being shown.
                if (_isActive)
                    DesignAreaManager.DesignAreaText = DesignAreaText;
            }
            else if (e.PropertyName == "State")
            {
                string stateImagePath;
                // The tree image changes only when the mapped state string has an entry in
                // StateImages; otherwise the old image stays.
                if (StateImages.TryGetValue(State, out stateImagePath))
                    TreeViewEntry.ImagePath = stateImagePath;

                // NotAvailable only disables and Hidden only hides, each leaving the other flag as
                // it was; any other state restores both flags, which undoes either of them.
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
            else if (e.PropertyName == "Components")
            {
                // Components and Versions are not re-raised to the view here; the tree entries are
                // patched to match instead.
                UpdateTreeComponent();
            }
            else if (e.PropertyName == "Versions")
            {
                UpdateTreeVersions();
            }
            else
            {
                // Forwards every other name, which keeps the pass-through getters such as
                // ProgressTotal and StatusText current in the view.
                RaisePropertyChanged(e.PropertyName);
            }

        }

        public string DesignAreaText
        {
            get { return _comConnection.DesignAreaText; }
        }

        public int SelectedVersionIndex
        {
            get { return _comConnection.SelectedVersionIndex; }
            set { _comConnection.SelectedVersionIndex = value; }
        }

        public int SelectedComponentIndex
        {
            get { return _comConnection.SelectedComponentIndex; }
            set { _comConnection.SelectedComponentIndex = value; }
        }

        /// <summary>
        /// Needs both indices. It uses the selected version's Text as the key into that component's
        /// States. For example, component 0 with version 1 whose Text is "2.1" returns
        /// Components[0].States["2.1"]. It returns -1 when either index is -1.
        /// </summary>
        public int DisplayState
        {

            get
            {
                if (SelectedComponentIndex != -1 && SelectedVersionIndex != -1)
                {
                    string dueVersion = Components[SelectedComponentIndex].Versions[SelectedVersionIndex].Text;
                    return Components[SelectedComponentIndex].States[dueVersion]; 
                }

                return -1;
            }
        }
         
        public string DisplayComponentText
        {
            get
            {
                return SelectedComponentIndex != -1 ? Components[SelectedComponentIndex].Text : null;
            }
        }

        public string DisplayCurrentVersion
        {
            get
            {
                return SelectedComponentIndex != -1 ? Components[SelectedComponentIndex].CurrentVersion : null;
            }
        }

        public string DisplayDueVersion
        {
            get
            {
                return SelectedComponentIndex != -1 && SelectedVersionIndex != -1 ? Components[SelectedComponentIndex].Versions[SelectedVersionIndex].Text : null;
            }
        }

        public double ComponentProgressMaxValue
        {
            get { return _comConnection.ComponentProgressMaxValue; }
        }

        public double ComponentProgressMinValue
        {
            get { return _comConnection.ComponentProgressMinValue; }
        }

        public bool IsDebug
        {
            get { return _comConnection.IsDebug; }
        }

        public double ProgressComponent
        {
            get { return _comConnection.ProgressComponent; }
        }

        public double ProgressTotal
        {
            get { return _comConnection.ProgressTotal; }
        }

        public void ShowLogfile()
        {
            Logger.Info("Event ShowLogfile fired");
            _comConnection.TriggerShowLogfile();
        }

        public void StartSWUpdate()
        {
            Logger.Info("Event StartSWUpdate fired");
            _comConnection.TriggerStartSWUpdate();
        }

        public string StatusText
        {
            get { return _comConnection.StatusText; }
        }

        public double TotalProgressMaxValue
        {
            get { return _comConnection.TotalProgressMaxValue; }
        }

        public double TotalProgressMinValue
        {
            get { return _comConnection.TotalProgressMinValue; }
        }

        public ObservableCollection<SWUpdateComponentExt> Components
        {
            get { return _comConnection.Components; }
        }

        /// <summary>
        /// Write-only; it hands the dispatcher straight to the COM connection.
        /// </summary>
        public Dispatcher Dispatcher
        {
            set { _comConnection.Dispatcher = value; }
        }

        public SWUpdateComponentBase DisplayComponent
        {
            get { return _displayComponent; }
        }

        /// <summary>
        /// id can be the root entry, a component entry or a version entry; the indices are set from
        /// where the id is found in the tree.
        /// </summary>
        public override void Activate(IRegion region, int id)
        {
            const string regionName = "SWUpdateComponentUpdateView";
            // The view is added to the region only once under a fixed name, but it is activated on
            // every call.
            if (region.GetView(regionName) == null)
                region.Add(_view, regionName);
            region.Activate(_view);

            TreeViewEntry.IsExpanded = true;

            if (id == TreeViewEntry.Id)
            {
                SelectedComponentIndex = -1;
                TreeViewEntry.IsSelected = true;
            }
            else
            {

                // There is no break, so every component and version entry is checked. A component
                // match resets the version index, and a version match sets both indices from its
                // position.
                foreach (ITreeViewEntry component in TreeViewEntry.SubEntries)
                {
                    if (component.Id == id)
                    {
                        SelectedComponentIndex = TreeViewEntry.SubEntries.IndexOf(component);
                        TreeViewEntry.SubEntries[SelectedComponentIndex].IsSelected = true;
                        SelectedVersionIndex = -1;
                    }
                    else
                    {
                        foreach (ITreeViewEntry version in component.SubEntries)
                        {
                            if (version.Id == id)
                            {
                                SelectedComponentIndex = TreeViewEntry.SubEntries.IndexOf(component);
                                SelectedVersionIndex = TreeViewEntry.SubEntries[SelectedComponentIndex].SubEntries.IndexOf(version);
                                TreeViewEntry.SubEntries[SelectedComponentIndex].SubEntries[SelectedVersionIndex].IsSelected = true;
                            }
                        }
                    }
                }
            }

            // Copied after the indices are set, so DisplayComponent reflects the new selection;
            // the Display getters return null or -1 when nothing is selected.
            _displayComponent.Text = DisplayComponentText;
            _displayComponent.State = DisplayState;
            _displayComponent.CurrentVersion = DisplayCurrentVersion;
            _displayComponent.DueVersion = DisplayDueVersion;

            RaisePropertyChanged("DisplayComponent");

            DesignAreaManager.DesignAreaText = DesignAreaText;
            DesignAreaManager.DesignAreaImagePath = DesignAreaImagePath;

            RaisePropertyChanged("StatusText");

            // Data is requested only when the root is clicked while inactive, so re-clicking the
            // root or clicking children does not re-request it.
            if (id == TreeViewEntry.Id && !_isActive)
            {
                Logger.Info("Event GetComponentUpdateData fired");
                _comConnection.TriggerGetComponentUpdateData();
            }

            // Set last so that the check above sees the state from before this call.
            _isActive = true;

        }

        /// <summary>
        /// If the root, any component or any version entry is still selected, navigation stays
        /// inside this subtree and the model keeps its data.
        /// </summary>
        public override void Cancel()
        {
            if (TreeViewEntry.IsSelected)
                return;

            foreach (ITreeViewEntry component in TreeViewEntry.SubEntries)
            {
                if (component.IsSelected)
                {
                    // stay alive
                    return;
                }

                foreach (ITreeViewEntry version in component.SubEntries)
                {
                    if (version.IsSelected)
                    {
                        // stay alive
                        return;
                    }
                }
            }

            // Full reset: the selection, the COM component list and the tree children are cleared,
            // and since _isActive is false, the next root activation fetches data again.
            _isActive = false;
            TreeViewEntry.IsExpanded = false;

            SelectedComponentIndex = -1;
            SelectedVersionIndex = -1;
            _comConnection.ClearComponents();
            TreeViewEntry.SubEntries.Clear();
        }

        public override void Exit()
        {
            _comConnection.UnregisterComObject();
        }

        /// <summary>
        /// Maps the numeric COM state through StateComIds; it returns null when the id has no
        /// entry.
        /// </summary>
        public override string State
        {
            get
            {
                string state;
                StateComIds.TryGetValue(_comConnection.State, out state);
                return state;
            }
        }

        /// <summary>
        /// Builds one tree entry per component in Components, each with a child per version, using
        /// the images for state ids 8 and 7, then leaves the root collapsed.
        /// </summary>
        public override void InitializeTreeViewSubEntries()
        {

            if (TreeViewEntry.SubEntries == null)
                TreeViewEntry.SubEntries = new ObservableCollection<ITreeViewEntry>();

            for (int i = 0; i < Components.Count; i++)
            {
                ITreeViewEntry newComponent = Container.Resolve<ITreeViewEntry>();
                newComponent.Text = Components[i].Text;

                string stateImagePath;
                string stateId;
                // If id 8 is not in StateComIds, stateId stays null, which has no image.
                StateComIds.TryGetValue(8, out stateId);
                if (StateImages.TryGetValue(stateId, out stateImagePath))
                    newComponent.ImagePath = stateImagePath;
                TreeViewEntry.SubEntries.Add(newComponent);

                foreach (SWUpdateVersionBase version in Components[i].Versions)
                {
                    var newVersion = Container.Resolve<ITreeViewEntry>();
                    // Each version child gets its text from the version and the image for state id
                    // 7.
                    newVersion.Text = version.Text;
                    StateComIds.TryGetValue(7, out stateId);
                    if (StateImages.TryGetValue(stateId, out stateImagePath))
                        newVersion.ImagePath = stateImagePath;

                    newComponent.SubEntries.Add(newVersion);
                }
            }
            // Collapsed after building; Activate and the Update methods expand it again when the
            // model is active.
            TreeViewEntry.IsExpanded = false;
        }

        protected override string TreeViewEntryText
        {
            get { return LangDB.SWUpdateComponentUpdateText; }
        }

        /// <summary>
        /// Adds a component entry when position i is missing, or replaces the entry at position i
        /// when its text differs, so positions keep matching Components.
        /// </summary>
        private void UpdateTreeComponent()
        {
            for (int i = 0; i < Components.Count; i++)
            {
                // Count < i + 1 means position i is missing. For example, with tree [A, B] and
                // Components [A, C, D], position 1 is replaced by C and D is appended. A replaced
                // entry starts without the old entry's version children, and tree entries beyond
                // Components.Count are left in place.
                if (TreeViewEntry.SubEntries.Count < i + 1 || TreeViewEntry.SubEntries.Count <= 0 || TreeViewEntry.SubEntries[i].Text != Components[i].Text)
                {
                    ITreeViewEntry newComponent = Container.Resolve<ITreeViewEntry>();
                    newComponent.Text = Components[i].Text;

                    string stateImagePath;
                    string stateId;
                    StateComIds.TryGetValue(8, out stateId);
                    if (StateImages.TryGetValue(stateId, out stateImagePath))
                        newComponent.ImagePath = stateImagePath;
                    if (TreeViewEntry.SubEntries.Count > i)
                        TreeViewEntry.SubEntries[i] = newComponent;
                    else
                        TreeViewEntry.SubEntries.Add(newComponent);
                }
            }
            // The tree is expanded only while active, so background updates do not open the tree
            // of an inactive page.
            if (_isActive)
            {
                TreeViewEntry.IsExpanded = true;
            }
        }

        /// <summary>
        /// Same positional patching as UpdateTreeComponent, applied to each component's version
        /// children; it indexes TreeViewEntry.SubEntries[i] directly, so component entry i must
        /// already exist.
        /// </summary>
        private void UpdateTreeVersions()
        {
            for (int i = 0; i < Components.Count; i++)
            {
                for (int j = 0; j < Components[i].Versions.Count; j++)
                {
                    if (TreeViewEntry.SubEntries[i].SubEntries.Count < j + 1 || TreeViewEntry.SubEntries[i].SubEntries.Count <= 0 || TreeViewEntry.SubEntries[i].SubEntries[j].Text != Components[i].Versions[j].Text)
                    {
                        ITreeViewEntry newVersion = Container.Resolve<ITreeViewEntry>();
                        newVersion.Text = Components[i].Versions[j].Text;

                        string stateImagePath;
                        string stateId;
                        StateComIds.TryGetValue(7, out stateId);
                        if (StateImages.TryGetValue(stateId, out stateImagePath))
                            newVersion.ImagePath = stateImagePath;

                        if (TreeViewEntry.SubEntries[i].SubEntries.Count > j)
                            TreeViewEntry.SubEntries[i].SubEntries[j] = newVersion;
                        else
                            TreeViewEntry.SubEntries[i].SubEntries.Add(newVersion);
                        // The parent component entry is collapsed whenever one of its version
                        // children is added or replaced.
                        TreeViewEntry.SubEntries[i].IsExpanded = false;
                    }
                }
            }

            if (_isActive)
            {
                TreeViewEntry.IsExpanded = true;
            }
        }
    }
}
