// Stand-in for Android's SMS API (Android.Provider.Telephony and Android.Telephony.SmsMessage): an
// SMS arrives as an SMS_RECEIVED broadcast whose "pdus" extra holds the messages, read back with
// GetMessagesFromIntent. Here a PDU is the message's text as the phone received it.
using Android.Content;

namespace Android.Provider
{
    public static class Telephony
    {
        public static class Sms
        {
            public static class Intents
            {
                public const string SmsReceivedAction = "android.provider.Telephony.SMS_RECEIVED";

                public static Android.Telephony.SmsMessage[] GetMessagesFromIntent(Intent intent)
                {
                    var pdus = intent.Extras?.Get("pdus") as string[] ?? new string[0];
                    var messages = new Android.Telephony.SmsMessage[pdus.Length];
                    for (var i = 0; i < pdus.Length; i++)
                        messages[i] = new Android.Telephony.SmsMessage(pdus[i], intent.GetStringExtra("sender"));
                    return messages;
                }
            }
        }
    }
}

namespace Android.Telephony
{
    public class SmsMessage
    {
        internal SmsMessage(string body, string sender) => (MessageBody, OriginatingAddress) = (body, sender);

        public string MessageBody { get; }
        public string OriginatingAddress { get; }
    }
}
