using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.XPath;
using EVTELIO.Business.Common;
using EVTELIO.Business.Common.Contracts;
using EVTELIO.Business.DesignAreaManager.Contracts;
using EVTELIO.Business.TreeViewManager.Contracts;
using EVTELIO.Instrumentation.Events;
using EVTELIO.Presentation.Common;
using EVTELIO.Presentation.Common.Contracts;
using Microsoft.Practices.Composite;
using Microsoft.Practices.Composite.Presentation.Commands;
using Microsoft.Practices.Composite.Modularity;
using Microsoft.Practices.Composite.Regions;
using Unity;
using Xunit;

namespace ConfigExplorer.Tests
{
    /// <summary>A service module written after the modules' template: it reads VIEWS and STATES of its configuration file.</summary>
    [Module(ModuleName = "TestService")]
    internal class TestModule : ServiceModule, IModule
    {
        public bool VetoLeaving;

        public TestModule(IUnityContainer container) : base(container) { }

        protected override string TreeViewEntryText { get { return "Test service"; } }

        public void Initialize()
        {
            // Event registration and the tree entry come first. Sub entries and views are then
            // added once the models and their states are read.
            RegisterServiceModuleEvents();
            InitializeTreeViewEntry();
            var navigator = new XPathDocument(ConfigFilePath).CreateNavigator();
            foreach (XPathNavigator view in navigator.Select("module/VIEWS/VIEW"))
            {
                var name = view.GetAttribute("Name", "");
                // Only a view with child elements gets a sub-configuration; for others
                // GetSubConfiguration gives null.
                if (view.HasChildren) SubConfigs.Add(name, view.InnerXml);
                var model = new TestModel(Container, name) { DesignAreaImagePath = view.GetAttribute("DesignAreaImage", "") };
                Models.Add(model);
            }
            foreach (XPathNavigator state in navigator.Select("module/STATES/STATE"))
            {
                int comId;
                // The parse result is ignored: a missing or non-numeric COMId becomes 0.
                int.TryParse(state.GetAttribute("COMId", ""), out comId);
                foreach (ModelBase model in Models)
                    model.AddStateInfo(new ServiceState { State = state.GetAttribute("Name", ""), ImagePath = state.GetAttribute("ImagePath", ""), ComId = comId });
            }
            foreach (ModelBase model in Models)
                TreeViewEntry.SubEntries.Add(model.InitializeTreeViewEntry());
            InitializeModuleView();
            RegisterModelPropertyChangedEvents();
        }

        protected override void OnPreviewTreeViewSelectionChanged(ICEPreviewEventArgs previewEventArgs)
        {
            previewEventArgs.EventCanceled = VetoLeaving;
        }
    }

    /// <summary>A model after the models' template: its state is the COM state mapped through StateComIds.</summary>
    internal class TestModel : ModelBase
    {
        private readonly string _name;
        private int _comState;
        public object View = new object();
        public int Activations, Cancels;

        public TestModel(IUnityContainer container, string name) : base(container) { _name = name; }

        public int ComState
        {
            get { return _comState; }
            // Raises "State", since State is derived from the COM value.
            set { _comState = value; RaisePropertyChanged("State"); }
        }

        public override string State
        {
            // An id without a STATE leaves state null.
            get { string state; StateComIds.TryGetValue(_comState, out state); return state; }
        }

        protected override string TreeViewEntryText { get { return _name; } }

        public override void Activate(IRegion region, int id)
        {
            // The view is added once per name; later activations only activate it again.
            if (region.GetView(_name) == null) region.Add(View, _name);
            region.Activate(View);
            Activations++;
            DesignAreaManager.DesignAreaText = _name;
            DesignAreaManager.DesignAreaImagePath = DesignAreaImagePath;
        }

        public override void Cancel() { Cancels++; }

        public override void Exit() { }
    }

    /// <summary>A second service module, with its own name.</summary>
    [Module(ModuleName = "Next")]
    internal class NextModule : TestModule
    {
        public NextModule(IUnityContainer container) : base(container) { }
    }

