/*
 * Prism aggregator event with an object payload; all of its behaviour is inherited.
 */
using Microsoft.Practices.Composite.Presentation.Events;

namespace EVTELIO.Instrumentation.Events
{
    public class EnableShellHitTest : CompositePresentationEvent<object>
    {
    }
}
