namespace pelrivik.XamUtils.Models
{
    /// <summary>
    /// A file the backend stored: its id and name.
    /// </summary>
    public class StoredFileResult
    {
        public long Id { get; set; }

        public string FileName { get; set; }
    }
}
