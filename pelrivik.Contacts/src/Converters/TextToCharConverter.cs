using System;
using System.Globalization;
using Xamarin.Forms;

namespace pelrivik.Contacts.Converters
{
    public class TextToCharConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Returns the first character, e.g. "Sales" gives 'S'; a null or empty string throws.
            string e = (string)value;
            return e[0];
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
