namespace pelrivik.SmartService.ReporterApp.Pages.Notifications
{
    /// <summary>
    /// Each platform supplies this to give the base URL for notification content.
    /// </summary>
    public interface IBaseUrl
    {
        string Get();
    }
}
