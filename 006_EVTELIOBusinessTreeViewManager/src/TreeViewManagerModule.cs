/*
 * Loads a tree view into the region named "TreeViewRegion" and keeps a collection of tree entries
 * and an id counter. Initialize resolves the view from the container, then adds and activates it.
 * Callers add entries through AddEntry and take ids from GetNewTreeViewEntryId.
 */
namespace EVTELIO.Business.TreeViewManager
{
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using Common;
    using Common.Contracts;
    using Microsoft.Practices.Composite.Regions;
    using Unity;
    using Presentation.TreeViewManager.Contracts;

    public partial class TreeViewManagerModule : UIManagerBase, INotifyPropertyChanged
    {

        ///<summary>Initializes a new instance of the <see cref="TreeViewManagerModule"></see> class.</summary>
        public TreeViewManagerModule(IUnityContainer container, IRegionManager regionManager)
            : base(container, regionManager)
        {
            _treeViewItems = new ObservableCollection<ITreeViewEntry>();
            _currentTreeViewEntryId = 0;
        }
        public override void Initialize()
        {
            IRegion treeViewRegion = this.RegionManager.Regions["TreeViewRegion"];
            ITreeViewManagerView view = this.Container.Resolve<ITreeViewManagerView>();
            // Add must come first, because a view can only be activated once it is in the region.
            treeViewRegion.Add(view);
            treeViewRegion.Activate(view);
        }


        public ObservableCollection<ITreeViewEntry> TreeViewItems
        {
            get { return _treeViewItems; }
        }

        public void AddEntry(ITreeViewEntry item)
        {
            // Duplicates are not checked, and each add raises CollectionChanged to bound
            // listeners.
            _treeViewItems.Add(item);
        }

        public int GetNewTreeViewEntryId()
        {
            // Post-increment returns the old value, so ids run 0, 1, 2 from construction.
            return _currentTreeViewEntryId++;
        }


    }
}
