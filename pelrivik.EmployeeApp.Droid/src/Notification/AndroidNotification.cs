using Android.App;
using Android.Content;
using Android.Gms.Common;
using Android.Gms.Gcm;
using Android.Gms.Gcm.Iid;
using Android.OS;
using Android.Support.V4.App;
using Android.Util;
using pelrivik.EmployeeApp.Droid.Helpers;
using pelrivik.EmployeeApp.Services;
using pelrivik.SmartService.MobileDTOs;
using pelrivik.XamUtils.ApiClient;
using pelrivik.XamUtils.Extensions;
using pelrivik.XamUtils.Helpers;
using pelrivik.XamUtils.Models;
using pelrivik.XamUtils.Services;
using pelrivik.XamUtils.Settings;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using Microsoft.Practices.Unity;

namespace pelrivik.EmployeeApp.Droid.Notification
{
    /// <summary>
    /// Registers this device with the backend for GCM push messages, or unregisters it.
    /// </summary>
    public class AndroidPushNotification : IPushNotifications
    {
        static object locker = new object();

        /// <summary>
        /// async void: the caller cannot await this, and an exception from GetAppUpdate is not
        /// caught here.
        /// </summary>
        public async void Register()
        {
            var dataService = ModuleLoader.Container.Resolve<IEmployeeAppDataService>();
            await dataService.GetAppUpdate();

            // Without Play services the registration service is never started.
            if (IsPlayServicesAvailable())
            {
                var intent = new Intent(Xamarin.Forms.Forms.Context, typeof(RegistrationIntentService));
                Xamarin.Forms.Forms.Context.StartService(intent);
            }
        }

