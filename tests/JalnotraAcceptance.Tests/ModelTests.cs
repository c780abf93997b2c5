using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using EVTELIO.Business.Common;
using EVTELIO.Business.Common.Contracts;
using JALNOTRA.Business.ConstAccept2D.COM;
using JALNOTRA.Business.ConstAccept3D;
using JALNOTRA.Business.ConstAccept3D.COM;
using JALNOTRA.Business.SharedViews;
using Unity;
using Xunit;
using Ca2 = JALNOTRA.Business.ConstAccept2D.Contracts;
using Ca3 = JALNOTRA.Business.ConstAccept3D.Contracts;
using Ct2 = JALNOTRA.Business.CtrlTake2D.Contracts;
using Ct3 = JALNOTRA.Business.CtrlTake3D.Contracts;
using Sv = JALNOTRA.Business.SharedViews.Contracts;

namespace JalnotraAcceptance.Tests
{
    /// <summary>
    /// The models behind the screens, resolved by their contracts as the modules resolve them and given
    /// the STATES of the modules' shipped configuration files (Configuration\*.xml). The modules'
    /// Initialize itself can't run here: each of their methods that reads the configuration shows
    /// errors with WPF's MessageBox, which Mono can't load.
    /// </summary>
    public class ModelTests
    {
        /// <summary>
        /// xUnit creates the class anew for each test, so every test gets its own container and
        /// models.
        /// </summary>
        private readonly Fixture _fixture = new Fixture();

        /// <summary>
        /// GetFields on the runtime type skips private fields of base classes, so the connection
        /// field must be declared on the model's own class. Single fails unless exactly one such
        /// field holds a ComConnectionBase.
        /// </summary>
        private static void SetComState(ModelBase model, int comState)
        {
            var com = model.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Select(f => f.GetValue(model)).OfType<ComConnectionBase>().Single();
            // The value is a boxed int, so State must be an int property on the connection's
            // runtime type.
            com.GetType().GetProperty("State").SetValue(com, comState);
        }

        /// <summary>
        /// Each row holds the contract to resolve and the module whose shipped configuration
        /// supplies its STATES. The dose model takes those of AcceptanceConstancy3D.
        /// </summary>
        public static IEnumerable<object[]> AllModels
        {
            get
            {
                yield return new object[] { typeof(Ca2.IConstAccept2DPanModel), "AcceptanceConstancy2D" };
                yield return new object[] { typeof(Ca2.IConstAccept2DCephModel), "AcceptanceConstancy2D" };
                yield return new object[] { typeof(Ca3.IConstAccept3DModel), "AcceptanceConstancy3D" };
                yield return new object[] { typeof(Ca3.IConstAccept3DExtModel), "AcceptanceConstancy3D" };
                yield return new object[] { typeof(Sv.ISharedViewsDoseModel), "AcceptanceConstancy3D" };
                yield return new object[] { typeof(Ct2.ICtrlTake2DCephDiaphragmModel), "CtrlTake2D" };
                yield return new object[] { typeof(Ct2.ICtrlTake2DPanDiaphragmModel), "CtrlTake2D" };
                yield return new object[] { typeof(Ct2.ICtrlTake2DCephRotFixModel), "CtrlTake2D" };
                yield return new object[] { typeof(Ct2.ICtrlTake2DPanSymmetryModel), "CtrlTake2D" };
                yield return new object[] { typeof(Ct2.ICtrlTake2DQualityModel), "CtrlTake2D" };
                yield return new object[] { typeof(Ct2.ICtrlTake2DTestImageModel), "CtrlTake2D" };
                yield return new object[] { typeof(Ct3.ICtrlTake3DDiaphragmModel), "CtrlTake3D" };
                yield return new object[] { typeof(Ct3.ICtrlTake3DQualityModel), "CtrlTake3D" };
                yield return new object[] { typeof(Ct3.ICtrlTake3DSensorModel), "CtrlTake3D" };
                yield return new object[] { typeof(Ct3.ICtrlTake3DDarkCurrentModel), "CtrlTake3D" };
            }
        }

