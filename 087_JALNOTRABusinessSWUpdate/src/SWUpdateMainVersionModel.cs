/*
 * Wraps the COM connection for the main-version step: the COM object holds a list of versions,
 * each with its own component list. The tree entry gets one child per version. Selecting a child
 * sets SelectedVersionIndex, and Components then returns that version's components.
 * OnCOMPropertyChanged relays property changes, updates the tree entry's state flags, and rebuilds
 * all version children whenever Versions changes. Activate requests main-version data on the first
 * root activation, Cancel clears everything unless the root or a version child is still selected,
 * and Exit unregisters the COM object.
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
using Dispatcher=System.Windows.Threading.Dispatcher;
using ISWUpdateMainVersionModel = JALNOTRA.Business.SWUpdate.Contracts.ISWUpdateMainVersionModel;

namespace JALNOTRA.Business.SWUpdate
{
    public class SWUpdateMainVersionModel : ModelBase, ISWUpdateMainVersionModel
    {

        /// <summary>
        /// Holds the versions, selection index, progress and state; the properties below read and
        /// write through it.
        /// </summary>
        private readonly SWUpdateMainVersion _comConnection;
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// True from Activate until a Cancel that finds nothing selected; it gates mirroring
        /// DesignAreaText, expanding the tree and the one-time data request.
        /// </summary>
        private bool _isActive;
        private readonly IMessageBoxService _messageBoxService;
        private readonly JALNOTRA.Presentation.SWUpdate.Contracts.IMainVersionView _view;

        public SWUpdateMainVersionModel(IUnityContainer container, IEventAggregator eventAggregator)
            : base(container)
        {
            Logger.Info("Initializing SWUpdateMainVersionModel");

            _eventAggregator = eventAggregator;
            _messageBoxService = Container.Resolve<IMessageBoxService>();

            Container.RegisterInstance(typeof(ISWUpdateMainVersionModel), this);

            Logger.Info("Establishing com-Connection for SWUpdate MainVersion");
            _comConnection = new SWUpdateMainVersion(Logger, _messageBoxService);
            _comConnection.PropertyChanged += OnCOMPropertyChanged;

            _view = Container.Resolve<JALNOTRA.Presentation.SWUpdate.Contracts.IMainVersionView>();

            SelectedVersionIndex = -1;
        }

        /// <summary>
        /// Unlike the component-update model, there is no Components case; only Versions triggers a
        /// tree rebuild, and unlisted names are forwarded as they are.
        /// </summary>
        private void OnCOMPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "DesignAreaText")
            {
                RaisePropertyChanged("DesignAreaText");

                if (_isActive)
                    DesignAreaManager.DesignAreaText = DesignAreaText;
            }
            else if (e.PropertyName == "State")
            {

                string stateImagePath;
                if (StateImages.TryGetValue(State, out stateImagePath))
                    TreeViewEntry.ImagePath = stateImagePath;

                // NotAvailable only disables and Hidden only hides; any other state restores both
                // flags.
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
            else if (e.PropertyName == "Versions")
            {
                UpdateTree();
            }
            else
            {
                RaisePropertyChanged(e.PropertyName);
            }
        }

        public string DesignAreaText
        {
            get { return _comConnection.DesignAreaText; }
        }

        /// <summary>
        /// -1 means no version is selected; Components tests it before indexing Versions.
        /// </summary>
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

        public Dispatcher Dispatcher
        {
            set { _comConnection.Dispatcher = value; }
        }

        /// <summary>
        /// Returns null when nothing is selected or the index is past the end, for example index 3
        /// when Versions holds 3 items after a refresh.
        /// </summary>
        public ObservableCollection<SWUpdateComponentBase> Components
        {
            get
            {
                return SelectedVersionIndex != -1 && SelectedVersionIndex < Versions.Count ? Versions[SelectedVersionIndex].Components : null;
            }
        }

        public override void Activate(IRegion region, int id)
        {
            if (region.GetView("SWUpdateMainVersionView") == null)
                region.Add(_view, "SWUpdateMainVersionView");
            region.Activate(_view);

            DesignAreaManager.DesignAreaText = DesignAreaText;
            DesignAreaManager.DesignAreaImagePath = DesignAreaImagePath;

            TreeViewEntry.IsExpanded = true;

            // Clicking the root clears the version selection; clicking a child uses its position,
            // which matches Versions because the children are built in the same order.
            if (id == TreeViewEntry.Id)
            {
                SelectedVersionIndex = -1;
                TreeViewEntry.IsSelected = true;
            }
            else
            {
                foreach (ITreeViewEntry entry in TreeViewEntry.SubEntries)
                {
                    if (entry.Id == id)
                    {
                        SelectedVersionIndex = TreeViewEntry.SubEntries.IndexOf(entry);
                        TreeViewEntry.SubEntries[SelectedVersionIndex].IsSelected = true;
                    }
                }
            }

            // Raised after the index changes so the view re-reads the selected version's component
            // list.
            RaisePropertyChanged("Components");

            DesignAreaManager.DesignAreaText = DesignAreaText;
            DesignAreaManager.DesignAreaImagePath = DesignAreaImagePath;

            RaisePropertyChanged("StatusText");

            // Data is fetched only when the root is clicked while inactive; clicking a version
            // child never triggers it.
            if (id == TreeViewEntry.Id && !_isActive)
            {
                Logger.Info("Event GetMainVersionData fired");
                _comConnection.TriggerGetMainVersionData();
            }

            // Set last so the check above sees whether the model was active before this call.
            _isActive = true;

        }

        /// <summary>
        /// Returns early while the root or any version child is selected, so moving between entries
        /// of this subtree keeps the data.
        /// </summary>
        public override void Cancel()
        {
            if (TreeViewEntry.IsSelected)
                return;

            foreach (ITreeViewEntry version in TreeViewEntry.SubEntries)
            {
                if (version.IsSelected)
                {
                    // stay alive
                    return;
                }
            }

            // Resets the selection, clears the COM version list and removes all tree children; the
            // next root activation fetches data again.
            _isActive = false;
            SelectedVersionIndex = -1;
            _comConnection.ClearVersions();
            TreeViewEntry.IsExpanded = false;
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
                StateComIds.TryGetValue(_comConnection.State, out state);
                return state;
            }
        }

        /// <summary>
        /// Appends one child per version with the image for state id 7; it does not clear existing
        /// children, unlike UpdateTree.
        /// </summary>
        public override void InitializeTreeViewSubEntries()
        {
            if (TreeViewEntry.SubEntries == null)
                TreeViewEntry.SubEntries = new ObservableCollection<ITreeViewEntry>();

            for (int i = 0; i < Versions.Count; i++)
            {
                ITreeViewEntry newVersion = Container.Resolve<ITreeViewEntry>();
                newVersion.Text = Versions[i].Text;

                string stateImagePath;
                string stateId;
                StateComIds.TryGetValue(7, out stateId);
                if (StateImages.TryGetValue(stateId, out stateImagePath))
                    newVersion.ImagePath = stateImagePath;

                TreeViewEntry.SubEntries.Add(newVersion);
            }
            TreeViewEntry.IsExpanded = false;
        }

        protected override string TreeViewEntryText
        {
            get { return LangDB.SWUpdateMainVersionText; }
        }

        /// <summary>
        /// Clears and rebuilds every child instead of patching by position, so selection and
        /// expansion flags on the old entries are lost.
        /// </summary>
        private void UpdateTree()
        {
            TreeViewEntry.SubEntries.Clear();
            for (int i = 0; i < Versions.Count; i++)
            {

                ITreeViewEntry newVersion = Container.Resolve<ITreeViewEntry>();
                newVersion.Text = Versions[i].Text;

                string stateImagePath;
                string stateId;
                StateComIds.TryGetValue(7, out stateId);
                if (StateImages.TryGetValue(stateId, out stateImagePath))
                    newVersion.ImagePath = stateImagePath;

                TreeViewEntry.SubEntries.Add(newVersion);

            }

            // Expands only while active, so a rebuild does not open the tree of an inactive page.
            if (_isActive)
            {
                TreeViewEntry.IsExpanded = true;
            }
        }
    }
}
