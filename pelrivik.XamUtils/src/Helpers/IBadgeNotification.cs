namespace pelrivik.XamUtils.Helpers
{
    /// <summary>
    /// The unread count on the app's launcher icon; each platform shows it its own way.
    /// </summary>
    public interface IBadgeNotification
    {
        void SetBadge(int count);
    }
}
