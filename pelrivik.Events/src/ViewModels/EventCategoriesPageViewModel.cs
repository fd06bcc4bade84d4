/*
 * Backs the event categories page. On navigation it loads all events from the data service, keeps
 * them for the list and counts them by category code. Its commands open the events list,
 * optionally tagged by a navigation parameter, or the details of the selected event. Every
 * bindable property raises PropertyChanged only when its value changes. The data service is
 * resolved in the constructor, so the container passed in must already hold an IDataService
 * registration.
 */
using System;
using System.Collections.ObjectModel;
using Acr.UserDialogs;
using pelrivik.Statics;
using pelrivik.SmartService.MobileDTOs;
using pelrivik.Events.Services;
using Microsoft.Practices.Unity;
using Prism.Commands;
using Prism.Navigation;
using System.Linq;
using pelrivik.Events.Views;

namespace pelrivik.Events.ViewModels
{
    public class EventCategoriesPageViewModel : PrismBaseViewModel
    {
        private bool _hasNoEvents;
        /// <summary>
        /// Set to true when the data service returns an empty event list.
        /// </summary>
        public bool HasNoEvents
        {
            get { return _hasNoEvents; }
            set
            {
                if (_hasNoEvents != value)
                {
                    _hasNoEvents = value;
                    OnPropertyChanged("HasNoEvents");
                }
            }
        }
        private int _allEventsCount;
        public int AllEventsCount
        {
            get { return _allEventsCount; }
            set
            {
                if (_allEventsCount != value)
                {
                    _allEventsCount = value;
                    OnPropertyChanged("AllEventsCount");
                }
            }
        }
        private ObservableCollection<EventModel> _events;
        public ObservableCollection<EventModel> Events
        {
            get { return _events; }
            set
            {
                // ObservableCollection does not override Equals, so this compares references, and
                // assigning a new collection with the same items still raises the change.
                if (!object.Equals(_events, value))
                {
                    _events = value;
                    OnPropertyChanged("Events");
                }
            }
        }
        private DelegateCommand _ItemTappedCommand;
        public DelegateCommand ItemTappedCommand
        {
            get { return _ItemTappedCommand; }
            set
            {
                if (!object.Equals(_ItemTappedCommand, value))
                {
                    _ItemTappedCommand = value;
                    OnPropertyChanged("ItemTappedCommand");
                }
            }
        }
        private EventModel _selectedEvent;
        public EventModel SelectedEvent
        {
            get { return _selectedEvent; }
            set
            {
                if (!object.Equals(_selectedEvent, value))
                {
                    _selectedEvent = value;
                    OnPropertyChanged("SelectedEvent");
                }
            }
        }
        private IDataService _dataServiceField;
        /// <summary>
        /// Underscore-named yet public bindable properties; their change notifications use these
        /// same underscore names.
        /// </summary>
        public IDataService _dataService
        {
            get { return _dataServiceField; }
            set
            {
                if (!object.Equals(_dataServiceField, value))
                {
                    _dataServiceField = value;
                    OnPropertyChanged("_dataService");
                }
            }
        }
        private IUnityContainer _unityContainerField;
        public IUnityContainer _unityContainer
        {
            get { return _unityContainerField; }
            set
            {
                if (!object.Equals(_unityContainerField, value))
                {
                    _unityContainerField = value;
                    OnPropertyChanged("_unityContainer");
                }
            }
        }
        private DelegateCommand _ConferencesCommand;
        public DelegateCommand ConferencesCommand
        {
            get { return _ConferencesCommand; }
            set
            {
                if (!object.Equals(_ConferencesCommand, value))
                {
                    _ConferencesCommand = value;
                    OnPropertyChanged("ConferencesCommand");
                }
            }
        }
        private DelegateCommand _TeamBuildingCommand;
        public DelegateCommand TeamBuildingCommand
        {
            get { return _TeamBuildingCommand; }
            set
            {
                if (!object.Equals(_TeamBuildingCommand, value))
                {
                    _TeamBuildingCommand = value;
                    OnPropertyChanged("TeamBuildingCommand");
                }
            }
        }
        private DelegateCommand _AllEventsCommand;
        public DelegateCommand AllEventsCommand
        {
            get { return _AllEventsCommand; }
            set
            {
                if (!object.Equals(_AllEventsCommand, value))
                {
                    _AllEventsCommand = value;
                    OnPropertyChanged("AllEventsCommand");
                }
            }
        }
        private int _teamBuildingCount;
        public int TeamBuildingCount
        {
            get { return _teamBuildingCount; }
            set
            {
                if (_teamBuildingCount != value)
                {
                    _teamBuildingCount = value;
                    OnPropertyChanged("TeamBuildingCount");
                }
            }
        }
        private int _conferenceCount;
        public int ConferenceCount
        {
            get { return _conferenceCount; }
            set
            {
                if (_conferenceCount != value)
                {
                    _conferenceCount = value;
                    OnPropertyChanged("ConferenceCount");
                }
            }
        }

