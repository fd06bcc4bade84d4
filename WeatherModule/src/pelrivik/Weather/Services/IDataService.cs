using pelrivik.SmartService.ReporterApp.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace pelrivik.Weather.Services
{
	public interface IDataService
	{
		Task<WeatherRootObject> Get5DaysAccuWeatherInfo();
        Task<WeatherRootObject> GetDayAccuWeatherInfo();
        /// <summary>
        /// cityCode selects the location; the page passes a fixed code.
        /// </summary>
        Task<List<HourlyWeatherInfo>> GetHourlyWeatherInfo(long cityCode);
	}
}
