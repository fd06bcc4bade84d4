// Stand-in for Android.Content.Context: what an activity or service is to the Android API. It
// starts activities (the main thread's queue takes them when there is one) and services.
using System;
using System.Linq;
using System.Threading;

namespace Android.Content
{
    public class Context
    {
        public string PackageName => Android.Content.PM.PackageManager.App?.GetName().Name.ToLowerInvariant();

        public Android.Content.PM.PackageManager PackageManager { get; } = new Android.Content.PM.PackageManager();

        public virtual void StartActivity(Intent intent)
        {
            if (SynchronizationContext.Current is SynchronizationContext queue)
                queue.Post(_ => Android.App.Activity.Deliver(intent), null);
            else
                Android.App.Activity.Deliver(intent);
        }

        /// <summary>Hands the broadcast to each receiver the app declares for its action (in its manifest: the receivers' IntentFilter attributes).</summary>
        public virtual void SendBroadcast(Intent intent)
        {
            var app = Android.Content.PM.PackageManager.App;
            if (app == null)
                return;
            foreach (var type in app.GetTypes().Where(t => typeof(BroadcastReceiver).IsAssignableFrom(t) && !t.IsAbstract))
                if (type.GetCustomAttributes(typeof(Android.App.IntentFilterAttribute), false).Cast<Android.App.IntentFilterAttribute>().Any(f => f.Actions.Contains(intent.Action)))
                    ((BroadcastReceiver)Activator.CreateInstance(type)).OnReceive(this, intent);
        }

        /// <summary>Creates the service the intent names and hands it the intent, as Android does.</summary>
        public virtual ComponentName StartService(Intent intent)
        {
            var service = (Android.App.Service)Activator.CreateInstance(intent.Component);
            service.OnCreate();
            service.OnStartCommand(intent, 0, 1);
            return new ComponentName(intent.Component);
        }
    }

    /// <summary>Stand-in for Android.Content.ComponentName: the class an intent was handed to.</summary>
    public class ComponentName
    {
        public ComponentName(Type type) => ClassName = type.FullName;
        public string ClassName { get; }
    }
}
