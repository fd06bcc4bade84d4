using System;
using System.Globalization;
using Xamarin.Forms;

namespace pelrivik.Contacts.Converters
{
    /// <summary>
    /// Gives the bundled default profile image when the photo value is null, empty or whitespace
    /// only.
    /// </summary>
    class PlaceholderIfNoImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null) return "user_profile_padded.png";
            else if (value.ToString().Trim().Length == 0) return "user_profile_padded.png";
            else return value.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
