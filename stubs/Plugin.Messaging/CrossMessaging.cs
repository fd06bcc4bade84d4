// Stand-in for Xam.Plugins.Messaging: there is no telephone here, so a call is printed as the
// phone would show it.
using System;

namespace Plugin.Messaging
{
    public interface IPhoneCallTask
    {
        bool CanMakePhoneCall { get; }
        void MakePhoneCall(string number, string name = null);
    }

    public interface IMessaging
    {
        IPhoneCallTask PhoneDialer { get; }
    }

    public static class CrossMessaging
    {
        public static IMessaging Current { get; } = new Messaging();

        private class Messaging : IMessaging
        {
            public IPhoneCallTask PhoneDialer => MessagingPlugin.PhoneDialer;
        }
    }

    public static class MessagingPlugin
    {
        public static IPhoneCallTask PhoneDialer { get; } = new ConsoleDialer();

        private class ConsoleDialer : IPhoneCallTask
        {
            /// <summary>
            /// This is always true, where the plugin reports whether the device can dial.
            /// </summary>
            public bool CanMakePhoneCall => true;

            public void MakePhoneCall(string number, string name = null)
            {
                Console.WriteLine($"[phone] calling {number}{(string.IsNullOrEmpty(name) ? "" : " (" + name + ")")}");
            }
        }
    }
}
