using System;
using System.Globalization;
using Xamarin.Forms;

namespace pelrivik.Facilities.Converters
{
    /// <summary>
    /// A facility's distance in km as text: metres below one kilometre ("850 m"), else kilometres
    /// to one decimal ("2.3 km"). Zero means the facility has no position, so nothing is shown.
    /// </summary>
    public class FacilityDistanceConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var km = value is double distance ? distance : 0;
            if (km <= 0)
                return string.Empty;
            return km < 1 ? $"{Math.Round(km * 1000)} m" : $"{km.ToString("0.0", CultureInfo.InvariantCulture)} km";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
