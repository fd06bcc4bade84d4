using pelrivik.XamUtils.Helpers;

namespace pelrivik.EmployeeApp.Droid.Helpers
{
    public static class DroidSettings
    {
        /// <summary>A notification id not handed out before on this phone.</summary>
        public static int GetUniqueNotificationId()
        {
            var id = LocalSettingsHelper.Get("NotificationId", 0) + 1;
            LocalSettingsHelper.Set("NotificationId", id);
            return id;
        }
    }
}
