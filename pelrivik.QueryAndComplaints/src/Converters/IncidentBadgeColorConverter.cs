using System;
using System.Globalization;
using pelrivik.SmartService.MobileDTOs;
using Xamarin.Forms;

namespace pelrivik.QueryAndComplaints.Converters
{
    /// <summary>
    /// An incident's status number (IncidentStatuses) as the colour of its badge and map pin.
    /// </summary>
    public class IncidentBadgeColorConverter : IValueConverter
    {
        public static Color GetIncidentStatusColor(int? status)
        {
            // A null status, a number outside the four listed, and both cancelled statuses all
            // fall to gray.
            switch ((IncidentStatuses?)status)
            {
                case IncidentStatuses.Open: return Color.Red;
                case IncidentStatuses.Acknowledged: return Color.Orange;
                case IncidentStatuses.InProgress: return Color.Blue;
                case IncidentStatuses.Closed: return Color.Green;
                default: return Color.Gray;
            }
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A value that is not a boxed int becomes null here and so shows gray.
            return GetIncidentStatusColor(value as int?);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // One-way only: a colour never maps back to a status.
            throw new NotSupportedException();
        }
    }
}
