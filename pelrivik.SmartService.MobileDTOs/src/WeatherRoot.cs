namespace pelrivik.SmartService.MobileDTOs
{
    /// <summary>
    /// One entry of a forecast list; the app reads none of its fields.
    /// </summary>
    public class WeatherRoot
    {
    }
}
