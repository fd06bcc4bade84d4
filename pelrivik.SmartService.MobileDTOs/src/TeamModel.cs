/*
 * A team with a long key, its parent unit's id and an embedded check-in schedule.
 */
using pelrivik.XamUtils.Reposiory.Model;
using Newtonsoft.Json;
using SQLite.Net.Attributes;

namespace pelrivik.SmartService.MobileDTOs
{
    public class TeamModel : BaseModel<long>
    {
        public string Name { get; set; }
        public long ParentOrgUnit { get; set; }
        public CheckInOutSchedule Schedule { get; set; }

    }
}
