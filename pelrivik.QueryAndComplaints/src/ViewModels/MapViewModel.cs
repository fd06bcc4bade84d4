/*
 * Holds map state for pages that use plain Xamarin.Forms navigation: centre, region, initial
 * region, renderer functions, address text and a selection callback. Each property raises a change
 * notification when it is set to a new value. PlaceSelectedCommand moves MapCenter from a chosen
 * search result, but nothing here submits the location or sends messages.
 */
using pelrivik.XamUtils.Settings;
using pelrivik.XamUtils.Services;
using pelrivik.XamUtils.ViewModels;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using TK.CustomMap.Api;
using TK.CustomMap.Api.Google;
using TK.CustomMap.Api.OSM;
using TK.CustomMap.Interfaces;
using Xamarin.Forms;
using Xamarin.Forms.Maps;
using FormsToolkit;

using Position = Xamarin.Forms.Maps.Position;


namespace pelrivik.QueryAndComplaints.ViewModels
{
    public class MapViewModel : BaseViewModel, INotifyPropertyChanged
    {
        #region Public Props
        private Action<MapLocationResults> _onSelected;
        private Position _mapCenter;
        private MapSpan _mapRegion;
        private string _addressText;

        /// <summary>
        /// The constructor sets no position, so MapCenter starts as the default Position, latitude
        /// 0 and longitude 0, until a caller or a place pick sets it.
        /// </summary>
        public MapViewModel(Xamarin.Forms.INavigation navigation) : base(navigation)
        {
        }
        /// <summary>
        /// OnSelected is stored and announced on change, but this class never invokes it.
        /// </summary>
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
        /// A fresh Command is returned on each read. Google predictions need a details request,
        /// Nominatim results already carry coordinates, and any other result is cast to the native
        /// type for the running platform.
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
                    // A failed Android details request is swallowed and leaves MapCenter
                    // unchanged.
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
                        // The iOS branch only moves the centre, and only when both coordinates
                        // differ; it sends no message.
                        var prediction = (TKNativeiOSPlaceResult)p;
                        if (prediction != null && MapCenter.Latitude != prediction.Details.Coordinate.Latitude && MapCenter.Longitude != prediction.Details.Coordinate.Longitude)
                        {
                            MapCenter = prediction.Details.Coordinate;
                        }
                    }
                });
            }

        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The property setters in this class bind to this method, so notifications go through the
        /// PropertyChanged event declared here.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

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
                // Equal positions are skipped, so a repeated value raises no notification.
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

       

       

        #endregion


    }

    /// <summary>
    /// Has the same members as MapLocationResults: an address, a unit, and a nullable latitude and
    /// longitude.
    /// </summary>
    public class MapLocationResultss
    {

        public MapLocationResultss()
        {
        }
        public string Address { get; set; }

        public string Unit { get; set; }
        public double? Latitude { get; set; }

        public double? Longitude { get; set; }

    }
}
