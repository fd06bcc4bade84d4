using System;
using System.Collections.Generic;
using pelrivik.QueryAndComplaints.Models;

namespace pelrivik.QueryAndComplaints.Forms.Models
{
    /// <summary>
    /// The messages of one owner (incident), with the last message's text and date for the list.
    /// </summary>
    public class ChatGroup
    {
        public string OwnerId { get; set; }

        public bool IsRead { get; set; }

        public string GroupName { get; set; }

        public DateTime? MessageDateTime { get; set; }

        public string Text { get; set; }

        public DateTime? IncidentReportedDate { get; set; }

        public List<Message> Messages { get; set; }
    }
}
