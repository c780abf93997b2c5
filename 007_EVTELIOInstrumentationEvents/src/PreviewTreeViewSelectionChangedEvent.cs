/*
 * Prism aggregator event whose payload is an ICEPreviewEventArgs instance, handed to subscribers
 * as published.
 */
using EVTELIO.Business.Common.Contracts;
using Microsoft.Practices.Composite.Presentation.Events;

namespace EVTELIO.Instrumentation.Events
{
    public class PreviewTreeViewSelectionChangedEvent : CompositePresentationEvent<ICEPreviewEventArgs>
    {
    }
}
