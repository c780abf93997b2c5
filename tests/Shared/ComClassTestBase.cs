using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using EVTELIO.Business.Common;
using EVTELIO.Instrumentation.Logging.Contracts;
using EVTELIO.Instrumentation.MessageBoxService.Contracts;
using Xunit;

namespace TestSupport
{
    /// <summary>
    /// What the tests of a module's COM classes do as the client: create a class as its model does,
    /// subscribe to its events (raised on a pool thread).
    /// </summary>
    public abstract class ComClassTestBase
    {
        internal readonly Log Log = new Log();

        /// <summary>The COM class as its model creates it, logging to <see cref="Log"/>, with no message box service.</summary>
        protected ComConnectionBase Create(Type type)
        {
            return (ComConnectionBase)type.GetConstructor(new[] { typeof(ILogFacade), typeof(IMessageBoxService) })
                .Invoke(new object[] { Log, null });
        }

        /// <summary>Subscribes to the event, runs the trigger and returns the arguments the client got.</summary>
        protected static object[] Receive(object com, string eventName, Action trigger)
        {
            var ev = com.GetType().GetEvent(eventName);
            var parameters = ev.EventHandlerType.GetMethod("Invoke").GetParameters()
                .Select(p => Expression.Parameter(p.ParameterType)).ToArray();
            var done = new ManualResetEventSlim();
            object[] seen = null;
            Action<object[]> record = args => { seen = args; done.Set(); };
            var handler = Expression.Lambda(ev.EventHandlerType,
                Expression.Invoke(Expression.Constant(record),
                    Expression.NewArrayInit(typeof(object), parameters.Select(p => Expression.Convert(p, typeof(object))))),
                parameters).Compile();
            ev.AddEventHandler(com, handler);
            trigger();
            Assert.True(done.Wait(5000), eventName + " did not reach the client");
            ev.RemoveEventHandler(com, handler);
            return seen;
        }
    }
}
