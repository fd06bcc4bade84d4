using System;

namespace pelrivik.SmartService.ReporterApp.Models
{
    /// <summary>
    /// One hour of the AccuWeather hourly forecast.
    /// </summary>
    public class HourlyWeatherInfo
    {
        public DateTime DateTime { get; set; }
        public int WeatherIcon { get; set; }
        public string IconPhrase { get; set; }
        public Temperature2 Temperature { get; set; }
    }
}
