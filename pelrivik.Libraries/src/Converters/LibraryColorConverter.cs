using System;
using System.Globalization;
using pelrivik.Statics;
using Xamarin.Forms;

namespace pelrivik.Libraries.Converters
{
    /// <summary>
    /// The colour of a library's posts (from its id): the app's primary colour for every library.
    /// </summary>
    public class LibraryColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Palette.PrimaryColor;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
