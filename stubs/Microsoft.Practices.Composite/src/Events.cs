// Stand-in for Prism's Composite Application Library: event aggregation
// (IEventAggregator, EventBase, EventAggregator, CompositePresentationEvent<T>).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Microsoft.Practices.Composite.Events
{
    public interface IEventAggregator
    {
        TEventType GetEvent<TEventType>() where TEventType : EventBase;
    }

    /// <summary>Token returned by Subscribe; Unsubscribe(token) removes that subscription.</summary>
    public class SubscriptionToken
    {
    }

    public abstract class EventBase
    {
    }
}

namespace Microsoft.Practices.Composite.Presentation.Events
{
    using Microsoft.Practices.Composite.Events;

    public enum ThreadOption { PublisherThread, UIThread, BackgroundThread }

    /// <summary>One instance per event type, created on first request and handed out again afterwards.</summary>
    public class EventAggregator : IEventAggregator
    {
        private readonly Dictionary<Type, EventBase> _events = new Dictionary<Type, EventBase>();

        public TEventType GetEvent<TEventType>() where TEventType : EventBase
        {
            lock (_events)
            {
                EventBase existing;
                if (!_events.TryGetValue(typeof(TEventType), out existing))
                {
                    existing = Activator.CreateInstance<TEventType>();
                    _events[typeof(TEventType)] = existing;
                }
                return (TEventType)existing;
            }
        }
    }

    /// <summary>
    /// Publish calls every live subscriber on the publisher's thread, in subscription order, before it returns.
    /// A subscriber held weakly (keepSubscriberReferenceAlive false) is dropped once its target is collected.
    /// </summary>
    public class CompositePresentationEvent<TPayload> : EventBase
    {
        private readonly List<Subscription> _subscriptions = new List<Subscription>();

        public SubscriptionToken Subscribe(Action<TPayload> action)
        {
            return Subscribe(action, ThreadOption.PublisherThread, false);
        }

        public SubscriptionToken Subscribe(Action<TPayload> action, bool keepSubscriberReferenceAlive)
        {
            return Subscribe(action, ThreadOption.PublisherThread, keepSubscriberReferenceAlive);
        }

        /// <summary>
        /// threadOption is ignored in this stub: every subscriber runs on the publisher's thread.
        /// Prism dispatches UIThread subscribers to the UI dispatcher and BackgroundThread
        /// subscribers to a background thread.
        /// </summary>
        public SubscriptionToken Subscribe(Action<TPayload> action, ThreadOption threadOption, bool keepSubscriberReferenceAlive)
        {
            if (action == null) throw new ArgumentNullException("action");
            var subscription = new Subscription(action, keepSubscriberReferenceAlive);
            lock (_subscriptions)
            {
                _subscriptions.Add(subscription);
            }
            return subscription.Token;
        }

        public void Publish(TPayload payload)
        {
            List<Subscription> current;
            lock (_subscriptions)
            {
                _subscriptions.RemoveAll(s => s.GetAction() == null);
                current = new List<Subscription>(_subscriptions);
            }
            foreach (var subscription in current)
            {
                var action = subscription.GetAction();
                if (action != null)
                {
                    action(payload);
                }
            }
        }

        public void Unsubscribe(Action<TPayload> subscriber)
        {
            lock (_subscriptions)
            {
                _subscriptions.RemoveAll(s => { var a = s.GetAction(); return a == null || a == subscriber; });
            }
        }

        public void Unsubscribe(SubscriptionToken token)
        {
            lock (_subscriptions)
            {
                _subscriptions.RemoveAll(s => s.Token == token);
            }
        }

        public bool Contains(Action<TPayload> subscriber)
        {
            lock (_subscriptions)
            {
                return _subscriptions.Exists(s => s.GetAction() == subscriber);
            }
        }

        private class Subscription
        {
            private readonly Action<TPayload> _strong;
            private readonly WeakReference _target;
            private readonly MethodInfo _method;

            public readonly SubscriptionToken Token = new SubscriptionToken();

            public Subscription(Action<TPayload> action, bool keepAlive)
            {
                if (keepAlive || action.Target == null)
                {
                    _strong = action;
                }
                else
                {
                    _target = new WeakReference(action.Target);
                    _method = action.Method;
                }
            }

            public Action<TPayload> GetAction()
            {
                if (_strong != null) return _strong;
                var target = _target.Target;
                if (target == null) return null;
                return (Action<TPayload>)Delegate.CreateDelegate(typeof(Action<TPayload>), target, _method);
            }
        }
    }
}
