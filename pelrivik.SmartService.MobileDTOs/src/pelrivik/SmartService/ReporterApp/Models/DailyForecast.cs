using System;

namespace pelrivik.SmartService.ReporterApp.Models
{
    /// <summary>
    /// One day of the AccuWeather daily forecast.
    /// </summary>
    public class DailyForecast
    {
        public DateTime Date { get; set; }
        public Temperature Temperature { get; set; }
        public Day Day { get; set; }
        public Night Night { get; set; }
    }
}
