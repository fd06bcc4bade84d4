namespace pelrivik.XamUtils
{
    /// <summary>
    /// The names of the app's editions.
    /// </summary>
    public static class AppNames
    {
        public const string MobileReporterApp = "mobilereporter";
        public const string FENDELIOApp = "fendelio";
    }
}
