using pelrivik.SmartService.ReporterApp.Pages.Notifications;

namespace pelrivik.EmployeeApp.Droid.Services
{
    /// <summary>The head's assets folder, where the HTML pages find their styles and pictures.</summary>
    public class BaseUrl : IBaseUrl
    {
        public string Get()
        {
            return "file:///android_asset/";
        }
    }
}
