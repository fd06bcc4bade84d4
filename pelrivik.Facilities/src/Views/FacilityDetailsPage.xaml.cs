/*
 * Shows the details page for a facility. On iOS it adds three toolbar buttons bound to view-model
 * commands. Each time the page appears, it builds a new custom map bound to the view model's pins,
 * center, region and callout flag, and adds it to the FacilityMap container. A map PropertyChanged
 * handler recenters the map on the view model's MapPosition at a 10 km radius until the visible
 * center lies under 2 from it, which mapSpanInitilised records. OnDisappearing removes the map and
 * resets that flag, so the next appearance recenters again.
 */
namespace pelrivik.Facilities.Views
{
    using System;
    using pelrivik.Facilities.ViewModels;
    using pelrivik.XamUtils.Controls;
    using pelrivik.XamUtils.Services;
    using TK.CustomMap;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FacilityDetailsPage : ContentPage, IDisposeablePage
    {
        public static bool listEmpty = false;

        bool _mapSpanInitilised = false;
        /// <summary>
        /// Raises PropertyChanged only when the value really changes, so repeated sets of true from
        /// the map handler stay silent.
        /// </summary>
        public bool mapSpanInitilised
        {
            get { return _mapSpanInitilised; }
            set
            {
                if (_mapSpanInitilised == value) return;
                _mapSpanInitilised = value;
                OnPropertyChanged(nameof(mapSpanInitilised));
            }
        }

        public FacilityDetailsPage()
        {
            InitializeComponent();

            // The three toolbar items exist only on iOS, and each command binding resolves against
            // the page's BindingContext.
            if (Xamarin.Forms.Device.OS == TargetPlatform.iOS)
            {
                var cameraButton = new ToolbarItem
                {
                    Icon = "fa_camera.png",
                    Order = ToolbarItemOrder.Primary
                };
                cameraButton.SetBinding(MenuItem.CommandProperty, new Binding(nameof(FacilityDetailsPageViewModel.CameraTappedCommand)));

                var commentButton = new ToolbarItem
                {
                    Icon = "fa_comment.png",
                    Order = ToolbarItemOrder.Primary
                };
                commentButton.SetBinding(MenuItem.CommandProperty, new Binding(nameof(FacilityDetailsPageViewModel.CommentCommand)));

                var rateButton = new ToolbarItem
                {
                    Icon = "fa_star.png",
                    Order = ToolbarItemOrder.Primary
                };
                rateButton.SetBinding(MenuItem.CommandProperty, new Binding(nameof(FacilityDetailsPageViewModel.RateCommand)));

                this.ToolbarItems.Add(cameraButton);
                this.ToolbarItems.Add(commentButton);
                this.ToolbarItems.Add(rateButton);
            }

            floatingButton.IsVisible = true;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // A fresh map is built on every appearance; OnDisappearing clears the container, so
            // maps don't pile up across visits.
            LoadMap();
        }

        private void LoadMap()
        {
            // The handler below captures this view model and reads its MapPosition on each map
            // property change.
            var vm = this.BindingContext as FacilityDetailsPageViewModel;

            var map = new TkPelrivikCustomMap
            {
                IsShowingUser = true,
                HasZoomEnabled = true,
                IsRegionChangeAnimated = true
            };
            // String paths bind to the view model's Pins, MapCenter, MapRegion and DontShowCallout
            // properties.
            map.SetBinding(TkPelrivikCustomMap.CustomPinsProperty, "Pins");
            map.SetBinding(TkPelrivikCustomMap.MapCenterProperty, "MapCenter");
            map.SetBinding(TkPelrivikCustomMap.MapRegionProperty, "MapRegion");
            map.SetBinding(TkPelrivikCustomMap.DontShowCalloutProperty, "DontShowCallout");

            FacilityMap.Children.Add(map);

            map.PropertyChanged += (sender, e) =>
            {
                var mapSpan = (Xamarin.Forms.Maps.Map)sender;
                if (mapSpan.VisibleRegion != null && (vm.MapPosition != null)) //map pin drop
                {
                    //if over 2 away - reset to a 10 km radius
                    var dist = mapSpan.VisibleRegion.Center.DistanceTo(vm.MapPosition, false);
                    // Example: with the center 5 away and the span not yet initialised, the map
                    // moves to a 10 km radius around MapPosition; once initialised, user panning
                    // is left alone.
                    if (!mapSpanInitilised && dist > 2)
                        mapSpan.MoveToRegion(Xamarin.Forms.Maps.MapSpan.FromCenterAndRadius(vm.MapPosition, Xamarin.Forms.Maps.Distance.FromKilometers(10)));
                    //if under 2 away - mark the span as initialised
                    dist = mapSpan.VisibleRegion.Center.DistanceTo(vm.MapPosition, false);
                    if (dist < 2)
                        mapSpanInitilised = true;
                }
            };
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            if (FacilityMap != null)
                this.FacilityMap.Children.Clear();
            // Resetting lets the next OnAppearing recenter the new map.
            mapSpanInitilised = false;
        }

        public void Destroy()
        {
            // Dropping the binding context and content releases the view model and controls before
            // the forced collection.
            BindingContext = null;
            Content = null;
            GC.Collect();
        }
    }
}
