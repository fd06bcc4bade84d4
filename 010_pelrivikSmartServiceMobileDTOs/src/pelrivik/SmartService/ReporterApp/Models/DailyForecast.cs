using System;

namespace pelrivik.SmartService.ReporterApp.Models
{
    /// <summary>
    /// One day of the AccuWeather daily forecast.
    /// </summary>
    public class DailyForecast
    {
        public DateTime Date { get; set; }
        public long EpochDate { get; set; }
        public Sun Sun { get; set; }
        public Moon Moon { get; set; }
        public Temperature Temperature { get; set; }
        public RealFeelTemperature RealFeelTemperature { get; set; }
        public RealFeelTemperatureShade RealFeelTemperatureShade { get; set; }
        public double HoursOfSun { get; set; }
        public DegreeDaySummary DegreeDaySummary { get; set; }
        public Day Day { get; set; }
        public Night Night { get; set; }
        public string MobileLink { get; set; }
        public string Link { get; set; }
    }
}
