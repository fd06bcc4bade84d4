// Stand-in for ShortcutBadger (ME.Leolin.Shortcutbadger): puts a count on the app's launcher icon;
// here the launcher keeps it in Count and the change is printed.
using System;
using Android.Content;

namespace ME.Leolin.Shortcutbadger
{
    public static class ShortcutBadger
    {
        /// <summary>The count on the launcher icon (0: none).</summary>
        public static int Count { get; private set; }

        public static bool ApplyCount(Context context, int badgeCount)
        {
            Count = badgeCount;
            Console.WriteLine($"[badge] {badgeCount}");
            return true;
        }

        public static bool RemoveCount(Context context) => ApplyCount(context, 0);
    }
}
