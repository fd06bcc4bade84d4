namespace pelrivik.XamUtils.Models
{
    /// <summary>
    /// The newest published version of the app and where to get it.
    /// </summary>
    public class AppUpdate
    {
        public string VersionNo { get; set; }

        public string AppStoreUrl { get; set; }
    }
}
