using System;
using System.Globalization;
using Xamarin.Forms;

namespace pelrivik.Libraries.Converters
{
    /// <summary>
    /// The image shown for a post of a library (from its id) while it has none of its own.
    /// </summary>
    public class LibraryPlaceholderConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return "placeholder.jpg";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
