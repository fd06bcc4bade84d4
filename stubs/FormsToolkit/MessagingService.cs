// Stand-in for FormsToolkit's MessagingService: messages through Xamarin.Forms' MessagingCenter,
// with the service itself as the one sender and subscriber. So Unsubscribe(message) drops every
// handler of that message, and messages without and with an argument are separate channels.
using System;
using Xamarin.Forms;

namespace FormsToolkit
{
    public interface IMessagingService
    {
        void Subscribe(string message, Action<IMessagingService> callback);
        void Subscribe<TArgs>(string message, Action<IMessagingService, TArgs> callback);
        void SendMessage(string message);
        void SendMessage<TArgs>(string message, TArgs args);
        void Unsubscribe(string message);
        void Unsubscribe<TArgs>(string message);
    }

    public class MessagingService : IMessagingService
    {
        private static readonly Lazy<MessagingService> _current = new Lazy<MessagingService>(() => new MessagingService());

        public static IMessagingService Current => _current.Value;

        public void Subscribe(string message, Action<IMessagingService> callback)
            => MessagingCenter.Subscribe<IMessagingService>(this, message, callback);

        public void Subscribe<TArgs>(string message, Action<IMessagingService, TArgs> callback)
            => MessagingCenter.Subscribe<IMessagingService, TArgs>(this, message, callback);

        public void SendMessage(string message)
            => MessagingCenter.Send<IMessagingService>(this, message);

        public void SendMessage<TArgs>(string message, TArgs args)
            => MessagingCenter.Send<IMessagingService, TArgs>(this, message, args);

        public void Unsubscribe(string message)
            => MessagingCenter.Unsubscribe<IMessagingService>(this, message);

        public void Unsubscribe<TArgs>(string message)
            => MessagingCenter.Unsubscribe<IMessagingService, TArgs>(this, message);
    }
}
