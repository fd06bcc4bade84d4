using pelrivik.XamUtils.Settings;
using Xamarin.Forms.Maps;

namespace pelrivik.Statics
{
    /// <summary>
    /// App-wide state the pages share while the app runs.
    /// </summary>
    public static class AppConfig
    {
        /// <summary>
        /// True while a page is being opened, so a second tap does not open another.
        /// </summary>
        public static bool IsNavitionProcess { get; set; }

        /// <summary>
        /// Where a map centres when the user's location is not known.
        /// </summary>
        public static Position CenterMaPosition { get; set; } = new Position(-30.559482, 22.937505999999985);

        /// <summary>
        /// The user's last known location: the one setting the distances and maps read.
        /// </summary>
        public static Position UserLocation
        {
            get { return SheshaAppSettings.UserLocation; }
            set { SheshaAppSettings.UserLocation = value; }
        }

        /// <summary>
        /// The address of the user's last known location, as the geocoder names it.
        /// </summary>
        public static string UserLocationName { get; set; }
    }
}
