using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;
using EVTELIO.Business.Common;
using JALNOTRA.Business.DeviceConfig.COM;
using JALNOTRA.Business.DeviceConfig.Contracts;
using JALNOTRA.Business.PluginConfig.COM;
using JALNOTRA.Business.PluginConfig.Contracts;
using JALNOTRA.Business.Reset2D.COM;
using JALNOTRA.Business.Reset2D.Contracts;
using JALNOTRA.Business.Reset3D.Contracts;
using Unity;
using Xunit;

namespace JalnotraConfig.Tests
{
    /// <summary>
    /// The models behind the screens, resolved by their contracts through the modules' shipped unity
    /// files and given the STATES of their shipped configuration files. The modules' Initialize can't
    /// run here: the methods that read the configuration show errors with WPF's MessageBox.
    /// </summary>
    public class ModelTests
    {
        /// <summary>
        /// xUnit makes a new instance per test, so each test starts with its own fixture and
        /// container.
        /// </summary>
        private readonly Fixture _fixture = new Fixture();

        /// <summary>Each VIEW of a shipped configuration file, with the contract its module resolves for it.</summary>
        public static IEnumerable<object[]> ShippedViews
        {
            get
            {
                // Keyed by "module/VIEW Name". A shipped VIEW missing here throws
                // KeyNotFoundException while the data is enumerated, so a new view needs an entry
                // in this table.
                var contracts = new Dictionary<string, Type>
                {
                    { "DeviceConfig/AutoSearch", typeof(IDeviceConfigAutoSearchModel) },
                    { "DeviceConfig/Configure", typeof(IDeviceConfigConfigureModel) },
                    { "DeviceConfig/Rename", typeof(IDeviceConfigRenameModel) },
                    { "DeviceConfig/ManualAdd", typeof(IDeviceConfigManualAddModel) },
                    { "DeviceConfig/Bootservice", typeof(IDeviceConfigBootserviceModel) },
                    { "PluginConfig/GeneralSettings", typeof(IPluginConfigGeneralSettingsModel) },
                    { "PluginConfig/PostProcessing", typeof(IPluginConfigPostProcessingModel) },
                    { "Reset2D/PanReset", typeof(IReset2DPanResetModel) },
                    { "Reset2D/CephReset", typeof(IReset2DCephResetModel) },
                    { "Reset3D/Reset", typeof(IReset3DModel) },
                };
                // Cases come from the shipped files: each VIEW of each module's configuration is
                // one test.
                foreach (var module in new[] { "DeviceConfig", "PluginConfig", "Reset2D", "Reset3D" })
                    foreach (var view in XDocument.Load(Fixture.Shipped(module, ".xml")).Descendants("VIEW"))
                        yield return new object[] { module, contracts[module + "/" + (string)view.Attribute("Name")] };
            }
        }

        /// <summary>
        /// The view model gets its model by the contract after the model was built: it must be the same
        /// object (the reset models register themselves under their class, the others under the contract).
        /// </summary>
        [Theory]
        [MemberData(nameof(ShippedViews))]
        public void Each_shipped_view_resolves_to_one_model_with_the_shipped_states(string module, Type contract)
        {
            var model = (ModelBase)_fixture.Container.Resolve(contract);
            // Resolving again must not build a second model.
            Assert.Same(model, _fixture.Container.Resolve(contract));

            var states = new Dictionary<int, string>();
            // The states come from the same shipped file the view was read from.
            _fixture.AddStates(model, XDocument.Load(Fixture.Shipped(module, ".xml")));
            var entry = model.InitializeTreeViewEntry();

            // GetFields on the runtime type skips private fields of base classes, so exactly one
            // connection field must be declared on the model's own class.
            var com = model.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Select(f => f.GetValue(model)).OfType<ComConnectionBase>().Single();
            var setState = com.GetType().GetProperty("State");
            // Id 3 is "NotAvailable" in every shipped file used here, which means a disabled entry
            // with that image.
            setState.SetValue(com, 3);
            Assert.Equal("NotAvailable", model.State);
            Assert.False(entry.IsEnabled);
            Assert.Equal("NotAvailable.png", entry.ImagePath);

            // A state id the configuration doesn't name keeps the image and shows the entry.
            setState.SetValue(com, 9);
            Assert.Null(model.State);
            Assert.True(entry.IsEnabled);
            Assert.Equal("NotAvailable.png", entry.ImagePath);
        }

