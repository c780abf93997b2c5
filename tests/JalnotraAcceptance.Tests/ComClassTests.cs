using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Threading;
using JALNOTRA.Business.ConstAccept2D.COM;
using JALNOTRA.Business.ConstAccept3D.COM;
using JALNOTRA.Business.SharedViews.COM;
using TestSupport;
using Xunit;

namespace JalnotraAcceptance.Tests
{
    /// <summary>
    /// The COM classes through which an external test tool drives the screens: it sets their properties,
    /// and gets their events (raised on a pool thread) when the user starts, cancels or checks something.
    /// </summary>
    public class ComClassTests : ComClassTestBase
    {
        /// <summary>
        /// Every theory runs once per type listed here, so a new screen is covered only after it is
        /// added.
        /// </summary>
        private static readonly Type[] ComTypes =
        {
            typeof(ConstAccept2DPan), typeof(ConstAccept2DCeph), typeof(ConstAccept3D), typeof(ConstAccept3DExt),
            typeof(JALNOTRA.Business.CtrlTake2D.COM.CtrlTake2DCephDiaphragm), typeof(JALNOTRA.Business.CtrlTake2D.COM.CtrlTake2DPanDiaphragm),
            typeof(JALNOTRA.Business.CtrlTake2D.COM.CtrlTake2DCephRotFix), typeof(JALNOTRA.Business.CtrlTake2D.COM.CtrlTake2DPanSymmetry),
            typeof(JALNOTRA.Business.CtrlTake2D.COM.CtrlTake2DQuality), typeof(JALNOTRA.Business.CtrlTake2D.COM.CtrlTake2DTestImage),
            typeof(JALNOTRA.Business.CtrlTake3D.COM.CtrlTake3DDarkCurrent), typeof(JALNOTRA.Business.CtrlTake3D.COM.CtrlTake3DDiaphragm),
            typeof(JALNOTRA.Business.CtrlTake3D.COM.CtrlTake3DQuality), typeof(JALNOTRA.Business.CtrlTake3D.COM.CtrlTake3DSensor),
            typeof(SharedViews3DDose)
        };

        public static IEnumerable<object[]> AllComTypes { get { return ComTypes.Select(t => new object[] { t }); } }

        /// <summary>
        /// Goes through reflection because the listed types are handled only as Type and object
        /// here.
        /// </summary>
        private static void Call(object com, string method, params object[] args)
        {
            com.GetType().GetMethod(method).Invoke(com, args);
        }

        [Theory]
        [MemberData(nameof(AllComTypes))]
        public void Start_reaches_the_client(Type type)
        {
            var com = Create(type);
            // Screens with separate pan and ceph starts raise two events, neither of which carries
            // arguments.
            if (type.GetMethod("TriggerAcquisitionPan") != null)
            {
                Assert.Empty(Receive(com, "StartAcquisitionPan", () => Call(com, "TriggerAcquisitionPan")));
                Assert.Empty(Receive(com, "StartAcquisitionCeph", () => Call(com, "TriggerAcquisitionCeph")));
            }
            else if (type.GetMethod("TriggerAcquisition").GetParameters().Length == 1)
            {
                // The 3D diaphragm screen has three start buttons; the client learns which one.
                Assert.Equal(new object[] { 2 }, Receive(com, "StartAcquisition", () => Call(com, "TriggerAcquisition", 2)));
            }
            else
            {
                Assert.Empty(Receive(com, "StartAcquisition", () => Call(com, "TriggerAcquisition")));
            }
            // A handler failure would be logged, so an empty log shows the event arrived cleanly.
            Assert.Empty(Log.Errors);
        }

        [Theory]
        [MemberData(nameof(AllComTypes))]
        public void Cancel_reaches_the_client_with_the_current_state(Type type)
        {
            var com = Create(type);
            // The cancel event carries whatever State holds at the moment it is raised.
            type.GetProperty("State").SetValue(com, 3);
            Assert.Equal(new object[] { 3 }, Receive(com, "Cancel", () => Call(com, "TriggerCancel")));
        }

        [Fact]
        public void Check_and_save_and_the_check_boxes_reach_the_client_with_their_values()
        {
            var com = (ConstAccept3D)Create(typeof(ConstAccept3D));
            com.Length = 12.5;
            com.SerialNumber = "SN-4711";
            com.IsArtefactChecked = true;

            // The arguments arrive as length, then serial number.
            Assert.Equal(new object[] { 12.5, "SN-4711" }, Receive(com, "CheckAndSave", com.TriggerCheckAndSave));
            Assert.Equal(new object[] { true }, Receive(com, "ArtefactChanged", com.TriggerArtefactChanged));
            // DiaphragmBorder was never set, so it arrives as false.
            Assert.Equal(new object[] { false }, Receive(com, "DiaphragmBorderChanged", com.TriggerDiaphragmBorderChanged));
        }

        [Fact]
        public void The_dose_check_reaches_the_client_with_its_value()
        {
            var com = (SharedViews3DDose)Create(typeof(SharedViews3DDose));
            com.IsDoseCheck = true;
            Assert.Equal(new object[] { true }, Receive(com, "DoseCheckChanged", com.TriggerDoseCheckChanged));
        }

        [Fact]
        public void A_handler_taken_off_gets_no_more_events_and_a_failing_client_is_logged()
        {
            var com = (ConstAccept2DPan)Create(typeof(ConstAccept2DPan));
            var removedCalls = 0;
            // Events come on a pool thread, so the count uses Interlocked.
            ConstAccept2DPan.MyEventTarget removed = () => Interlocked.Increment(ref removedCalls);
            com.StartAcquisition += removed;
            com.StartAcquisition -= removed;

            var failed = new ManualResetEventSlim();
            com.StartAcquisition += () => { failed.Set(); throw new InvalidOperationException("client gone"); };
            com.TriggerAcquisition();

            Assert.True(failed.Wait(5000));
            // The log entry is written after the handler throws on the pool thread, so the test
            // polls for it: 100 × 20 ms, or up to 2 s.
            for (var i = 0; i < 100 && Log.Errors.Count == 0; i++) Thread.Sleep(20);
            Assert.Equal(0, removedCalls);
            Assert.Single(Log.Errors);
            Assert.Contains("client gone", Log.Errors[0]);
        }
    }
}
