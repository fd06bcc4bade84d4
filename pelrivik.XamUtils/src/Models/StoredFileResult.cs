namespace pelrivik.XamUtils.Models
{
    /// <summary>
    /// A file the backend stored: its id.
    /// </summary>
    public class StoredFileResult
    {
        public long Id { get; set; }
    }
}
