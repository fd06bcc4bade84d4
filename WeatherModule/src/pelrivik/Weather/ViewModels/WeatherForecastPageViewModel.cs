using Acr.UserDialogs;
using pelrivik.SmartService.ReporterApp.Models;
using pelrivik.Weather.Services;
using pelrivik.XamUtils.Helpers;
using Microsoft.AppCenter.Crashes;
using Microsoft.Practices.Unity;
using Plugin.Connectivity;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace pelrivik.Weather.ViewModels
{
    public class WeatherForecastPageViewModel : Statics.PrismBaseViewModel
    {
        /// <summary>
        /// IsDay is set once in the constructor and is not updated while the page stays open.
        /// </summary>
        bool _isDay;

        public bool IsDay
        {
            get => _isDay;
            set
            {
                if (_isDay == value)
                    return;
                _isDay = value;
                OnPropertyChanged("IsDay");
            }
        }

        string _cityName = "Accra";

        public string CityName
        {
            get => _cityName;
            set
            {
                // An ordinal comparison means a value that differs only in letter case still
                // raises a change notification.
                if (string.Equals(_cityName, value, StringComparison.Ordinal))
                    return;
                _cityName = value;
                OnPropertyChanged("CityName");
            }
        }

        IDataService __dataService;

        private IDataService _dataService
        {
            get => __dataService;
            set
            {
                if (Equals(__dataService, value))
                    return;
                __dataService = value;
                OnPropertyChanged("_dataService");
            }
        }

        IUnityContainer __unityContainer;

        private IUnityContainer _unityContainer
        {
            get => __unityContainer;
            set
            {
                if (Equals(__unityContainer, value))
                    return;
                __unityContainer = value;
                OnPropertyChanged("_unityContainer");
            }
        }


        WeatherRootObject _weatherRoot;

        public WeatherRootObject WeatherRoot
        {
            get => _weatherRoot;
            set
            {
                if (Equals(_weatherRoot, value))
                    return;
                _weatherRoot = value;
                OnPropertyChanged("WeatherRoot");
            }
        }


        DailyForecast _today;

        public DailyForecast Today
        {
            get => _today;
            set
            {
                if (Equals(_today, value))
                    return;
                _today = value;
                OnPropertyChanged("Today");
            }
        }

        List<DailyForecast> _dailyForecasts;

        public List<DailyForecast> DailyForecasts
        {
            get => _dailyForecasts;
            set
            {
                if (Equals(_dailyForecasts, value))
                    return;
                _dailyForecasts = value;
                OnPropertyChanged("DailyForecasts");
            }
        }

        public WeatherForecastPageViewModel(INavigationService navigationService, IUnityContainer unityContainer) :
        base(navigationService)
        {
            _unityContainer = unityContainer;
            _dataService = _unityContainer.Resolve<IDataService>();

            DailyForecasts = new List<DailyForecast>();
            // Day runs from 06:00 to 18:00 inclusive, so at 18:00:00 exactly the page still shows
            // day.
            IsDay = DateTime.Now.TimeOfDay >= new TimeSpan(6,0,0) && DateTime.Now.TimeOfDay <= new TimeSpan(18,0,0);
        }

        /// <summary>
        /// An async void override, so exceptions that escape it cannot be observed by the caller.
        /// The try/catch below covers only the online branch.
        /// </summary>
        public override async void OnNavigatingTo(NavigationParameters parameters)
        {
            base.OnNavigatingTo(parameters);

            // The connectivity check happens before any request. When offline, the alert is shown
            // and the existing forecasts are left unchanged.
            if (!CrossConnectivity.Current.IsConnected)
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    UserDialogs.Instance.Alert("Connect to wifi or switch on mobile data for the app on device settings.", "No Internet connection", null);
                });
            }else {
                try
                {
                            var weatherInfo = await _dataService.Get5DaysAccuWeatherInfo();
                            // A null result, from a failed HTTP status, leaves the page's previous
                            // values in place and shows no error.
                            if (weatherInfo != null)
                            {
                                WeatherRoot = weatherInfo;
                                // Today is the earliest dated entry. If DailyForecasts is null
                                // this throws and the error alert is shown. If the list is empty,
                                // Today becomes null.
                                Today = weatherInfo.DailyForecasts.OrderBy(r=> r.Date).FirstOrDefault();
                                DailyForecasts = weatherInfo.DailyForecasts;
                            }
                   
                }
                catch (Exception ex)
                {
                    UserDialogs.Instance.Alert("An error occured trying to collect weather information", "Ooops Error", null);
                    Crashes.TrackError(ex);
                }
            }

        }
    }
}
