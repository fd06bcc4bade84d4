// Stand-in for the phone: boots the app as Android does (the app's files in one folder, the
// activity the head marks MainLauncher started on the main thread) and delivers push messages
// to the receivers the head declares, as GCM does, and SMS messages as the phone's radio does;
// its Bluetooth reports the beacon regions it enters and leaves to the app's beacon manager.
using System.Reflection;
using System.Text.Json;
using Android.App;
using Android.Content;
using Android.OS;
using Estimotes;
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
            // A fresh process: a beacon manager of its own, whose monitoring the app sets up.
            EstimoteManager.Instance = new PhoneBeaconManager();
            Screen.BeaconReported = Beacon;
            Screen.SmsReceived = Sms;
            MainThread.Run(() => { Activity.Launch(launcher); });
            return FormsAppCompatActivity.Current.Screen;
        }

        /// <summary>The user opens the notification of that title from the status bar; returns the screen of the app, which its intent brings up (starting it when it is not running).</summary>
        public static Screen OpenNotification(string title)
        {
            MainThread.Run(() => Shade.Open(Shade.Notifications.First(n => n.Title == title)));
            return FormsAppCompatActivity.Current.Screen;
        }

        /// <summary>"enter <region>" or "exit <region>": the phone comes into or leaves the beacon region the app monitors under that name.</summary>
        public static string Beacon(string command)
        {
            var words = command.Split(' ', 2);
            if (words.Length < 2 || (words[0] != "enter" && words[0] != "exit"))
                return "! Write beacon enter <region> or beacon exit <region>.";
            var manager = EstimoteManager.Instance as PhoneBeaconManager;
            return manager != null && manager.Report(words[1].Trim(), words[0] == "enter") ? null : $"! The app monitors no beacon region \"{words[1].Trim()}\".";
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
