using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using CommonDevice.Business.CalibrationBackup;
using CommonDevice.Business.SharedViews.Contracts;
using CommonDevice.Presentation.SharedViews.Contracts;
using Microsoft.Practices.Composite.Modularity;
using Unity;
using Xunit;
using CalibrationBackupCom = CommonDevice.Business.SharedViews.COM.CalibrationBackup;

namespace CommonDialogs.Tests
{
    /// <summary>The calibration backup screen's model, driven as the external tool (over COM) and the screen drive it.</summary>
    public class CalibrationBackupTests
    {
        private readonly Fixture _fixture = new Fixture();

        [Fact]
        public void The_shipped_start_lists_the_module_and_maps_every_contract_it_resolves()
        {
            // Single: the shipped configuration must list the module exactly once.
            var entry = XDocument.Load(Path.Combine(Fixture.ProgramDir, @"Configuration/CE_config.xml"))
                .Descendants("module").Single(m => (string)m.Attribute("moduleName") == "CalibrationBackup");
            // throwOnError is true, so a type name that can't be loaded fails here, not as a null.
            var moduleType = Type.GetType((string)entry.Attribute("moduleType"), true);
            Assert.Equal(typeof(CalibrationBackupModule), moduleType);
            Assert.Equal("CalibrationBackup", ((ModuleAttribute)Attribute.GetCustomAttribute(moduleType, typeof(ModuleAttribute))).ModuleName);
            Assert.True(typeof(IModule).IsAssignableFrom(moduleType));

            // Module → model, model → view, view → view model.
            var mapped = _fixture.UnityFile.Descendants("type").Select(t => ((string)t.Attribute("type")).Split(',')[0]).ToList();
            Assert.Equal(new[] { typeof(ICalibrationBackupModel).FullName, typeof(ICalibrationBackupView).FullName, typeof(ICalibrationBackupViewModel).FullName }, mapped);
            Assert.Equal(new[] { "CalibrationBackup" }, _fixture.ModuleFile.Descendants("VIEW").Select(v => (string)v.Attribute("Name")));
        }

        [Fact]
        public void Store_and_restore_are_enabled_as_the_tool_says_and_reach_the_tool()
        {
            var model = _fixture.Model();
            // Registered under its class, the model reaches its screen's view model through the interface mapping.
            Assert.Same(model, _fixture.Container.Resolve<ICalibrationBackupModel>());
            var com = Fixture.Com<CalibrationBackupCom>(model);
            var changes = new List<string>();
            model.PropertyChanged += (s, e) => changes.Add(e.PropertyName);
            Assert.True(model.IsStoreEnabled && model.IsRestoreEnabled);

            // Each COM setter reaches the model and changes only its own flag.
            com.IsStoreEnabled = false;
            Assert.False(model.IsStoreEnabled);
            Assert.True(model.IsRestoreEnabled);
            com.IsRestoreEnabled = false;
            com.IsStoreEnabled = true;
            Assert.True(model.IsStoreEnabled);
            Assert.False(model.IsRestoreEnabled);
            // One change notification per set, in the order of the sets.
            Assert.Equal(new[] { "IsStoreEnabled", "IsRestoreEnabled", "IsStoreEnabled" }, changes);

            // Passes only if calling the model's method raises the tool's matching COM event.
            Fixture.Await(done => com.StoreCalibrationData += () => done(), model.StoreCalibrationData);
            Fixture.Await(done => com.RestoreCalibrationData += () => done(), model.RestoreCalibrationData);
        }

        [Fact]
        public void Picked_folders_and_the_exchange_option_go_to_the_tool_and_back()
        {
            var model = _fixture.Model();
            var com = Fixture.Com<CalibrationBackupCom>(model);
            var changes = new List<string>();
            model.PropertyChanged += (s, e) => changes.Add(e.PropertyName);

            // Store folder goes from the model to the tool, restore folder from the tool to the
            // model, the option from the model to the tool.
            model.StoreDirectory = "/data/backup";
            com.RestoreDirectory = "/data/restore";
            model.IsDX11ExchangeChecked = true;

            Assert.Equal("/data/backup", com.StoreDirectory);
            Assert.Equal("/data/restore", model.RestoreDirectory);
            Assert.True(com.IsDX11ExchangeChecked);
            Assert.Equal(new[] { "StoreDirectory", "RestoreDirectory", "IsDX11ExchangeChecked" }, changes);
        }

        [Fact]
        public void Leaving_the_screen_tells_the_tool_the_state_and_stops_header_updates()
        {
            var model = _fixture.Model();
            var com = Fixture.Com<CalibrationBackupCom>(model);
            // Set before the screen is entered, so Cancel has to report this state.
            com.State = 1;
            com.DesignAreaText = "Calibration backup";

            model.Activate(_fixture.MainRegion, Fixture.Entry(model).Id);
            Assert.NotNull(_fixture.MainRegion.GetView("CalibrationBackupView"));
            Assert.Equal("Calibration backup", _fixture.DesignAreaManager.DesignAreaText);
            com.DesignAreaText = "Storing";
            Assert.Equal("Storing", _fixture.DesignAreaManager.DesignAreaText);

            int state = -1;
            Fixture.Await(done => com.Cancel += s => { state = s; done(); }, model.Cancel);
            Assert.Equal(1, state);
            // After Cancel, header texts from the tool no longer reach the design area.
            com.DesignAreaText = "Other";
            Assert.Equal("Storing", _fixture.DesignAreaManager.DesignAreaText);
        }

        [Fact]
        public void The_tools_state_sets_the_tree_entry_and_an_unknown_state_enables_it()
        {
            var model = _fixture.Model();
            var com = Fixture.Com<CalibrationBackupCom>(model);

            // 3, 4 and 2 are the tool's ids for not available, hidden and finished.
            com.State = 3;
            Assert.Equal("NotAvailable", model.State);
            Assert.False(Fixture.Entry(model).IsEnabled);
            com.State = 4;
            Assert.False(Fixture.Entry(model).IsVisible);
            com.State = 2;
            Assert.True(model.IsFinished());
            Assert.True(Fixture.Entry(model).IsEnabled && Fixture.Entry(model).IsVisible);

            // A COM id without a STATE: no state, the entry stays usable (it threw ArgumentNullException before).
            com.State = 3;
            // Set from 3 first, so the entry starts disabled and only the unknown id can enable it
            // again.
            com.State = 9;
            Assert.Null(model.State);
            Assert.True(Fixture.Entry(model).IsEnabled);
        }
    }
}
