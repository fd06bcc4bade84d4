/*
 * Links a long post id to a time and attendance model through a virtual navigation property.
 */
using System;

using pelrivik.XamUtils.Reposiory.Model;

using Newtonsoft.Json;

using SQLite.Net.Attributes;

namespace pelrivik.SmartService.MobileDTOs
{
    public class TimeAndAttendancePost : BaseModel<Guid>
    {
        public long PostId { get; set; }
        public virtual TimeAndAttendanceModel TimeAndAttendanceModel { get; set; }
    }
}
