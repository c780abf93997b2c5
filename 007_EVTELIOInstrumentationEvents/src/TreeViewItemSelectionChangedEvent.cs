/*
 * Prism aggregator event whose subscribers receive the published ITreeViewEntry payload; it
 * declares no members of its own.
 */
using EVTELIO.Business.Common.Contracts;
using Microsoft.Practices.Composite.Presentation.Events;

namespace EVTELIO.Instrumentation.Events
{
    public class TreeViewItemSelectionChangedEvent: CompositePresentationEvent <ITreeViewEntry>
    {
    }
}
