// Stand-in for Android's notifications (Android.App.Notification, PendingIntent and the status
// bar's shade): a posted notification stays in Shade until it is opened, which sends its intent.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;

namespace Android.App
{
    public class Notification
    {
        public string Title { get; internal set; }
        public string Text { get; internal set; }
        /// <summary>The lines of the expanded view (the inbox style's lines, the big text, the summary).</summary>
        public List<string> Lines { get; } = new List<string>();
        public int SmallIcon { get; internal set; }
        public bool AutoCancel { get; internal set; }
        public PendingIntent ContentIntent { get; internal set; }
        public NotificationDefaults Defaults { get; set; }
    }

    [Flags]
    public enum NotificationDefaults { Sound = 1, Vibrate = 2, Lights = 4, All = -1 }

    public class PendingIntent
    {
        private readonly Context _context;

        private PendingIntent(Context context, Intent intent, PendingIntentFlags flags) => (_context, Intent, Flags) = (context, intent, flags);

        public Intent Intent { get; }
        public PendingIntentFlags Flags { get; }

        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent(context, intent, flags);

        public void Send() => (_context ?? new Context()).StartActivity(Intent);
    }

    [Flags]
    public enum PendingIntentFlags { OneShot = 0x40000000, UpdateCurrent = 0x8000000 }

    /// <summary>The notifications on show, by id; a new one under the same id replaces the old.</summary>
    public static class Shade
    {
        private static readonly Dictionary<int, Notification> Posted = new Dictionary<int, Notification>();

        public static event Action Changed;

        public static IReadOnlyList<Notification> Notifications
        {
            get { lock (Posted) return Posted.Values.ToList(); }
        }

        internal static void Notify(int id, Notification notification)
        {
            lock (Posted)
                Posted[id] = notification;
            Console.WriteLine($"[notification {id}] {notification.Title}: {notification.Text}");
            Changed?.Invoke();
        }

        /// <summary>The user taps the notification: it goes when it cancels itself, and its intent is sent.</summary>
        public static void Open(Notification notification)
        {
            lock (Posted)
                if (notification.AutoCancel)
                    foreach (var id in Posted.Where(p => p.Value == notification).Select(p => p.Key).ToList())
                        Posted.Remove(id);
            notification.ContentIntent?.Send();
        }

        public static void Clear()
        {
            lock (Posted)
                Posted.Clear();
        }
    }
}
