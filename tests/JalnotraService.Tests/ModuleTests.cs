using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using System.Xml.XPath;
using EVTELIO.Business.Common;
using EVTELIO.Business.Common.Contracts;
using JALNOTRA.Business.Service2D;
using JALNOTRA.Business.Service2D.COM;
using JALNOTRA.Business.Service2D.Contracts;
using JALNOTRA.Business.Service3D;
using JALNOTRA.Business.Service3D.COM;
using JALNOTRA.Business.Service3D.Contracts;
using JALNOTRA.Business.SWUpdate;
using JALNOTRA.Business.SWUpdate.COM;
using JALNOTRA.Business.SWUpdate.Contracts;
using JALNOTRA.Business.SharedViews.Contracts;
using JALNOTRA.Localization;
using JALNOTRA.Presentation.SharedViews.Contracts;
using Unity;
using Xunit;

namespace JalnotraService.Tests
{
    /// <summary>The screens' models built from the shipped module files, driven as the COM client and the tree do.</summary>
    public class ModuleTests
    {
        /// <summary>
        /// xUnit makes a new class instance for every fact, so each test gets a fresh fixture and
        /// container.
        /// </summary>
        private readonly Fixture _fixture = new Fixture();

        /// <summary>
        /// Bounds every cross-thread wait to 5 s so a lost event fails the test instead of hanging
        /// it.
        /// </summary>
        private static void Wait(ManualResetEventSlim signal) { Assert.True(signal.Wait(5000)); }

        [Fact]
        public void A_service_2D_screen_takes_client_values_and_start_and_save_reach_the_client()
        {
            var model = _fixture.Model<IService2DPanSensorModel>(_fixture.Configure("Service2D"));
            // Registered under its class, the model reaches its view model through the interface mapping of the unity file.
            Assert.Same(model, _fixture.Container.Resolve<IService2DPanSensorModel>());

            var com = Fixture.Com<Service2DPanSensor>(model);
            // Each event is raised on a pool thread of its own, so only their arrival is checked, not their order.
            var events = new List<string>();
            var arrived = new CountdownEvent(3);
            com.SetActive += () => { lock (events) events.Add("SetActive"); arrived.Signal(); };
            com.StartAcquisition += () => { lock (events) events.Add("Start"); arrived.Signal(); };
            com.SaveData += () => { lock (events) events.Add("Save"); arrived.Signal(); };

            // A client state of 10 shows as NotAvailable and disables the tree entry. State 1
            // enables it again.
            com.State = 10;
            Assert.Equal("NotAvailable", model.State);
            Assert.False(Fixture.Entry(model).IsEnabled);
            com.State = 1;
            com.DesignAreaText = "Sensor adjustment";
            com.S2 = 1.5;
            Assert.True(Fixture.Entry(model).IsEnabled);
            Assert.Equal(1.5, model.S2);

            // Activation puts PanSensorView in the main region and hands the client's design area
            // text to the manager.
            model.Activate(_fixture.MainRegion, Fixture.Entry(model).Id);
            Assert.NotNull(_fixture.MainRegion.GetView("PanSensorView"));
            Assert.Equal("Sensor adjustment", _fixture.DesignAreaManager.DesignAreaText);
            // A value set on the model reaches the COM object's S1, checked after the events
            // arrive.
            model.S1 = 2;
            model.StartAcquisition();
            model.SaveData();
            Assert.True(arrived.Wait(5000), "the COM events did not arrive");
            Assert.Equal(2.0, com.S1);
            events.Sort();
            Assert.Equal(new[] { "Save", "SetActive", "Start" }, events);
        }

        [Fact]
        public void The_ceph_rotation_fix_opens_the_adjustment_dialog_with_the_client_values()
        {
            var model = _fixture.Model<IService2DCephRotFixModel>(_fixture.Configure("Service2D"));
            var com = Fixture.Com<Service2DCephRotFix>(model);
            var changes = new List<string>();
            model.PropertyChanged += (s, e) => changes.Add(e.PropertyName);

            // The dialog opens with both client values. Closing it on the model later is seen by
            // the COM object.
            com.ShowAdjustmentDialog(1.25, -0.5);

            Assert.True(model.IsAdjustmentDialogVisible);
            Assert.Equal(new[] { 1.25, -0.5 }, new[] { model.LxAdjustment, model.LyAdjustment });
            Assert.Contains("IsAdjustmentDialogVisible", changes);
            model.IsAdjustmentDialogVisible = false;
            Assert.False(com.IsAdjustmentDialogVisible);
        }

