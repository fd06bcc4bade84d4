// Stand-in for Android.App.Activity: one screen of the app. Android drives its life cycle (create,
// resume, pause, new intents); here Launch and StartActivity do, on the thread they are called on.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.Content;
using Android.OS;

namespace Android.App
{
    public class Activity : Android.Content.Context
    {
        private static readonly List<Activity> Running = new List<Activity>();

        public bool IsFinishing { get; private set; }
        public bool IsResumed { get; private set; }
        /// <summary>The intent that started the activity (the latest one after SetIntent).</summary>
        public Intent Intent { get; set; }
        /// <summary>The orientation the activity asks the screen for (its manifest's, until set).</summary>
        public Android.Content.PM.ScreenOrientation RequestedOrientation { get; set; }

        /// <summary>Creates the activity and brings it to the front, as Android does for an intent.</summary>
        public static Activity Launch(Type activityType, Bundle savedInstanceState = null) => Launch(new Intent(null, activityType), savedInstanceState);

        public static Activity Launch(Intent intent, Bundle savedInstanceState = null)
        {
            Android.Content.PM.PackageManager.App = Android.Content.PM.PackageManager.App ?? intent.Component.Assembly;
            var activity = (Activity)Activator.CreateInstance(intent.Component);
            activity.Intent = intent;
            activity.RequestedOrientation = intent.Component.GetCustomAttributes(typeof(ActivityAttribute), false).Cast<ActivityAttribute>().FirstOrDefault()?.ScreenOrientation ?? Android.Content.PM.ScreenOrientation.Unspecified;
            lock (Running)
                Running.Add(activity);
            activity.OnCreate(savedInstanceState);
            if (!activity.IsFinishing)
                activity.PerformResume();
            return activity;
        }

        /// <summary>Hands an intent to a running activity of its type when the flags ask for that (single top), else launches a new one. An intent naming no class of the app goes to another app (the viewer, the share sheet): printed as it would get it.</summary>
        internal static void Deliver(Intent intent)
        {
            if (intent.Component == null)
            {
                Console.WriteLine($"[other app] {intent}");
                return;
            }
            Activity running;
            lock (Running)
                running = Running.LastOrDefault(a => a.GetType() == intent.Component && !a.IsFinishing);
            if (running != null && (intent.Flags & (ActivityFlags.SingleTop | ActivityFlags.ClearTop)) != 0)
            {
                running.OnNewIntent(intent);
                running.PerformResume();
            }
            else
                Launch(intent);
        }

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnResume() { }
        protected virtual void OnPause() { }
        protected virtual void OnNewIntent(Intent intent) { }

        public void PerformResume()
        {
            if (!IsResumed)
            {
                IsResumed = true;
                OnResume();
            }
        }

        public void PerformPause()
        {
            if (IsResumed)
            {
                IsResumed = false;
                OnPause();
            }
        }

        public virtual void Finish()
        {
            IsFinishing = true;
            PerformPause();
            lock (Running)
                Running.Remove(this);
        }

        /// <summary>The app's process ends (Android.OS.Process.KillProcess): its activities go without their life cycle, as do the receivers it registered.</summary>
        internal static void EndProcess()
        {
            lock (Running)
                Running.Clear();
            Context.UnregisterAll();
        }

        /// <summary>Finishes this activity and the app's others below it.</summary>
        public void FinishAffinity()
        {
            List<Activity> all;
            lock (Running)
                all = Running.ToList();
            foreach (var activity in all.AsEnumerable().Reverse())
                activity.Finish();
        }

        /// <summary>Starts the activity once the caller is done, as Android does: posted to this thread's queue when it has one.</summary>
        public void StartActivity(Type activityType) => StartActivity(new Intent(this, activityType));

        public override void StartActivity(Intent intent)
        {
            if (SynchronizationContext.Current is SynchronizationContext queue)
                queue.Post(_ => Deliver(intent), null);
            else
                Deliver(intent);
        }
    }
}
