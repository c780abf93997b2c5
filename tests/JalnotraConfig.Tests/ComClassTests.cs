using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.InteropServices;
using System.Threading;
using JALNOTRA.Business.DeviceConfig.COM;
using JALNOTRA.Business.PluginConfig.COM;
using JALNOTRA.Business.Reset2D.COM;
using TestSupport;
using Xunit;

namespace JalnotraConfig.Tests
{
    /// <summary>
    /// The COM classes through which the plug-in drives the device configuration, plug-in
    /// configuration and reset screens: it sets their properties and gets their events (raised on a
    /// pool thread) when the user leaves a field, saves, resets or cancels.
    /// </summary>
    public class ComClassTests : ComClassTestBase
    {
        /// <summary>
        /// Each class needs an int State property and at least one public method named
        /// Trigger&lt;Event&gt; that raises the event &lt;Event&gt;.
        /// </summary>
        private static readonly Type[] ComTypes =
        {
            typeof(DeviceConfigAutoSearch), typeof(DeviceConfigBootservice), typeof(DeviceConfigConfigure),
            typeof(DeviceConfigManualAdd), typeof(DeviceConfigRename),
            typeof(PluginConfigGeneralSettings), typeof(PluginConfigPostProcessing),
            typeof(Reset2DPanReset), typeof(Reset2DCephReset), typeof(JALNOTRA.Business.Reset3D.COM.Reset3D)
        };

        public static IEnumerable<object[]> AllComTypes { get { return ComTypes.Select(t => new object[] { t }); } }

        [Theory]
        [MemberData(nameof(AllComTypes))]
        public void Each_trigger_reaches_the_client_cancel_with_the_state(Type type)
        {
            var com = Create(type);
            // Cancel must report this state rather than the trigger's own arguments, which are all
            // true.
            type.GetProperty("State").SetValue(com, 3);
            var triggers = type.GetMethods().Where(m => m.Name.StartsWith("Trigger")).ToList();
            Assert.NotEmpty(triggers);
            foreach (var trigger in triggers)
            {
                var eventName = trigger.Name.Substring("Trigger".Length);
                // Every parameter gets true, so each Trigger method may take only bool parameters.
                // Invoke throws on any other type.
                var args = trigger.GetParameters().Select(p => (object)true).ToArray();
                var seen = Receive(com, eventName, () => trigger.Invoke(com, args));
                // Cancel sends the state (3). Every other event must pass on the trigger's
                // arguments unchanged.
                if (eventName == "Cancel")
                    Assert.Equal(new object[] { 3 }, seen);
                else
                    Assert.Equal(args, seen);
            }
        }

        [Theory]
        [MemberData(nameof(AllComTypes))]
        public void A_trigger_without_client_does_nothing_and_a_failing_client_is_logged(Type type)
        {
            var com = Create(type);
            // The save trigger's name differs by class. The first one found is used, and it is
            // invoked without arguments.
            var trigger = type.GetMethod("TriggerSave") ?? type.GetMethod("TriggerSaveData") ?? type.GetMethod("TriggerSaveDataPan");
            // With no handler yet, raising must not throw.
            trigger.Invoke(com, null);

            var ev = type.GetEvent(trigger.Name.Substring("Trigger".Length));
            var failed = new ManualResetEventSlim();
            // The event delegate types differ per class, so the handler is built for
            // ev.EventHandlerType. It signals, then throws.
            var handler = Expression.Lambda(ev.EventHandlerType,
                Expression.Block(
                    Expression.Call(Expression.Constant(failed), typeof(ManualResetEventSlim).GetMethod("Set")),
                    Expression.Throw(Expression.Constant(new InvalidOperationException("client down"))))).Compile();
            ev.AddEventHandler(com, handler);
            trigger.Invoke(com, null);
            // The event is raised on a pool thread; this allows up to 5 s for the handler to run.
            Assert.True(failed.Wait(5000));
            // The error may be logged after the handler signalled, so this polls up to 100 × 20 ms
            // = 2 s.
            for (int i = 0; i < 100 && Log.Errors.Count == 0; i++) Thread.Sleep(20);
            Assert.Contains(Log.Errors, e => e.Contains("client down"));
        }

