using WeatherModule.Converters;
using Xunit;

namespace pelrivik.Weather.Tests
{
    public class WeatherRulesTests : WeatherTest
    {
        [Fact]
        public void The_day_page_shows_the_forecasts_fetched_at_log_in_for_half_an_hour_without_asking_the_host()
        {
            LogIn();
            // Rewritten after log in, so the page must keep showing what log in fetched.
            WriteHourly("Heavy rain");

            var page = Open("Navigation/DayWeatherForecastPage");

            Assert.Contains("Mostly sunny", page);
            Assert.DoesNotContain("Heavy rain", page);
        }

        [Fact]
        public void A_temperature_reads_in_degrees_celsius_and_none_as_the_unit_alone()
        {
            var converter = new TemperatureSIUnitConverter();

            Assert.Equal("21.5°C", converter.Convert(21.5, typeof(string), null, null));
            // With no value, only the unit is shown.
            Assert.Equal("°C", converter.Convert(null, typeof(string), null, null));
        }

        [Fact]
        public void An_icon_number_names_its_weather_icon_and_none_names_icon_34()
        {
            var converter = new WeatherIconConverter();

            Assert.Equal("weatherIcon7.png", converter.Convert(7, typeof(string), null, null));
            // A missing icon number falls back to icon 34.
            Assert.Equal("weatherIcon34.png", converter.Convert(null, typeof(string), null, null));
        }
    }
}
