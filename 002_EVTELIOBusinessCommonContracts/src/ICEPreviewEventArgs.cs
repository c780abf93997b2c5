/*
 * Carries a tree view item id and a settable cancellation flag.
 */
namespace EVTELIO.Business.Common.Contracts
{
    public interface ICEPreviewEventArgs
    {
        bool EventCanceled { get; set; }
        int TreeViewItemId { get; set; }
    }
}
