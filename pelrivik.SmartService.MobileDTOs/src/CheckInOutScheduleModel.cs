using System;
using pelrivik.XamUtils.Reposiory.Model;

namespace pelrivik.SmartService.MobileDTOs
{
    /// <summary>
    /// A check-in schedule, as the employee and team models hold it; the app reads none of its
    /// fields.
    /// </summary>
    public class CheckInOutSchedule : BaseModel<Guid>
    {
    }
}
