using pelrivik.XamUtils;

namespace pelrivik.UserProfileModule
{
    /// <summary>
    /// The edition this build is, for the pages that brand themselves by it.
    /// </summary>
    public static class ApplicationConstants
    {
        public const string FENDELIO = AppNames.FENDELIOApp;

        public static string User => AppInfo.AppName;
    }
}
