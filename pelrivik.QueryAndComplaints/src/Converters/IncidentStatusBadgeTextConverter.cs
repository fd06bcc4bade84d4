using System;
using System.Globalization;
using pelrivik.SmartService.MobileDTOs;
using Xamarin.Forms;

namespace pelrivik.QueryAndComplaints.Converters
{
    /// <summary>
    /// An incident's status number (IncidentStatuses) as the text of its badge.
    /// </summary>
    public class IncidentStatusBadgeTextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A value that is not a boxed int, or an unlisted status, gives an empty string, so
            // the badge shows no text.
            switch ((IncidentStatuses?)(value as int?))
            {
                case IncidentStatuses.Open: return "Open";
                case IncidentStatuses.Acknowledged: return "Acknowledged";
                case IncidentStatuses.InProgress: return "In progress";
                case IncidentStatuses.Closed: return "Closed";
                // Both cancel reasons share the one label.
                case IncidentStatuses.CancelledInvalid:
                case IncidentStatuses.CancelledDuplicate: return "Cancelled";
                default: return string.Empty;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // One-way only: badge text never maps back to a status.
            throw new NotSupportedException();
        }
    }
}
