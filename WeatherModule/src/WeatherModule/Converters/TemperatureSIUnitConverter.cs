using System;
using System.Globalization;
using Xamarin.Forms;
namespace WeatherModule.Converters
{
	public class TemperatureSIUnitConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			var newVal = value;
			// Appends the degree sign and C to the value's text, for example 21 becomes "21°C"; a
			// null value gives "°C".
			newVal = newVal + '\u00B0'.ToString() + "C";

			return newVal;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
