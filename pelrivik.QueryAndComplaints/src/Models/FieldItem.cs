namespace pelrivik.QueryAndComplaints.Models
{
    /// <summary>
    /// One named answer in a section of a tip-off's extra details.
    /// </summary>
    public class FieldItem
    {
        public string FieldName { get; set; }

        public object Value { get; set; }
    }
}
