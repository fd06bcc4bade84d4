using System.Threading.Tasks;
using Acr.UserDialogs;
using pelrivik.QueryAndComplaints.Services;
using pelrivik.SmartService.MobileDTOs;
using pelrivik.Statics;
using pelrivik.XamUtils.Settings;
using Microsoft.AppCenter.Crashes;
using Microsoft.Practices.Unity;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using pelrivik.QueryAndComplaints.Views;

namespace pelrivik.QueryAndComplaints.ViewModels
{
    /// <summary>
    /// Shared list screen for the Recents, My Reports and Favourites tabs and the "Around me" view;
    /// the navigation parameters choose which list is shown.
    /// </summary>
    public class IncidentsListPageViewModel : PrismBaseViewModel, INavigatingAware
    {
        private string _emptyStatusText;
        public string EmptyStatusText
        {
            get { return _emptyStatusText; }
            set
            {
                if (string.Equals(_emptyStatusText, value, StringComparison.Ordinal)) return;
                _emptyStatusText = value;
                OnPropertyChanged();
            }
        }

        public IncidentsListPageViewModel(INavigationService navigationService, IUnityContainer unityContainer) : base(navigationService)
        {
            _unityContainer = unityContainer;
            _pageDialogService = unityContainer.Resolve<IPageDialogService>();
            _dataService = unityContainer.Resolve<IDataService>();
            ItemTappedCommand = new DelegateCommand(OnItemTappedCommand);
            ShowMapCommand = new DelegateCommand(OnShowMapCommand);
            HasNoItems = true;
            NavigationService = navigationService;
        }

        private bool _hasNoItems;
        public bool HasNoItems
        {
            get { return _hasNoItems; }
            set
            {
                if (_hasNoItems == value) return;
                _hasNoItems = value;
                OnPropertyChanged();
            }
        }

        private ObservableCollection<Incident> _incidents;
        public ObservableCollection<Incident> Incidents
        {
            get { return _incidents; }
            set
            {
                if (Equals(_incidents, value)) return;
                _incidents = value;
                OnPropertyChanged();
            }
        }

        private string _testing;
        public string Testing
        {
            get { return _testing; }
            set
            {
                if (string.Equals(_testing, value, StringComparison.Ordinal)) return;
                _testing = value;
                OnPropertyChanged();
            }
        }
        private IUnityContainer _unityContainer { get; }
        private IPageDialogService _pageDialogService { get; }

        public INavigationService NavigationService;

        private IDataService _dataService { get; }