    /// <summary>
    /// A screen as ServiceViewModelBase makes it (which Mono can't load, for its WPF brush): its continue
    /// command, registered into the global continue command, continues the module, and is active while the screen is.
    /// </summary>
    internal class Screen : IActiveAware
    {
        private readonly DelegateCommand<object> _continueCommand;

        public Screen(IServiceModule module, IGlobalCommands globalCommands)
        {
            _continueCommand = new DelegateCommand<object>(o => module.Continue());
            globalCommands.ContinueCommand.RegisterCommand(_continueCommand);
        }

        public bool IsActive
        {
            get { return _continueCommand.IsActive; }
            set { _continueCommand.IsActive = value; }
        }

        /// <summary>
        /// The empty handler lets the event be raised without a null check.
        /// </summary>
        public event EventHandler IsActiveChanged = (sender, e) => { };
    }

    public class ServiceModuleTests : IDisposable
    {
        private readonly string _configFile = Path.GetTempFileName();
        private readonly Fixture _fixture = new Fixture();
        private TestModule _module;

        public ServiceModuleTests()
        {
            File.WriteAllText(_configFile,
                @"<module>
                    <VIEWS>
                      <VIEW Name=""Pan"" DesignAreaImage=""pan.png""/>
                      <VIEW Name=""Geometry"" DesignAreaImage=""geo.png""><GEOMETRY Views=""5""/></VIEW>
                    </VIEWS>
                    <STATES>
                      <STATE Name=""NotAvailable"" ImagePath=""na.png"" COMId=""0""/>
                      <STATE Name=""Available"" ImagePath=""ok.png"" COMId=""1""/>
                      <STATE Name=""Finished"" ImagePath=""done.png"" COMId=""2""/>
                    </STATES>
                  </module>");
            _fixture.ModuleManager.Initialize(_fixture.Container);
            // Other comes first and TestService is the default, so continuing from TestService has
            // to wrap round to Other.
            _fixture.ModuleManager.AddModule("Other", "other.xml", false, true);
            _fixture.ModuleManager.AddModule("TestService", _configFile, true, true);
            _module = _fixture.Container.Resolve<TestModule>();
            ((IModule)_module).Initialize();
        }

        public void Dispose() { File.Delete(_configFile); }

        private TestModel Model(int index) { return (TestModel)_module.Models[index]; }

        /// <summary>
        /// The module's entry is the only top-level tree entry.
        /// </summary>
        private ITreeViewEntry ModuleEntry { get { return _fixture.Container.Resolve<ITreeViewManager>().TreeViewItems.Single(); } }

        [Fact]
        public void The_module_reads_its_configuration_file_into_tree_entries_states_and_sub_configurations()
        {
            Assert.Equal(_configFile, _module.ConfigFilePath);
            Assert.Equal("Test service", ModuleEntry.Text);
            Assert.Equal(new[] { "Pan", "Geometry" }, ModuleEntry.SubEntries.Select(e => e.Text));

            // COM state 0 is "NotAvailable": the entry shows its image and is disabled.
            Assert.Equal("NotAvailable", Model(0).State);
            Assert.Equal("na.png", ModuleEntry.SubEntries[0].ImagePath);
            Assert.False(ModuleEntry.SubEntries[0].IsEnabled);
            Assert.True(Model(0).IsNotAvailable());

            Model(1).ComState = 2;
            Assert.Equal("Finished", Model(1).State);
            Assert.True(Model(1).IsFinished());

            // InnerXml writes the empty element with a space before "/>".
            Assert.Equal(@"<GEOMETRY Views=""5"" />", _module.GetSubConfiguration("Geometry"));
            Assert.Null(_module.GetSubConfiguration("Pan"));

            // Sub entry ids are distinct from each other and from the module's id.
            var ids = ModuleEntry.SubEntries.Select(e => e.Id).ToList();
            Assert.Equal(ids.Count, ids.Distinct().Count());
            Assert.DoesNotContain(ModuleEntry.Id, ids);
        }

        [Fact]
        public void Starting_the_module_shows_the_default_model_in_the_main_region_and_the_design_area()
        {
            // Set before Start, so starting activates model 1 instead of model 0.
            _module.DefaultModelIndex = 1;
            _fixture.ModuleManager.Start();

            Assert.True(ModuleEntry.SubEntries[1].IsSelected);
            Assert.Equal(1, Model(1).Activations);
            Assert.Same(Model(1).View, _fixture.MainRegion.ActiveViews.Single());
            Assert.True(_module.IsModelActive());
            Assert.Equal(1, _module.CurrentModelIndex);
            var designArea = _fixture.Container.Resolve<IDesignAreaManager>();
            Assert.Equal("Geometry", designArea.DesignAreaText);
            Assert.Equal("geo.png", designArea.DesignAreaImagePath);
        }

        [Fact]
        public void Selecting_entries_switches_the_active_model_and_a_foreign_entry_cancels_it()
        {
            ModuleEntry.SubEntries[0].IsSelected = true;
            ModuleEntry.SubEntries[1].IsSelected = true;
            // Selecting another of the module's entries cancels the model shown before.
            Assert.Equal(1, Model(0).Cancels);
            Assert.Same(Model(1).View, _fixture.MainRegion.ActiveViews.Single());

            // Selecting the module's own entry selects its default model.
            ModuleEntry.IsSelected = true;
            // Model 0 is the default here, so this is its second activation.
            Assert.Equal(2, Model(0).Activations);
            Assert.Equal(1, Model(1).Cancels);

            // An entry resolved from the container is not one of the module's, so leaving for it
            // cancels the active model.
            _fixture.Container.Resolve<ITreeViewEntry>().IsSelected = true;
            Assert.Equal(2, Model(0).Cancels);
            Assert.False(_module.IsModelActive());
        }

        [Fact]
        public void Continue_hands_over_to_the_next_module_and_finishing_every_model_reports_the_module_finished()
        {
            _fixture.ModuleManager.Start();
            _module.Continue();
            Assert.Equal(new[] { "TestService", "Other" }, _fixture.StartedModules);

            // The module counts as finished only once every model is finished.
            Model(0).ComState = 2;
            Assert.Empty(_fixture.FinishedModules);
            Model(1).ComState = 2;
            Assert.Equal(new[] { "TestService" }, _fixture.FinishedModules);
        }

        [Fact]
        public void One_global_continue_from_a_screen_starts_only_the_next_module()
        {
            var nextConfigFile = Path.GetTempFileName();
            // The views are renamed so they don't share names with the first module's views in the
            // region.
            File.WriteAllText(nextConfigFile, File.ReadAllText(_configFile).Replace("\"Pan\"", "\"NextPan\"").Replace("\"Geometry\"", "\"NextGeometry\""));
            _fixture.ModuleManager.AddModule("Next", nextConfigFile, false, true);
            var next = _fixture.Container.Resolve<NextModule>();
            ((IModule)next).Initialize();
            // Safe to delete here: the file is read only during Initialize.
            File.Delete(nextConfigFile);
            var globalCommands = new GlobalCommands();
            // Both screens' commands sit in one global continue command; only the active one acts,
            // so Next starts once and nothing further.
            Model(0).View = new Screen(_module, globalCommands);
            ((TestModel)next.Models[0]).View = new Screen(next, globalCommands);
            _fixture.ModuleManager.Start();

            globalCommands.ContinueCommand.Execute(null);

            Assert.Equal(new[] { "TestService", "Next" }, _fixture.StartedModules);
        }

        [Fact]
        public void Leaving_an_entry_of_the_module_asks_the_module_and_other_ids_do_not()
        {
            _module.VetoLeaving = true;
            // Only the module's own entries are asked: the veto cancels the own id and leaves the
            // foreign one alone.
            var own = new CEPreviewEventArgs { TreeViewItemId = ModuleEntry.SubEntries[0].Id };
            var foreign = new CEPreviewEventArgs { TreeViewItemId = _fixture.Container.Resolve<ITreeViewEntry>().Id };
            _fixture.EventAggregator.GetEvent<PreviewTreeViewSelectionChangedEvent>().Publish(own);
            _fixture.EventAggregator.GetEvent<PreviewTreeViewSelectionChangedEvent>().Publish(foreign);
            Assert.True(own.EventCanceled);
            Assert.False(foreign.EventCanceled);
        }
    }
}
