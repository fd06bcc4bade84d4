using System;
using pelrivik.XamUtils.Reposiory.Model;

namespace pelrivik.QueryAndComplaints.Models
{
    /// <summary>
    /// One chat line of an incident's thread, kept in the local table only. OwnerId is the
    /// incident's id, GroupName the thread's title.
    /// </summary>
    public class Message : BaseModel<Guid>
    {
        public string Text { get; set; }

        public bool IsIncoming { get; set; }

        public bool IsRead { get; set; }

        public DateTime MessageDateTime { get; set; }

        public string OwnerId { get; set; }

        public long UserId { get; set; }

        public string GroupName { get; set; }

        public DateTime? IncidentReportedDate { get; set; }
    }
}
