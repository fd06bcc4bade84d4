using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Microsoft.AppCenter.Crashes;
using Microsoft.Practices.Unity;
using Prism.Commands;
using Prism.Navigation;
using TK.CustomMap;
using pelrivik.Events.Services;
using pelrivik.SmartService.MobileDTOs;
using pelrivik.Statics;
using pelrivik.XamUtils.Models;
using pelrivik.XamUtils.Reposiory.Model;
using pelrivik.XamUtils.Settings;
using Acr.UserDialogs;
using Xamarin.Forms;
using Xamarin.Forms.Maps;
using GridLength = Xamarin.Forms.GridLength;

namespace pelrivik.Events.ViewModels
{
    public class EventDetailsPageViewModel : PrismBaseViewModel
    {
        private MapSpan _mapRegion;
        private Position _mapCenter;
        private string _imageUrl;
        private RsvpResponse _rsvpResponse;
        private ObservableCollection<CalloutPin> _pins;
        private GridLength _firstColumn;
        private GridLength _secondColumn;
        private Position _mapPosition;
        private EventModel _event;
        private IDataService _xdataService;
        private IUnityContainer _xunityContainer;
        private DelegateCommand _onRsvpClickedCommand;
        private DelegateCommand _attendCommand;
        private DelegateCommand _notAttendCommand;
        private bool _enableAttendingButton;
        private bool _enableNotAttendingButton;

        public string ImageUrl
        {
            get { return _imageUrl; }
            set
            {
                // Uses an ordinal comparison, so a URL that differs only in letter case counts as
                // a change and raises the notification.
                if (string.Equals(_imageUrl, value, StringComparison.Ordinal))
                    return;
                _imageUrl = value;
                OnPropertyChanged("ImageUrl");
            }
        }

        RsvpResponse RsvpResponse
        {
            get { return _rsvpResponse; }
            set
            {
                if (Equals(_rsvpResponse, value)) return;
                _rsvpResponse = value;
                OnPropertyChanged("RsvpResponse");
            }
        }

        public ObservableCollection<CalloutPin> Pins
        {
            get { return _pins; }
            set
            {
                if (_pins != value)
                {
                    _pins = value;
                    OnPropertyChanged("Pins");
                }
            }
        }

        public Position MapCenter
        {
            get { return _mapCenter; }
            set
            {
                if (_mapCenter != value)
                {
                    _mapCenter = value;
                    OnPropertyChanged("MapCenter");
                }
            }
        }

        public MapSpan MapRegion
        {
            get { return _mapRegion; }
            set
            {
                if (_mapRegion != value)
                {
                    _mapRegion = value;
                    OnPropertyChanged("MapRegion");
                }
            }
        }

        /// <summary>
        /// The property name starts with a lowercase letter and is passed to OnPropertyChanged
        /// exactly as written, so bindings must use "firstColumn".
        /// </summary>
        public GridLength firstColumn
        {
            get { return _firstColumn; }
            set
            {
                if (Equals(_firstColumn, value)) return;
                _firstColumn = value;
                OnPropertyChanged("firstColumn");
            }
        }

        public GridLength SecondColumn
        {
            get { return _secondColumn; }
            set
            {
                if (Equals(_secondColumn, value)) return;
                _secondColumn = value;
                OnPropertyChanged("SecondColumn");
            }
        }

        public Position MapPosition
        {
            get { return _mapPosition; }
            set
            {
                if (Equals(_mapPosition, value)) return;
                _mapPosition = value;
                OnPropertyChanged("MapPosition");
            }
        }

        public EventModel Event
        {
            get { return _event; }
            set
            {
                if (Equals(_event, value)) return;
                _event = value;
                OnPropertyChanged("Event");
            }
        }

        public IDataService _dataService
        {
            get { return _xdataService; }
            set
            {
                if (Equals(_xdataService, value)) return;
                _xdataService = value;
                OnPropertyChanged("_dataService");
            }
        }

        public IUnityContainer _unityContainer
        {
            get { return _xunityContainer; }
            set
            {
                if (Equals(_xunityContainer, value)) return;
                _xunityContainer = value;
                OnPropertyChanged("_unityContainer");
            }
        }

        public DelegateCommand OnRsvpClickedCommand
        {
            get { return _onRsvpClickedCommand; }
            set
            {
                if (Equals(_onRsvpClickedCommand, value)) return;
                _onRsvpClickedCommand = value;
                OnPropertyChanged("OnRsvpClickedCommand");
            }
        }

        public DelegateCommand AttendCommand
        {
            get { return _attendCommand; }
            set
            {
                if (Equals(_attendCommand, value)) return;
                _attendCommand = value;
                OnPropertyChanged("AttendCommand");
            }
        }

        public DelegateCommand NotAttendCommand
        {
            get { return _notAttendCommand; }
            set
            {
                if (Equals(_notAttendCommand, value)) return;
                _notAttendCommand = value;
                OnPropertyChanged("NotAttendCommand");
            }
        }

