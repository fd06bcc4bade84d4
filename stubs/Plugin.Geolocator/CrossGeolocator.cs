// Stand-in for Xam.Plugin.Geolocator's CrossGeolocator: the phone's location service. The phone
// has a fix only once one is given to it (Fix); until then location is off, as on a phone with
// location services disabled.
using System;
using System.Threading.Tasks;
using Plugin.Geolocator.Abstractions;

namespace Plugin.Geolocator
{
    public static class CrossGeolocator
    {
        public static IGeolocator Current { get; } = new PhoneGeolocator();

        private sealed class PhoneGeolocator : IGeolocator
        {
            public bool IsGeolocationEnabled => Fix != null;
            public bool IsGeolocationAvailable => true;
            public double DesiredAccuracy { get; set; } = 100;
            public bool AllowsBackgroundUpdates { get; set; }
            public bool PausesLocationUpdatesAutomatically { get; set; }
            public Position Fix { get; set; }

            public Task<Position> GetPositionAsync(int timeoutMilliseconds)
            {
                if (Fix == null)
                    throw new InvalidOperationException("Location services are off.");
                return Task.FromResult(new Position { Latitude = Fix.Latitude, Longitude = Fix.Longitude });
            }
        }
    }
}

namespace Plugin.Geolocator.Abstractions
{
    public interface IGeolocator
    {
        bool IsGeolocationEnabled { get; }
        bool IsGeolocationAvailable { get; }
        double DesiredAccuracy { get; set; }
        bool AllowsBackgroundUpdates { get; set; }
        bool PausesLocationUpdatesAutomatically { get; set; }
        /// <summary>The phone's current position, as its GPS would report it (null: no fix).</summary>
        Position Fix { get; set; }
        Task<Position> GetPositionAsync(int timeoutMilliseconds);
    }
}
