// Stand-in for Android.Content.Context: what an activity or service is to the Android API. It
// starts activities (the main thread's queue takes them when there is one) and services, and
// hands broadcasts to the receivers the app declares or registers while it runs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Android.Content
{
    public class Context
    {
        private static readonly List<(BroadcastReceiver Receiver, IntentFilter Filter)> Registered = new List<(BroadcastReceiver, IntentFilter)>();

        public string PackageName => Android.Content.PM.PackageManager.App?.GetName().Name.ToLowerInvariant();

        public Android.Content.PM.PackageManager PackageManager { get; } = new Android.Content.PM.PackageManager();

        public virtual void StartActivity(Intent intent)
        {
            if (SynchronizationContext.Current is SynchronizationContext queue)
                queue.Post(_ => Android.App.Activity.Deliver(intent), null);
            else
                Android.App.Activity.Deliver(intent);
        }

        /// <summary>Hands the broadcast to each receiver registered for its action, then to each the app declares for it (in its manifest: the receivers' IntentFilter attributes).</summary>
        public virtual void SendBroadcast(Intent intent)
        {
            List<BroadcastReceiver> registered;
            lock (Registered)
                registered = Registered.Where(r => r.Filter.HasAction(intent.Action)).Select(r => r.Receiver).ToList();
            foreach (var receiver in registered)
                receiver.OnReceive(this, intent);
            var app = Android.Content.PM.PackageManager.App;
            if (app == null)
                return;
            foreach (var type in app.GetTypes().Where(t => typeof(BroadcastReceiver).IsAssignableFrom(t) && !t.IsAbstract))
                if (type.GetCustomAttributes(typeof(Android.App.IntentFilterAttribute), false).Cast<Android.App.IntentFilterAttribute>().Any(f => f.Actions.Contains(intent.Action)))
                    ((BroadcastReceiver)Activator.CreateInstance(type)).OnReceive(this, intent);
        }

        /// <summary>The receiver gets the broadcasts the filter names until it is unregistered (registered again, it keeps the latest filter).</summary>
        public virtual Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter)
        {
            lock (Registered)
            {
                Registered.RemoveAll(r => r.Receiver == receiver);
                Registered.Add((receiver, filter));
            }
            return null;
        }

        public virtual void UnregisterReceiver(BroadcastReceiver receiver)
        {
            lock (Registered)
                Registered.RemoveAll(r => r.Receiver == receiver);
        }

        internal static void UnregisterAll()
        {
            lock (Registered)
                Registered.Clear();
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

    /// <summary>Stand-in for Android.Content.IntentFilter: the actions a registered receiver gets.</summary>
    public class IntentFilter
    {
        private readonly List<string> _actions = new List<string>();

        public IntentFilter(string action) => _actions.Add(action);

        public bool HasAction(string action) => _actions.Contains(action);
    }
}
