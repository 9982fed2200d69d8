// Stand-in for Prism 2's CompositePresentationEvent<T>: subscribers are kept in order and called
// on the publishing thread.
namespace Microsoft.Practices.Composite.Presentation.Events
{
    using System;
    using System.Collections.Generic;
    using Microsoft.Practices.Composite.Events;

    public class CompositePresentationEvent<TPayload> : EventBase
    {
        private readonly List<Action<TPayload>> subscribers = new List<Action<TPayload>>();

        /// <summary>
        /// Holds the action strongly and returns nothing; Prism by default holds it weakly and
        /// returns a SubscriptionToken.
        /// </summary>
        public void Subscribe(Action<TPayload> action)
        {
            lock (this.subscribers)
            {
                this.subscribers.Add(action);
            }
        }

        public void Unsubscribe(Action<TPayload> action)
        {
            lock (this.subscribers)
            {
                this.subscribers.Remove(action);
            }
        }

        public void Publish(TPayload payload)
        {
            Action<TPayload>[] current;
            lock (this.subscribers)
            {
                current = this.subscribers.ToArray();
            }

            foreach (var action in current)
            {
                action(payload);
            }
        }
    }
}
