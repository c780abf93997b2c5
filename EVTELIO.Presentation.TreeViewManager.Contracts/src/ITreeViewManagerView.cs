namespace EVTELIO.Presentation.TreeViewManager.Contracts
{
    public interface ITreeViewManagerView
    {
    }

    public interface ITreeViewManagerViewModel
    {
        /// <summary>Asks the subscribers of PreviewTreeViewSelectionChangedEvent whether the entry with this id may be left.</summary>
        bool CanChangeSelection(int treeViewEntryId);
    }
}