        [Theory]
        [MemberData(nameof(AllModels))]
        public void The_COM_state_sets_the_tree_entry_image_enabled_and_visible(Type contract, string moduleName)
        {
            var model = _fixture.Model(contract, moduleName);
            var entry = model.TreeViewEntry;
            // Registered under its contract: the view model injected with the contract gets this model.
            Assert.Same(model, _fixture.Container.Resolve(contract));
            // With no COM state set yet, the model reports "Never", and the image name follows
            // Fixture.StateImage.
            Assert.Equal("Never", model.State);
            Assert.EndsWith("Never.png", entry.ImagePath);
            var raised = new List<string>();
            model.PropertyChanged += (s, e) => raised.Add(e.PropertyName);

            // In the shipped configurations the COM ids used here map as 1 Available, 2 Finished,
            // 3 NotAvailable, 4 Hidden.
            SetComState(model, 2);
            Assert.Equal("Finished", model.State);
            Assert.True(model.IsFinished());
            Assert.EndsWith("Finished.png", entry.ImagePath);
            Assert.True(entry.IsEnabled && entry.IsVisible);
            // Only "State" is raised on the model; the entry's image and flags change without a
            // model notification.
            Assert.Equal(new[] { "State" }, raised);

            // "NotAvailable" disables without hiding, "Hidden" hides without enabling.
            SetComState(model, 3);
            Assert.EndsWith("NotAvailable.png", entry.ImagePath);
            Assert.False(entry.IsEnabled);
            Assert.True(entry.IsVisible);
            SetComState(model, 4);
            Assert.EndsWith("Hidden.png", entry.ImagePath);
            Assert.False(entry.IsEnabled);
            Assert.False(entry.IsVisible);

            // Going back to Available after Hidden must enable and show the entry again.
            SetComState(model, 1);
            Assert.EndsWith("Available.png", entry.ImagePath);
            Assert.True(entry.IsEnabled && entry.IsVisible);

            // A COM id the configuration does not know: no state, the image stays, the entry is usable.
            SetComState(model, 9);
            Assert.Null(model.State);
            Assert.EndsWith("Available.png", entry.ImagePath);
            Assert.True(entry.IsEnabled && entry.IsVisible);
        }

        [Fact]
        public void The_dose_view_takes_its_range_from_the_Dose_sub_configuration_of_its_module()
        {
            var module = _fixture.Container.Resolve<ConstAccept3DModule>();
            var dose = _fixture.Model<Sv.ISharedViewsDoseModel>("AcceptanceConstancy3D");
            // The Dose VIEW's child nodes, joined as text, become the "Dose" sub-configuration.
            var view = XDocument.Load(Fixture.Shipped("AcceptanceConstancy3D", ".xml")).Root.Element("VIEWS").Elements("VIEW")
                .Single(v => (string)v.Attribute("Name") == "Dose");
            // Replace changes every 1.2 to 0.5 and every 2.3 to 3.5, also inside longer numbers.
            // The asserts pass only if the shipped text holds these values, which shows the range
            // comes from this text.
            module.SubConfigs.Add("Dose", string.Concat(view.Nodes()).Replace("1.2", "0.5").Replace("2.3", "3.5"));

            // The module is set before InitializeMinMaxValues, which takes the range from it.
            dose.Module = module;
            dose.InitializeMinMaxValues();

            Assert.Equal(0.5, dose.MinDoseValue);
            Assert.Equal(3.5, dose.MaxDoseValue);
        }

