/*
 * Shows a map with a place-search box above it and a crosshair image over it, all built in code on
 * the page's first appearance and bound by path to the view model's MapCenter, MapRegion and
 * PlaceSelectedCommand. On each appearance the stored user location seeds _position and the map
 * moves to the view model's initial region. Whenever the bound map centre changes and the search
 * entry is not focused, the centre is reverse-geocoded. The full address goes to
 * ViewModel.AddressText and its first line to the search box.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using FFImageLoading.Forms;
using pelrivik.QueryAndComplaints.Controls;
using pelrivik.QueryAndComplaints.ViewModels;
using pelrivik.XamUtils.Extensions;
using pelrivik.XamUtils.Settings;
using Microsoft.Practices.Unity;
using Plugin.Connectivity;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Maps;
using pelrivik.XamUtils.Controls;
using System.Collections.Generic;
using pelrivik.SmartService.MobileDTOs;
using System.ComponentModel;

namespace pelrivik.QueryAndComplaints.Views
{
    public partial class MapPage : ContentPage, INotifyPropertyChanged
    {
        /// <summary>
        /// Last centre sent for reverse geocoding; compared with each new centre so an unchanged
        /// position with an address already present is not looked up again.
        /// </summary>
        private Position _position;
        private MapPageViewModel _viewModel;

        public MapPage()
        {
            InitializeComponent();
        }

        public MapPageViewModel ViewModel
        {
            get { return _viewModel; }
            set
            {
                // Same-instance assignments raise no change notification.
                if (Equals(_viewModel, value)) return;
                _viewModel = value;
                OnPropertyChanged("ViewModel");
            }
        }
        /// <summary>
        /// Created once by CreateView and then reused, so its bindings and PropertyChanged handler
        /// are attached only once per page instance.
        /// </summary>
        private SollevikCustomMap mapView;


        protected override void OnAppearing()
        {
            base.OnAppearing();
            try
            {
                // Re-seeded on every appearance, so a centre equal to the stored user location is
                // geocoded only when no address text exists yet.
                _position = SheshaAppSettings.UserLocation;
                var pageViewModel = BindingContext as MapPageViewModel;
                if (pageViewModel != null)
                {
                    ViewModel = pageViewModel;
                }
                // Later appearances skip CreateView and only move the existing map.
                if (mapView == null)
                {
                    CreateView();
                }

                // Example: with no InitialMapRegion, the map shows a 10 km radius around
                // MapCenter.
                if (pageViewModel.InitialMapRegion == null)
                {
                    mapView.MoveToRegion(MapSpan.FromCenterAndRadius(pageViewModel.MapCenter, Distance.FromKilometers(10)));
                }
                else
                {
                    mapView.MoveToRegion(pageViewModel.InitialMapRegion);
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Returns an empty string when offline, leaving ViewModel.AddressText unchanged. Otherwise
        /// it stores and returns the geocoder's first address. Any exception, including First on an
        /// empty result, also yields an empty string.
        /// </summary>
        public async Task<string> UpdateAddressText(Position position)
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    return string.Empty;
                }

                var geo = new Geocoder();
                var addresses = await geo.GetAddressesForPositionAsync(position);
                // Reuses the result when it is already a list; otherwise copies it once so First
                // runs on a materialised list.
                IList<string> address = addresses as IList<string> ?? addresses.ToList();
                var addr = address.First();
                ViewModel.AddressText = addr;
                return addr;
            }
            catch (Exception)
            {

                return "";
            }

            

        }

        private void CreateView()
        {
            try
            {
                // Height of the strip left for the search box. Example: in a 600-high layout the
                // map is placed at y 35 with height 565.
                var constraintConstant = 35;



                var autoComplete = new PlacesAutoComplete()
                {
                    ApiToUse = PlacesAutoComplete.PlacesApi.Native,
                    BackgroundColor = Color.White


                };

                // The path is resolved against the page's BindingContext, the MapPageViewModel,
                // when that context reaches this control.
                autoComplete.SetBinding(PlacesAutoComplete.PlaceSelectedCommandProperty, "PlaceSelectedCommand");

                (mapView = new SollevikCustomMap
                {
                    IsRegionChangeAnimated = true,
                    IsShowingUser = true,
                    BackgroundColor = Color.Transparent
                }).SetBinding(SollevikCustomMap.MapCenterProperty, "MapCenter");

                mapView.SetBinding(SollevikCustomMap.MapRegionProperty, "MapRegion");
                // The search box receives the same MapRegion value that is bound to the map.
                autoComplete.SetBinding(PlacesAutoComplete.BoundsProperty, "MapRegion");
                mapView.PropertyChanged += async (sender, e) =>
                {
                    // Skipped while the search entry has focus, so its text is not replaced during
                    // typing.
                    if (e.PropertyName == "MapCenter" && !autoComplete.IsEntryFocused)
                    {
                        if (!_position.Equals(mapView.MapCenter) || string.IsNullOrWhiteSpace(ViewModel.AddressText))
                        {

                            // Set before awaiting, so centre changes during the lookup are
                            // compared against this newer centre.
                            _position = mapView.MapCenter;
                            var addressPreview = await UpdateAddressText(mapView.MapCenter);
                            // Only the first line goes to the search box; an empty result splits
                            // into one empty string.
                            autoComplete.AddressText = addressPreview.Split('\r', '\n').FirstOrDefault();
                        }
                    }
                };

                var centerCrossHair = new Image
                {
                    Source = "map_crosshairs.png",
                    Scale = 1,
                    VerticalOptions = LayoutOptions.CenterAndExpand
                };


                MapLayout.BackgroundColor = Color.White;
                MapLayout.Children.Add(mapView,
                    Constraint.Constant(0),
                    Constraint.Constant(constraintConstant),
                    Constraint.RelativeToParent(l => l.Width),
                    Constraint.RelativeToParent(r => r.Height - constraintConstant));


                // With null width and height the search box keeps its own requested size at the
                // top-left corner.
                MapLayout.Children.Add(autoComplete,
                    Constraint.Constant(0),
                    Constraint.Constant(0),
                    null,
                    null);

                // The crosshair covers the area below the search bar, matching the search box's x
                // and width and reaching the layout's bottom.
                MapLayout.Children.Add(centerCrossHair,
                    Constraint.RelativeToView(autoComplete, (r, v) => v.X),
                    Constraint.RelativeToView(autoComplete, (r, v) => autoComplete.HeightOfSearchBar),
                    Constraint.RelativeToView(autoComplete, (r, v) => v.Width),
                    Constraint.RelativeToParent(r => r.Height - autoComplete.HeightOfSearchBar));


            }
            catch (Exception)
            {

            }
        }
    }
}
