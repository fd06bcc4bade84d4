using Prism.Commands;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Linq;
using Prism.Navigation;
using pelrivik.Statics;
using pelrivik.SmartService.MobileDTOs;
using pelrivik.Events.Services;
using Microsoft.Practices.Unity;
using Acr.UserDialogs;

namespace pelrivik.Events.ViewModels
{
    /// <summary>
    /// Shows every stored event grouped by event date; the grouping key is the date, so each group
    /// header is one day.
    /// </summary>
    public class EventGroupedListPageViewModel : PrismBaseViewModel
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

        private IEnumerable<IGrouping<DateTime, EventModel>> _GroupedEvents;

        public IEnumerable<IGrouping<DateTime, EventModel>> GroupedEvents
        {
            get
            {
                return _GroupedEvents;
            }
            set
            {

                if (Object.Equals(_GroupedEvents, value))
                    return;

                _GroupedEvents = value;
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
        public EventGroupedListPageViewModel(INavigationService navigationService, IUnityContainer unityContainer) : base(navigationService)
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
            // The details page reads the tapped event from the "event" key, so that key name must
            // match on both sides.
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
            // The null check comes after the sorts have already dereferenced the list, so a null
            // result would throw before reaching it.
            if (events?.Count() > 0)
            {
                // EventDate.Value throws if any event has no date; grouping is deferred, so it
                // runs when the view enumerates the groups.
                GroupedEvents = events.GroupBy(evnt => evnt.EventDate.Value);
            }
            else
            {
                // HasNoEvents is only ever set to true here and never reset on later visits.
                HasNoEvents = true;
            }
        }
    }
}
