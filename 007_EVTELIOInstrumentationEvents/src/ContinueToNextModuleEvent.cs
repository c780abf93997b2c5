/*
 * Prism aggregator event that carries a string payload to its subscribers; it adds no members.
 */
using Microsoft.Practices.Composite.Presentation.Events;

namespace EVTELIO.Instrumentation.Events
{
    public class ContinueToNextModuleEvent : CompositePresentationEvent<string>
    {
    }
}
