// Stand-in for Google Play services on the phone (Xamarin.GooglePlayServices.Base and .Gcm):
// availability, GCM's instance ID and its tokens, and the GCM receiver and listener bases. The
// phone has Play services; a token is made once per instance ID and kept in the app's files
// until deleted, as Google's would be.
using System;
using System.IO;
using Android.Content;
using Android.OS;

namespace Android.Gms.Common
{
    public class ConnectionResult
    {
        public const int Success = 0;
        public const int ServiceMissing = 1;
    }

    public class GoogleApiAvailability
    {
        public static GoogleApiAvailability Instance { get; } = new GoogleApiAvailability();

        public int IsGooglePlayServicesAvailable(Context context) => ConnectionResult.Success;

        public bool IsUserResolvableError(int errorCode) => errorCode == ConnectionResult.ServiceMissing;
    }
}

namespace Android.Gms.Gcm
{
    public class GoogleCloudMessaging
    {
        public const string InstanceIdScope = "GCM";
    }

    /// <summary>Gets GCM's broadcasts (a push message arrives as a RECEIVE intent with the message's data in its extras).</summary>
    public class GcmReceiver : BroadcastReceiver
    {
        public override void OnReceive(Context context, Intent intent) { }
    }
}

namespace Android.Gms.Gcm.Iid
{
    public class InstanceID
    {
        private static string Folder => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "gcm");

        public static InstanceID GetInstance(Context context) => new InstanceID();

        /// <summary>The token for the sender and scope: the one kept, else a new one.</summary>
        public string GetToken(string authorizedEntity, string scope, Bundle extras)
        {
            var file = Path.Combine(Folder, $"{authorizedEntity}-{scope}.token");
            if (File.Exists(file))
                return File.ReadAllText(file);
            Directory.CreateDirectory(Folder);
            var token = Guid.NewGuid().ToString("N");
            File.WriteAllText(file, token);
            return token;
        }

        public void DeleteToken(string authorizedEntity, string scope)
        {
            var file = Path.Combine(Folder, $"{authorizedEntity}-{scope}.token");
            if (File.Exists(file))
                File.Delete(file);
        }

        public void DeleteInstanceID()
        {
            if (Directory.Exists(Folder))
                Directory.Delete(Folder, true);
        }
    }

    public class InstanceIDListenerService : Android.App.Service
    {
        public virtual void OnTokenRefresh() { }
    }
}
