// Stand-in for Android.Content.Intent: a request to start an activity or service (the class it
// names), with its flags and extras, or an action (a broadcast's, or one another app does on
// the data it names).
using System;
using System.Linq;
using Android.OS;

namespace Android.Content
{
    public class Intent
    {
        public const string ActionBootCompleted = "android.intent.action.BOOT_COMPLETED";
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionSend = "android.intent.action.SEND";
        public const string ExtraStream = "android.intent.extra.STREAM";
        public const string ExtraSubject = "android.intent.extra.SUBJECT";
        public const string ExtraText = "android.intent.extra.TEXT";

        public Intent(string action) => Action = action;

        public Intent(string action, Android.Net.Uri uri) => (Action, Data) = (action, uri);

        /// <summary>
        /// packageContext is ignored here. Android's Intent takes the package of the component it
        /// names from it.
        /// </summary>
        public Intent(Context packageContext, Type type) => Component = type;

        public string Action { get; set; }
        /// <summary>The activity or service class the intent starts.</summary>
        public Type Component { get; }
        public ActivityFlags Flags { get; private set; }
        public Bundle Extras { get; private set; }
        public Android.Net.Uri Data { get; private set; }
        public string Type { get; private set; }

        public Intent SetType(string type)
        {
            Type = type;
            return this;
        }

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

        public Intent PutExtra(string name, string[] value)
        {
            (Extras = Extras ?? new Bundle()).Put(name, value);
            return this;
        }

        public Intent PutExtra(string name, Android.Net.Uri value)
        {
            (Extras = Extras ?? new Bundle()).Put(name, value);
            return this;
        }

        public string GetStringExtra(string name) => Extras?.GetString(name);

        public override string ToString() => string.Join(" ", new object[] { Action, Data, Type }.Where(p => p != null))
            + (Extras == null ? "" : string.Concat(Extras.KeySet().Select(k => $" {k}={Extras.Get(k)}")));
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
