/*
 * Time and attendance settings: a check-in restriction kept as a nullable int, an embedded
 * facility object and several thresholds. The thresholds are nullable, so an unset threshold is
 * distinct from zero.
 */
using System;
using pelrivik.XamUtils.Reposiory.Model;

namespace pelrivik.SmartService.MobileDTOs
{
    public class TimeAndAttendanceModel: BaseModel<Guid>
    {
        public string Name { get; set; }
        public int? CheckInRestrictionType { get; set; }
        public FacilityModel SingleFacility { get; set; }
        public int? ThresholdMinsLateStart { get; set; }
        public int? ThresholdEarlyFinish { get; set; }
        public int? ThresholdMinsShortDuration { get; set; }
        public int? ThresholdMinsVeryLateStart { get; set; }
        public int? ThresholdMinsVeryEarlyFinish { get; set; }
        public int? ThresholdVeryShortDuration { get; set; }

    }
}
