/*
 * Each test logs in, opens a weather navigation page and checks its rendered text for expected
 * dates, temperatures and conditions, or for the absence of the loading marker.
 */
using Xunit;

namespace pelrivik.Weather.Tests
{
    public class WeatherJobsTests : WeatherTest
    {
        [Fact]
        public void The_forecast_page_shows_the_five_day_forecast_from_the_weather_host()
        {
            LogIn();
            var page = Open("Navigation/WeatherForecastPage");

            Assert.Contains("Weather", page);
            Assert.Contains("Friday 1 May", page);
            Assert.Contains("18.5°C", page);
            Assert.Contains("29°C", page);
            Assert.Contains("Saturday 2 May", page);
            Assert.Contains("Showers", page);
            Assert.Contains("Sunday 3 May", page);
            Assert.Contains("22°C", page);
        }

        [Fact]
        public void The_day_page_shows_today_the_hours_and_the_following_days_and_closes_its_loading_dialog()
        {
            LogIn();
            var page = Open("Navigation/DayWeatherForecastPage");

            Assert.Contains("Last Updated:", page);
            Assert.Contains("Friday 1 May", page);
            // Hour entries are checked with their numbers, so "1) 7 AM" and "2) 8 AM" pin both the
            // order and the first two hours.
            Assert.Contains("1) 7 AM", page);
            Assert.Contains("Mostly sunny", page);
            Assert.Contains("19°C", page);
            Assert.Contains("2) 8 AM", page);
            Assert.Contains("21.5°C", page);
            Assert.Contains("Sunday 3 May", page);
            // The loading dialog counts as closed when its "(loading" text is gone from the page.
            Assert.DoesNotContain("(loading", page);
        }

        [Fact]
        public void The_day_page_closes_its_loading_dialog_when_the_weather_host_has_no_forecast()
        {
            // The daily data file is deleted before logging in, so the day page loads without it
            // and must still close its loading dialog.
            System.IO.File.Delete(System.IO.Path.Combine(BackendFolder, "WeatherDaily.json"));
            LogIn();

            Assert.DoesNotContain("(loading", Open("Navigation/DayWeatherForecastPage"));
        }
    }
}
