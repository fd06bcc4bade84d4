namespace pelrivik.Libraries.Models
{
    public enum CanExportLibrary
    {
        No = 0,
        Yes = 1,
    }

    /// <summary>
    /// No member is zero, so a default ContentType matches none of these names.
    /// </summary>
    public enum ContentType
    {
        Pdf = 1,
        WebPage = 2,
        Video = 3,
        Audio = 4,
        Gallery = 5,
        MixedContent = 6,
        EmbeddedPage = 7,
    }

    public enum LibraryCategory
    {
        Induction = 1,
        Policy = 2,
        Training = 3,
        Products = 4,
        Other = 5,
    }

    public enum PostType
    {
        VIDEO = 0,
        DOCUMENT = 1,
        AUDIO = 2,
    }
}
