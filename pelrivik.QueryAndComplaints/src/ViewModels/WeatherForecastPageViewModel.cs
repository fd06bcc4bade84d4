using System.Collections.Generic;
using System.Linq;
using pelrivik.QueryAndComplaints.Services;
using pelrivik.Statics;
using pelrivik.SmartService.ReporterApp.Models;
using Prism.Navigation;
using Microsoft.Practices.Unity;

namespace pelrivik.QueryAndComplaints.ViewModels
{
    /// <summary>
    /// Loads the forecast list on each arrival and shows its first entry as the current forecast.
    /// </summary>
    public class WeatherForecastPageViewModel : PrismBaseViewModel
    {
        private IDataService dataService;
        private IUnityContainer unityContainer;
        private List<WeatherForecast> weatherForecastList;
        private WeatherForecast weatherForecast;

        IDataService _dataService
        {
            get
            {
                return dataService;
            }
            set
            {
                if (object.Equals(dataService, value))
                    return;

                dataService = value;
                OnPropertyChanged();
            }
        }

        IUnityContainer _unityContainer
        {
            get
            {
                return unityContainer;
            }
            set
            {
                if (object.Equals(unityContainer, value))
                    return;

                unityContainer = value;
                OnPropertyChanged();
            }
        }

        public List<WeatherForecast> WeatherForecastList
        {
            get
            {
                return weatherForecastList;
            }
            set
            {
                if (object.Equals(weatherForecastList, value))
                    return;

                weatherForecastList = value;
                OnPropertyChanged();
            }
        }

        public WeatherForecast WeatherForecast
        {
            get
            {
                return weatherForecast;
            }
            set
            {
                if (object.Equals(weatherForecast, value))
                    return;

                weatherForecast = value;
                OnPropertyChanged();
            }
        }

        //Constructor
        public WeatherForecastPageViewModel(INavigationService navigationService, IUnityContainer unityContainer) : base(navigationService)
        {
            _unityContainer = unityContainer;
            _dataService = _unityContainer.Resolve<IDataService>();
        }

        /// <summary>
        /// The base OnNavigatingTo is not called here, and every navigation to this page starts a
        /// fresh fetch.
        /// </summary>
        public override void OnNavigatingTo(NavigationParameters parameters)
        {
            this.GetWeatherForecast();
        }

        /// <summary>
        /// async void: the fetch runs without being awaited, so the page appears first and the
        /// bindings fill in once the list arrives.
        /// </summary>
        async void GetWeatherForecast()
        {
            WeatherForecastList = await QueryAndComplaintsModule.DataClient.GetWeatherForecastAsync();
            // WeatherForecast is set only for a non-empty list; with an empty list it keeps its
            // previous value.
            if (WeatherForecastList.Count() > 0)
                WeatherForecast = WeatherForecastList.ElementAt(0);
        }
    }
}
