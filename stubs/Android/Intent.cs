// Stand-in for Android.Content.Intent: a request to start an activity or service (the class it
// names), with its flags and extras, or a broadcast's action.
using System;
using Android.OS;

namespace Android.Content
{
    public class Intent
    {
        public const string ActionBootCompleted = "android.intent.action.BOOT_COMPLETED";

        public Intent(string action) => Action = action;

        public Intent(Context packageContext, Type type) => Component = type;

        public string Action { get; set; }
        /// <summary>The activity or service class the intent starts.</summary>
        public Type Component { get; }
        public ActivityFlags Flags { get; private set; }
        public Bundle Extras { get; private set; }

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }

        public Intent PutExtras(Bundle extras)
        {
            Extras = Extras ?? new Bundle();
            foreach (var key in extras.KeySet())
                Extras.Put(key, extras.Get(key));
            return this;
        }

        public Intent PutExtra(string name, string value)
        {
            (Extras = Extras ?? new Bundle()).PutString(name, value);
            return this;
        }

        public string GetStringExtra(string name) => Extras?.GetString(name);
    }

    [Flags]
    public enum ActivityFlags
    {
        SingleTop = 0x20000000,
        NewTask = 0x10000000,
        ClearTop = 0x4000000,
    }

    /// <summary>Stand-in for Android.Content.BroadcastReceiver: gets the broadcasts its filters name.</summary>
    public abstract class BroadcastReceiver : Context
    {
        public abstract void OnReceive(Context context, Intent intent);
    }
}
