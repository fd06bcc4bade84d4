using System;
using System.Globalization;
using Xamarin.Forms;

namespace pelrivik.Events.Converters
{
    public class RsvpButtonVisibilityConverter : IValueConverter
    {
        /// <summary>
        /// The value must be a non-null boxed int or enum; only the value 4 shows the RSVP button,
        /// and every other value hides it.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            int enumValue = (int)value;
            if (enumValue == 4)
                return true;
            else
                return false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
