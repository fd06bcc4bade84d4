using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Plugin.Geolocator;
using pelrivik.SmartService.MobileDTOs;
using pelrivik.Statics;
using pelrivik.XamUtils.Models;
using pelrivik.XamUtils.Settings;
using Prism.Navigation;
using Microsoft.Practices.Unity;
using Acr.UserDialogs;
using Xamarin.Forms;
using Xamarin.Forms.Maps;
using pelrivik.Facilities.Services;
using Prism.Commands;
using TK.CustomMap;

namespace pelrivik.Facilities.ViewModels
{
    /// <summary>
    /// Map page view model: builds one callout pin per facility that has coordinates and opens a
    /// facility's details when a pin's callout is tapped.
    /// </summary>
    public class FacilityMapPageViewModel : PrismBaseViewModel, INavigatingAware
    {
        #region Properties

        private ObservableCollection<CalloutPin> pins;

        public ObservableCollection<CalloutPin> Pins
        {
            get => pins;
            set
            {
                if (Equals(pins, value))
                    return;

                pins = value;
                OnPropertyChanged();
            }
        }


        /// <summary>
        /// Intermediate list of pins built from the incoming facilities; Pins is replaced with a
        /// copy of it only when it is non-empty.
        /// </summary>
        private List<CalloutPin> calloutPins;

        public List<CalloutPin> CalloutPins
        {
            get => calloutPins;
            set
            {
                if (Equals(calloutPins, value))
                    return;

                calloutPins = value;
                OnPropertyChanged();
            }
        }

        private Position mapcenter;

        public Position MapCenter
        {
            get => mapcenter;
            set
            {
                if (Equals(mapcenter, value))
                    return;

                mapcenter = value;
                OnPropertyChanged();
            }
        }

        private CalloutPin selectedPin;

        public CalloutPin SelectedPin
        {
            get => selectedPin;
            set
            {
                if (Equals(selectedPin, value))
                    return;

                selectedPin = value;
                // Raises change for PinSelectedCommand so bindings fetch a fresh command instance,
                // since that getter builds a new one on every read.
                OnPropertyChanged(nameof(PinSelectedCommand));
                OnPropertyChanged();
            }
        }

        private Position mapposition;

        public Position MapPosition
        {
            get => mapposition;
            set
            {
                if (Equals(mapposition, value))
                    return;

                mapposition = value;
                OnPropertyChanged();
            }
        }

        private MapSpan mapregion;

        public MapSpan MapRegion
        {
            get => mapregion;
            set
            {
                if (Equals(mapregion, value))
                    return;

                mapregion = value;
                OnPropertyChanged(nameof(PinSelectedCommand));
                OnPropertyChanged();
            }
        }

        
        private DelegateCommand goBackCommand;
        public DelegateCommand GoBackCommand
        {
            get => goBackCommand;
            set
            {
                if (Equals(goBackCommand, value))
                    return;

                goBackCommand = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// A new command is created on every read. The loading dialog is shown before the fetch and
        /// dismissed after navigation completes or when the fetch or navigation fails.
        /// </summary>
        public Command CalloutClickedCommand
        {
            get
            {
                return new Command(async () =>
                {
                    try
                    {
                        UserDialogs.Instance.Loading("Loading ...", null, null, true);
                        // Depends on SelectedPin being set before the callout is clicked; a null
                        // SelectedPin throws here.
                        var facility = await _dataService.GetAllFacilityAsync(SelectedPin.ItemId);
                        NavigationParameters navparams = new NavigationParameters
                        {
                            { "facility" , facility}
                        };
                        await _navigationService.NavigateAsync("FacilityDetailsPage", navparams);
                        UserDialogs.Instance.Loading().Dispose();
                    }
                    catch (Exception ex)
                    {
                        // The loading dialog is closed and the error is shown to the user.
                        UserDialogs.Instance.HideLoading();
                        UserDialogs.Instance.Alert(ex.Message);
                    }
                });
            }
        }
        public Command PinSelectedCommand
        {
            get
            {
                return new Command(() =>
                {
                    // Recentres the map on the selected pin while keeping the current zoom radius,
                    // so MapRegion must already be set.
                    MapRegion = MapSpan.FromCenterAndRadius(SelectedPin.Position, MapRegion.Radius);
                });
            }
        }
        #endregion Properties

        private readonly IDataService _dataService;
        private IUnityContainer _unityContainer;

        public FacilityMapPageViewModel(INavigationService navigationService,
            IUnityContainer unityContainer) : base(navigationService)
        {
            _unityContainer = unityContainer;
            _dataService = _unityContainer.Resolve<IDataService>();

            GoBackCommand = new DelegateCommand(OnGoBackCommand);
        }

        private async void OnGoBackCommand()
        {           
             await _navigationService.GoBackAsync(null, null, true); 
        }

        /// <summary>
        /// Expects an "items" entry holding a List&lt;Station&gt;; a missing key or another type
        /// makes the cast fail.
        /// </summary>
        public async override void OnNavigatingTo(NavigationParameters parameters)
        {
            var incidents = (List<Station>)parameters["items"];

            // Centres the map on the stored user location only when geolocation is enabled,
            // otherwise on the configured default position.
            if (CrossGeolocator.Current.IsGeolocationEnabled)
            {
                MapCenter = SheshaAppSettings.UserLocation;
            }
            else
            {
                MapCenter = AppConfig.CenterMaPosition;
            }

            MapPosition = SheshaAppSettings.UserLocation;
            // A radius of 0.01 miles, about 16 metres, opens the map zoomed in close around
            // MapCenter.
            MapRegion = MapSpan.FromCenterAndRadius(MapCenter, Distance.FromMiles(0.01));
           
            // Pins is reset to an empty collection first so the map has a non-null source even
            // when no facility has coordinates.
            Pins = new ObservableCollection<CalloutPin>();

            if (incidents?.Count() > 0)
            {
                // Facilities missing either coordinate are skipped, because Position needs both
                // values and .Value would throw on null.
                CalloutPins = incidents.Where(e => e.Latitude != null && e.Longitude != null).Select(facility =>
                {
                    var pin = new CalloutPin
                    {
                        Position = new Xamarin.Forms.Maps.Position(facility.Latitude.Value, facility.Longitude.Value),
                        Title = facility.Name,
                        ActionDate = facility.OpeningTimes,
                        Subtitle = facility.ContactNumber,
                        ItemId = facility.Id,
                        Type = 1,
                        ShowCallout = true,
                        DefaultPinColor = Color.Blue,
                        Image = Device.RuntimePlatform == "iOS"
                        ? "iosPin.png"
                        : "http://pins.example/images/ic_place_black_24dp.png"
                    };

                    return pin;
                }).ToList();

                if (CalloutPins?.Count() > 0)
                {
                    Pins = new ObservableCollection<CalloutPin>(CalloutPins);
                }

            }


        }
    }
}
