using System;

namespace pelrivik.XamUtils.Helpers
{
    public static class FormatHelper
    {
        /// <summary>
        /// How long ago a moment was, in the largest whole unit: "just now", "5 minutes ago",
        /// "1 day ago". A moment in the future gives its date.
        /// </summary>
        public static string TimeAgo(DateTime date)
        {
            var span = DateTime.Now - (date.Kind == DateTimeKind.Utc ? date.ToLocalTime() : date);
            if (span.TotalSeconds < 0)
                return date.ToString("d MMM yyyy");
            if (span.TotalMinutes < 1)
                return "just now";
            if (span.TotalHours < 1)
                return Ago((int)span.TotalMinutes, "minute");
            if (span.TotalDays < 1)
                return Ago((int)span.TotalHours, "hour");
            if (span.TotalDays < 30)
                return Ago((int)span.TotalDays, "day");
            if (span.TotalDays < 365)
                return Ago((int)(span.TotalDays / 30), "month");
            return Ago((int)(span.TotalDays / 365), "year");
        }

        private static string Ago(int count, string unit)
        {
            return $"{count} {unit}{(count == 1 ? "" : "s")} ago";
        }
    }
}
