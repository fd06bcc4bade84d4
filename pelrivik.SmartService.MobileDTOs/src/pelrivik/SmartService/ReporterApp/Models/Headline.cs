namespace pelrivik.SmartService.ReporterApp.Models
{
    /// <summary>
    /// The forecast's summary; the app reads none of its fields.
    /// </summary>
    public class Headline
    {
    }
}
