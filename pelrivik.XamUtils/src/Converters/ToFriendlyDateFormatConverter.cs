using System;
using System.Globalization;
using pelrivik.XamUtils.Helpers;
using Xamarin.Forms;

namespace pelrivik.XamUtils.Converters
{
    /// <summary>
    /// A date as how long ago it was ("5 minutes ago"); anything else as it is.
    /// </summary>
    public class ToFriendlyDateFormatConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is DateTime date)
                return FormatHelper.TimeAgo(date);
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
