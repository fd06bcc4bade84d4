using System;
using System.Globalization;
using pelrivik.XamUtils.Helpers;
using Xamarin.Forms;

namespace pelrivik.XamUtils.Converters
{
    /// <summary>
    /// A date as how long ago it was ("5 minutes ago"); no date gives no text.
    /// </summary>
    public class ToFriendlyDateFormatConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is DateTime date ? FormatHelper.TimeAgo(date) : string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
