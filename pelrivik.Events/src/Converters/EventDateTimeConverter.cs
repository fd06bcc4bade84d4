using System;
using System.Globalization;
using Xamarin.Forms;

namespace pelrivik.Events.Converters
{
    public class EventDateTimeConverter : IValueConverter
    {
        /// <summary>
        /// A null value gives a placeholder text; any other value must be a DateTime or the cast
        /// throws. The format "yyy" prints at least three year digits, e.g. "Mon - 05 Mar 2018".
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            return "No date provided";
            else
            return ((DateTime)value).ToString("ddd - dd MMM yyy");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
