/*
 * Presents one software-update page in a tree-driven shell by wrapping a COM connection object.
 * Each value shown is read straight from that object, and its PropertyChanged notifications are
 * relayed to the UI: state changes set the tree icon, enabled flag and visibility, and
 * version-list changes rebuild the tree's sub-entries. Activate shows the view, maps the chosen
 * tree id to a selected version index and, on the top entry's first activation, asks the COM side
 * to load update data. Cancel resets selection and clears versions only once nothing in this
 * branch is selected. The _isActive flag is set by Activate and cleared by Cancel, and it decides
 * whether design-area text and tree expansion follow COM changes.
 */
using System;
using System.Collections.ObjectModel;
using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.Composite.Logging;
using Microsoft.Practices.Composite.Regions;
using Unity;
using EVTELIO.Business.Common;
using EVTELIO.Business.Common.Contracts;
using EVTELIO.Instrumentation.MessageBoxService;
using EVTELIO.Instrumentation.MessageBoxService.Contracts;
using JALNOTRA.Business.SWUpdate.COM;
using JALNOTRA.Business.SWUpdate.Contracts;
using JALNOTRA.Localization;
using JALNOTRA.Presentation.SWUpdate.Contracts;

namespace JALNOTRA.Business.SWUpdate
{
    public class SWUpdateAutomaticUpdateModel : ModelBase, ISWUpdateAutomaticUpdateModel
    {
        private readonly SWUpdateAutomaticUpdate _comConnection;
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// True from Activate until a Cancel that finds nothing in this branch selected; it gates
        /// design-area updates, tree expansion and the one-time data fetch.
        /// </summary>
        private bool _isActive;
        private IMessageBoxService _messageBoxService;
        private readonly IAutomaticUpdateView _view;

        public SWUpdateAutomaticUpdateModel(IUnityContainer container, IEventAggregator eventAggregator)
            : base(container)
        {
            Logger.Info("Initializing SWUpdateAutomaticUpdateModel");
            _eventAggregator = eventAggregator;
            _messageBoxService = Container.Resolve<IMessageBoxService>();
            // Registering this object as the interface instance makes later container resolves of
            // ISWUpdateAutomaticUpdateModel return this same object.
            Container.RegisterInstance(typeof (ISWUpdateAutomaticUpdateModel), this);

            Logger.Info("Establishing com-Connection for SWUpdate AutomaticUpdate");
            _comConnection = new SWUpdateAutomaticUpdate(Logger, _messageBoxService);
            // Every change notification from the COM side enters the model through
            // OnCOMPropertyChanged.
            _comConnection.PropertyChanged += OnCOMPropertyChanged;

            _view = Container.Resolve<IAutomaticUpdateView>();

            // Starts with no version selected; the setter writes straight through to the COM
            // object.
            SelectedVersionIndex = -1;
        }

