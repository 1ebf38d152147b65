// Stand-in for FormsToolkit: MessagingService, which keeps the callbacks subscribed to each message key.
using System;
using System.Collections.Generic;

namespace FormsToolkit
{
    public interface IMessagingService
    {
        void Subscribe<TArgs>(string message, Action<IMessagingService, TArgs> callback);
        void Unsubscribe(string message);
    }

    public class MessagingService : IMessagingService
    {
        readonly List<(string message, Delegate callback)> subscriptions = new List<(string, Delegate)>();

        public static IMessagingService Current { get; } = new MessagingService();

        /// <summary>
        /// Only stores the callback: this stub never calls it, unlike FormsToolkit, whose
        /// SendMessage does.
        /// </summary>
        public void Subscribe<TArgs>(string message, Action<IMessagingService, TArgs> callback)
        {
            lock (subscriptions) subscriptions.Add((message, callback));
        }

        public void Unsubscribe(string message)
        {
            lock (subscriptions) subscriptions.RemoveAll(s => s.message == message);
        }
    }
}
