using System;
using System.Globalization;
using Xamarin.Forms;

namespace pelrivik.XamUtils.Converters
{
    /// <summary>
    /// True while it is day now, from 06:00 to 18:00 inclusive (the weather page's IsDay), whatever
    /// the bound value: a list item's template has no page to ask.
    /// </summary>
    public class DayTimeToBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var now = DateTime.Now.TimeOfDay;
            return now >= new TimeSpan(6, 0, 0) && now <= new TimeSpan(18, 0, 0);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
