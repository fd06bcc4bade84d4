using System;
using System.Collections.Generic;
using System.Linq;
using pelrivik.XamUtils.Controls;
using pelrivik.XamUtils.Reposiory.Model;
using pelrivik.XamUtils.Settings;
using Prism.Commands;
using Prism.Navigation;
using FormsToolkit;
using Acr.UserDialogs;
using pelrivik.QueryAndComplaints.Services;
using Prism.Services;
using Microsoft.Practices.Unity;
using pelrivik.SmartService.MobileDTOs;
using pelrivik.QueryAndComplaints.ViewModels;
using pelrivik.Statics;

namespace pelrivik.QueryAndComplaints.ViewModels
{
    /// <summary>
    /// Lists incident types for the user to pick from and passes the choice on to the report page.
    /// </summary>
    public class SapsIncidentTypeListPickerViewModel : PrismBaseViewModel
    {
        IUnityContainer _unityContainer;

        private Incident incident = new Incident();

        private IDataService _dataService;
        private IPageDialogService _pageDialogService;

        private IEnumerable<IncidentType> incidentTypes;

        private IncidentType selectedItem;

        private bool hasNoItems;

        private DelegateCommand itemSelectedCommand;

        private DelegateCommand otherCommand;

        private string incidentTypesResponseMessage;

        private bool isLoading;

        public Incident Incident
        {
            get { return incident; }
            set
            {
                if (Equals(incident, value))
                    return;
                incident = value;
                OnPropertyChanged();
            }
        }


        public IEnumerable<IncidentType> IncidentTypes
        {
            get { return incidentTypes; }
            set
            {
                if (Equals(incidentTypes, value))
                    return;
                incidentTypes = value;
                OnPropertyChanged();
            }
        }

        public IncidentType SelectedItem
        {
            get { return selectedItem; }
            set
            {
                if (Equals(selectedItem, value))
                    return;
                selectedItem = value;
                OnPropertyChanged();
            }
        }

        public bool HasNoItems
        {
            get { return hasNoItems; }
            private set
            {
                if (hasNoItems == value)
                    return;
                hasNoItems = value;
                OnPropertyChanged();
            }
        }


        public DelegateCommand ItemSelectedCommand
        {
            get { return itemSelectedCommand; }
            private set
            {
                if (Equals(itemSelectedCommand, value))
                    return;
                itemSelectedCommand = value;
                OnPropertyChanged();
            }
        }

        public DelegateCommand OtherCommand
        {
            get { return otherCommand; }
            set
            {
                if (Equals(otherCommand, value))
                    return;
                otherCommand = value;
                OnPropertyChanged();
            }
        }

        public string IncidentTypesResponseMessage
        {
            get { return incidentTypesResponseMessage; }
            private set
            {
                if (string.Equals(incidentTypesResponseMessage, value, StringComparison.Ordinal))
                    return;
                incidentTypesResponseMessage = value;
                OnPropertyChanged();
            }
        }

        public bool IsLoading
        {
            get { return isLoading; }
            private set
            {
                if (isLoading == value)
                    return;

                isLoading = value;
                OnPropertyChanged();
            }
        }

        public SapsIncidentTypeListPickerViewModel(
            INavigationService navigationService,
            IUnityContainer unityContainer
            ) : base(navigationService)
        {
            _unityContainer = unityContainer;

            HasNoItems = false;

            _pageDialogService = unityContainer.Resolve<IPageDialogService>();
            _dataService = unityContainer.Resolve<IDataService>();
            ItemSelectedCommand = new DelegateCommand(OnItemSelectedCommand);
            // Asks whichever subscriber listens for "updateLocation" to refresh, so a position is
            // likely ready by the time a report is made.
            MessagingService.Current.SendMessage("updateLocation");

            Title = "Report an Issue";
        }

        /// <summary>
        /// Passes both the incident and the chosen type; a page opened without an incident passes
        /// a new one.
        /// </summary>
        private async void OnItemSelectedCommand()
        {
            UserDialogs.Instance.Loading("Loading ...");

            var navparams = new NavigationParameters();
            navparams.Add("incident", Incident);
            navparams.Add("incidentType", SelectedItem);

            await _navigationService.NavigateAsync("SubmitTipOffPage", navparams);

            // Loading() with no text creates a new dialog and disposes it, which is how this
            // closes the loading shown above.
            UserDialogs.Instance.Loading().Dispose();
        }


        /// <summary>
        /// Sorts types by name but moves "Other" (compared case-insensitively) to the end. Example:
        /// "Theft", "other", "Assault" becomes "Assault", "Theft", "other".
        /// </summary>
        public async void GetIncidentTypes()
        {
            var result = await _dataService.GetAllIncidentTypesAsync();

            if (result != null)
            {
                // A null Name throws here; since the method is async void, that exception is not
                // caught by this class.
                var otherIncidentTYPE = result.Where(r => r.Name.ToLower() == "other").FirstOrDefault();
                var filteredList = result.Where(r => r.Name.ToLower() != "other")
                         .ToList();

                filteredList = filteredList.OrderBy(e => e.Name).ToList();

                if (otherIncidentTYPE != null)
                    filteredList.Add(otherIncidentTYPE);

                IncidentTypes = filteredList;

                // An empty list still sets HasNoItems to false; only a null result sets it true,
                // so the two cases show different messages.
                if (IncidentTypes.Count() == 0)
                {
                    IncidentTypesResponseMessage = "No incident types";

                }
                HasNoItems = false;
                IsLoading = false;
            }
            else
            {
                IsLoading = false;
                HasNoItems = true;
                IncidentTypesResponseMessage = "Incident types could not be loaded.";
            }

            // Cleared on the success and null paths alike, so another navigation may start once
            // the list has arrived.
            AppConfig.IsNavitionProcess = false;
        }

        public override void OnNavigatingTo(NavigationParameters parameters)
        {
            base.OnNavigatingTo(parameters);

            if (parameters.ContainsKey("incident"))
            {
                Incident = (Incident)parameters["incident"];
            }

            GetIncidentTypes();
        }
    }
}
