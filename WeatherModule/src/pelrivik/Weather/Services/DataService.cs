using System;
using System.Threading.Tasks;
using pelrivik.SmartService.ReporterApp.Models;
using pelrivik.XamUtils.Services;
using Newtonsoft.Json;

namespace pelrivik.Weather.Services
{
    /// <summary>
    /// Calls the public weather service for location 305605 with metric units and details. A
    /// non-success status returns null rather than throwing.
    /// </summary>
    public class DataService : BackendProvider , IDataService
    {
        public async Task<WeatherRootObject> Get5DaysAccuWeatherInfo()
        {
            // The call runs through Execute under the key "timeToPull5dayWeather". The key's
            // meaning is defined by BackendProvider.
            return await Execute("timeToPull5dayWeather", async () =>
            {
                var client = new System.Net.Http.HttpClient();
                var response = await client.GetAsync("http://dataservice.accuweather.com/forecasts/v1/daily/5day/305605?apikey=YOUR_ACCUWEATHER_API_KEY&details=true&metric=true");
                if (response.IsSuccessStatusCode)
                {
                    string content = await response.Content.ReadAsStringAsync();
                    var res = JsonConvert.DeserializeObject<WeatherRootObject>(content);
                    return res;
                }
                return null;
            }, null);

        }

        /// <summary>
        /// Unlike the other two methods, this call is not wrapped by BackendProvider, so any
        /// network exception reaches the caller directly.
        /// </summary>
        public async Task<WeatherRootObject> GetDayAccuWeatherInfo()
        {
            var client = new System.Net.Http.HttpClient();
            var response = await client.GetAsync("http://dataservice.accuweather.com/forecasts/v1/daily/1day/305605?apikey=YOUR_ACCUWEATHER_API_KEY&details=true&metric=true");
            if (response.IsSuccessStatusCode)
            {
                string content = await response.Content.ReadAsStringAsync();
                var res = JsonConvert.DeserializeObject<WeatherRootObject>(content);
                return res;
            }
            return null;
        }

        public async Task<System.Collections.Generic.List<HourlyWeatherInfo>> GetHourlyWeatherInfo(long cityCode)
        {
            return await ExecuteRemote(async () =>
            {
                var client = new System.Net.Http.HttpClient();
                // The city code is passed in by the caller. Only the 12-hour hourly endpoint is
                // requested.
                var response = await client.GetAsync($"http://dataservice.accuweather.com/forecasts/v1/hourly/12hour/{ cityCode }?apikey=YOUR_ACCUWEATHER_API_KEY&details=true&metric=true");
                if (response.IsSuccessStatusCode)
                {
                    string content = await response.Content.ReadAsStringAsync();
                    var res = JsonConvert.DeserializeObject<System.Collections.Generic.List<HourlyWeatherInfo>>(content);
                    return res;
                }
                return null;
            }, null);
        }
    }
}
