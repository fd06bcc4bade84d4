// Stand-in for the phone: boots the app as Android does (the app's files in one folder, the
// activity the head marks MainLauncher started on the main thread) and delivers push messages
// to the receivers the head declares, as GCM does, and SMS messages as the phone's radio does.
using System.Reflection;
using System.Text.Json;
using Android.App;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Platform.Android;

namespace Device
{
    public static class Phone
    {
        public const string HeadAssembly = "pelrivik.EmployeeApp.Droid";
        public const string PushAction = "com.google.android.c2dm.intent.RECEIVE";
        public const string SmsAction = "android.provider.Telephony.SMS_RECEIVED";

        /// <summary>Starts the app with its files in the folder and returns its screen.</summary>
        public static Screen Start(string appFolder)
        {
            Directory.CreateDirectory(appFolder);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.GetFullPath(appFolder));
            var head = Assembly.Load(HeadAssembly);
            var launcher = head.GetTypes().Single(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            // the app's former run, if any, is over
            Android.OS.Process.KillProcess(Android.OS.Process.MyPid());
            Screen.PushReceived = Push;
            Screen.SmsReceived = Sms;
            MainThread.Run(() => { Activity.Launch(launcher); });
            return FormsAppCompatActivity.Current.Screen;
        }

        /// <summary>A push message arrives: its data (a JSON object, each member an extra) is broadcast to the app.</summary>
        public static void Push(string json)
        {
            var extras = new Bundle();
            foreach (var member in JsonDocument.Parse(json).RootElement.EnumerateObject())
                extras.PutString(member.Name, member.Value.ValueKind == JsonValueKind.String ? member.Value.GetString() : member.Value.GetRawText());
            var intent = new Intent(PushAction);
            intent.PutExtras(extras);
            new Context().SendBroadcast(intent);
        }
    
        /// <summary>An SMS arrives: the system broadcasts it to the receivers listening for SMS.</summary>
        public static void Sms(string text)
        {
            var intent = new Intent(SmsAction);
            intent.PutExtra("pdus", new[] { text });
            new Context().SendBroadcast(intent);
        }
    }
}
