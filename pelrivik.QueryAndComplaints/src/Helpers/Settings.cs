using pelrivik.SmartService.MobileDTOs;
using pelrivik.XamUtils.Helpers;

namespace pelrivik.QueryAndComplaints.Helpers
{
    /// <summary>
    /// The reporter's profile as kept in the device's settings; an empty profile until one is
    /// stored.
    /// </summary>
    public static class Settings
    {
        public static UserProfile UserProfile => LocalSettingsHelper.Get<UserProfile>("UserProfile") ?? new UserProfile();
    }
}
