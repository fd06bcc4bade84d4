using System;
using System.Globalization;
using Xamarin.Forms;
namespace WeatherModule.Converters
{
	public class WeatherIconConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// A null value falls back to icon 34.
			if (value == null)
				return "weatherIcon34.png";
			// A non-null value must be a boxed int, or the cast throws.
			var icon = (int)value;
			return $"weatherIcon{icon}.png";
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