        [Fact]
        public void Geometry_builds_its_sub_views_from_the_sub_configuration_and_continues_to_the_next_open_one()
        {
            var configuration = _fixture.Configure("Service3D");
            // Registered before the geometry model is resolved, so the model takes its
            // sub-configuration and Continue from this double.
            var module = new Service3DModuleDouble(configuration);
            _fixture.Container.RegisterInstance<IService3DModule>(module);
            var geometry = _fixture.Model<IService3DGeometryModel>(configuration);

            var subEntries = Fixture.Entry(geometry).SubEntries;
            // Ten sub-views come from the sub-configuration. Entry text is rotation centre text,
            // volume size, then a number, e.g. "8, 8" and 5 for entry 4.
            Assert.Equal(10, subEntries.Count);
            Assert.Equal(string.Format("{0}{1} {2}", LangDB.RotationCenterText, string.Format(LangDB.VolumeSizeText, 8, 8), 5), subEntries[4].Text);
            Assert.Equal(string.Format("{0}{1} {2}", LangDB.RotationCenterText, string.Format(LangDB.VolumeSizeText, 5, 5), 1), subEntries[5].Text);

            var com = Fixture.Com<Service3DGeometry>(geometry);
            var started = new ManualResetEventSlim();
            int startedView = -1;
            com.StartAcquisition += view => { startedView = view; started.Set(); };
            // A client state of 2 shows as NoId.
            com.SetState(0, 2);
            Assert.Equal("NoId", geometry.State);

            // The geometry entry shows the first open view; once the client reports it Ok, Continue selects the next one.
            geometry.Activate(_fixture.MainRegion, Fixture.Entry(geometry).Id);
            Assert.True(subEntries[0].IsSelected);
            com.SetState(0, 1);
            geometry.Continue();
            Assert.True(subEntries[1].IsSelected);
            geometry.Activate(_fixture.MainRegion, subEntries[1].Id);
            geometry.StartAcquisition();
            Wait(started);
            Assert.Equal(1, startedView);

            // Subscribed only now, so only the serial number change below is recorded.
            var changes = new List<string>();
            geometry.PropertyChanged += (s, e) => changes.Add(e.PropertyName);
            com.SetSerialNumber(1, "SN-7");
            Assert.Contains("SerialNumber", changes);
            Assert.Equal("SN-7", geometry.SerialNumber);

            // With all ten views Ok, Continue goes to the module. Continues is 1 because the
            // earlier Continue only moved to the next view.
            for (int view = 0; view < 10; view++) com.SetState(view, 1);
            Assert.Equal("Ok", geometry.State);
            geometry.Continue();
            Assert.Equal(1, module.Continues);
        }

        [Fact]
        public void The_dose_screen_built_before_the_limits_are_read_is_told_the_range_of_the_shipped_Service3D_file()
        {
            _fixture.Configure("Service3D");
            // The dose view is built in the dose model's constructor; its view model listens to the model from then on.
            var told = new List<string>();
            // Must be registered before the dose model is resolved, because the model builds its
            // view in the constructor.
            _fixture.Container.RegisterFactory<IDoseView>(c =>
            {
                c.Resolve<ISharedViewsDoseModel>().PropertyChanged += (s, e) => told.Add(e.PropertyName);
                return new View(typeof(IDoseView)).GetTransparentProxy();
            });
            var dose = _fixture.Container.Resolve<ISharedViewsDoseModel>();

            // What Service3DModule's Initialize does for the Dose VIEW (it can't run under Mono: its error path calls WPF's MessageBox).
            var module = _fixture.Container.Resolve<Service3DModule>();
            var view = new XPathDocument(Fixture.Shipped("Service3D", ".xml")).CreateNavigator().SelectSingleNode("module/VIEWS/VIEW[@Name='Dose']");
            module.SubConfigs.Add("Dose", view.InnerXml);
            // Cleared so only notifications from hooking up the module and reading the limits
            // count.
            told.Clear();
            dose.Module = module;
            dose.InitializeMinMaxValues();

            // 1.2 and 2.3 are the limits in the Dose VIEW of the shipped Service3D file.
            Assert.Equal(new[] { 1.2, 2.3 }, new[] { dose.MinDoseValue, dose.MaxDoseValue });
            Assert.Contains("MinDoseValue", told);
            Assert.Contains("MaxDoseValue", told);
        }