        private void OnCOMPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == ("DesignAreaText"))
            {
                RaisePropertyChanged(("DesignAreaText"));
                // Only pushed to the shared design area while this page is active, so a COM update
                // arriving in the background does not overwrite another page's text.
                if(_isActive)
                    DesignAreaManager.DesignAreaText = DesignAreaText;
            }
            else if (e.PropertyName == ("State"))
            {
                string imagePath;
                // A state name with no image mapping leaves the current icon in place.
                if (StateImages.TryGetValue(State, out imagePath))
                {
                    TreeViewEntry.ImagePath = imagePath;
                }

                // NotAvailable only disables and Hidden only hides, and neither resets the other
                // flag, so Hidden after NotAvailable leaves the entry both disabled and hidden
                // until another state re-enables and shows it.
                if (State == ("NotAvailable"))
                {
                    TreeViewEntry.IsEnabled = false;
                }
                else if (State == ("Hidden"))
                {
                    TreeViewEntry.IsVisible = false;
                }
                else
                {
                    TreeViewEntry.IsEnabled = true;
                    TreeViewEntry.IsVisible = true;
                }

                RaisePropertyChanged(("State"));
            }
            else if (e.PropertyName == ("Versions"))
            {
                // A version-list change rebuilds the sub-entries instead of raising a property
                // notification.
                UpdateTree();
            }
            else
            {
                // Any other COM property name is forwarded unchanged, so bindings to the
                // same-named properties here refresh.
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

        public ObservableCollection<SWUpdateVersionExt> Versions
        {
            get { return _comConnection.Versions; }
        }

        public System.Windows.Threading.Dispatcher Dispatcher
        {
            set { _comConnection.Dispatcher = value; }
        }

        public ObservableCollection<SWUpdateComponentBase> Components
        {
            get
            {
                // Null instead of an exception when no version is selected or the index is past
                // the list: with 2 versions, index -1 or 2 gives null and index 1 gives the second
                // version's components.
                return (SelectedVersionIndex != -1 && SelectedVersionIndex < Versions.Count) ? Versions[SelectedVersionIndex].Components : null;
            }
        }

        public override void Activate(IRegion region, int id)
        {
            string viewName = "SWUpdateAutomaticUpdateView";
            // The view is added to the region only once under a fixed name; later activations just
            // re-activate it.
            if ((region.GetView(viewName)) == null)
                region.Add(_view, viewName);

            region.Activate(_view);
            DesignAreaManager.DesignAreaText = DesignAreaText;
            DesignAreaManager.DesignAreaImagePath = DesignAreaImagePath;
            TreeViewEntry.IsExpanded = true;
            
            // The top entry's id clears the version selection; any other id is looked up among the
            // sub-entries and its position becomes the version index, so sub-entries must stay in
            // the same order as Versions. An id matching nothing leaves the selection unchanged.
            if (id == TreeViewEntry.Id)
            {
                SelectedVersionIndex = -1;
                TreeViewEntry.IsSelected = true;
            }
            else
            {
                foreach(ITreeViewEntry subEntry in TreeViewEntry.SubEntries)
                {
                    if (subEntry.Id == id)
                    {
                        SelectedVersionIndex = TreeViewEntry.SubEntries.IndexOf(subEntry);
                        TreeViewEntry.SubEntries[SelectedVersionIndex].IsSelected = true;
                    }   
                }
            }
            // Components depends on SelectedVersionIndex, so it is raised after the selection is
            // settled.
            RaisePropertyChanged(("Components"));
            DesignAreaManager.DesignAreaText = DesignAreaText;
            DesignAreaManager.DesignAreaImagePath = DesignAreaImagePath;
            RaisePropertyChanged(("StatusText"));

            // Data is fetched only when the top entry is chosen and the model was not already
            // active, so re-selecting it while active does not reload. After Cancel clears
            // _isActive, the next top-entry activation fetches again.
            if (id == TreeViewEntry.Id && !_isActive)
            {
                Logger.Info("Event GetAutomaticUpdateData fired");
                _comConnection.TriggerGetAutomaticUpdateData();
            }
            _isActive = true;
        }

        public override void Cancel()
        {
            // Ignored while the top entry or any sub-entry is still selected, so moving between
            // entries of this branch keeps the loaded data.
            if (TreeViewEntry.IsSelected)
                return;
            foreach (ITreeViewEntry subEntry in TreeViewEntry.SubEntries)
            {
                if (subEntry.IsSelected)
                    return;
            }
            _isActive = false;
            TreeViewEntry.IsExpanded = false;
            SelectedVersionIndex = -1;
            // Versions and sub-entries are cleared together so the tree stays in step with the
            // empty version list.
            _comConnection.ClearVersions();
            TreeViewEntry.SubEntries.Clear();
        }

        public override void Exit()
        {
            _comConnection.UnregisterComObject();
        }

        public override string State
        {
            get
            {
                string state;
                // A COM state id with no mapping yields null.
                StateComIds.TryGetValue(_comConnection.State, out state);
                return state;
            }
        }

        /// <summary>
        /// Builds one sub-entry per version, each given the icon of the state name registered for
        /// COM id 7. It creates the collection if missing and leaves the branch collapsed.
        /// </summary>
        public override void InitializeTreeViewSubEntries()
        {
            if (TreeViewEntry.SubEntries == null)
                TreeViewEntry.SubEntries = new ObservableCollection<ITreeViewEntry>();

            for(int i=0; i < Versions.Count; i++)
            {
                ITreeViewEntry subEntry = Container.Resolve<ITreeViewEntry>();
                subEntry.Text = Versions[i].Text;
                string versionState;
                StateComIds.TryGetValue(7, out versionState);
                string imagePath;
                if (StateImages.TryGetValue(versionState, out imagePath))
                {
                    subEntry.ImagePath = imagePath;
                }
                TreeViewEntry.SubEntries.Add(subEntry);
            }
            TreeViewEntry.IsExpanded = false;
        }

        protected override string TreeViewEntryText
        {
            get
            {
                return LangDB.SWUpdateAutomaticUpdateText;
            }
        }

        /// <summary>
        /// Same construction as InitializeTreeViewSubEntries, but it discards existing sub-entries
        /// first and expands the branch only while active; it expects SubEntries to exist already.
        /// </summary>
        private void UpdateTree()
        {
            TreeViewEntry.SubEntries.Clear();

            for (int i = 0; i < Versions.Count; i++)
            {
                ITreeViewEntry subEntry = Container.Resolve<ITreeViewEntry>();
                subEntry.Text = Versions[i].Text;
                string versionState;
                StateComIds.TryGetValue(7, out versionState);
                string imagePath;
                if (StateImages.TryGetValue(versionState, out imagePath))
                {
                    subEntry.ImagePath = imagePath;
                }
                TreeViewEntry.SubEntries.Add(subEntry);
            }
            if(_isActive)
                TreeViewEntry.IsExpanded = true;
        }
    }
}
