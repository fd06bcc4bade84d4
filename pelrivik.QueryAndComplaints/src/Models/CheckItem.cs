namespace pelrivik.QueryAndComplaints.Models
{
    /// <summary>
    /// One line of a request's checklist.
    /// </summary>
    public class CheckItem
    {
        public string Name { get; set; }
    }
}