        public bool EnableAttendingButton
        {
            get { return _enableAttendingButton; }
            set
            {
                if (_enableAttendingButton == value)
                    return;
                _enableAttendingButton = value;
                OnPropertyChanged("EnableAttendingButton");
            }
        }

        public bool EnableNotAttendingButton
        {
            get { return _enableNotAttendingButton; }
            set
            {
                if (_enableNotAttendingButton == value)
                    return;
                _enableNotAttendingButton = value;
                OnPropertyChanged("EnableNotAttendingButton");
            }
        }

        //Constructor
        public EventDetailsPageViewModel(INavigationService navigationService, IUnityContainer unityContainer) :
            base(navigationService)
        {
            // The data service is resolved from the Unity container passed in, not injected
            // directly, so IDataService has to be registered before this view model is created.
            _unityContainer = unityContainer;
            _dataService = _unityContainer.Resolve<IDataService>();

            //Initiating the commands
            OnRsvpClickedCommand = new DelegateCommand(OnRsvpClicked);
            AttendCommand = new DelegateCommand(OnAttendCommand);
            NotAttendCommand = new DelegateCommand(OnNotAttendCommand);

            // Starts with an empty response so RsvpResponse is not null before navigation loads
            // the saved answer.
            RsvpResponse = new RsvpResponse();
        }

        /// <summary>
        /// The "is attending" check reads the enabled state of the attend button, not the saved
        /// answer itself.
        /// </summary>
        private bool IsAttending()
        {
            return EnableAttendingButton;
        }

        private bool IsNotAttending()
        {
            return EnableNotAttendingButton;
        }

        /// <summary>
        /// Saves a "not attending" answer. Status code 2 is paired with the text "NotAttending",
        /// which ButtonManipulation matches after lowering the case. The buttons change only when
        /// SaveRsvp reports success.
        /// </summary>
        private async void OnNotAttendCommand()
        {
            try
            {
                if (IsConnected)
                {
                    UserDialogs.Instance.ShowLoading("Saving response.");
                    // A fresh RsvpResponse is built for each save, so no fields from the answer
                    // loaded on navigation are carried over.
                    RsvpResponse = new RsvpResponse();
                    RsvpResponse.EventId = Event.Id.ToString();
                    RsvpResponse.AttendanceStatus = 2;
                    RsvpResponse.AttendanceStatusText = "NotAttending";
                    bool isSuccessful = await _dataService.SaveRsvp(RsvpResponse);
                    if (isSuccessful)
                    {
                        UserDialogs.Instance.Toast("Successful");
                        ButtonManipulation(RsvpResponse);
                    }
                    UserDialogs.Instance.HideLoading();
                }
                else
                {
                    UserDialogs.Instance.Alert("Please connect to the internet and try again");
                }
            }
            catch (Exception er)
            {
                // The error is reported to App Center and the loading indicator is hidden. The
                // buttons keep their previous state.
                Crashes.TrackError(er);
                UserDialogs.Instance.HideLoading();
            }
            finally
            {
                // Runs on every path, including the offline alert and the exception path, as a
                // last step that closes any loading dialog still open.
                UserDialogs.Instance.Loading().Dispose();
            }
        }

        /// <summary>
        /// Saves an "attending" answer with status code 1 and the text "Attending". The loading
        /// indicator is hidden before the result is shown, so the toast or the error alert is not
        /// covered by it.
        /// </summary>
        private async void OnAttendCommand()
        {
            try
            {
                if (IsConnected)
                {
                    UserDialogs.Instance.ShowLoading("Saving response.");
                    RsvpResponse = new RsvpResponse();
                    RsvpResponse.AttendanceStatus = 1;
                    RsvpResponse.AttendanceStatusText = "Attending";
                    RsvpResponse.EventId = Event.Id.ToString();
                    bool isSuccessful = await _dataService.SaveRsvp(RsvpResponse);
                    UserDialogs.Instance.HideLoading();
                    if (isSuccessful)
                    {
                        UserDialogs.Instance.Toast("Successful");
                        ButtonManipulation(RsvpResponse);
                    }
                    else
                    {
                        UserDialogs.Instance.Alert("Sorry an error occured");
                    }
                }
                else
                {
                    UserDialogs.Instance.Alert("Please connect to the internet and try again");
                }
            }
            catch (Exception er)
            {
                Crashes.TrackError(er);
                UserDialogs.Instance.HideLoading();
            }
            finally
            {
                UserDialogs.Instance.Loading().Dispose();
            }
        }

