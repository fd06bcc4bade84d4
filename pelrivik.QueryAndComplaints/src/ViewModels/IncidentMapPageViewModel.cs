using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using pelrivik.QueryAndComplaints.Statics;
using pelrivik.SmartService.MobileDTOs;
using pelrivik.Statics;
using pelrivik.XamUtils.Models;
using pelrivik.XamUtils.Settings;
using Prism.Navigation;
using Xamarin.Forms;
using Xamarin.Forms.Maps;

namespace pelrivik.QueryAndComplaints.ViewModels
{
    /// <summary>
    /// The incidents of a list on the map: one pin per incident with a location, centred on the
    /// user; a pin's callout opens the incident.
    /// </summary>
    public class IncidentMapPageViewModel : PrismBaseViewModel
    {
        private ObservableCollection<CalloutPin> _pins;
        private Position _mapCenter;
        private Position _mapPosition;
        private CalloutPin _selectedPin;
        private List<Incident> _incidents = new List<Incident>();

        public IncidentMapPageViewModel(INavigationService navigationService) : base(navigationService)
        {
            // Must run only with a pin selected; a null SelectedPin would throw here.
            PinSelectedCommand = new Command(() => MapCenter = SelectedPin.Position);
            CalloutClickedCommand = new Command(OnCalloutClicked);
            // Storing the position in the settings is what lets the next opening centre on it.
            UserLocationChangedCommand = new Command<Position>(position => SheshaAppSettings.UserLocation = position);
        }

        public ObservableCollection<CalloutPin> Pins
        {
            get { return _pins; }
            set { SetProperty(ref _pins, value); }
        }

        public Position MapCenter
        {
            get { return _mapCenter; }
            set { SetProperty(ref _mapCenter, value); }
        }

        /// <summary>
        /// Where the map opens: the user's location.
        /// </summary>
        public Position MapPosition
        {
            get { return _mapPosition; }
            set { SetProperty(ref _mapPosition, value); }
        }

        public CalloutPin SelectedPin
        {
            get { return _selectedPin; }
            set { SetProperty(ref _selectedPin, value); }
        }

        public Command PinSelectedCommand { get; }

        public Command CalloutClickedCommand { get; }

        public Command<Position> UserLocationChangedCommand { get; }

        public override void OnNavigatingTo(NavigationParameters parameters)
        {
            Title = parameters.GetValue<string>("IncidentsDisplayed");
            // A parameter that is not an IEnumerable<Incident> gives an empty list and so no pins.
            _incidents = (parameters["Incidents"] as IEnumerable<Incident>)?.ToList() ?? new List<Incident>();
            MapPosition = SheshaAppSettings.UserLocation;
            // The centre starts where the map opens; selecting a pin then moves it.
            MapCenter = MapPosition;
            // Incidents missing either coordinate get no pin but stay in _incidents.
            Pins = new ObservableCollection<CalloutPin>(_incidents.Where(e => e.Latitude != null && e.Longitude != null).Select(MapPin.GetIncidentCalloutPin));
        }

        private async void OnCalloutClicked()
        {
            // A callout is matched to its incident by ItemId; with no pin or no match, nothing
            // happens.
            var incident = _incidents.FirstOrDefault(e => e.Id == SelectedPin?.ItemId);
            if (incident == null)
                return;
            var navparams = new NavigationParameters();
            navparams.Add("incident", incident);
            await _navigationService.NavigateAsync("IncidentDetailsPage", navparams);
        }
    }
}
