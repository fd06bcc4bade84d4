/*
 * Loads the weather screen's data when the page is navigated to. It checks connectivity, shows a
 * loading dialog, and asks the local Akavache cache for the daily and hourly forecasts. Each one
 * is fetched again through the data service once its cached copy is more than 30 minutes old. The
 * daily result is split into Today and the remaining DailyForecasts. The hourly result fills
 * HourlyWeatherInfo and stores the time shown by LastUpdated.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using pelrivik.Statics;
using pelrivik.SmartService.ReporterApp.Models;
using pelrivik.Weather.Services;
using Acr.UserDialogs;
using Akavache;
using pelrivik.XamUtils.Helpers;
using Microsoft.AppCenter.Crashes;
using Plugin.Connectivity;
using Prism.Navigation;
using Prism.Unity;
using PSC.Xamarin.MvvmHelpers;
using Unity = Microsoft.Practices.Unity;
using Xamarin.Forms;
using System.Reactive.Disposables;
using Microsoft.Practices.Unity;

namespace WeatherModule.ViewModels
{
    /// <summary>
    /// The page binds to these properties, and each setter raises a change notification only when
    /// the new value differs from the stored one.
    /// </summary>
    public class DayWeatherForecastPageViewModel : PrismBaseViewModel
    {
        private string _lastUpdated;
        public string LastUpdated
        {
            get { return _lastUpdated; }
            set
            {
                if (string.Equals(_lastUpdated, value))
                    return;

                _lastUpdated = value;
                OnPropertyChanged();
            }
        }

        private bool _showLoader;
        public bool ShowLoader
        {
            get { return _showLoader; }
            set
            {
                if (_showLoader == value)
                    return;
                
                _showLoader = value;
                OnPropertyChanged();
            }
        }

        #region Private Properties

        private IDataService _dataService
        {
            get { return __dataService; }
            set
            {
                if (Equals(__dataService, value)) return;
                __dataService = value;
                OnPropertyChanged();
            }
        }

        private Unity.IUnityContainer _unityContainer
        {
            get { return __unityContainer; }
            set
            {
                if (Equals(__unityContainer, value)) return;
                __unityContainer = value;
                OnPropertyChanged();
            }
        }

        #endregion


        #region Private Fields

        private IDataService __dataService;
        private Unity.IUnityContainer __unityContainer;
        private WeatherRootObject weatherRoot;
        private DailyForecast today;
        private ObservableRangeCollection<HourlyWeatherInfo> hourlyWeatherInfo;
        private ObservableRangeCollection<DailyForecast> dailyForecasts;

        #endregion

        #region Public Properties

        public WeatherRootObject WeatherRoot
        {
            get { return weatherRoot; }
            set
            {
                if (Equals(weatherRoot, value)) return;
                weatherRoot = value;
                OnPropertyChanged();
            }
        }

        public DailyForecast Today
        {
            get { return today; }
            set
            {
                if (Equals(today, value)) return;
                today = value;
                OnPropertyChanged();
            }
        }

        public ObservableRangeCollection<HourlyWeatherInfo> HourlyWeatherInfo
        {
            get { return hourlyWeatherInfo; }
            set
            {
                if (Equals(hourlyWeatherInfo, value)) return;
                hourlyWeatherInfo = value;
                OnPropertyChanged();
            }
        }

        public ObservableRangeCollection<DailyForecast> DailyForecasts
        {
            get { return dailyForecasts; }
            set
            {
                if (Equals(dailyForecasts, value)) return;
                dailyForecasts = value;
                OnPropertyChanged();
            }
        }

        #endregion

        public DayWeatherForecastPageViewModel(INavigationService navigationService, Unity.IUnityContainer unityContainer) : base(navigationService)
        {
            _unityContainer = unityContainer;
            // The data service is resolved once here and reused for every fetch this view model
            // starts.
            _dataService = _unityContainer.Resolve<IDataService>();
            // Both collections start empty, so bindings never see null before the first result
            // arrives.
            HourlyWeatherInfo = new ObservableRangeCollection<HourlyWeatherInfo>();
            DailyForecasts = new ObservableRangeCollection<DailyForecast>();
        }

        public async override void OnNavigatingTo(NavigationParameters parameters)
        {
            // Without a connection the method only shows an alert. Nothing is loaded and
            // ShowLoader is left as it was.
            if (!CrossConnectivity.Current.IsConnected)
            {
                Device.BeginInvokeOnMainThread(async () => UserDialogs.Instance.Alert("Connect to wifi or switch on mobile data for the app on device settings.", "No Internet connection"));
                return;
            }

            // With force false, only the cache age decides whether a fetch happens.
            const bool force = false;
            // Starts as null so the catch block can use ?. if Loading itself throws before the
            // dialog exists.
            IProgressDialog loading = null;

            try
            {
                loading = UserDialogs.Instance.Loading("Loading weather info");
                ShowLoader = true;

                // A failed fetch closes the dialog and tells the user, as the catch below does.
                Action<Exception> failed = ex =>
                {
                    loading.Dispose();
                    UserDialogs.Instance.Alert("An error occured trying to collect weather information", "Ooops Error");
                    Crashes.TrackError(ex);
                    ShowLoader = false;
                };

                var cache = BlobCache.LocalMachine;

                // GetAndFetchLatest first emits the cached value, if there is one. It then fetches
                // and emits again when the predicate returns true, so the subscriber below can run
                // twice.
                cache.GetAndFetchLatest<WeatherRootObject>("Get5DaysAccuWeatherInfo", () =>
                {
                    return _dataService.Get5DaysAccuWeatherInfo();
                }, offset =>
                {
                    // The offset is when the entry was cached. For example, an entry cached at
                    // 10:00 is reused at 10:20 (20 minutes old) but refetched at 10:31 (31 minutes
                    // is more than 30).
                    var elapsed = DateTimeOffset.Now - offset;
                    return force || elapsed > new TimeSpan(0, 30, 0);
                }).Subscribe(weatherInfo => {
                    if(weatherInfo != null)
                    {
                        // The first day becomes Today and is removed, so a 5-day list shows Today
                        // plus 4 days in DailyForecasts. If the list is empty, Today is null and
                        // Remove finds nothing.
                        Today = weatherInfo.DailyForecasts.FirstOrDefault();
                        weatherInfo.DailyForecasts.Remove(Today);
                        // A new instance is assigned, so the setter raises a change even when the
                        // same days come back from the cache.
                        DailyForecasts = new ObservableRangeCollection<DailyForecast>();
                        DailyForecasts.ReplaceRange(weatherInfo.DailyForecasts);
                    }
                    // Closed with or without a forecast, so a failed daily fetch (null) does not
                    // leave the dialog up.
                    ShowLoader = false;
                    loading.Dispose();
                }, failed);

                cache.GetAndFetchLatest<List<HourlyWeatherInfo>>("GetHourlyWeatherInfo", () =>
                {
                    // The hourly request uses this fixed argument on every call.
                    return _dataService.GetHourlyWeatherInfo(305605);
                }, offset =>
                {
                    var elapsed = DateTimeOffset.Now - offset;
                    return force || elapsed > new TimeSpan(0, 30, 0);
                }).Subscribe(data => {
                    
                    // A new collection is assigned first so the setter notifies the page, and
                    // ReplaceRange then fills it in one step.
                    HourlyWeatherInfo = new ObservableRangeCollection<HourlyWeatherInfo>();
                    HourlyWeatherInfo.ReplaceRange(data);
                    // Stores the time as "h:mm tt", for example "3:05 PM", in local settings so
                    // later visits can show it.
                    LocalSettingsHelper.Set("lastUpdated",DateTime.Now.ToString("h:mm tt"));
                    var delay = Task.Delay(1000);
                    HourlyWeatherInfo = new ObservableRangeCollection<HourlyWeatherInfo>();
                    HourlyWeatherInfo.ReplaceRange(data);
                }, failed);

                // This value is read as soon as both subscriptions are set up. It can therefore
                // hold a time stored on an earlier visit rather than one written by the callback
                // above.
                var lastUpdated = LocalSettingsHelper.Get<string>("lastUpdated");

                if(string.IsNullOrWhiteSpace(lastUpdated))
                {
                    // If no time was ever stored, the current time is shown instead, for example
                    // "Last Updated:3:05 PM" with no space after the colon.
                    LastUpdated = "Last Updated:" + DateTime.Now.ToString("h:mm tt");
                }
                else
                {
                    LastUpdated = "Last Updated:" + lastUpdated;
                }

            }
            catch (Exception ex)
            {
                // This handles exceptions thrown while setting up the requests. Failures inside
                // the fetches go to the failed handler instead.
                loading?.Dispose();
                UserDialogs.Instance.Alert("An error occured trying to collect weather information", "Ooops Error");
                Crashes.TrackError(ex);
                ShowLoader = false;
            }
        }
    }
}
