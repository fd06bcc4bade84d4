namespace pelrivik.XamUtils
{
    /// <summary>
    /// Which edition this build is.
    /// </summary>
    public static class AppInfo
    {
        public static string AppName => AppNames.FENDELIOApp;
    }
}