        [Fact]
        public void A_shown_screen_follows_the_client_starts_and_cancels_at_the_client()
        {
            var pan = _fixture.Model<Ca2.IConstAccept2DPanModel>("AcceptanceConstancy2D");
            var com = Fixture.Com<ConstAccept2DPan>(pan);
            com.DesignAreaText = "Pan acceptance";
            pan.DesignAreaImagePath = "pan.png";

            // Activated twice with the same entry id, the region must still hold one view, not
            // two.
            pan.Activate(_fixture.MainRegion, ((ModelBase)pan).TreeViewEntry.Id);
            pan.Activate(_fixture.MainRegion, ((ModelBase)pan).TreeViewEntry.Id);

            Assert.Single(_fixture.MainRegion.Views);
            Assert.Single(_fixture.MainRegion.ActiveViews);
            // Activation copies the client's design area text and the model's image path to the
            // design area.
            Assert.Equal("Pan acceptance", _fixture.DesignAreaManager.DesignAreaText);
            Assert.Equal("pan.png", _fixture.DesignAreaManager.DesignAreaImagePath);
            // While the screen is shown the client's texts reach the design area and the status text the view model.
            var raised = new List<string>();
            pan.PropertyChanged += (s, e) => raised.Add(e.PropertyName);
            com.DesignAreaText = "Place the phantom";
            // The status text is CEStatusText markup and reaches the model unchanged.
            com.StatusText = "<CEStatusText><Text color=\"Red\">Ready</Text></CEStatusText>";
            Assert.Equal("Place the phantom", _fixture.DesignAreaManager.DesignAreaText);
            // One notification per change, in the order the client set them.
            Assert.Equal(new[] { "DesignAreaText", "StatusText" }, raised);
            Assert.Equal(com.StatusText, pan.StatusText);

            // Start, as the screen's button runs it, reaches the client.
            Fixture.Await<object>(h => com.StartAcquisition += () => h(null), pan.StartAcquisition);

            // Leaving the screen cancels at the client, with the state; later texts stay out of the design area.
            com.State = 1;
            // Cancel carries the client's State set just before, so 1 comes back.
            Assert.Equal(1, Fixture.Await<int>(h => com.Cancel += s => h(s), pan.Cancel));
            // After Cancel the screen no longer forwards texts, so the design area keeps the last
            // one.
            com.DesignAreaText = "late text";
            Assert.Equal("Place the phantom", _fixture.DesignAreaManager.DesignAreaText);
        }

        [Fact]
        public void The_3D_check_and_save_sends_the_entered_length_and_serial_number()
        {
            var model = _fixture.Model<Ca3.IConstAccept3DModel>("AcceptanceConstancy3D");
            var com = Fixture.Com<ConstAccept3D>(model);
            var raised = new List<string>();
            model.PropertyChanged += (s, e) => raised.Add(e.PropertyName);

            com.IsArtefactCheckEnabled = true;
            Assert.True(model.IsArtefactCheckEnabled);
            Assert.Equal(new[] { "IsArtefactCheckEnabled" }, raised);
            model.Length = 42.5;
            model.SerialNumber = "SN-1";
            // The handler gets the length and serial number the client receives when the model
            // runs CheckAndSave.
            var sent = Fixture.Await<Tuple<double, string>>(h => com.CheckAndSave += (l, s) => h(Tuple.Create(l, s)), model.CheckAndSave);

            // Tuple equality compares by value: 42.5 and "SN-1" as entered on the model.
            Assert.Equal(Tuple.Create(42.5, "SN-1"), sent);
        }

        [Theory]
        [InlineData("AcceptanceConstancy2D")]
        [InlineData("AcceptanceConstancy3D")]
        [InlineData("CtrlTake2D")]
        [InlineData("CtrlTake3D")]
        public void Each_model_the_shipped_unity_file_maps_implements_its_contract(string moduleName)
        {
            // The views and view models are WPF types, which Mono can't load; the models are checked.
            var types = XDocument.Load(Fixture.Shipped(moduleName, ".config")).Descendants("type")
                .Where(t => ((string)t.Attribute("mapTo")).Contains(".Business."))
                .ToList();
            // Guards the loop: if the filter matched nothing, the check below would pass without
            // testing anything.
            Assert.NotEmpty(types);
            foreach (var type in types)
            {
                // With throwOnError true, a type name that can't be loaded fails the test instead
                // of yielding null.
                var contract = Type.GetType((string)type.Attribute("type"), true);
                var model = Type.GetType((string)type.Attribute("mapTo"), true);
                Assert.True(contract.IsAssignableFrom(model), model + " is no " + contract);
            }
        }
    }
}
