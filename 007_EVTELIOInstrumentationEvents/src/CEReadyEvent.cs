/*
 * Prism aggregator event with an untyped object payload; it declares no members.
 */
using Microsoft.Practices.Composite.Presentation.Events;

namespace EVTELIO.Instrumentation.Events
{
    public class CEReadyEvent : CompositePresentationEvent<object>
    {
    }
}