        public EventCategoriesPageViewModel(INavigationService navigationService, IUnityContainer unityContainer)
            : base(navigationService)
        {
            _unityContainer = unityContainer;
            // Resolved once here, so this view model keeps the instance the container returns at
            // construction; with a container-controlled registration that is the shared one.
            _dataService = _unityContainer.Resolve<IDataService>();
            ConferencesCommand = new DelegateCommand(OnConferencesCommand);
            TeamBuildingCommand = new DelegateCommand(OnTeamBuildingCommand);
            ItemTappedCommand = new DelegateCommand(OnItemTapped);
            AllEventsCommand = new DelegateCommand(OnAllEventsCommand);
        }

        private async void OnAllEventsCommand()
        {
            // No parameters are passed, unlike the two category commands below.
            await _navigationService.NavigateAsync("EventsListPage");
        }

        private async void OnItemTapped()
        {
            // The loading dialog stays up while navigating and is disposed only after
            // NavigateAsync returns.
            var loading = UserDialogs.Instance.Loading();

            NavigationParameters navparams = new NavigationParameters();
            // Passes whatever SelectedEvent holds when the tap command runs, so the list's
            // selection binding must have set it first.
            navparams.Add("event", SelectedEvent);

            await _navigationService.NavigateAsync("EventDetailsPage",navparams);

            loading.Dispose();
        }

        private async void OnTeamBuildingCommand()
        {
            NavigationParameters navparams = new NavigationParameters();
            // Only the key differs from OnConferencesCommand; key and value are the same string.
            navparams.Add("teamBuilding", "teamBuilding");
            await _navigationService.NavigateAsync("EventsListPage", navparams);
        }

        private async void OnConferencesCommand()
        {
            NavigationParameters navparams = new NavigationParameters();
            navparams.Add("conference", "conference");
            await _navigationService.NavigateAsync("EventsListPage", navparams);
        }

        /// <summary>
        /// async void lets Prism's synchronous hook await the load; the page can appear first and
        /// the bound properties fill in once the data arrives.
        /// </summary>
        public override async void OnNavigatingTo(NavigationParameters parameters)
        {
            base.OnNavigatingTo(parameters);
            var events = await _dataService.GetAllEventsAsync();
            // An empty list only sets HasNoEvents, leaving Events and the counts at their previous
            // values, which are null and 0 on first navigation.
            if (events?.Count() == 0)
            {
                HasNoEvents = true;
            }else{
                // Events is replaced by a new collection on each navigation rather than updated in
                // place.
                Events = new ObservableCollection<EventModel>(events);
                // Example: categories [1, 2, 2, 3] give ConferenceCount 1, TeamBuildingCount 2 and
                // AllEventsCount 3; the category-3 event appears in Events but in none of the
                // counts.
                ConferenceCount = events.Where(e => e.EventCategory == 1).Count();
                TeamBuildingCount = events.Where(e => e.EventCategory == 2).Count();
                AllEventsCount = TeamBuildingCount + ConferenceCount;
            }
        }
    }
}
