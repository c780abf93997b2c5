/*
 * Prism aggregator event with a string payload; it adds nothing to the base class.
 */
using Microsoft.Practices.Composite.Presentation.Events;

namespace EVTELIO.Instrumentation.Events
{
    public class ModuleStartEvent : CompositePresentationEvent<string>
    {
    }
}