        [Fact]
        public void Boot_service_addresses_reach_the_plugin_which_checks_them_on_lost_focus()
        {
            var model = _fixture.Model<IDeviceConfigBootserviceModel>("DeviceConfig");
            var com = Fixture.Com<DeviceConfigBootservice>(model);

            // Activation starts the boot service at the client; the wait ends when
            // StartBootservice is raised.
            Fixture.Await<bool>(done => com.StartBootservice += () => done(true),
                () => model.Activate(_fixture.MainRegion, Fixture.Entry(model).Id));
            // The one shared view is added to the region under the name
            // "DeviceConfigBootserviceView".
            Assert.Same(_fixture.View, _fixture.MainRegion.GetView("DeviceConfigBootserviceView"));

            var raised = new List<string>();
            model.PropertyChanged += (s, e) => raised.Add(e.PropertyName);
            // 300 is out of range for an IPv4 octet. The model passes the text on unchecked;
            // checking is the plug-in's work on lost focus.
            model.IpAddress = "192.168.0.300";
            Assert.Equal("192.168.0.300", com.IpAddress);

            // The plug-in checks the address when the field is left and answers with a corrected
            // value and a status text; the screen hears both under the names it listens for.
            com.IpAddressLostFocus += () =>
            {
                // IpAddress is set before StatusText, so once StatusText is raised the corrected
                // address is already in place.
                com.IpAddress = "192.168.0.30";
                com.StatusText = "<CEStatusText><Text color=\"Red\">IP address corrected</Text></CEStatusText>";
            };
            var done2 = new System.Threading.ManualResetEventSlim();
            // The event runs on a pool thread; the StatusText notification marks that the handler
            // finished.
            model.PropertyChanged += (s, e) => { if (e.PropertyName == "StatusText") done2.Set(); };
            model.IpAddressLostFocus();
            // Allows up to 5 s for the plug-in's answer.
            Assert.True(done2.Wait(5000));
            Assert.Equal("192.168.0.30", model.IpAddress);
            // The corrected address comes back to the model as a change of IpAddress.
            Assert.Contains("IpAddress", raised);

            Assert.True(Fixture.Await<bool>(done => com.SubnetMaskLostFocus += () => done(true), model.SubnetMaskLostFocus));
            Assert.True(Fixture.Await<bool>(done => com.StandardGatewayLostFocus += () => done(true), model.StandardGatewayLostFocus));
            Assert.True(Fixture.Await<bool>(done => com.Save += () => done(true), model.Save));
            // State is set before Cancel, which sends it, so 3 comes back.
            Assert.Equal(3, Fixture.Await<int>(done => com.Cancel += state => done(state), () => { com.State = 3; model.Cancel(); }));
        }

        [Fact]
        public void Manual_add_forwards_each_field_check_and_the_check_boxes()
        {
            var model = _fixture.Model<IDeviceConfigManualAddModel>("DeviceConfig");
            var com = Fixture.Com<DeviceConfigManualAdd>(model);
            model.DeviceName = "Unit C";
            model.EthernetAddress = "00-11-22-33-44-77";
            Assert.Equal("Unit C", Fixture.Await<string>(done => com.DeviceNameLostFocus += () => done(com.DeviceName), model.DeviceNameLostFocus));
            Assert.Equal("00-11-22-33-44-77", Fixture.Await<string>(done => com.EthernetAddressLostFocus += () => done(com.EthernetAddress), model.EthernetAddressLostFocus));
            // SetDefaultValues forwards the box's value, so true arrives.
            Assert.True(Fixture.Await<bool>(done => com.SetDefaultValuesChanged += v => done(v), () => model.SetDefaultValues(true)));
            // done gets !v, so False here means the client received true.
            Assert.False(Fixture.Await<bool>(done => com.CheckConnectionChanged += v => done(!v), () => model.SetCheckConnection(true)));
        }

