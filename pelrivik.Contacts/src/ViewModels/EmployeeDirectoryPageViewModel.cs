using pelrivik.SmartService.MobileDTOs;
using pelrivik.Statics;
using Microsoft.AppCenter.Crashes;
using Prism.Commands;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Microsoft.Practices.Unity;
using pelrivik.XamUtils.Extensions;

namespace pelrivik.Contacts.ViewModels
{
    /// <summary>
    /// View model for the server-side employee search page; results come from the backend on each
    /// query change, not from the local contact store.
    /// </summary>
    public class EmployeeDirectoryPageViewModel : PrismBaseViewModel, INavigatingAware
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


        ObservableCollection<Contact> list;

        public ObservableCollection<Contact> List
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

        string searchQueryText;
        public string SearchQueryText
        {
            get => searchQueryText;
            set
            {
                if (string.Equals(searchQueryText, value, StringComparison.Ordinal))
                    return;
                searchQueryText = value;
                OnPropertyChanged(nameof(SearchQueryText));
            }
        }

        public EmployeeDirectoryPageViewModel(INavigationService navigationService, IUnityContainer unityContainer) : base(navigationService)
        {
            ShowLoading = true;
            ItemTappedCommand = new DelegateCommand<Contact>(OnContactCommand);
            PlaceHolderText = "Search for employees by name or position above";
            //get query text
            this.ToObservable(x => x.SearchQueryText).Subscribe(async (term) =>
            {
                await SearchEmployee(term);
            });
        }

        /// <summary>
        /// Replaces List wholesale with the server result; on failure the error is reported and the
        /// previous List stays as it was.
        /// </summary>
        async Task SearchEmployee(string term)
        {
            try
            {
                // IsBusy is also checked by OnContactCommand, so taps are ignored while a search
                // is in flight.
                IsBusy = true;
                List<Contact> _list = await ContactsModule.DataClient.SearchEmployeeAsync(term);
                List = new ObservableCollection<Contact>(_list);
                IsBusy = false;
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

        /// <summary>
        /// Loading is not awaited here; the spinner is hidden as soon as the page is navigated to,
        /// before any search runs.
        /// </summary>
        public async override void OnNavigatingTo(NavigationParameters parameters)
        {
            base.OnNavigatingTo(parameters);
            ShowLoading = false;
        }


        /// <summary>
        /// The IsBusy guard drops repeated taps so only one details page is pushed at a time; the
        /// contact is passed under the key "contactDetails".
        /// </summary>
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

        public override void OnNavigatedFrom(NavigationParameters parameters)
        {
            base.OnNavigatedFrom(parameters);
        }
    }
}