        public void Unregister()
        {
            try
            {
                // Lets only one Unregister run at a time within this class.
                lock (locker)
                {
                    var instance = InstanceID.GetInstance(Xamarin.Forms.Forms.Context);
                    if (instance == null)
                        return;

                    // The current token is fetched first, so the same id is deleted locally and
                    // then reported to the backend.
                    var registrationId = instance.GetToken(GcmBroadcastReceiver.SENDERIDS[0], GoogleCloudMessaging.InstanceIdScope, null);
                    instance.DeleteToken(registrationId, GoogleCloudMessaging.InstanceIdScope);
                    instance.DeleteInstanceID();

                    // Not awaited: the lock is released before the backend replies, and that
                    // call's errors never reach the catch below.
                    UnRegisterDevice(registrationId);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        public async void UnRegisterDevice(string registrationId)
        {
            var client = new ApiClient();
            var request = new ApiRequestPlain(SheshaAppSettings.BackendUrl, "api/AppRegistrationApi/UnRegisterDevice");
            request.AddPlain("DeviceId", registrationId);

            var result = await client.PostPlainResponse<bool>(request, SheshaAppSettings.Token);

            if (!result.HasError)
            {
                // The backend answers true when it removed the device, so the flag becomes false.
                // On an error the flag stays as it was.
                SheshaAppSettings.IsDeviceRegisterd = !result.Result;
            }
        }

        public bool IsPlayServicesAvailable()
        {
            // Any result other than Success disables push. The toast is shown only for errors the
            // user can resolve.
            int resultCode = GoogleApiAvailability.Instance.IsGooglePlayServicesAvailable(Xamarin.Forms.Forms.Context);

            if (resultCode != ConnectionResult.Success)
            {
                if (GoogleApiAvailability.Instance.IsUserResolvableError(resultCode))
                {
                    Android.Widget.Toast.MakeText(Xamarin.Forms.Forms.Context, "Google Play services is not installed, push notifications have been disabled.", Android.Widget.ToastLength.Long).Show();
                }

                return false;
            }

            return true;
        }

        public void OnMessage()
        {

        }
    }

    [Service(Exported = false), IntentFilter(new[] { "com.google.android.c2dm.intent.RECEIVE" }),
                IntentFilter(new[] { Intent.ActionBootCompleted })]
    public class GcmBroadcastReceiver
    {
        private const string LOG_TAG = "EmployeeNotifications";
        // Only the first entry is used, both to get tokens and to delete them.
        public static string[] SENDERIDS = { "YOUR_GCM_SENDER_ID" };

        // Runs for every push: syncs every module, rebuilds the unread list and the badge, then
        // shows a notification. async void, started without awaiting.
        public static async void OnSynchingCommand(Context context, Bundle data)
        {
            try
            {
                Log.Info(LOG_TAG, "Sync started");

                // A process started by a push has no container yet. A new one is made, and
                // RefreshInboxItems makes the notification open the inbox.
                if (!AndroidInitializer.AndroidInitialized && ModuleLoader.Container == null)
                {
                    ModuleLoader.Container = new UnityContainer(); 
                    SheshaAppSettings.RefreshInboxItems = true;
                }

                // Runs on every push, on whichever container is in place.
                AndroidInitializer.RegisterAll(ModuleLoader.Container);

                var exceptionList = new List<Exception>();

                var modules = await ModuleLoader.GetModules();

                // Get all inbox items 
                var inboxItems = new List<InboxItem>();
                foreach (TypeInfo typeInfo in modules)
                {
                    // Only ISheshaModule types take part. A module that throws is logged and
                    // skipped, and the others still run.
                    if (typeInfo.ImplementedInterfaces.Contains(typeof(ISheshaModule)))
                    {
                        try
                        {
                            Log.Info(LOG_TAG, $"Module {typeInfo.Name}");
                            var type = typeInfo.AsType();
                            var module = ModuleLoader.Container.Resolve(type);

                            await ((ISheshaModule)module).Synchronise();

                            var items = await ((ISheshaModule)module).GetInboxItems();

                            inboxItems.AddRange(items);
                        }
                        catch (Exception ex)
                        {

                            Log.Info(LOG_TAG, $"Error {ex.Message}");
                            exceptionList.Add(ex);
                        }
                    }
                }

                Log.Info(LOG_TAG, "Notification done");
                var json = GetPayload(data);
                var notification = json == null ? null : JsonConvert.DeserializeObject<pelrivik.SmartService.MobileDTOs.Notification>(json);

                // The pushed notification is added only when no synced item's Url contains its id,
                // compared case-insensitively, so it is not counted twice.
                if (notification != null && !inboxItems.Any(e => e.Url.ToLowerInvariant().Contains(notification.Id.ToString().ToLowerInvariant())))
                {
                    SheshaAppSettings.RefreshInboxItems = true;
                    var item = GetNewInboxItem(notification);
                    inboxItems.Add(item);
                }

                var unreadItems = inboxItems.Where(e => !e.IsRead).ToList();

                // Set even when the count is zero. Only the notification itself is skipped then.
                SheshaAppSettings.NotificationBadge = unreadItems.Count();

                Log.Info(LOG_TAG, "sync done");

                if (unreadItems.Any())
                    SendNotification(context, data, unreadItems);
            }
            catch (Exception ex)
            {
                Log.Info(LOG_TAG, $"Error {ex.Message}");
            }
        }

        // Turns a push payload into an inbox item whose Url opens InboxPage with the
        // notification's id and ownerId.
        private static InboxItem GetNewInboxItem(pelrivik.SmartService.MobileDTOs.Notification notification)
        {

            var url = "InboxPage";

            var item = new InboxItem
            {
                Date = FormatHelper.TimeAgo(notification.NotificationDate),
                Description = notification.Message.StripHtml(),
                IsRead = notification.Opened,
                Title = notification.Title,
                Url = $"{url}?id={notification.Id.ToString()}&ownerId={notification.IncidentId}",
                PicUrl = notification.PicUrl
            };

            return item;
        }

        // Returns the "payload" extra as text, or null when the bundle is null or has no such key.
        internal static string GetPayload(Bundle data)
        {
            if (data != null && data.ContainsKey("payload"))
            {
                return data.Get("payload")?.ToString();
            }
            return null;
        }

        // Show notification
        public static void SendNotification(Context context, Bundle data, List<InboxItem> items)
        {
            try
            {
                Console.WriteLine("SendNotification");

                var notificationManager = NotificationManagerCompat.From(context);

                Console.WriteLine("Created Manager");

                var extras = new Bundle();
                var intent = new Intent(context, typeof(MainActivity));

                 var url = "InboxPage";

                if (ConstantsAndroid.SaAppName.Equals("agencyapp", StringComparison.OrdinalIgnoreCase))
                {
                    url = "MessagesListPage";
                }

                // With one item the link is the list page plus that item's Url. With several it is
                // the list page alone.
                var deepLinkUrl = items.Count > 1 ? $"{url}" : $"{url}/{items.FirstOrDefault()?.Url}";

                // A notification not yet in the inbox (its item's Url is the inbox itself) opens the inbox, which syncs first.
                if (SheshaAppSettings.RefreshInboxItems)
                {
                    deepLinkUrl = "InboxPage";
                }

                extras.PutString("DeepLinkUrl", deepLinkUrl);

                intent.PutExtras(extras);
                // ClearTop and SingleTop together hand the link to a running MainActivity through
                // OnNewIntent instead of stacking a second one.
                intent.AddFlags(ActivityFlags.ClearTop | ActivityFlags.SingleTop | ActivityFlags.NewTask);

                var pendingIntent = PendingIntent.GetActivity(context, 0, intent, PendingIntentFlags.OneShot);

                NotificationCompat.Style bigTextStyle = null;
                string contentTitle = null;
                string contentText = null;

                // For example, 5 items give the title "5 new notifications", three title lines and
                // "+2 more".
                if (items.Count > 1)
                {
                    var bigInboxStyle = new NotificationCompat.InboxStyle();

                    foreach (var item in items.Take(3))
                    {
                        bigInboxStyle.AddLine(item.Title);
                    }

                    contentTitle = $"{items.Count} new notifications";

                    if (items.Count > 3)
                    {
                        bigInboxStyle.SetSummaryText($"+{items.Count - 3} more");
                    }

                    bigTextStyle = bigInboxStyle;
                    contentText = "";
                }
                else
                {
                    // With a single item, its title and its description stripped of HTML become
                    // the content.
                    contentText = items.FirstOrDefault()?.Description.StripHtml();
                    contentTitle = items.FirstOrDefault()?.Title;

                    var bigText = new NotificationCompat.BigTextStyle();
                    bigText.BigText(contentText);
                    bigText.SetSummaryText(ConstantsAndroid.EventTitle);

                    bigTextStyle = bigText;
                }

                var notification = new NotificationCompat.Builder(context)
                    .SetContentIntent(pendingIntent)
                    .SetContentTitle(string.IsNullOrWhiteSpace(contentTitle )? "New Message" : contentTitle)
                    .SetAutoCancel(true)
                    .SetStyle(bigTextStyle)
                    .SetSmallIcon(Resource.Drawable.SapsLogo)
                    .SetContentText(string.IsNullOrWhiteSpace(contentText) ? "Please open your inbox to view." : contentText);

                var notificationId = DroidSettings.GetUniqueNotificationId();

                var notify = notification.Build();
                notify.Defaults = NotificationDefaults.All;
                // Android replaces a shown notification that has the same id, so each new one
                // replaces the previous one.
                notificationManager.Notify(1000, notify);
            }
            catch (Exception ex)
            {

                Console.WriteLine(ex);
            }
        }
    }

    [BroadcastReceiver(Permission = "com.google.android.c2dm.permission.SEND", Exported = true),
            IntentFilter(new[] { "com.google.android.c2dm.intent.RECEIVE", "com.google.android.c2dm.intent.REGISTRATION" }, Categories = new[] { "@PACKAGE_NAME@" }),
            IntentFilter(new[] { Intent.ActionBootCompleted })]
    public class NotificationReceiver : GcmReceiver
    {
        string LOG_TAG = "EmployeeApp_OnReceive";
        // Every matching broadcast, registration and boot ones included, starts a full sync.
        // Extras may be null, which GetPayload accepts.
        public override void OnReceive(Context context, Intent intent)
        {
            Log.Info(LOG_TAG, "Notification Onreceive");
            GcmBroadcastReceiver.OnSynchingCommand(context, intent.Extras);
        }
    }

    [Service(Exported = false, Name = "push.agencyapp"), IntentFilter(new[] { "com.google.android.gms.iid.InstanceID" })]
    public class MyInstanceIDListenerService: InstanceIDListenerService
    {
        // The token changed, so register again and the backend holds the new one.
        public override void OnTokenRefresh()
        {
            var intent = new Intent(this, typeof(RegistrationIntentService));
            StartService(intent);
        }
    }
}