        [Fact]
        public void Auto_search_starts_on_each_activation_and_reports_the_picked_device()
        {
            var model = _fixture.Model<IDeviceConfigAutoSearchModel>("DeviceConfig");
            var com = Fixture.Com<DeviceConfigAutoSearch>(model);
            // This device is listed before activation. Activation starts a new search, which
            // empties the list.
            com.AddDeviceWithDispatcher("Unit A", "192.168.1.20", "192.168.1.1", "255.255.255.0", "00-11-22-33-44-55");

            Assert.True(Fixture.Await<bool>(done => com.StartAutoSearch += () => done(true),
                () => model.Activate(_fixture.MainRegion, Fixture.Entry(model).Id)));
            Assert.Empty(model.Devices);
            // Listed again after the search started, so index 0 below is Unit A.
            com.AddDeviceWithDispatcher("Unit A", "192.168.1.20", "192.168.1.1", "255.255.255.0", "00-11-22-33-44-55");

            var raised = new List<string>();
            model.PropertyChanged += (s, e) => raised.Add(e.PropertyName);
            model.SelectedDevice = 0;
            Assert.Contains("SelectedDevice", raised);
            // The client gets the picked device's ethernet address, not its index.
            Assert.Equal("00-11-22-33-44-55", com.SelectedDevice);
            Assert.Equal("00-11-22-33-44-55", Fixture.Await<string>(done => com.Save += () => done(com.SelectedDevice), model.Save));
        }

        [Fact]
        public void General_settings_are_saved_through_the_plugin()
        {
            var model = _fixture.Model<IPluginConfigGeneralSettingsModel>("PluginConfig");
            var com = Fixture.Com<PluginConfigGeneralSettings>(model);
            var raised = new List<string>();
            model.PropertyChanged += (s, e) => raised.Add(e.PropertyName);
            // 24 sets the two base bits 8 and 16; the flag adds its own bit.
            com.LogLevel = 24 | (int)BusinessProtocol.eLogLevel.PrintWarning;
            com.DataContainerPath = @"D:\Data";
            // Each client change raises one notification under the model's property name.
            Assert.Equal(new[] { "LogLevel", "DataContainerPath" }, raised);
            Assert.Equal(@"D:\Data", model.DataContainerPath);

            model.DataContainerPath = @"E:\Images";
            model.RetensionDays = 30;
            model.IsTrashCollectionActive = true;
            model.LanguageOutput = true;
            // 24 | PrintCommand is saved as 25, so PrintCommand is bit 1.
            model.LogLevel = 24 | (int)BusinessProtocol.eLogLevel.PrintCommand;
            var saved = Fixture.Await<string>(done => com.SaveData += () =>
                done(string.Join("|", com.DataContainerPath, com.RetensionDays, com.IsTrashCollectionActive, com.LanguageOutput, com.LogLevel)),
                model.SaveData);
            // Booleans join as "True". The log level replaces the earlier PrintWarning value
            // rather than adding to it.
            Assert.Equal(@"E:\Images|30|True|True|25", saved);
        }

        /// <summary>
        /// The screen shows four of the log level's bits as check boxes and always sets 8 and 16: each
        /// flag is a bit of its own, apart from the others and from that base, so each box survives a save.
        /// </summary>
        [Fact]
        public void Log_level_flags_are_single_bits_apart_from_the_base_mask()
        {
            var flags = Enum.GetValues(typeof(BusinessProtocol.eLogLevel)).Cast<int>().ToList();
            Assert.Equal(4, flags.Count);
            foreach (var flag in flags)
            {
                // x & (x - 1) clears the lowest set bit: 4 & 3 = 0 passes, 6 & 5 = 4 fails. So
                // each flag has at most one bit.
                Assert.Equal(0, flag & (flag - 1));
                // No flag may use bit 8 or 16, the base the screen always sets.
                Assert.Equal(0, flag & 24);
                Assert.Equal(flag, flags.Aggregate(24, (mask, f) => mask | f) & flag);
                // No two flags share a bit, so clearing one box leaves the others.
                Assert.DoesNotContain(flags, other => other != flag && (other & flag) != 0);
            }
            var names = Enum.GetNames(typeof(BusinessProtocol.eLogLevel));
            // Sorted, so the names are checked whatever order the enum declares them in.
            Assert.Equal(new[] { "PrintCommand", "PrintDiagnose", "PrintInformation", "PrintWarning" }, names.OrderBy(n => n));
        }

