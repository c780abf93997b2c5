using System.Collections.ObjectModel;
using EVTELIO.Business.Common.Contracts;

namespace EVTELIO.Business.TreeViewManager.Contracts
{
    /// <summary>The navigation tree: the top entries of the loaded service modules, and the ids of all entries.</summary>
    public interface ITreeViewManager
    {
        ObservableCollection<ITreeViewEntry> TreeViewItems { get; }

        void AddEntry(ITreeViewEntry item);

        /// <summary>A new id for a tree entry, unique within the tree.</summary>
        int GetNewTreeViewEntryId();
    }
}
