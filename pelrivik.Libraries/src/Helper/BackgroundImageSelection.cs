using pelrivik.XamUtils.Extensions;

namespace pelrivik.Libraries.Helper
{
    /// <summary>
    /// The background image of a library's page, named after the library: "HR Forms" gives
    /// "hrforms_background.jpg".
    /// </summary>
    public static class BackgroundImageSelection
    {
        public static string GetBackground(string title)
        {
            return $"{(title ?? "").RemoveAllNonAlphaNumericCharacters().ToLowerInvariant()}_background.jpg";
        }
    }
}