        /// <summary>
        /// Builds the page from the navigation parameters. Any exception is caught and ignored, so
        /// a failure partway through leaves whatever was set before it in place. For example, if
        /// the attendance lookup throws, ImageUrl and the map are never set.
        /// </summary>
        public override async void OnNavigatingTo(NavigationParameters parameters)
        {
            try
            {
                #region Attending or not Attending.

                base.OnNavigatingTo(parameters);
                Event = parameters["event"] as EventModel;
                string eventId = parameters["eventId"] as string;
                string featured = parameters["featured"] as string;

                // The full event list is fetched only when no EventModel was passed and a
                // "featured" value is present. In that case the event is found by comparing
                // Id.ToString() with the "eventId" parameter. If nothing matches, Event stays
                // null.
                if ((Event == null) && featured != null)
                {
                    List<EventModel> events = await _dataService.GetAllEventsAsync();
                    if (events?.Count() > 0)
                    {
                        EventModel retrivedEvnt = events.FirstOrDefault(e => e.Id.ToString() == eventId);
                        Event = retrivedEvnt;
                    }
                }
                // The attendance status is loaded and applied before the image and map, so the
                // buttons reflect the saved answer even for an event without coordinates.
                RsvpResponse = await _dataService.GetEventAttendanceStatus(Event.Id);
                ButtonManipulation(RsvpResponse);
                #endregion

                //Populating the imageUrl
                ImageUrl = SheshaAppSettings.BackendUrl + "/api/fileApi/get/" + Event.EventImageId +
                           "?access_token=" + SheshaAppSettings.Token;

                // Without both coordinates the map is left unset, and the method ends here after
                // the image URL has been built.
                if (Event?.Latitude == null || Event?.Longitude == null)
                    return;

                #region ManageMap

                //Map manipulation
                double lat = Convert.ToDouble(Event.Latitude);
                double longn = Convert.ToDouble(Event.Longitude);
                MapCenter = new Position(lat, longn);
                MapPosition = new Position(lat, longn);

                // The pin list is replaced as a whole rather than changed in place, so the Pins
                // setter raises its change notification.
                Pins = new ObservableCollection<CalloutPin>()
                {
                    new CalloutPin()
                    {
                        Position = new Position(lat, longn),
                        Title = "Event Location"
                    }
                };
                // A radius of 0.01 miles is about 16 metres, which zooms the map tightly around
                // the single pin.
                MapRegion = MapSpan.FromCenterAndRadius(MapCenter, Distance.FromMiles(0.01));
                #endregion
            }
            catch (Exception e)
            {
                // ignored
            }
        }

        private async void OnRsvpClicked()
        {
            UserDialogs.Instance.Toast("Pending");
        }

        /// <summary>
        /// Sets the two answer buttons and the widths of the two grid columns from a saved answer.
        /// The match on AttendanceStatusText ignores case, so "Attending", "attending" and
        /// "ATTENDING" all take the same branch. The text cases here are the same strings the save
        /// handlers write.
        /// </summary>
        private void ButtonManipulation(RsvpResponse response)
        {
            // A null, empty or whitespace answer means no answer yet, so both buttons are enabled
            // and the columns share the width equally (1* each).
            if (string.IsNullOrWhiteSpace(response.AttendanceStatusText))
            {
                //Nethier Attended or not attended
                EnableAttendingButton = true;
                EnableNotAttendingButton = true;

                SecondColumn = new Xamarin.Forms.GridLength(1, GridUnitType.Star);
                firstColumn = new Xamarin.Forms.GridLength(1, GridUnitType.Star);
            }
            else
            {
                switch (response.AttendanceStatusText.ToLower())
                {
                    // Once the user is attending, the attend choice is turned off and firstColumn
                    // drops to width 0, so only the second column stays visible at full star
                    // width.
                    case "attending":
                        //attended
                        EnableAttendingButton = false;
                        EnableNotAttendingButton = true;

                        SecondColumn = new Xamarin.Forms.GridLength(1, GridUnitType.Star);
                        firstColumn = new Xamarin.Forms.GridLength(0);
                        break;
                    // The mirror case: the second column collapses to 0 and the first takes all
                    // the star width.
                    case "notattending":
                        //not attended
                        EnableAttendingButton = true;
                        EnableNotAttendingButton = false;

                        SecondColumn = new Xamarin.Forms.GridLength(0);
                        firstColumn = new Xamarin.Forms.GridLength(1, GridUnitType.Star);
                        break;
                    case "awaitingresponse":
                        //Nethier Attended or not attended
                        EnableAttendingButton = true;
                        EnableNotAttendingButton = true;

                        SecondColumn = new Xamarin.Forms.GridLength(1, GridUnitType.Star);
                        firstColumn = new Xamarin.Forms.GridLength(1, GridUnitType.Star);
                        break;
                    // Any unknown text falls back to the no-answer layout, so an unexpected server
                    // value still leaves both choices open.
                    default:
                        //Nethier Attended or not attended
                        SecondColumn = new Xamarin.Forms.GridLength(1, GridUnitType.Star);
                        firstColumn = new Xamarin.Forms.GridLength(1, GridUnitType.Star);
                        EnableAttendingButton = true;
                        EnableNotAttendingButton = true;
                        break;
                }
            }
        }
    }
}
