using System;
using EVTELIO.Instrumentation.Events;
using Xunit;

namespace ConfigExplorer.Tests
{
    public class CEModuleManagerTests
    {
        /// <summary>
        /// Modules are added in the given order before Start, as the bootstrapper does.
        /// </summary>
        private static Fixture Start(params (string name, bool isDefault, bool isAutoContinue)[] modules)
        {
            var fixture = new Fixture();
            fixture.ModuleManager.Initialize(fixture.Container);
            foreach (var module in modules)
                fixture.ModuleManager.AddModule(module.name, module.name + ".xml", module.isDefault, module.isAutoContinue);
            fixture.ModuleManager.Start();
            return fixture;
        }

        private static void Continue(Fixture fixture, string from)
        {
            fixture.EventAggregator.GetEvent<ContinueToNextModuleEvent>().Publish(from);
        }

        [Fact]
        public void Start_starts_the_first_default_module_then_announces_ready()
        {
            var fixture = new Fixture();
            var ready = 0;
            // Ready must come after exactly one module has started. The subscriber reference is
            // kept alive.
            fixture.EventAggregator.GetEvent<CEReadyEvent>().Subscribe(o => { Assert.Single(fixture.StartedModules); ready++; }, true);
            fixture.ModuleManager.Initialize(fixture.Container);
            fixture.ModuleManager.AddModule("A", "a.xml", false, true);
            fixture.ModuleManager.AddModule("B", "b.xml", true, true);
            fixture.ModuleManager.AddModule("C", "c.xml", true, true);

            fixture.ModuleManager.Start();

            // Of the two defaults B and C, only the first is started.
            Assert.Equal(new[] { "B" }, fixture.StartedModules);
            Assert.Equal(1, ready);
        }

        [Fact]
        public void Start_without_default_starts_the_first_module_and_without_modules_throws()
        {
            Assert.Equal(new[] { "A" }, Start(("A", false, true), ("B", false, true)).StartedModules);
            // With no modules, Start throws ArgumentOutOfRangeException rather than doing nothing.
            Assert.Throws<ArgumentOutOfRangeException>(() => Start());
        }

        [Fact]
        public void Continue_goes_to_the_next_stopped_auto_continue_module_after_the_current()
        {
            // B is skipped because it does not auto-continue.
            var fixture = Start(("A", true, true), ("B", false, false), ("C", false, true));
            Continue(fixture, "A");
            Assert.Equal(new[] { "A", "C" }, fixture.StartedModules);
        }

        [Fact]
        public void Continue_wraps_to_a_stopped_module_before_the_current()
        {
            // From C, the last module, the search wraps to A, which has not been started yet.
            var fixture = Start(("A", false, true), ("B", true, true), ("C", false, true));
            Continue(fixture, "B");
            Continue(fixture, "C");
            Assert.Equal(new[] { "B", "C", "A" }, fixture.StartedModules);
        }

        [Fact]
        public void Continue_with_every_module_finished_starts_the_next_auto_continue_module_again()
        {
            var fixture = Start(("A", true, true), ("B", false, true), ("C", false, false));
            Continue(fixture, "A");
            Continue(fixture, "B");
            // A and B have run and C doesn't auto-continue, so A, the next auto-continue module
            // after B, runs a second time.
            Assert.Equal(new[] { "A", "B", "A" }, fixture.StartedModules);
        }

        [Fact]
        public void A_finished_module_is_skipped_by_continue()
        {
            var fixture = Start(("A", true, true), ("B", false, true), ("C", false, true));
            // Marks B finished, so continue passes over it.
            fixture.EventAggregator.GetEvent<ModuleFinishedEvent>().Publish("B");
            Continue(fixture, "A");
            Assert.Equal(new[] { "A", "C" }, fixture.StartedModules);
        }

        [Fact]
        public void A_module_without_auto_continue_is_never_continued_to_and_the_only_module_restarts_itself()
        {
            var fixture = Start(("A", true, true), ("B", false, false));
            Continue(fixture, "A");
            // With B excluded, A is the only choice and is started again.
            Assert.Equal(new[] { "A", "A" }, fixture.StartedModules);
        }

        [Fact]
        public void Module_config_files_are_found_by_exact_name_and_empty_names_are_refused()
        {
            var fixture = Start(("A", true, true));
            // The lookup is case-sensitive: "a" gives null, not A's file.
            Assert.Equal("A.xml", fixture.ModuleManager.GetModuleConfigFile("A"));
            Assert.Null(fixture.ModuleManager.GetModuleConfigFile("a"));
            // An empty name or file throws ArgumentNullException, not ArgumentException.
            Assert.Throws<ArgumentNullException>(() => fixture.ModuleManager.GetModuleConfigFile(""));
            Assert.Throws<ArgumentNullException>(() => fixture.ModuleManager.AddModule("B", "", false, true));
        }
    }
}
