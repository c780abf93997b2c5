using System.Linq;
using System.Reflection;
using System.Threading;
using JALNOTRA.Business.SWUpdate.COM;
using TestSupport;
using Xunit;

namespace JalnotraService.Tests
{
    /// <summary>The version and component lists the update tool fills through the software update's COM objects.</summary>
    public class SWUpdateListTests
    {
        [Fact]
        public void Component_update_lists_components_and_files_each_version_under_the_component_index()
        {
            var update = new SWUpdateComponentUpdate(new Log(), null);

            // AddComponent returns the new component's index: 0, then 1.
            Assert.Equal(0, UI(update, "AddComponentDispatcher", "Firmware", "1.0"));
            Assert.Equal(1, UI(update, "AddComponentDispatcher", "Sensor", "2.0"));
            // Returns 1 when the component index exists and files the version there. Index 2 is
            // past the two components, so nothing is added and 0 comes back.
            Assert.Equal(1, UI(update, "AddVersionDispatcher", "2.1", 1, 2));
            Assert.Equal(0, UI(update, "AddVersionDispatcher", "9.9", 2, 0));

            Assert.Equal(new[] { "Firmware", "Sensor" }, update.Components.Select(c => c.Text));
            Assert.Empty(update.Components[0].Versions);
            Assert.Equal("2.1", update.Components[1].Versions.Single().Text);
            // Version states are keyed by the version text.
            Assert.Equal(2, update.Components[1].States["2.1"]);

            // what ClearTreeViewEntries runs through the dispatcher
            update.ClearComponents();
            Assert.Empty(update.Components);
        }

        [Fact]
        public void Main_version_files_a_component_under_its_version_and_starts_the_update_of_the_selected_one()
        {
            var update = new SWUpdateMainVersion(new Log(), null);
            UI(update, "AddVersionDispatcher", "V1");
            UI(update, "AddVersionDispatcher", "V2");

            // The version is matched by name. V2 exists and gives 1. V3 is unknown, gives 0 and
            // files nothing, so V1 stays empty.
            Assert.Equal(1, UI(update, "AddComponentDispatcher", "Firmware", "V2", 1, "1.0", "1.1"));
            Assert.Equal(0, UI(update, "AddComponentDispatcher", "Firmware", "V3", 1, "1.0", "1.1"));
            Assert.Empty(update.Versions[0].Components);
            var component = update.Versions[1].Components.Single();
            Assert.Equal(new[] { "Firmware", "1.0", "1.1" }, new[] { component.Text, component.CurrentVersion, component.DueVersion });

            string started = null;
            var done = new ManualResetEventSlim();
            update.StartSWUpdate += version => { started = version; done.Set(); };
            // Selection is by position, so index 1 starts the update of V2.
            update.SelectedVersionIndex = 1;
            update.TriggerStartSWUpdate();
            Assert.True(done.Wait(5000));
            Assert.Equal("V2", started);
        }

        /// <summary>What the Add methods run on the UI thread through the dispatcher (Mono's Dispatcher.Invoke is not implemented).</summary>
        private static int UI(object update, string method, params object[] args)
        {
            // The invoked method must return int. Invoke hands it back boxed.
            return (int)update.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(update, args);
        }
    }
}
