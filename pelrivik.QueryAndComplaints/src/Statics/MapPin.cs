using pelrivik.QueryAndComplaints.Converters;
using pelrivik.SmartService.MobileDTOs;
using pelrivik.XamUtils.Extensions;
using pelrivik.XamUtils.Helpers;
using pelrivik.XamUtils.Models;
using Xamarin.Forms.Maps;
using System;

namespace pelrivik.QueryAndComplaints.Statics
{
    /// <summary>
    /// Builds map pins: Type 2 marks incident pins and Type 1 facility pins.
    /// </summary>
    public static class MapPin
    {
        /// <summary>
        /// Latitude and Longitude are read through .Value, so an incident without coordinates
        /// throws here and the exception is rethrown to the caller.
        /// </summary>
        public static CalloutPin GetIncidentCalloutPin(Incident incident)
        {

            try
            {
                IncidentStatusBadgeTextConverter incidentStatusBadgeTextConverter = new IncidentStatusBadgeTextConverter();
                // ActionDate shows time since closing for a closed incident that has a DateClosed,
                // and time since reporting otherwise.
                CalloutPin pin = new CalloutPin
                {
                    Position = new Position(incident.Latitude.Value, incident.Longitude.Value),
                    Title = incident.Title,
                    DefaultPinColor = IncidentBadgeColorConverter.GetIncidentStatusColor(incident.IncidentStatus),
                    ShowCallout = true,
                    Subtitle = incident.Description,
                    ItemId = incident.Id,
                    Status = (string)incidentStatusBadgeTextConverter.Convert(incident.IncidentStatus, null, null, null),
                    ActionDate = incident.IsClosed() && incident.DateClosed.HasValue ? FormatHelper.TimeAgo(incident.DateClosed.Value) : FormatHelper.TimeAgo(incident.ReportedDate),
                    CalloutImage = incident.ImageId.ToImageUrl(),
                    Type = 2,
                    HasMarkerImage = !string.IsNullOrWhiteSpace(incident.MarkerUrl),
                    Image = incident.MarkerUrl
                };
                return pin;
            }
            catch (Exception e)
            {
                throw e;
            }

        }

        /// <summary>
        /// A facility with no PictureUrl gets a generic place icon as its image.
        /// </summary>
        public static CalloutPin FacilityCalloutPin(Station facility)
        {
            CalloutPin pin = new CalloutPin
            {
                Position = new Position(facility.Latitude.Value, facility.Longitude.Value),
                Title = facility.Name,
                ActionDate = facility.OpeningTimes,
                Subtitle = facility.ContactNumber,
                ItemId = facility.Id,
                Type = 1,
                ShowCallout = true,
                Image = !string.IsNullOrWhiteSpace(facility.PictureUrl) ? facility.PictureUrl : "http://storage.example/images/ic_place_black_24dp.png"
            };

            return pin;
        }

        /// <summary>
        /// An incident counts as closed only when its status is exactly 4; a null status is never
        /// closed.
        /// </summary>
        public static bool IsClosed(this Incident e)
        {
            return e.IncidentStatus.HasValue && e.IncidentStatus.Value == 4;
        }
    }
}
