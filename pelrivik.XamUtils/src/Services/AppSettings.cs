namespace pelrivik.XamUtils.Services
{
    /// <summary>
    /// The client this build is made for, under the names the modules read it by.
    /// </summary>
    public static class AppSettings
    {
        public static string ClientCode => AppInfo.AppName;

        public static string CompanyCode => AppInfo.AppName;
    }
}
