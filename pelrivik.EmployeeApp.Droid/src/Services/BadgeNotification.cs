using ME.Leolin.Shortcutbadger;
using pelrivik.XamUtils.Helpers;

namespace pelrivik.EmployeeApp.Droid.Services
{
    /// <summary>The unread count on the launcher icon, through ShortcutBadger.</summary>
    public class BadgeNotification : IBadgeNotification
    {
        public void SetBadge(int count)
        {
            // Zero or a negative count removes the badge instead of showing a number.
            if (count > 0)
                ShortcutBadger.ApplyCount(Xamarin.Forms.Forms.Context, count);
            else
                ShortcutBadger.RemoveCount(Xamarin.Forms.Forms.Context);
        }
    }
}
