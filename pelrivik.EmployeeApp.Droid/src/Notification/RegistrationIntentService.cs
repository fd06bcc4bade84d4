using System;
using Android.App;
using Android.Content;
using Android.Gms.Gcm;
using Android.Gms.Gcm.Iid;
using Android.Util;
using pelrivik.XamUtils.ApiClient;
using pelrivik.XamUtils.Settings;

namespace pelrivik.EmployeeApp.Droid.Notification
{
    /// <summary>
    /// Gets this phone's GCM token and registers it with the backend, so the backend can send it
    /// push messages (the reverse of AndroidPushNotification.Unregister).
    /// </summary>
    [Service(Exported = false)]
    public class RegistrationIntentService : IntentService
    {
        private const string LOG_TAG = "RegistrationIntentService";
        static object locker = new object();

        public RegistrationIntentService() : base("RegistrationIntentService")
        {
        }

        /// <summary>
        /// IntentService runs this on a worker thread, so the blocking .Result below does not hold
        /// up the UI thread.
        /// </summary>
        protected override void OnHandleIntent(Intent intent)
        {
            try
            {
                lock (locker)
                {
                    var instanceID = InstanceID.GetInstance(this);
                    // The token is asked for under the same sender id that Unregister later
                    // deletes.
                    var token = instanceID.GetToken(GcmBroadcastReceiver.SENDERIDS[0], GoogleCloudMessaging.InstanceIdScope, null);

                    SendRegistrationToAppServer(token);
                }
            }
            catch (Exception ex)
            {
                Log.Info(LOG_TAG, $"Failed to register: {ex.Message}");
            }
        }

        private void SendRegistrationToAppServer(string token)
        {
            var client = new ApiClient();
            var request = new ApiRequestPlain(SheshaAppSettings.BackendUrl, "api/AppRegistrationApi/RegisterDevice");
            request.AddPlain("DeviceId", token);

            // Waits synchronously for the backend's answer.
            var result = client.PostPlainResponse<bool>(request, SheshaAppSettings.Token).Result;

            // The token is stored only after a reply without error. On an error, neither the
            // stored token nor the flag changes.
            if (!result.HasError)
            {
                SheshaAppSettings.DeviceRegistrationId = token;
                SheshaAppSettings.IsDeviceRegisterd = result.Result;
            }
        }
    }
}
