using System;
using System.Globalization;
using Xamarin.Forms;

namespace pelrivik.EmployeeApp.Converters
{
    /// <summary>
    /// The rows an intro slide's image spans: also the description's row when the slide has none.
    /// </summary>
    public class IntroImageRowsSpanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return string.IsNullOrWhiteSpace(value as string) ? 2 : 1;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
