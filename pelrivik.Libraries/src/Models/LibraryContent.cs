namespace pelrivik.Libraries.Models
{
    /// <summary>
    /// One entry of a mixed-content or gallery item (its JSONInfo).
    /// </summary>
    public class LibraryContent
    {
        public string Title { get; set; }

        public string Description { get; set; }

        public long? FileId { get; set; }

        public string LibraryCategory { get; set; }

        public int? LibraryContentType { get; set; }

        public string Url { get; set; }
    }
}
