// Stand-in for Android.App.Activity: one screen of the app. Android drives its life cycle (create,
// resume, pause); here Launch and StartActivity do, on the thread they are called on.
using System;
using System.Threading;
using Android.OS;

namespace Android.App
{
    public class Activity : Android.Content.Context
    {
        public bool IsFinishing { get; private set; }
        public bool IsResumed { get; private set; }

        /// <summary>Creates the activity and brings it to the front, as Android does for an intent.</summary>
        public static Activity Launch(Type activityType, Bundle savedInstanceState = null)
        {
            var activity = (Activity)Activator.CreateInstance(activityType);
            activity.OnCreate(savedInstanceState);
            if (!activity.IsFinishing)
                activity.PerformResume();
            return activity;
        }

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnResume() { }
        protected virtual void OnPause() { }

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
        }

        /// <summary>Starts the activity once the caller is done, as Android does: posted to this thread's queue when it has one.</summary>
        public void StartActivity(Type activityType)
        {
            if (SynchronizationContext.Current is SynchronizationContext queue)
                queue.Post(_ => Launch(activityType), null);
            else
                Launch(activityType);
        }
    }
}
