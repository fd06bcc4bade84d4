using System;
using System.Globalization;
using Xamarin.Forms;

namespace pelrivik.XamUtils.Converters
{
    /// <summary>
    /// True shows the text bold.
    /// </summary>
    public class FontConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only a boolean true gives Bold; null or any other value gives None.
            return value is bool bold && bold ? FontAttributes.Bold : FontAttributes.None;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any attributes containing Bold convert back to true; for example, Bold | Italic
            // gives true.
            return value is FontAttributes attributes && attributes.HasFlag(FontAttributes.Bold);
        }
    }
}
