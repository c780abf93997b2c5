using System.Collections.Generic;
using System.ComponentModel;
using EVTELIO.Business.Common.Contracts;
using EVTELIO.Business.DesignAreaManager.Contracts;
using EVTELIO.Instrumentation.Logging.Contracts;
using Microsoft.Practices.Composite.Regions;
using Unity;

namespace EVTELIO.Business.Common
{
    /// <summary>
    /// Base of the models behind a service module's screens. A model knows the states of its module
    /// configuration (state name by COM id, tree image by state name), owns its tree entry (plus any
    /// sub-entries) and shows its screen in the region it is activated in.
    /// </summary>
    public abstract class ModelBase : IModelBase
    {
        protected ModelBase(IUnityContainer container)
        {
            Container = container;
            Logger = container.Resolve<ILogManagerFacade>().GetLogger(GetType());
            DesignAreaManager = container.Resolve<IDesignAreaManager>();
            StateImages = new StateImageTable();
            StateComIds = new Dictionary<int, string>();
        }

        protected IUnityContainer Container { get; private set; }

        protected ILogFacade Logger { get; private set; }

        protected IDesignAreaManager DesignAreaManager { get; private set; }

        /// <summary>Image path of the tree entry, by state name.</summary>
        protected StateImageTable StateImages { get; private set; }

        /// <summary>State name, by the COM id an external tool sets.</summary>
        protected Dictionary<int, string> StateComIds { get; private set; }

        public ITreeViewEntry TreeViewEntry { get; protected set; }

        public virtual string DesignAreaImagePath { get; set; }

        public abstract string State { get; }

        protected abstract string TreeViewEntryText { get; }

        public abstract void Activate(IRegion region, int id);

        public abstract void Cancel();

        public abstract void Exit();

        /// <summary>The id of the model's tree entry first, then those of its sub-entries.</summary>
        public List<int> TreeViewItemIds
        {
            get
            {
                var ids = new List<int>();
                if (TreeViewEntry != null)
                {
                    AddIds(TreeViewEntry, ids);
                }
                return ids;
            }
        }

        /// <summary>Adds one state of the module configuration (a later state with the same name or COM id replaces the earlier).</summary>
        public void AddStateInfo(ServiceState stateInfo)
        {
            StateImages[stateInfo.State] = stateInfo.ImagePath;
            StateComIds[stateInfo.ComId] = stateInfo.State;
        }

        /// <summary>
        /// Creates the model's tree entry with its text and the image of the current state; a state
        /// "NotAvailable" disables it and "Hidden" hides it. Then the model adds its sub-entries.
        /// </summary>
        public ITreeViewEntry InitializeTreeViewEntry()
        {
            TreeViewEntry = Container.Resolve<ITreeViewEntry>();
            TreeViewEntry.Text = TreeViewEntryText;

            var state = State;
            string imagePath;
            if (StateImages.TryGetValue(state, out imagePath))
            {
                TreeViewEntry.ImagePath = imagePath;
            }
            TreeViewEntry.IsEnabled = state != "NotAvailable";
            TreeViewEntry.IsVisible = state != "Hidden";

            InitializeTreeViewSubEntries();
            return TreeViewEntry;
        }

        /// <summary>Models with several tree entries of their own add them here.</summary>
        public virtual void InitializeTreeViewSubEntries()
        {
        }

        public bool IsFinished()
        {
            return State == "Finished";
        }

        public bool IsNotAvailable()
        {
            return State == "NotAvailable";
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public void RaisePropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private static void AddIds(ITreeViewEntry entry, List<int> ids)
        {
            ids.Add(entry.Id);
            if (entry.SubEntries == null) return;
            foreach (var subEntry in entry.SubEntries)
            {
                AddIds(subEntry, ids);
            }
        }
    }

    /// <summary>
    /// The tree images by state name. A COM id that no STATE names gives the state null, which has
    /// no image: the models then leave their tree image as it was.
    /// </summary>
    public class StateImageTable : Dictionary<string, string>
    {
        public new bool TryGetValue(string state, out string imagePath)
        {
            imagePath = null;
            return state != null && base.TryGetValue(state, out imagePath);
        }
    }
}
