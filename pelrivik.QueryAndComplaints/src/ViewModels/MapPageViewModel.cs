/*
 * Backs a location-picking map page: it keeps the map centre, region and address text, moves the
 * centre when the user picks a search result, and hands the chosen point back to the previous
 * page. PlaceSelectedCommand turns a place result from Google, OpenStreetMap Nominatim or the
 * native Android or iOS places service into a new MapCenter. SubmitCommand packs AddressText and
 * MapCenter into a MapLocationResults, posts it through the messaging service and navigates back.
 * MapLocationResults is the plain data object that travels in that message.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using pelrivik.QueryAndComplaints.AppModels;
using pelrivik.XamUtils.Settings;
using FormsToolkit;
using TK.CustomMap.Api;
using TK.CustomMap.Api.Google;
using TK.CustomMap.Api.OSM;
using TK.CustomMap.Interfaces;
using Xamarin.Forms;
using Xamarin.Forms.Maps;
using Acr.UserDialogs;
using pelrivik.Statics;
using Prism.Commands;
using Microsoft.Practices.Unity;
using Prism.Navigation;
using pelrivik.XamUtils.ViewModels;

namespace pelrivik.QueryAndComplaints.ViewModels
{
    public class MapPageViewModel : PrismBaseViewModel, INotifyPropertyChanged, INavigatingAware
    {
        #region  Private Props and Method
        Position _mapCenter;
        MapSpan  _mapRegion;
        string _addressText;
        #endregion

        #region Constructor
        public MapPageViewModel( INavigationService navigationService) : base(navigationService)
        {
            // Both the centre and the visible region start at the stored user location; the span
            // covers 30 degrees of latitude and 30 of longitude around it.
            MapCenter = SheshaAppSettings.UserLocation;
            MapRegion = new MapSpan(SheshaAppSettings.UserLocation, 30, 30);

            SubmitCommand = new DelegateCommand(OnSubmitCommand);
        }
        #endregion

        #region Public Props

        private MapSpan _initialMapRegion;
        public MapSpan InitialMapRegion
        {
            get
            {
                return _initialMapRegion;
            }

            set
            {
                if (object.Equals(_initialMapRegion, value)) return;
                _initialMapRegion = value;
                OnPropertyChanged(nameof(InitialMapRegion));
            }
        }

        private IRendererFunctions _mapFunctions;
        public IRendererFunctions MapFunctions
        {
            get
            {
                return _mapFunctions;
            }

            set
            {
                if (object.Equals(_mapFunctions, value)) return;
                _mapFunctions = value;
                OnPropertyChanged(nameof(MapFunctions));
            }
        }

        public Position MapCenter
        {
            get => _mapCenter;

            set
            {
                // Assigning an equal value raises no notification; only a changed position is
                // announced.
                if (_mapCenter == value)
                { }
                else
                {
                    _mapCenter = value;
                    OnPropertyChanged("MapCenter");
                }
            }
        }
        public MapSpan MapRegion
        {
            get => _mapRegion;

            set
            {
                if (_mapRegion == value)
                { }
                else
                {
                    _mapRegion = value;
                    OnPropertyChanged("MapRegion");
                }
            }
        }

        public string AddressText
        {
            get => _addressText;

            set
            {
                if (_addressText == value)
                { }
                else
                {
                    _addressText = value;
                    OnPropertyChanged("AddressText");
                }
            }
        }

        private Action<MapLocationResults> _onSelected;

        public Action<MapLocationResults> OnSelected
        {
            get { return _onSelected; }
            set
            {
                if (object.Equals(_onSelected, value)) return;
                _onSelected = value;
                OnPropertyChanged(nameof(OnSelected));
            }
        }

        /// <summary>
        /// A new Command is built on every read of this property. Checks run in order: a Google
        /// prediction is resolved to coordinates with a details request, a Nominatim result already
        /// carries them, and anything else is treated as a native result for the running platform.
        /// </summary>
        public Command<IPlaceResult> PlaceSelectedCommand
        {
            get
            {
                return new Command<IPlaceResult>(async (p) =>
                {
                    var gmsResult = p as GmsPlacePrediction;
                    if (gmsResult != null)
                    {
                        var details = await GmsPlace.Instance.GetDetails(gmsResult.PlaceId);
                        MapCenter = new Position(details.Item.Geometry.Location.Latitude, details.Item.Geometry.Location.Longitude);
                        return;
                    }
                     var osmResult = p as OsmNominatimResult;
                    if (osmResult != null)
                    {
                        MapCenter = new Position(osmResult.Latitude, osmResult.Longitude);
                        return;
                    }
                    // On Android the native result holds only a place id, so details are fetched;
                    // if that request throws, the centre stays where it was.
                    if (Xamarin.Forms.Device.OS == TargetPlatform.Android)
                    {
                        var prediction = (TKNativeAndroidPlaceResult)p;
                        try
                        {
                            var details = await TKNativePlacesApi.Instance.GetDetails(prediction.PlaceId);
                            MapCenter = details.Coordinate;
                        }
                        catch (Exception)
                        {
                        }
                    }
                    else if (Xamarin.Forms.Device.OS == TargetPlatform.iOS)
                    {
                        var prediction = (TKNativeiOSPlaceResult)p;
                        // On iOS the coordinates come with the result; the centre moves only when
                        // both latitude and longitude differ from the current ones, and the
                        // SetIOSLocation message is sent with MapCenter either way.
                        if (prediction != null && MapCenter.Latitude != prediction.Details.Coordinate.Latitude && MapCenter.Longitude != prediction.Details.Coordinate.Longitude)
                        {
                            MapCenter = prediction.Details.Coordinate;
                        }
                        MessagingService.Current.SendMessage("SetIOSLocation", MapCenter);
                    }
                });
            }

        }

        public DelegateCommand SubmitCommand
        {
            get
            {
                return _submitCommand;
            }

            set
            {
                if (Equals(_submitCommand, value))
                    return;
                _submitCommand = value;
                OnPropertyChanged(nameof(SubmitCommand));
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Does nothing on navigation, so the map keeps the position set in the constructor or by
        /// later picks.
        /// </summary>
        public override void OnNavigatingTo(NavigationParameters parameters)
        {
            
        }

        public event PropertyChangedEventHandler PropertyChanged;

        void OnSubmitCommand()
        {            
            // A null AddressText becomes an empty string, and the coordinates are those of
            // MapCenter at the moment of submitting.
            var results = new MapLocationResults
            {
                Address = AddressText ?? "",
                Latitude = MapCenter.Latitude,
                Longitude = MapCenter.Longitude
            };

            // The results message is sent before navigating back. GoBackAsync is not awaited, so
            // the address message follows at once without waiting for the navigation to finish.
            MessagingService.Current.SendMessage("locationResults", results);
            _navigationService.GoBackAsync();
            MessagingService.Current.SendMessage("locationAddress", results.Address ?? "Address");
        }

        /// <summary>
        /// By C# overload rules, the setters in this class bind to this method, so their
        /// notifications go out through the PropertyChanged event declared in this class.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
        DelegateCommand _submitCommand;
    }

    /// <summary>
    /// Carries a picked location between pages; OnSubmitCommand fills Address, Latitude and
    /// Longitude but never Unit, and the coordinates are nullable.
    /// </summary>
    public class MapLocationResults
    {
        public MapLocationResults()
        {
        }
        public string Address { get; set; }

        public string Unit { get; set; }
        public double? Latitude { get; set; }

        public double? Longitude { get; set; }


    

    }
}
