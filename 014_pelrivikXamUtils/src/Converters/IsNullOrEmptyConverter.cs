using System;
using System.Collections;
using System.Globalization;
using Xamarin.Forms;

namespace pelrivik.XamUtils.Converters
{
    /// <summary>
    /// True when there is nothing: null, an empty text or an empty list.
    /// </summary>
    public class IsNullOrEmptyConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is string text)
                return string.IsNullOrEmpty(text);
            if (value is IEnumerable items)
                return !items.GetEnumerator().MoveNext();
            return value == null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
