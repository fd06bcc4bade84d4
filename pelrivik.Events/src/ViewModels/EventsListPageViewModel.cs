using Acr.UserDialogs;
using pelrivik.Events.Services;
using pelrivik.SmartService.MobileDTOs;
using pelrivik.Statics;
using Microsoft.Practices.Unity;
using Prism.Commands;
using Prism.Navigation;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace pelrivik.Events.ViewModels
{
    /// <summary>
    /// Shows a flat list of events, filtered by the navigation parameter key: "conference",
    /// "teamBuilding", or no key for all events.
    /// </summary>
    public class EventsListPageViewModel : PrismBaseViewModel
    {
        private string _ListType;

        public string ListType
        {
            get
            {
                return _ListType;
            }
            set
            {

                if (String.Equals(_ListType, value, StringComparison.Ordinal))
                    return;

                _ListType = value;
                OnPropertyChanged();
            }
        }

        private bool _HasNoEvents = false;

        public bool HasNoEvents
        {
            get
            {
                return _HasNoEvents;
            }
            set
            {

                if (_HasNoEvents == value)
                    return;

                _HasNoEvents = value;
                OnPropertyChanged();
            }
        }

        private ObservableCollection<EventModel> _Events;

        public ObservableCollection<EventModel> Events
        {
            get
            {
                return _Events;
            }
            set
            {

                if (Object.Equals(_Events, value))
                    return;

                _Events = value;
                OnPropertyChanged();
            }
        }

        private DelegateCommand _ItemTappedCommand;

        public DelegateCommand ItemTappedCommand
        {
            get
            {
                return _ItemTappedCommand;
            }
            set
            {

                if (Object.Equals(_ItemTappedCommand, value))
                    return;

                _ItemTappedCommand = value;
                OnPropertyChanged();
            }
        }

        private EventModel _SelectedEvent;

        public EventModel SelectedEvent
        {
            get
            {
                return _SelectedEvent;
            }
            set
            {

                if (Object.Equals(_SelectedEvent, value))
                    return;

                _SelectedEvent = value;
                OnPropertyChanged();
            }
        }

        private IDataService _dataServiceValue;

        public IDataService _dataService
        {
            get
            {
                return _dataServiceValue;
            }
            set
            {

                if (Object.Equals(_dataServiceValue, value))
                    return;

                _dataServiceValue = value;
                OnPropertyChanged();
            }
        }

        private IUnityContainer _unityContainerValue;

        public IUnityContainer _unityContainer
        {
            get
            {
                return _unityContainerValue;
            }
            set
            {

                if (Object.Equals(_unityContainerValue, value))
                    return;

                _unityContainerValue = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The data service is resolved from the container rather than injected, so it must be
        /// registered in Unity before this page is created.
        /// </summary>
        public EventsListPageViewModel(INavigationService navigationService, IUnityContainer unityContainer) : base(navigationService)
        {
            _unityContainer = unityContainer;
            _dataService = _unityContainer.Resolve<IDataService>();
            ItemTappedCommand = new DelegateCommand(OnItemTapped);
        }

        /// <summary>
        /// The loading dialog stays up until navigation completes; the handle returned by
        /// Loading() is disposed to close the dialog.
        /// </summary>
        private async void OnItemTapped()
        {
            var loading = UserDialogs.Instance.Loading();
            var navparams = new NavigationParameters();
            navparams.Add("event", SelectedEvent);
            await _navigationService.NavigateAsync("EventDetailsPage", navparams);
            loading.Dispose();
        }

        public async override void OnNavigatingTo(NavigationParameters parameters)
        {
            base.OnNavigatingTo(parameters);
            var events = await _dataService.GetAllEventsAsync();
            // The second OrderBy is stable, so events sharing a StartTime keep the
            // LastUpdatedTimestamp order from the first sort; swapping the two sorts would change
            // the result.
            events = events.OrderBy(e => e.LastUpdatedTimestamp).ToList().OrderBy(i => i.StartTime).ToList();
            // HasNoEvents reflects only the unfiltered count; a category filter that matches
            // nothing leaves an empty list with HasNoEvents still false.
            if (events?.Count() > 0 )
            {
                Events = new ObservableCollection<EventModel>();
                // Only the presence of the key matters, not its value; if both keys are passed,
                // "conference" wins.
                if (parameters.ContainsKey("conference"))
                {
                    // EventCategory is stored as an int, so the enum is cast for the comparison.
                    Events = new ObservableCollection<EventModel>(events.Where(e => e.EventCategory == (int)EventType.Conferences));
                    ListType = "Conferences";
                }
                else if (parameters.ContainsKey("teamBuilding"))
                {
                    Events = new ObservableCollection<EventModel>(events.Where(e => e.EventCategory == (int)EventType.TeamBuilding));
                    ListType = "Team Building";
                }
                else
                {
                    Events = new ObservableCollection<EventModel>(events);
                    ListType = "All Events";
                }
            }
            else
            {
                HasNoEvents = true;
            }
        }
    }
}
