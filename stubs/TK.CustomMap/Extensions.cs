// Stand-in for TK.CustomMap's position extensions: the great-circle distance between two
// positions on a sphere of the Earth's mean radius.
using System;
using Xamarin.Forms.Maps;

namespace TK.CustomMap
{
    public static class Extensions
    {
        /// <summary>Kilometres, or miles when asked.</summary>
        public static double DistanceTo(this Position self, Position other, bool inMiles = false)
        {
            double Radians(double degrees) => degrees * Math.PI / 180;
            var dLat = Radians(other.Latitude - self.Latitude);
            var dLon = Radians(other.Longitude - self.Longitude);
            var a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2)
                    + Math.Cos(Radians(self.Latitude)) * Math.Cos(Radians(other.Latitude)) * Math.Sin(dLon / 2) * Math.Sin(dLon / 2);
            var km = 6371.0 * 2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a));
            return inMiles ? Distance.FromKilometers(km).Miles : km;
        }
    }
}