        [Fact]
        public void The_component_update_shows_the_client_components_and_versions_as_a_tree()
        {
            var configuration = _fixture.Configure("SWUpdate");
            var model = _fixture.Model<ISWUpdateComponentUpdateModel>(configuration);
            var com = Fixture.Com<SWUpdateComponentUpdate>(model);
            // What AddComponent/AddVersion run on the UI thread (Mono's Dispatcher.Invoke is not implemented).
            Invoke(com, "AddComponentDispatcher", "Firmware", "1.0");
            // Version "1.1" is filed under component index 0 with state 2, which the detail view
            // shows below.
            Invoke(com, "AddVersionDispatcher", "1.1", 0, 2);

            var tree = Fixture.Entry(model).SubEntries;
            Assert.Equal("Firmware", tree.Single().Text);
            Assert.Equal("1.1", tree.Single().SubEntries.Single().Text);

            model.Activate(_fixture.MainRegion, tree.Single().SubEntries.Single().Id);
            var shown = model.DisplayComponent;
            Assert.Equal(new object[] { "Firmware", "1.0", "1.1", 2 }, new object[] { shown.Text, shown.CurrentVersion, shown.DueVersion, shown.State });

            var sui = _fixture.Model<ISWUpdateSUISelectionModel>(configuration);
            sui.NewSUISelected();
            Assert.Equal("InProgress", sui.State);
        }

        [Fact]
        public void Every_interface_the_modules_resolve_is_in_their_shipped_unity_files()
        {
            _fixture.Configure("Service2D");
            _fixture.Configure("Service3D");
            _fixture.Configure("SWUpdate");

            var expected = new List<string>();
            foreach (var name in new[] { "PanSensor", "PanSymmetry", "PanDiaphragm", "PanFilter", "CephDiaphragm", "CephMainBeam", "CephRotFix", "CephRotFixQS", "EarPlugs" })
                expected.AddRange(new[] { "JALNOTRA.Business.Service2D.Contracts.IService2D" + name + "Model", "JALNOTRA.Presentation.Service2D.Contracts.I" + name + "View", "JALNOTRA.Presentation.Service2D.Contracts.I" + name + "ViewModel" });
            foreach (var name in new[] { "Shading", "Shading5x5", "Diaphragm", "Geometry", "Sensor" })
                expected.AddRange(new[] { "JALNOTRA.Business.Service3D.Contracts.IService3D" + name + "Model", "JALNOTRA.Presentation.Service3D.Contracts.I" + name + "View", "JALNOTRA.Presentation.Service3D.Contracts.I" + name + "ViewModel" });
            expected.AddRange(new[] { "JALNOTRA.Business.SharedViews.Contracts.ISharedViewsDoseModel", "JALNOTRA.Presentation.SharedViews.Contracts.IDoseView", "JALNOTRA.Presentation.SharedViews.Contracts.IDoseViewModel" });
            foreach (var name in new[] { "SUISelection", "AutomaticUpdate", "MainVersion", "ComponentUpdate" })
                expected.AddRange(new[] { "JALNOTRA.Business.SWUpdate.Contracts.ISWUpdate" + name + "Model", "JALNOTRA.Presentation.SWUpdate.Contracts.I" + name + "View", "JALNOTRA.Presentation.SWUpdate.Contracts.I" + name + "ViewModel" });

            // Both sides are sorted, so order doesn't matter. A missing, extra or repeated
            // interface still fails.
            Assert.Equal(expected.OrderBy(n => n), _fixture.UnityInterfaces.OrderBy(n => n));
        }

        private static void Invoke(object target, string method, params object[] args)
        {
            // Reflection keeps these tests bound to private method names. A renamed method makes
            // GetMethod return null and Invoke throw.
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
        }
    }

    /// <summary>Plays the Service3D module for its geometry model: the VIEW's inner XML as the module keeps it, and Continue.</summary>
    internal class Service3DModuleDouble : IService3DModule
    {
        private readonly XDocument _configuration;
        /// <summary>
        /// Counts the calls that reach the module.
        /// </summary>
        public int Continues;
        public Service3DModuleDouble(XDocument configuration) { _configuration = configuration; }
        public string GetSubConfiguration(string viewName)
        {
            // Single throws if the VIEW name is absent or appears twice.
            var view = _configuration.Root.Element("VIEWS").Elements("VIEW").Single(v => (string)v.Attribute("Name") == viewName);
            // Only the child nodes are joined, not the VIEW element itself. This matches the
            // InnerXml the real module stores.
            return string.Concat(view.Nodes().Select(n => n.ToString()));
        }
        public void Continue() { Continues++; }
        public void Exit() { }
        public void Initialize() { }
    }
}
