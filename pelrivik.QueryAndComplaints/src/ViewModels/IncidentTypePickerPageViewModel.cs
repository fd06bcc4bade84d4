/*
 * Loads incident types, filters them for the current kind of user, groups them by category for
 * display, and passes the chosen type on to the next page. Navigating to the page calls
 * GetIncidentTypes, which fetches through the resolved data service and sets IncidentTypes,
 * IsLoading, HasNoItems and IncidentTypesResponseMessage for the view to bind to. Picking an item
 * sets SelectedItem and runs ItemSelectedCommand. That command opens the profile page when the
 * type needs contact details the stored profile lacks, and the incident report page otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using pelrivik.QueryAndComplaints.Services;
using pelrivik.SmartService.MobileDTOs;
using pelrivik.Statics;
using pelrivik.XamUtils.Settings;
using Microsoft.Practices.Unity;
using Newtonsoft.Json;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Acr.UserDialogs;

namespace pelrivik.QueryAndComplaints.ViewModels
{
    public class IncidentTypePickerPageViewModel : PrismBaseViewModel, INavigatingAware
    {
        public IncidentTypePickerPageViewModel(INavigationService navigationService,IUnityContainer unityContainer)
            : base(navigationService)
        {
            _unityContainer = unityContainer;
            HasNoItems = false;
            // Starts in the loading state; GetIncidentTypes clears it once the fetch ends, whether
            // it succeeds or fails.
            IsLoading = true;
            _pageDialogService = unityContainer.Resolve<IPageDialogService>();
            _dataService = unityContainer.Resolve<IDataService>();
            ItemSelectedCommand = new DelegateCommand(OnItemSelectedCommand);
            Title = "Report an Issue";
        }


        public bool HasNoItems
        {
            get => _hasNoItems;

            set
            {
                if (_hasNoItems == value) return;
                _hasNoItems = value;
                OnPropertyChanged(nameof(HasNoItems));
            }
        }

        public bool IsLoading
        {
            get => _isLoading;

            set
            {
                if (_isLoading == value) return;
                _isLoading = value;
                OnPropertyChanged(nameof(IsLoading));
            }
        }

        public string IncidentTypesResponseMessage
        {
            get => _issueTypesResponseMsg;

            set
            {
                if (string.Equals(_issueTypesResponseMsg, value, StringComparison.Ordinal)) return;
                _issueTypesResponseMsg = value;
                OnPropertyChanged(nameof(IncidentTypesResponseMessage));
            }
        }
        #region Private Props and Method

        private IUnityContainer _unityContainer { get; }

        private IPageDialogService _pageDialogService { get; }
        private IDataService _dataService { get; }
        #endregion

        public IEnumerable<IGrouping<string, IncidentType>> IncidentTypes
        {
            get
            {
                return _incidentTypes;
            }

            set
            {
                if (Equals(_incidentTypes, value)) return;
                _incidentTypes = value;
                OnPropertyChanged(nameof(IncidentTypes));
            }
        }

        public IncidentType SelectedItem
        {
            get
            {
                return _selectedItem;
            }

            set
            {
                if (Equals(_selectedItem, value))
                    return;
                _selectedItem = value;
                OnPropertyChanged(nameof(SelectedItem));
            }
        }
        public DelegateCommand ItemSelectedCommand
        {
            get
            {
                return _itemSelectedCommand;
            }

            set
            {
                if (Equals(_itemSelectedCommand, value)) return;
                _itemSelectedCommand = value;
                OnPropertyChanged(nameof(ItemSelectedCommand));
            }
        }
        /// <summary>
        /// Method to pass the selected Issue Type to the Report Page
        /// </summary>
        private async void OnItemSelectedCommand()
        {
            // SelectedItem must be set before this runs; it is read here and passed on as the
            // incidentType parameter.
            if (SelectedItem.ContactDetailsRequired)
            {
                var userProfile = SheshaAppSettings.GetUserInfo();

                // If any one of first name, last name or mobile number is blank or whitespace, the
                // user is sent to the profile page with contactsRequired and the chosen type, so
                // that page has what it needs to carry on.
                if (string.IsNullOrWhiteSpace(userProfile.Firstname) || string.IsNullOrWhiteSpace(userProfile.Lastname) || string.IsNullOrWhiteSpace(userProfile.MobileNumber))
                {
                    var navprms = new NavigationParameters();
                    navprms.Add("contactsRequired", true);
                    navprms.Add("incidentType", SelectedItem);

                    await _navigationService.NavigateAsync("ProfilePage", navprms);
                    // The alert comes after the navigation call has completed, so it shows over
                    // the profile page, and the return keeps the report page from opening.
                    UserDialogs.Instance.Alert(
                        message: "Please provide your name and cellphone number as they are required when logging cases of this nature.");
                    return;
                }
            }

            var navparams = new NavigationParameters();
            navparams.Add("isFromIncidentTypePage", true);
            navparams.Add("incidentType", SelectedItem);

            await _navigationService.NavigateAsync("ReportIncidentPage", navparams);
        }
        /// <summary>
        /// Because this is async void, callers such as OnNavigatingTo continue before the fetch
        /// ends, and the outcome reaches the view only through the bound properties.
        /// </summary>
        public async void GetIncidentTypes()
        {
            IEnumerable<IncidentType> results;
            try
            {
                results = await _dataService.GetAllIncidentTypesAsync();
            }
            catch (Exception)
            {
                // Any fetch failure becomes null, which leads to the error branch below instead of
                // an exception.
                results = null;
            }
            // Types with no Flags value are dropped before the bit tests, and the ?. chain keeps
            // results null after a failed fetch.
            results = results?.Where(r => r.Flags != null);

            // External users see only types whose Flags has the 8 bit set, and other users only
            // those with the 16 bit. For example, Flags 24 passes both tests, while Flags 8 passes
            // only the external one. ToList fixes the filtered set so the grouped query below
            // enumerates a list rather than re-running these filters.
            if (SheshaAppSettings.IsExternalUser)
                results = results?.Where(e => (e.Flags & 8) > 0)
                .ToList();
            else
                results = results?.Where(e => (e.Flags & 16) > 0)
                .ToList();

            if (results != null)
            {
                // Types without a category are left out. Sorting by OrderIndex and then Name
                // before grouping means groups appear in the order of their lowest-ordered member,
                // and items keep that order inside each group, since GroupBy preserves source
                // order. The grouped query is lazy, so Count below and the view each enumerate it.
                IncidentTypes = results.Where(incident => !string.IsNullOrWhiteSpace(incident.Category))
                .OrderBy(incident => incident.OrderIndex)
                .ThenBy(incident => incident.Name)
                .GroupBy(incident => incident.Category);

                // An empty list after filtering is not treated as a load failure: HasNoItems stays
                // false and only the message changes.
                if (IncidentTypes.Count() == 0)
                {
                    IncidentTypesResponseMessage = "No incident types";
                }
                HasNoItems = false;
                IsLoading = false;
            }
            else
            {
                // A null result means the fetch threw or returned null, so the page shows the
                // empty state with a load error message.
                IsLoading = false;
                HasNoItems = true;
                IncidentTypesResponseMessage = "Incident types could not be loaded.";
            }

            // Reset on both branches once loading has finished.
            AppConfig.IsNavitionProcess = false;
        }
        private void syncIssueTypes()
        {
            QueryAndComplaintsModule.DataClient.SynchronizeIncidentTypesAsync();
        }

        public override void OnNavigatingTo(NavigationParameters parameters)
        {
            base.OnNavigatingTo(parameters);
            // Reloads the list on every navigation to this page, not just the first.
            GetIncidentTypes();
        }

        #region Fields
        bool _hasNoItems;
        bool _isLoading;
        string _issueTypesResponseMsg;
        IEnumerable<IGrouping<string, IncidentType>> _incidentTypes;
        IncidentType _selectedItem;
        DelegateCommand _itemSelectedCommand;
        #endregion
    }
}
