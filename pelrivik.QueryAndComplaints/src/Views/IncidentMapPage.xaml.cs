using System;
using System.Linq;
using pelrivik.QueryAndComplaints.ViewModels;
using pelrivik.XamUtils.Services;
using pelrivik.XamUtils.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Maps;
using TK.CustomMap;

namespace pelrivik.QueryAndComplaints.Views
{
    public partial class IncidentMapPage : ContentPage
    {
        /// <summary>
        /// Guards the one-off move of the map to the view model's position, so later region changes
        /// by the user are not undone.
        /// </summary>
        bool _mapSpanInitilised;
        public bool mapSpanInitilised
        {
            get { return _mapSpanInitilised; }
            set
            {
                if (_mapSpanInitilised != value)
                {
                    _mapSpanInitilised = value;
                    OnPropertyChanged("mapSpanInitilised");
                }
            }
        }

        public IncidentMapPage()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            LoadMap();
        }

        void LoadMap()
        {
            // BindingContext must already be an IncidentMapPageViewModel here, because Title is
            // read from it straight away.
            var vm = this.BindingContext as IncidentMapPageViewModel;

            Title = vm.Title;

            //initilise the custom map, hacked because we can't bind the maps life cycle with the vm
            if (incidentsLayout.Children.Count < 1)
            {
                SollevikCustomMap _customMap = new SollevikCustomMap()
                {
                    IsShowingUser = true,
                    HasZoomEnabled = true,
                    IsRegionChangeAnimated = true,
                };


                _customMap.SetBinding(SollevikCustomMap.CustomPinsProperty, "Pins");
                _customMap.SetBinding(SollevikCustomMap.MapCenterProperty, "MapCenter");

                _customMap.SetBinding(SollevikCustomMap.PinSelectedCommandProperty, "PinSelectedCommand");
                _customMap.SetBinding(SollevikCustomMap.SelectedPinProperty, "SelectedPin");
                _customMap.SetBinding(SollevikCustomMap.CalloutClickedCommandProperty, "CalloutClickedCommand");
                _customMap.SetBinding(SollevikCustomMap.UserLocationChangedCommandProperty, "UserLocationChangedCommand");


                incidentsLayout.Children.Add(_customMap);

                //when the map spawns its visible region, we can set it create its span
                _customMap.PropertyChanged += (sender, e) =>
                {
                    //wait till the view appears so the visible region on the map is set, 
                    //then we can set the map position to from the vm
                    if (!mapSpanInitilised)
                    {
                        Map map = (Map)sender;
                        if (map.VisibleRegion != null && vm != null && vm.MapPosition != null)
                        {
                            // The same threshold of 2 is used before and after the move, so one
                            // measure decides both "needs moving" and "has moved".
                            double distance = map.VisibleRegion.Center.DistanceTo(vm.MapPosition, false);

                            // Centres on the view model's position with a 10 km radius.
                            if (distance > 2)
                                map.MoveToRegion(MapSpan.FromCenterAndRadius(vm.MapPosition, Distance.FromKilometers(10)));

                            // Measured again because VisibleRegion may not have updated yet. If it
                            // has not, the flag stays false and the next PropertyChanged retries.
                            distance = map.VisibleRegion.Center.DistanceTo(vm.MapPosition, false);

                            //true when it moved, so set to true so we don't set it again.
                            if (distance < 2)
                                mapSpanInitilised = true;

                        }
                    }

                };
            }
        }

        void ToolbarItem_Clicked(object sender, EventArgs e)
        {
            Navigation.PopAsync();
        }
    }
}
