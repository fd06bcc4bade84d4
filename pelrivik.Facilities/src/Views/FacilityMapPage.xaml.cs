/*
 * Builds one map control per page and binds its pins, center, region, selected pin and commands to
 * properties of the binding context. OnAppearing puts the map into incidentsLayout the first time
 * the page appears. On platforms other than iOS, OnDisappearing empties that layout and resets the
 * flag, so the next appearance inserts the map again. On iOS the map stays in the layout between
 * appearances.
 */
using System;
using System.Linq;
using pelrivik.XamUtils.Controls;
using pelrivik.XamUtils.Settings;
using Xamarin.Forms;
using Xamarin.Forms.Maps;
using Prism.Mvvm;

namespace pelrivik.Facilities.Views
{
    public partial class FacilityMapPage : ContentPage
    {
        private readonly TkPelrivikCustomMap _map;

        bool _mapSpanInitialised;
        /// <summary>
        /// Raises a change notification only when the value actually differs.
        /// </summary>
        public bool mapSpanInitilised
        {
            get { return _mapSpanInitialised; }
            set
            {
                if (_mapSpanInitialised != value)
                {
                    _mapSpanInitialised = value;
                    OnPropertyChanged("mapSpanInitilised");
                }
            }
        }

        private bool hasLoadedMap = false;

        public FacilityMapPage()
        {
            InitializeComponent();
            
            // iOS gets a TkPelrivikCustomMap and other platforms a SollevikCustomMap; both start
            // centered on the stored user location with a 10 m region.
            if (Device.RuntimePlatform == Device.iOS)
            {
                _map = new TkPelrivikCustomMap
                {
                    MapCenter = SheshaAppSettings.UserLocation, MapRegion = MapSpan.FromCenterAndRadius(SheshaAppSettings.UserLocation, Distance.FromMeters(10)),
                    IsShowingUser = true
                };
            }
            else
            {
                _map = new SollevikCustomMap
                {
                    MapCenter = SheshaAppSettings.UserLocation, MapRegion = MapSpan.FromCenterAndRadius(SheshaAppSettings.UserLocation, Distance.FromMeters(10)),
                    IsShowingUser = true
                };
            }

            var zoom = 12;
            // With zoom 12 this gives 360 / 4096 = 0.087890625 degrees of latitude and longitude
            // for the span passed to MoveToRegion.
            var mercatorRadius = 360 / (Math.Pow(2, zoom));
            var mapSpan = new MapSpan(_map.MapCenter, mercatorRadius, mercatorRadius);
            _map.MoveToRegion(mapSpan);

            // These paths name properties of whatever BindingContext the page receives, so the map
            // reads and writes its values there.
            _map.SetBinding(TkPelrivikCustomMap.CustomPinsProperty, "Pins");
            _map.SetBinding(TkPelrivikCustomMap.MapCenterProperty, "MapCenter");
            _map.SetBinding(TkPelrivikCustomMap.PinSelectedCommandProperty, "PinSelectedCommand");
            _map.SetBinding(TkPelrivikCustomMap.SelectedPinProperty, "SelectedPin");
            _map.SetBinding(TkPelrivikCustomMap.CalloutClickedCommandProperty, "CalloutClickedCommand");
            _map.SetBinding(TkPelrivikCustomMap.MapRegionProperty, "MapRegion");
            _map.IsRegionChangeAnimated = false;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // The flag keeps later appearances from calling LoadMap again until OnDisappearing
            // clears it.
            if (!hasLoadedMap)
            {
                hasLoadedMap = true;
                LoadMap();
            }
        }

        private void LoadMap()
        {
            // Inserting only into an empty layout keeps the same map instance from being added
            // twice.
            if (!incidentsLayout.Children.Any<View>())
            {
                try
                {
                    incidentsLayout.Children.Insert(0, _map);
                }
                catch (NullReferenceException)
                {
                }
                catch (Exception)
                {
                }
            }

        }


        void ToolbarItem_Clicked(object sender, EventArgs e)
        {
            Navigation.PopAsync();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            // Returning early on iOS leaves the map in place and hasLoadedMap set.
            if (Device.RuntimePlatform == Device.iOS) return;
            hasLoadedMap = false;
            if (incidentsLayout.Parent != null)
            {
                try
                {
                    incidentsLayout.Children.Clear();
                }
                catch (NullReferenceException)
                {
                }
                catch (Exception)
                {
                }

                GC.Collect();
            }
        }

        public void Destroy()
        {
            // Detaches the view model and page content before forcing a collection.
            BindingContext = null;
            Content = null;
            GC.Collect();
        }
    }
}
