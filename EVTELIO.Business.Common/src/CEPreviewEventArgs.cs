using EVTELIO.Business.Common.Contracts;

namespace EVTELIO.Business.Common
{
    /// <summary>Payload of PreviewTreeViewSelectionChangedEvent: the id of the entry about to be left; a subscriber sets EventCanceled to keep it.</summary>
    public class CEPreviewEventArgs : ICEPreviewEventArgs
    {
        public bool EventCanceled { get; set; }

        public int TreeViewItemId { get; set; }
    }
}