        /// <summary>
        /// The auto search's device list, as the UI thread changes it for the client (AddDevice and
        /// RemoveDevice marshal these calls to the screen's dispatcher, which Mono can't run).
        /// </summary>
        [Fact]
        public void Auto_search_lists_each_found_device_once_and_picks_one()
        {
            var search = (DeviceConfigAutoSearch)Create(typeof(DeviceConfigAutoSearch));
            Assert.True(search.AddDeviceWithDispatcher("Unit A", "192.168.1.20", "192.168.1.1", "255.255.255.0", "00-11-22-33-44-55"));
            Assert.True(search.AddDeviceWithDispatcher("Unit B", "192.168.1.21", "192.168.1.1", "255.255.255.0", "00-11-22-33-44-66"));
            // Adding an entry already listed returns false and leaves the list as it was.
            Assert.False(search.AddDeviceWithDispatcher("Unit A", "192.168.1.20", "192.168.1.1", "255.255.255.0", "00-11-22-33-44-55"));
            Assert.Equal(new[] { "Unit A", "Unit B" }, search.Devices.Select(d => d.Name));

            // With no pick yet, the result is an empty string, not null.
            Assert.Equal("", search.SelectedDevice);
            var raised = new List<string>();
            search.PropertyChanged += (s, e) => raised.Add(e.PropertyName);
            // Cleared first, so the check below shows that picking a device sets it again.
            search.IsCheckConnection = false;
            search.SelectedDeviceIndex = 1;
            // Index 1 is Unit B, the second added; the pick is reported as its ethernet address.
            Assert.Equal("00-11-22-33-44-66", search.SelectedDevice);
            Assert.True(search.IsCheckConnection);
            Assert.Contains("SelectedDevice", raised);

            // Removal is by ethernet address; an unknown one returns false.
            Assert.False(search.RemoveDeviceWithDispatcher("00-00-00-00-00-00"));
            Assert.True(search.RemoveDeviceWithDispatcher("00-11-22-33-44-55"));
            Assert.Equal(new[] { "Unit B" }, search.Devices.Select(d => d.Name));

            // A new search starts from an empty list, with or without a client.
            search.TriggerStartAutoSearch();
            Assert.Empty(search.Devices);
        }

        [Fact]
        public void Control_servers_and_filters_are_appended_as_given()
        {
            var manual = (DeviceConfigManualAdd)Create(typeof(DeviceConfigManualAdd));
            var raised = new List<string>();
            manual.PropertyChanged += (s, e) => raised.Add(e.PropertyName);
            // Unlike devices, control servers are not de-duplicated. The same name is appended
            // twice, each time raising a change.
            Assert.True(manual.AddSCS("SCS-1"));
            Assert.True(manual.AddSCS("SCS-1"));
            Assert.Equal(new[] { "SCS-1", "SCS-1" }, manual.EvvovikControlServerList);
            Assert.Equal(new[] { "EvvovikControlServerList", "EvvovikControlServerList" }, raised);

            var post = (PluginConfigPostProcessing)Create(typeof(PluginConfigPostProcessing));
            // AddFilter returns 1 for each add, not the filter's index.
            Assert.Equal(1, post.AddFilter("none"));
            Assert.Equal(1, post.AddFilter("unsharp mask"));
            Assert.Equal(new[] { "none", "unsharp mask" }, post.Filter);
            // SelectedFilter2Ceph is slot 1 of SelectedFilterCeph's three slots; the pan slots
            // stay 0.
            post.SelectedFilter2Ceph = 1;
            Assert.Equal(new[] { 0, 1, 0 }, post.SelectedFilterCeph);
            Assert.Equal(new[] { 0, 0, 0 }, post.SelectedFilterPan);
        }
    }
}
