using System;
using Android.Content;
using Android.Provider;
using pelrivik.XamUtils.Models;
using pelrivik.XamUtils.Services;

namespace pelrivik.EmployeeApp.Droid.Services
{
    /// <summary>Listens for the SMS broadcasts while started and hands each message's text on.</summary>
    public class SmsReceiverService : ISmsReceiverService
    {
        private readonly SmsReceiver _receiver;

        /// <summary>
        /// One receiver per service, so StopService unregisters the same instance StartService
        /// registered.
        /// </summary>
        public SmsReceiverService()
        {
            _receiver = new SmsReceiver(this);
        }

        public Action<SmsMessageModel> MessageReceived { get; set; }

        public void StartService()
        {
            Xamarin.Forms.Forms.Context.RegisterReceiver(_receiver, new IntentFilter(Telephony.Sms.Intents.SmsReceivedAction));
        }

        public void StopService()
        {
            // Android throws if the receiver is not registered, so StopService must follow
            // StartService.
            Xamarin.Forms.Forms.Context.UnregisterReceiver(_receiver);
        }

        private class SmsReceiver : BroadcastReceiver
        {
            private readonly SmsReceiverService _service;

            public SmsReceiver(SmsReceiverService service)
            {
                _service = service;
            }

            public override void OnReceive(Context context, Intent intent)
            {
                // Each SMS part in the intent calls the callback separately.
                foreach (var message in Telephony.Sms.Intents.GetMessagesFromIntent(intent))
                    _service.MessageReceived?.Invoke(new SmsMessageModel { Message = message.MessageBody });
            }
        }
    }
}
