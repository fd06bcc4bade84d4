using pelrivik.XamUtils.Reposiory.Model;
using System;

namespace pelrivik.SmartService.MobileDTOs
{
    public class CheckInOut : BaseModel<Guid>
    {
        public Guid? TimeAndAttendanceModelId { get; set; }
        public Guid? ScheduledCheckInOutId { get; set; }
        public double CheckInLat { get; set; }
        public double CheckInLong { get; set; }
        public FacilityModel Facility { get; set; }
        public string CheckInLocationName { get; set; }       
        public DateTime? CheckInTime { get; set; }
        public DateTime? CheckInManualTime { get; set; }
        public string CheckInNotes { get; set; }
        public long CheckInAssistedProofId { get; set; }
        public double CheckOutLat { get; set; }
        public double CheckOutLong { get; set; }
        public FacilityModel CheckOutFacility { get; set; }
        public string CheckOutLocationName { get; set; }        
        public DateTime? CheckOutTime { get; set; }
        public DateTime? CheckOutManualTime { get; set; }
        public string CheckOutNotes { get; set; }
        public long CheckOutAssistedProofId { get; set; }
        public TimeSpan Duration { get; set; }
        public int? CheckInOutStatus { get; set; }
        public long? ScheduleVarianceFlags { get; set; }
        public bool IsSynced { get; set; }

        /// <summary>
        /// Grouping key made from the check-in weekday and day of month, e.g. a check-in on Tuesday
        /// the 14th gives "Tuesday 14".
        /// </summary>
        public string Key
        {
            get
            {
                // A null CheckInTime falls to the default branch, so records without a check-in
                // time all share the single-space key " ".
                switch (CheckInTime?.DayOfWeek)
                {
                    case DayOfWeek.Sunday:
                        return string.Format("{0}", string.Format("Sunday {0}", CheckInTime?.Day));
                    case DayOfWeek.Monday:
                        return string.Format("{0}", string.Format("Monday {0}",CheckInTime?.Day));
                    case DayOfWeek.Tuesday:
                        return string.Format("{0}", string.Format("Tuesday {0}", CheckInTime?.Day));
                    case DayOfWeek.Wednesday:
                        return string.Format("{0}",string.Format("Wednesday {0}", CheckInTime?.Day));
                    case DayOfWeek.Thursday:
                        return string.Format("{0}",string.Format("Thursday {0}", CheckInTime?.Day));
                    case DayOfWeek.Friday:
                        // Friday carries two spaces before the day number, so "Friday  5" differs
                        // from the other day keys in format and sort order.
                        return string.Format("{0}", string.Format("Friday  {0}",CheckInTime?.Day));                        
                    case DayOfWeek.Saturday:
                        return string.Format("{0}", string.Format("Saturday {0}", CheckInTime?.Day));
                    default:
                       break;                  
                }
                return " ";
            }
        }

        public string GetMonth
        {
            get
            {               
                // Null when CheckInTime is null; otherwise the full month name in the current
                // culture.
                return CheckInTime?.ToString("MMMM");                
            }
        }
    }

    /// <summary>
    /// CheckInDate holds the day and CheckInTime/CheckOutTime hold times of day, kept separate from
    /// CheckInOut, where full DateTime values are used.
    /// </summary>
    public class CheckInOutScheduleEntryModel : BaseModel<Guid>
    {
        public FacilityModel Facility { get; set; }
        public double? LocationLat { get; set; }
        public double? LocationLong { get; set; }
        public string LocationDescription { get; set; }
        public DateTime? CheckInDate { get; set; }        
        public TimeSpan? CheckInTime { get; set; }
        public TimeSpan? CheckOutTime { get; set; }
        public string Description { get; set; }
        public CheckInOutScheduleEntry? Status { get; set; }
    }

    public class EmployeeModel : BaseModel<Guid>
    {
        public TimeAndAttendancePost Post { get; set; }
        public CheckInOutSchedule CheckInOutSchedule { get; set; }
    }

}
