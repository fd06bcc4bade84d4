/*
 * Shows an event's details and, when the map container is visible, builds a map on each appearance
 * whose pins, centre and region bind to the view model. A PropertyChanged handler recentres the
 * map on the event position until the visible centre is within 2 of it, then sets
 * mapSpanInitilised. Because that flag lives on the page, a map rebuilt on a later appearance is
 * not recentred.
 */
using pelrivik.Events.ViewModels;
using TK.CustomMap;
using Xamarin.Forms;

namespace pelrivik.Events.Views
{
    public partial class EventDetailsPage : ContentPage
    {
        private bool mapSpanInitilised = false;

        public EventDetailsPage ()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // mapView is shown only for an event with a position (see the XAML).
            if(mapView.IsVisible){
                LoadMap();
            }
        }

        private void LoadMap()
        {
            // Clearing first keeps a single map in the container, since each appearance builds a
            // new one.
            mapView.Children.Clear();

            // Read once and captured by the handler below, which reads MapPosition from it.
            var vm = this.BindingContext as EventDetailsPageViewModel;
            var map = new XamUtils.Controls.TkPelrivikCustomMap()
            {
                IsShowingUser = true,
                HasZoomEnabled = true,
                IsRegionChangeAnimated = true
            };

            // These paths resolve against the BindingContext that the map inherits once it is
            // added to mapView.
            map.SetBinding(XamUtils.Controls.TkPelrivikCustomMap.CustomPinsProperty, "Pins");
            map.SetBinding(XamUtils.Controls.TkPelrivikCustomMap.MapCenterProperty, "MapCenter");
            map.SetBinding(XamUtils.Controls.TkPelrivikCustomMap.MapRegionProperty, "MapRegion");

            mapView.Children.Add(map);

            map.PropertyChanged += (sender, e) => {

                if (mapSpanInitilised)
                    return;

                var mp = (Xamarin.Forms.Maps.Map)sender;

                if (mp.VisibleRegion != null && vm.MapPosition != null) 
                {
                    // Example: a centre more than 2 away from the event position, in DistanceTo's
                    // units, triggers a move to a 10 km radius around that position.
                    double dif = mp.VisibleRegion.Center.DistanceTo(vm.MapPosition);

                    if (dif > 2)
                    {
                        mp.MoveToRegion(Xamarin.Forms.Maps.MapSpan.FromCenterAndRadius(vm.MapPosition, Xamarin.Forms.Maps.Distance.FromKilometers(10)));
                    }

                    // Measured again after the move; if the region has not caught up yet, the flag
                    // stays false and a later property change retries.
                    dif = mp.VisibleRegion.Center.DistanceTo(vm.MapPosition);
                    if (dif < 2)
                    {
                        mapSpanInitilised = true;
                    }
                }

            };

        }
    }
}
