namespace EVTELIO.Business.TreeViewManager
{
    using System.Collections.ObjectModel;
    using Common.Contracts;
    using EVTELIO.Business.TreeViewManager.Contracts;

    /// <summary>The tree's data: the top entries and the next free entry id.</summary>
    public partial class TreeViewManagerModule : ITreeViewManager
    {
        private readonly ObservableCollection<ITreeViewEntry> _treeViewItems;
        private int _currentTreeViewEntryId;
    }
}
