using System.Collections.Generic;
using EVTELIO.Instrumentation.Events;
using TestSupport;

namespace ConfigExplorer.Tests
{
    /// <summary>
    /// The container as the start fills it, for the parts that load under Mono (see
    /// ConfigExplorerFixture), with the modules started and finished kept in order. The tests hand
    /// the module manager its container and modules themselves.
    /// </summary>
    internal class Fixture : ConfigExplorerFixture
    {
        public readonly List<string> StartedModules = new List<string>();
        public readonly List<string> FinishedModules = new List<string>();

        public Fixture()
        {
            EventAggregator.GetEvent<ModuleStartEvent>().Subscribe(StartedModules.Add, true);
            EventAggregator.GetEvent<ModuleFinishedEvent>().Subscribe(FinishedModules.Add, true);
        }
    }
}
