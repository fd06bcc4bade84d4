using pelrivik.SmartService.MobileDTOs;
using pelrivik.Statics;
using FormsToolkit;
using Microsoft.AppCenter.Crashes;
using Prism.Commands;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Practices.Unity;
using pelrivik.XamUtils.Extensions;

namespace pelrivik.Contacts.ViewModels
{
    /// <summary>
    /// View model for the locally stored contact list, grouped by department and filtered in memory
    /// from messages sent by the search field.
    /// </summary>
    public class ContactsListPageViewModel : PrismBaseViewModel, INavigatingAware
    {
        bool showLoading;
        public bool ShowLoading
        {
            get => showLoading;
            set
            {
                if (showLoading == value) return;
                showLoading = value;
                OnPropertyChanged(nameof(ShowLoading));
            }
        }

        /// <summary>
        /// Full local copy kept so each filter starts from every contact rather than from the
        /// previous filtered result.
        /// </summary>
        List<Contact> unfilteredContacts;
        public List<Contact> UnfilteredContacts
        {
            get => unfilteredContacts;
            set
            {
                if (Equals(unfilteredContacts, value)) return;
                unfilteredContacts = value;
                OnPropertyChanged(nameof(UnfilteredContacts));
            }
        }


        DelegateCommand<Contact> itemTappedCommand;
        public DelegateCommand<Contact> ItemTappedCommand
        {
            get => itemTappedCommand;
            set
            {
                if (Equals(itemTappedCommand, value)) return;
                itemTappedCommand = value;
                OnPropertyChanged(nameof(ItemTappedCommand));
            }
        }


        /// <summary>
        /// Each group's key is the Department value, so contacts with the same department share one
        /// section.
        /// </summary>
        ObservableCollection<IGrouping<string, Contact>> list;

        public ObservableCollection<IGrouping<string, Contact>> List
        {
            get => list;
            set
            {
                if (Equals(list, value)) return;
                list = value;
                OnPropertyChanged(nameof(List));
            }
        }


        string placeHolderText;

        public string PlaceHolderText
        {
            get => placeHolderText;
            set
            {
                if (string.Equals(placeHolderText, value, StringComparison.Ordinal))
                    return;
                placeHolderText = value;
                OnPropertyChanged(nameof(PlaceHolderText));
            }
        }

        public ContactsListPageViewModel(INavigationService navigationService, IUnityContainer unityContainer) : base(navigationService)
        {
            ShowLoading = true;
            ItemTappedCommand = new DelegateCommand<Contact>(OnContactCommand);
            PlaceHolderText = "Search by name";
        }

        public async override void OnNavigatingTo(NavigationParameters parameters)
        {
            base.OnNavigatingTo(parameters);
            await LoadContacts();
            ShowLoading = false;
        }

        /// <summary>
        /// With no local contacts, List stays null and no filter subscriptions are made, so search
        /// messages have no effect until contacts exist.
        /// </summary>
        public async Task LoadContacts()
        {
           
            var contacts = await ContactsModule.DataClient.GetAllContactsAsync();

            if (contacts.Any())
            {
                UnfilteredContacts = contacts.ToList();
                // Groups appear in the order their department first occurs in the store's
                // ListingIndex ordering.
                List = new ObservableCollection<IGrouping<string, Contact>>(contacts.GroupBy(contact => contact.Department));
                // Subscribes on every successful load, so navigating to the page again adds
                // another pair of handlers for the same messages.
                FilteringFacilities();
            }
            ShowLoading = false;
            IsBusy = false;
        }


        async void OnContactCommand(Contact contact)
        {
            if (IsBusy)
                return;
            try
            {
                IsBusy = true;
                NavigationParameters navparams = new NavigationParameters();
                navparams.Add("contactDetails", contact);
                await _navigationService.NavigateAsync("ContactDetailsPage", navparams);
            }
            catch (Exception exception)
            {
                Crashes.TrackError(exception);
            }
            finally
            {
                IsBusy = false;
            }
        }

        //Filtering Contacts 
        private void FilteringFacilities()
        {
            // "loadAllContacts" restores the unfiltered grouping, for example after the search
            // text is cleared.
            MessagingService.Current.Subscribe("loadAllContacts", e =>
            {
                List = new ObservableCollection<IGrouping<string, Contact>>(UnfilteredContacts.GroupBy(contact => contact.Department));

                if(List.Count()==0)
                {
                    PlaceHolderText = "Search by name";
                }
            });

            // Case-insensitive substring match on department, full name or title; a contact without
            // a department can still match by name or title, a null title throws here.
            MessagingService.Current.Subscribe<string>("ContactInput", (r, text) =>
            {
                List = new ObservableCollection<IGrouping<string, Contact>>(UnfilteredContacts.Where(contact => (contact.Department?.ToLower().Contains(text.ToLower()) == true)
                                                                                                    || (contact.fullName.ToLower().Contains(text.ToLower())) || contact.Title.ToLower().Contains(text.ToLower()))
                                                                    .GroupBy(contact => contact.Department));
                // Only the empty case changes the placeholder; a later non-empty result keeps
                // "Cannot find the results" until "loadAllContacts" finds nothing.
                if (List.Count() == 0)
                {
                    PlaceHolderText = "Cannot find the results";
                }
            });


        }

        public override void OnNavigatedFrom(NavigationParameters parameters)
        {
            base.OnNavigatedFrom(parameters);
        }
    }
}
