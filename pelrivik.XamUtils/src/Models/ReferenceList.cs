namespace pelrivik.XamUtils.Models
{
    /// <summary>
    /// Name and numeric Id pair for lookup lists; it carries no change notification.
    /// </summary>
    public class ReferenceList
    {
        public string Name { get; set; }

        public int Id { get; set; }
    }

}
