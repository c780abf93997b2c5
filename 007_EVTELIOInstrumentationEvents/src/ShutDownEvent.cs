/*
 * Prism aggregator event that carries a string payload; all of its members come from the base
 * class.
 */
using Microsoft.Practices.Composite.Presentation.Events;

namespace EVTELIO.Instrumentation.Events
{
    public class ShutDownEvent : CompositePresentationEvent<string>
    {
    }
}
