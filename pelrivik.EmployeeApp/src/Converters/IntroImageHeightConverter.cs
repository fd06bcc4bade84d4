using System;
using System.Globalization;
using Xamarin.Forms;

namespace pelrivik.EmployeeApp.Converters
{
    /// <summary>
    /// The height of an intro slide's image: smaller when the slide has a description to make room for.
    /// </summary>
    public class IntroImageHeightConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return string.IsNullOrWhiteSpace(value as string) ? 300d : 150d;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
