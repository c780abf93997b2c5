/*
 * Prism aggregator event with a string payload; the class body is empty.
 */
using Microsoft.Practices.Composite.Presentation.Events;

namespace EVTELIO.Instrumentation.Events
{
    public class WindowTitleChangedEvent: CompositePresentationEvent<string>
    {

    }
}
