using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace pelrivik.XamUtils.Behaviors
{
    /// <summary>
    /// The checks forms run on what a user typed.
    /// </summary>
    public static class EntryValidatorBehavior
    {
        public static bool IsValidEmail(string text)
        {
            return !string.IsNullOrWhiteSpace(text) && Regex.IsMatch(text, @"^[^@\s]+@[^@\s]+\.[^@\s]+$");
        }

        /// <summary>
        /// Letters, with spaces, hyphens or apostrophes between them.
        /// </summary>
        public static bool IsValidName(string text)
        {
            return !string.IsNullOrWhiteSpace(text) && Regex.IsMatch(text.Trim(), @"^\p{L}+([\s'\-]\p{L}+)*$");
        }

        /// <summary>
        /// Any text that is not blank.
        /// </summary>
        public static bool IsValidText(string text)
        {
            return !string.IsNullOrWhiteSpace(text);
        }

        /// <summary>
        /// A South African identity number: 13 digits, starting with a valid date of birth
        /// (YYMMDD) and ending with a Luhn check digit.
        /// </summary>
        public static bool IsValidIdNumber(string text)
        {
            if (text == null || !Regex.IsMatch(text, @"^\d{13}$"))
                return false;
            if (!DateTime.TryParseExact(text.Substring(0, 6), "yyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out _))
                return false;
            var sum = text.Reverse().Select((c, i) =>
            {
                var digit = c - '0';
                if (i % 2 == 1)
                    digit = digit * 2 > 9 ? digit * 2 - 9 : digit * 2;
                return digit;
            }).Sum();
            return sum % 10 == 0;
        }
    }
}
