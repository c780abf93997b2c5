/*
 * Prism aggregator event whose subscribers receive a string payload when it is published.
 */
using Microsoft.Practices.Composite.Presentation.Events;

namespace EVTELIO.Instrumentation.Events
{
    public class ModuleFinishedEvent : CompositePresentationEvent<string>
    {
    }
}
