using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using JALNOTRA.Business.Service2D.COM;
using JALNOTRA.Business.Service3D.COM;
using TestSupport;
using Xunit;

namespace JalnotraService.Tests
{
    /// <summary>The rules of the COM objects the external test tool drives: values in, events out.</summary>
    public class ComRulesTests
    {
        /// <summary>
        /// Subscribes once, before the test changes anything, so the list holds every property name
        /// in the order the object raised it.
        /// </summary>
        private static List<string> Changes(INotifyPropertyChanged source)
        {
            var names = new List<string>();
            source.PropertyChanged += (s, e) => names.Add(e.PropertyName);
            return names;
        }

        [Fact]
        public void A_client_value_notifies_only_when_it_changes_and_is_kept_outside_its_limits()
        {
            var sensor = new Service2DPanSensor(new Log(), null);
            var changes = Changes(sensor);

            Assert.Equal(-100.0, sensor.MinS1);
            Assert.Equal(100.0, sensor.MaxS1);
            // Setting 5 a second time raises nothing. 50 lies past the new maximum of 10 and is
            // still stored, so there are three notifications and S1 ends at 50.
            sensor.S1 = 5;
            sensor.S1 = 5;
            sensor.MaxS1 = 10;
            sensor.S1 = 50;

            Assert.Equal(new[] { "S1", "MaxS1", "S1" }, changes);
            Assert.Equal(50.0, sensor.S1);
        }

        [Fact]
        public void Triggers_raise_the_client_events_on_a_pool_thread_and_cancel_passes_the_state()
        {
            var sensor = new Service2DPanSensor(new Log(), null);
            var done = new CountdownEvent(3);
            var calls = new List<string>();
            // handlerThread starts as the caller's id, so the NotEqual check also fails if Start
            // never ran on another thread.
            int caller = Thread.CurrentThread.ManagedThreadId, handlerThread = caller;
            sensor.StartAcquisition += () => { lock (calls) calls.Add("Start"); handlerThread = Thread.CurrentThread.ManagedThreadId; done.Signal(); };
            sensor.SaveData += () => { lock (calls) calls.Add("Save"); done.Signal(); };
            sensor.Cancel += state => { lock (calls) calls.Add("Cancel " + state); done.Signal(); };
            // Set before TriggerCancel so the Cancel handler receives 3.
            sensor.State = 3;

            sensor.TriggerAcquisition();
            sensor.TriggerSaveData();
            sensor.TriggerCancel();

            Assert.True(done.Wait(5000));
            // Sorted because the three handlers run on pool threads in no fixed order.
            Assert.Equal(new[] { "Cancel 3", "Save", "Start" }, calls.OrderBy(c => c));
            Assert.NotEqual(caller, handlerThread);
        }

        [Fact]
        public void A_failing_client_handler_is_logged_and_does_not_end_the_program()
        {
            var log = new Log();
            var geometry = new Service3DGeometry(2, log, null);
            geometry.SaveData += view => { throw new InvalidOperationException("client failed on view " + view); };

            geometry.TriggerSaveData(1);

            // The handler runs on another thread, so this polls for up to 100 × 50 ms = 5 s before
            // reading the single logged error.
            for (int i = 0; i < 100 && log.Errors.Count == 0; i++) Thread.Sleep(50);
            Assert.Contains("client failed on view 1", log.Errors.Single());
        }

        [Fact]
        public void Geometry_keeps_one_value_per_view_and_its_events_carry_the_view_number()
        {
            var geometry = new Service3DGeometry(3, new Log(), null);
            var changes = Changes(geometry);
            var cancelled = new ManualResetEventSlim();
            int[] cancel = null;
            geometry.Cancel += (view, state) => { cancel = new[] { view, state }; cancelled.Set(); };

            Assert.Equal(1, geometry.SetState(2, 10));
            geometry.SetSerialNumber(1, "SN-1");
            geometry.TriggerCancel(2);

            // One state per view given to the constructor (3). Views never set stay 0.
            Assert.Equal(new[] { 0, 0, 10 }, geometry.States);
            Assert.Equal("SN-1", geometry.GetSerialNumber(1));
            // One name per call, so each setter raises exactly one notification, named after the
            // collection.
            Assert.Equal(new[] { "States", "SerialNumbers" }, changes);
            Assert.True(cancelled.Wait(5000));
            Assert.Equal(new[] { 2, 10 }, cancel);
        }
    }
}
