using System;
using Plugin.Messaging;

namespace pelrivik.XamUtils.Services
{
    public class CallingService
    {
        /// <summary>
        /// Any exception from the dialer is swallowed, so a failed call never surfaces to the
        /// caller.
        /// </summary>
        public static void OnCallCommand(string number)
        {
            try
            {
                if (CanCall(number))
                    CrossMessaging.Current.PhoneDialer.MakePhoneCall(number, null);
            }
            catch (Exception) { }//eat it
        }

        /// <summary>
        /// Null, empty or whitespace numbers and devices that cannot dial both return false.
        /// </summary>
        static bool CanCall(string number)
        {
            if (!string.IsNullOrWhiteSpace(number) && MessagingPlugin.PhoneDialer.CanMakePhoneCall)
                return true;
            return false;
        }
    }
}
