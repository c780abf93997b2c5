/*
 * Prism aggregator event with an object payload, obtained through GetEvent and then published.
 */
namespace EVTELIO.Instrumentation.Events
{
    using Microsoft.Practices.Composite.Presentation.Events;

    public class DisableShellHitTest : CompositePresentationEvent<object>
    {
    }
}
