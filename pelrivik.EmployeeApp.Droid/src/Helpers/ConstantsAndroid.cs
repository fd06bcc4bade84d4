using pelrivik.Statics;
using pelrivik.XamUtils;

namespace pelrivik.EmployeeApp.Droid.Helpers
{
    public static class ConstantsAndroid
    {
        /// <summary>The app's name, as the flavour checks compare it.</summary>
        public static string SaAppName => AppInfo.AppName;

        /// <summary>The line under a single notification's text.</summary>
        public static string EventTitle => DisplayNames.AppName;
    }
}
