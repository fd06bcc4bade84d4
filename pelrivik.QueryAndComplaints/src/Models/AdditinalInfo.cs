using System.Collections.Generic;

namespace pelrivik.QueryAndComplaints.Models
{
    /// <summary>
    /// One titled section (general, a suspect, the vehicle) of a tip-off's extra details.
    /// </summary>
    public class AdditinalInfo
    {
        public string Title { get; set; }

        public List<FieldItem> Fields { get; set; } = new List<FieldItem>();
    }
}
