using System;
using System.Collections.Generic;
using pelrivik.XamUtils.Reposiory.Model;

namespace pelrivik.SmartService.MobileDTOs
{
    /// <summary>
    /// A named check-in schedule: the restriction it applies and its daily entries.
    /// </summary>
    public class CheckInOutSchedule : BaseModel<Guid>
    {
        public string Name { get; set; }

        public CheckInRestriction Restriction { get; set; }

        public List<CheckInOutScheduleEntryModel> Entries { get; set; }
    }
}
