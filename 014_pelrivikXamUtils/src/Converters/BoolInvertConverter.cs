using System;
using System.Globalization;
using Xamarin.Forms;

namespace pelrivik.XamUtils.Converters
{
    /// <summary>
    /// True gives false and false gives true.
    /// </summary>
    public class BoolInvertConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(value is bool flag && flag);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(value is bool flag && flag);
        }
    }
}