        private Incident _selectedItem;
        public Incident SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                if (Equals(_selectedItem, value)) return;
                _selectedItem = value;
                OnPropertyChanged();
            }
        }

        private DelegateCommand _itemTappedCommand;
        public DelegateCommand ItemTappedCommand
        {
            get { return _itemTappedCommand; }
            set
            {
                if (Equals(_itemTappedCommand, value)) return;
                _itemTappedCommand = value;
                OnPropertyChanged();
            }
        }

        private DelegateCommand _showMapCommand;
        public DelegateCommand ShowMapCommand
        {
            get { return _showMapCommand; }
            set
            {
                if (Equals(_showMapCommand, value)) return;
                _showMapCommand = value;
                OnPropertyChanged();
            }
        }

        private bool _showLoading;

        public bool ShowLoading
        {
            get { return _showLoading; }
            set
            {
                if (_showLoading == value) return;
                _showLoading = value;
                OnPropertyChanged();
            }
        }

        private string _icon;
        public string Icon
        {
            get { return _icon; }
            set
            {
                if (string.Equals(_icon, value, StringComparison.Ordinal)) return;
                _icon = value;
                OnPropertyChanged();
            }
        }

        private string _incidentsDisplayed;
        public string IncidentsDisplayed
        {
            get { return _incidentsDisplayed; }
            set
            {
                if (string.Equals(_incidentsDisplayed, value, StringComparison.Ordinal)) return;
                _incidentsDisplayed = value;
                OnPropertyChanged();
            }
        }

        private async void OnItemTappedCommand()
        {
            try
            {
                // IsBusy guards against double taps that would push the details page twice;
                // finally always resets it, even after a failed navigation.
                if (IsBusy) return;

                IsBusy = true;

                var navparams = new NavigationParameters();
                navparams.Add("incident", SelectedItem);
                await _navigationService.NavigateAsync("IncidentDetailsPage", navparams, null, true);

            }
            catch (Exception ex)
            {
                // Navigation failures are reported to AppCenter and not rethrown, because an
                // exception leaving an async void method would crash the app.
                Crashes.TrackError(ex);
            }
            finally
            {
                IsBusy = false;
            }


        }

        private async void OnShowMapCommand()
        {
            // Unlike the item tap, nothing here is wrapped in try/finally; a throwing navigation
            // leaves IsBusy true and the loading dialog showing, so the command stays blocked.
            if (IsBusy) return;
            IsBusy = true;

            UserDialogs.Instance.ShowLoading("Loading ...");
            NavigationParameters navParameters = new NavigationParameters();
            navParameters.Add("Incidents", this.Incidents);
            // The map page receives the current list and the IncidentsDisplayed label under these
            // exact keys.
            navParameters.Add("IncidentsDisplayed", this.IncidentsDisplayed);
            
            await _navigationService.NavigateAsync("IncidentMapPage", navParameters,null,true);
            UserDialogs.Instance.HideLoading();

            IsBusy = false;
        }

        private async void IncidentsList()
        {
            var list = await _dataService.GetAllIncidentsAsync();
            Incidents = new ObservableCollection<Incident>(list);
            if (Incidents != null)
            {
                if (Incidents.Any())
                {
                    HasNoItems = false;
                }
            }
        }

        private async void IncidentsListAroundMe()
        {
            var list = await _dataService.GetAllIncidentsAroundMeAsync();
            Incidents = new ObservableCollection<Incident>(list);
            // Same rule as the loaders: an empty result leaves HasNoItems unchanged, and a null
            // list throws in the constructor above.
            if (Incidents != null)
            {
                if (Incidents.Any())
                {
                    HasNoItems = false;
                }
            }
        }

        public override async void OnNavigatingTo(NavigationParameters parameters)
        {
            base.OnNavigatingTo(parameters);

            // "Around me" skips tab handling entirely, and this path sets no EmptyStatusText, no
            // Icon and no ShowLoading.
            if (parameters.GetValue<string>("fromAroundMe") == "yes")
            {
                // Fire-and-forget: the title is set before the incidents arrive, and any exception
                // thrown in the loader is not observed here.
                this.IncidentsListAroundMe();
                this.Title = "Around me";
                return;
            }
            try
            {
                // A missing "tabNumber" key, a null value or non-numeric text throws; the catch
                // below logs it, stops the spinner and shows an error, leaving the list empty.
                int? tabNumber = int.Parse(parameters["tabNumber"].ToString());

                await LoadData(tabNumber);
            }
            catch (Exception er)
            {
                Debug.WriteLine(er.Message);
                ShowLoading = false;
                await UserDialogs.Instance.AlertAsync("Could not load incidents.", "Error", "OK");
            }
        }

        public async Task LoadData(int? tabNumber)
        {
            // Any tabNumber other than 1, 2 or 3 only toggles ShowLoading and leaves every list
            // field untouched.
            ShowLoading = true;

            if (tabNumber == 1)
            {
                Title = "Recents";
                EmptyStatusText = "No new incidents reported";
                var incidents = await _dataService.GetAllIncidentsAsync();
                Incidents = new ObservableCollection<Incident>(incidents);
                if (Incidents != null)
                {
                    if (Incidents.Any())
                    {
                        HasNoItems = false;
                    }
                }

                AppConfig.IsNavitionProcess = false;

                Icon = "clock.png";
            }

            else if (tabNumber == 2)
            {
                Title = "My Reports";
                EmptyStatusText = "You didn't report anything yet";

                Icon = "reports.png";
                // My Reports filters by the stored user id; the other tabs ignore it.
                var incidents = await _dataService.GetAllIncidentsAsync(SheshaAppSettings.UserId);
                Incidents = new ObservableCollection<Incident>(incidents);
                if (Incidents != null)
                {
                    if (Incidents.Any())
                    {
                        HasNoItems = false;
                    }
                }

                AppConfig.IsNavitionProcess = false;
            }

            else if (tabNumber == 3)
            {
                Title = "Favourites";
                EmptyStatusText = "You are not following any incidents";

                // Favourites are read from local incident settings under the "favorite" key, not
                // from the data service, and nothing here is awaited.
                var favincidents = new IncidentSettingsServices("favorite").GetAllIncidents();
                Incidents = new ObservableCollection<Incident>(favincidents);
                if (Incidents != null)
                {
                    if (Incidents.Any())
                    {
                        HasNoItems = false;
                    }
                }

                AppConfig.IsNavitionProcess = false;

                Icon = "star.png";
            }

            // Reached only if the chosen branch does not throw; after an exception from the service
            // the caller resets the spinner.
            ShowLoading = false;
        }
    }
}