        [Fact]
        public void Post_processing_shows_and_saves_pan_or_ceph_by_the_tree_entry()
        {
            // One view per image type: the unity file maps the view without a lifetime.
            _fixture.Container.RegisterType<JALNOTRA.Presentation.PluginConfig.Contracts.IPostProcessingView, View>();
            var model = _fixture.Model<IPluginConfigPostProcessingModel>("PluginConfig");
            var com = Fixture.Com<PluginConfigPostProcessing>(model);
            var entry = Fixture.Entry(model);
            // Pan is shown for the entry's own id, ceph for sub-entry 1.
            Assert.Equal(2, entry.SubEntries.Count);
            com.BrightnessPan = 10;
            com.BrightnessCeph = 20;
            com.SelectedFilter3Ceph = 2;
            com.DesignAreaText = "Post-processing";

            // Activating sub-entry 1 loads the ceph values: brightness 20, and filter slot 2 set
            // to 2 by the client.
            model.Activate(_fixture.MainRegion, entry.SubEntries[1].Id);
            Assert.NotNull(_fixture.MainRegion.GetView("PluginConfigPostProcessingViewCeph"));
            Assert.True(entry.SubEntries[1].IsSelected);
            Assert.Equal(20, model.Brightness);
            Assert.Equal(2, model.SelectedFilter[2]);
            // The design area text gets a prefix ending in ": " before the client's text.
            Assert.EndsWith(": Post-processing", _fixture.DesignAreaManager.DesignAreaText);
            model.Contrast = 7;
            // While ceph is shown, the model's Contrast writes ContrastCeph.
            Assert.Equal(7, com.ContrastCeph);
            // While ceph is shown, save raises SaveDataCeph, not SaveDataPan.
            Assert.True(Fixture.Await<bool>(done => com.SaveDataCeph += () => done(true), model.SaveData));

            model.Activate(_fixture.MainRegion, entry.Id);
            Assert.NotNull(_fixture.MainRegion.GetView("PluginConfigPostProcessingViewPan"));
            Assert.Equal(10, model.Brightness);
            // The 7 went to ceph only; the pan contrast was never set.
            Assert.Equal(0, model.Contrast);
            Assert.True(Fixture.Await<bool>(done => com.SaveDataPan += () => done(true), model.SaveData));
        }

        [Fact]
        public void Pan_reset_values_are_reset_and_saved_through_the_plugin()
        {
            var model = _fixture.Model<IReset2DPanResetModel>("Reset2D");
            var com = Fixture.Com<Reset2DPanReset>(model);
            model.Activate(_fixture.MainRegion, Fixture.Entry(model).Id);
            Assert.NotNull(_fixture.MainRegion.GetView("PanResetView"));

            var raised = new List<string>();
            model.PropertyChanged += (s, e) => raised.Add(e.PropertyName);
            // One notification, named as the model's property.
            com.IsInteractionEnabled = false;
            Assert.False(model.IsInteractionEnabled);
            Assert.Equal(new[] { "IsInteractionEnabled" }, raised);

            Assert.True(Fixture.Await<bool>(done => com.ResetAdjustment += () => done(true), model.ResetAdjustment));
            Assert.True(Fixture.Await<bool>(done => com.ResetDiaphragm += () => done(true), model.ResetDiaphragm));
            model.TurnUnitOffset = 1.25;
            model.Bw = -0.5;
            // The doubles are concatenated using the current culture; the expected "1.25|-0.5"
            // needs a dot as decimal separator.
            Assert.Equal("1.25|-0.5", Fixture.Await<string>(done => com.SaveData += () => done(com.TurnUnitOffset + "|" + com.Bw), model.SaveData));
        }

        [Fact]
        public void Ceph_and_3D_resets_save_the_entered_values()
        {
            var ceph = _fixture.Model<IReset2DCephResetModel>("Reset2D");
            var cephCom = Fixture.Com<Reset2DCephReset>(ceph);
            ceph.Daq = 0.75;
            // The entered value reaches the client before SaveData is raised.
            Assert.Equal(0.75, Fixture.Await<double>(done => cephCom.SaveData += () => done(cephCom.Daq), ceph.SaveData));
            Assert.True(Fixture.Await<bool>(done => cephCom.ResetDiaphragm += () => done(true), ceph.ResetDiaphragm));

            var reset3D = _fixture.Model<IReset3DModel>("Reset3D");
            var com3D = Fixture.Com<JALNOTRA.Business.Reset3D.COM.Reset3D>(reset3D);
            reset3D.Activate(_fixture.MainRegion, Fixture.Entry(reset3D).Id);
            reset3D.DAlpha = 0.1;
            Assert.Equal(0.1, Fixture.Await<double>(done => com3D.SaveData += () => done(com3D.DAlpha), reset3D.SaveData));
            Assert.True(Fixture.Await<bool>(done => com3D.ResetAdjustment += () => done(true), reset3D.ResetAdjustment));
            // State 2 is set before Cancel, which sends it.
            Assert.Equal(2, Fixture.Await<int>(done => com3D.Cancel += state => done(state), () => { com3D.State = 2; reset3D.Cancel(); }));
        }
    }
}
