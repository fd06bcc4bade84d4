using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Akavache.Sqlite3;
using pelrivik.SmartService.ReporterApp.Models;
using pelrivik.Weather.Services;
using pelrivik.Weather.ViewModels;
using pelrivik.XamUtils.Helpers;
using pelrivik.XamUtils.Models;
using pelrivik.XamUtils.Models.Enum;
using pelrivik.XamUtils.Services;
using Xamarin.Forms;
using pelrivik.Weather.Views;
using Prism.Modularity;
using Prism.Unity;
using Microsoft.Practices.Unity;
using Plugin.Connectivity;
using Akavache;
using WeatherModule.Views;

namespace pelrivik.Weather {
    /// <summary>
    /// Module for the fixed-city forecast. Pages are registered in Initialize and both cached
    /// forecasts are refreshed after sign-in.
    /// </summary>
    public class WeatherModule : BaseModule, IModule, ISheshaModule {
        private readonly IDataService _dataService;
         private readonly IUnityContainer _unityContainer;

        public WeatherModule(IUnityContainer unityContainer) {
            _unityContainer = unityContainer;
            // Registers DataService as a container singleton only when no IDataService exists yet,
            // so an implementation registered earlier is kept.
            if (!_unityContainer.IsRegistered<IDataService>()) {
                _unityContainer.RegisterType<IDataService, DataService>(
                    new ContainerControlledLifetimeManager()
                );
            }

            _dataService = _unityContainer.Resolve<IDataService>();
        }


        public void Initialize()
        {
            _unityContainer.RegisterTypeForNavigation<WeatherForecastPage>();
            _unityContainer.RegisterTypeForNavigation<DayWeatherForecastPage>();
        }

        public override IList<SidebarMenuItem> GetSidebarItems(SidebarSectionType sectionType, Employee user) {
            IList<SidebarMenuItem> list = new List<SidebarMenuItem>();
            return list;
        }

        /// <summary>
        /// Both fetches are started without being awaited, so sign-in continues while the cache
        /// refreshes in the background.
        /// </summary>
        public override async Task AfterLoginInitAsync() {
            // Because force is always true, the 30-minute check below never blocks a fetch, and
            // every sign-in goes to the network.
            var force = true;
               var cache = BlobCache.LocalMachine;
            //day
           cache.GetAndFetchLatest("Get5DaysAccuWeatherInfo", () => _dataService.Get5DaysAccuWeatherInfo(),
                offset =>
                {
                    // fetch new data when forced or every 30 minutes
                    var elapsed = DateTimeOffset.Now - offset;
                    // Cached data older than 30 minutes counts as stale: one fetched at 9:00 is
                    // refetched after 9:30.
                    return force || elapsed > new TimeSpan(0, 30, 0);
                }).Subscribe(weatherInfo =>
                {
                    // GetAndFetchLatest can emit twice, once with the cached value and once with
                    // the fetched value, so the text may be rewritten. The stored value is only
                    // the hour and minute, such as "2:05 PM".
                    LocalSettingsHelper.Set("lastUpdated", DateTime.Now.ToString("h:mm tt")); //Update last updated text
                });
            // hourly
           cache.GetAndFetchLatest("GetHourlyWeatherInfo",() => _dataService.GetHourlyWeatherInfo(305605),
                offset =>
                {
                    // fetch new data when forced or every 30 minutes
                    var elapsed = DateTimeOffset.Now - offset;
                    return force || elapsed > new TimeSpan(0, 30, 0);
                }).Subscribe(data =>
                {
                    // Both forecasts write the same key, so the text shows whichever subscription
                    // emitted last.
                    LocalSettingsHelper.Set("lastUpdated", DateTime.Now.ToString("h:mm tt")); //Update last updated text
                });
        }
    }
}
