using System;
using System.Collections.ObjectModel;
using pelrivik.XamUtils.Reposiory.Model;

namespace pelrivik.SmartService.MobileDTOs 
{
    public class BannerPicture: BaseModel<Guid>
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public string WebViewUri { get; set; }
        public long BannerImageId { get; set; }
        public string ImageBase64 { get; set; }
    }

    public class EventModel: BaseModel<Guid>
    {
        public string EventImageId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Venue { get; set; }
        public DateTime? EventDate { get; set; }
        public TimeSpan? StartTime { get; set; }
        public TimeSpan? EndTime { get; set; }
        public string Address { get; set; }
        public decimal? Latitude { get; set; }
        public decimal? Longitude { get; set; }
        public int? EventCategory { get; set; }
        public bool AllowRsvp { get; set; }
        /// <summary>
        /// Returns an empty string when StartTime or EndTime is null. Only Hours and
        /// Minutes are used, so 1:45 gives "1 hours 45 mins", 25:00 gives "1 hours", and an EndTime
        /// before StartTime gives a negative minute count.
        /// </summary>
        public string Duration {
            get
            {
                if (!StartTime.HasValue || !EndTime.HasValue)
                    return string.Empty;
                TimeSpan timeSpan = EndTime.Value.Subtract(StartTime.Value);
                if(timeSpan.Hours > 0)
                {
                    if (timeSpan.Minutes > 0)
                        return string.Format("{0} hours {1} mins", timeSpan.Hours, timeSpan.Minutes);
                    else
                        return string.Format("{0} hours", timeSpan.Hours);
                }
                
                return string.Format("{0} min", timeSpan.Minutes);
            }
        }
        public string PresenterName { get; set; }
        public string PresenterDescription { get; set; }
    }

    /// <summary>
    /// Grouped list of events where each group itself is the collection, with LongName and
    /// ShortName for the group headers.
    /// </summary>
    public class EventGroupModel: ObservableCollection<EventModel>
    {
        public string LongName { get; set; }
        public string ShortName { get; set; }
    }


    /// <summary>
    /// Keyed by long, unlike the other models here, which use Guid keys.
    /// </summary>
    public class FacilityModel : BaseModel<long>
    {
        public string Name { get; set; }
        public string FacilityType { get; set; }
        public string Address { get; set; }
        public double? Latitude { get; set; }
        public double? Longitude { get; set; }
    }
}
