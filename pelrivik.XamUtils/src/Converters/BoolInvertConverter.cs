using System;
using System.Globalization;
using Xamarin.Forms;

namespace pelrivik.XamUtils.Converters
{
    /// <summary>
    /// True becomes false and false true.
    /// </summary>
    public class BoolInvertConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Anything but a boolean true, including null or a non-bool, gives true. ConvertBack
            // does the same, so the conversion undoes itself.
            return !(value is bool flag && flag);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(value is bool flag && flag);
        }
    }
}
