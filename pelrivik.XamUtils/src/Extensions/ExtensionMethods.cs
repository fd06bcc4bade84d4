using System;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Net;
using System.Reactive.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using pelrivik.XamUtils.Helpers;
using pelrivik.XamUtils.Settings;

namespace pelrivik.XamUtils.Extensions
{
    public static class ExtensionMethods
    {
        /// <summary>
        /// The text without its tags, entities decoded.
        /// </summary>
        public static string StripHtml(this string input)
        {
            if (string.IsNullOrEmpty(input))
                return input;
            return WebUtility.HtmlDecode(Regex.Replace(input, "<[^>]*>", string.Empty));
        }

        /// <summary>
        /// True when the text holds at least one HTML tag.
        /// </summary>
        public static bool IsHtml(this string input)
        {
            return !string.IsNullOrEmpty(input) && Regex.IsMatch(input, @"<\s*/?\s*[a-zA-Z][^>]*>");
        }

        public static string TimeAgo(this DateTime date)
        {
            return FormatHelper.TimeAgo(date);
        }

        /// <summary>
        /// The Guid the text holds, or Guid.Empty.
        /// </summary>
        public static Guid ToGuid(this string input)
        {
            return Guid.TryParse(input, out var guid) ? guid : Guid.Empty;
        }

        /// <summary>
        /// Address of a stored image on the backend, with the access token; size asks for a
        /// scaled copy.
        /// </summary>
        public static string ToImageUrl(this long fileId, int size = 0)
        {
            var url = $"{SheshaAppSettings.BackendUrl}/api/fileApi/get/{fileId}?access_token={SheshaAppSettings.Token}";
            return size > 0 ? $"{url}&size={size}" : url;
        }

        /// <summary>
        /// "DateOfOffence" becomes "Date Of Offence".
        /// </summary>
        public static string ToFriendlyName(this string input)
        {
            if (string.IsNullOrEmpty(input))
                return input;
            return Regex.Replace(input, "(?<=[a-z0-9])(?=[A-Z])|(?<=[A-Z])(?=[A-Z][a-z])", " ");
        }

        public static string RemoveAllNonAlphaNumericCharacters(this string input)
        {
            return input == null ? null : new string(input.Where(char.IsLetterOrDigit).ToArray());
        }

        /// <summary>
        /// The property's new value each time the source reports it changed.
        /// </summary>
        public static IObservable<TProp> ToObservable<TSrc, TProp>(this TSrc source, Expression<Func<TSrc, TProp>> property) where TSrc : INotifyPropertyChanged
        {
            var name = ((MemberExpression)property.Body).Member.Name;
            var read = property.Compile();
            return Observable.FromEventPattern<PropertyChangedEventHandler, PropertyChangedEventArgs>(h => source.PropertyChanged += h, h => source.PropertyChanged -= h)
                .Where(e => e.EventArgs.PropertyName == name)
                .Select(_ => read(source));
        }
    }
}
