using pelrivik.SmartService.MobileDTOs;
using pelrivik.XamUtils.Settings;
using TK.CustomMap;
using Xamarin.Forms.Maps;

namespace pelrivik.Facilities.Extensions
{
    public static class ExtensionMethods
    {
        /// <summary>
        /// Distance from the stored user location to the station; zero when either coordinate is
        /// missing, so zero does not always mean "here".
        /// </summary>
        public static double Distance(this Station facility)
        {
            if (facility.Latitude.HasValue && facility.Longitude.HasValue)
                return new Position(facility.Latitude.Value, facility.Longitude.Value).DistanceTo(SheshaAppSettings.UserLocation, false);
            else
                return 0;
        }
    }
}
