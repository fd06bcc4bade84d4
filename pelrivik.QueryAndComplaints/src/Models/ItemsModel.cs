using System.Collections.Generic;

namespace pelrivik.QueryAndComplaints.Models
{
    /// <summary>
    /// The sections of a tip-off's extra details, serialized into Incident.AddtionalJsonInfo.
    /// </summary>
    public class ItemsModel
    {
        public List<AdditinalInfo> Items { get; set; } = new List<AdditinalInfo>();
    }
}
