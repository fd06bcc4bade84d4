/*
 * Backs a page that lists incidents. When the page is being navigated to, it fetches the incidents
 * from the data service, wraps them in an observable collection and sets bindable flags for the
 * loading indicator and the empty state. The constructor takes its services from the Unity
 * container. The commands read the loaded state later: tapping an item forwards SelectedItem to
 * the comments page, and the map command hands the whole Incidents collection to the map page.
 * Each bindable setter returns early on an unchanged value, so the view gets no redundant change
 * notifications.
 */
using System.Threading.Tasks;
using Acr.UserDialogs;
using pelrivik.QueryAndComplaints.Services;
using pelrivik.SmartService.MobileDTOs;
using pelrivik.Statics;
using Microsoft.Practices.Unity;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using pelrivik.QueryAndComplaints.Views;

namespace pelrivik.QueryAndComplaints.ViewModels
{
    public class SapsIncidentsListPageViewModel : PrismBaseViewModel, INavigatingAware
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

        /// <summary>
        /// The dialog and data services are resolved here, so both must be registered in the
        /// container before this view model is built. HasNoItems starts true so the empty state
        /// shows until a load finds items.
        /// </summary>
        public SapsIncidentsListPageViewModel(INavigationService navigationService, IUnityContainer unityContainer) : base(navigationService)
        {
            _unityContainer = unityContainer;
            _pageDialogService = unityContainer.Resolve<IPageDialogService>();
            _dataService = unityContainer.Resolve<IDataService>();
            ItemTappedCommand = new DelegateCommand(OnItemTappedCommand);
            ShowMapCommand = new DelegateCommand(OnShowMapCommand);
            HasNoItems = true;
            NavigationService = navigationService;
        }

        /// <summary>
        /// The load methods only ever clear this flag and never set it back to true. Once a load
        /// finds items, a later empty load keeps the empty-state view hidden.
        /// </summary>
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
                // ObservableCollection does not override Equals, so this compares references.
                // Every freshly built collection raises a change, even when its contents match the
                // old one.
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

        /// <summary>
        /// SelectedItem is read when the command runs, so the view must bind the tapped row into it
        /// first. A null selection is passed on unchanged, and the navigation is started but not
        /// awaited.
        /// </summary>
        private void OnItemTappedCommand()
        {
            var navparams = new NavigationParameters();
            navparams.Add("incident", SelectedItem);
            _navigationService.NavigateAsync("TipOffCommentsPage", navparams,null,true);
        }

        /// <summary>
        /// Being async void, the command fires and forgets. The loading overlay stays up while the
        /// navigation is awaited, and an exception from it skips HideLoading. The map page receives
        /// this same collection instance, not a copy.
        /// </summary>
        private async void OnShowMapCommand()
        {
            UserDialogs.Instance.ShowLoading("Loading ...");
            NavigationParameters navParameters = new NavigationParameters();
            navParameters.Add("Incidents", this.Incidents);

            await _navigationService.NavigateAsync("IncidentMapPage", navParameters, null, true);

            UserDialogs.Instance.HideLoading();
        }

        /// <summary>
        /// Loads all incidents like LoadData, but leaves the loading flag, title, empty text and
        /// navigation flag untouched.
        /// </summary>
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

        /// <summary>
        /// Follows the same flow as IncidentsList, using the around-me query from the data service
        /// instead.
        /// </summary>
        private async void IncidentsListAroundMe()
        {
            var list = await _dataService.GetAllIncidentsAroundMeAsync();
            Incidents = new ObservableCollection<Incident>(list);
            if (Incidents != null)
            {
                if (Incidents.Any())
                {
                    HasNoItems = false;
                }
            }
        }

        /// <summary>
        /// This is async void because the Prism override returns void. The caller cannot await the
        /// load, so the page may appear before Incidents is filled.
        /// </summary>
        public override async void OnNavigatingTo(NavigationParameters parameters)
        {
            base.OnNavigatingTo(parameters);

            await LoadData();
            
        }

        /// <summary>
        /// ShowLoading surrounds the fetch so the view can show a spinner, and Title and the empty
        /// text are set only after the fetch returns. The final resets sit outside any finally
        /// block. A failing fetch, or a null list reaching ToList, therefore leaves ShowLoading
        /// true and AppConfig.IsNavitionProcess unchanged.
        /// </summary>
        public async Task LoadData()
        {
            ShowLoading = true;
            var incidents = await _dataService.GetAllIncidentsAsync();
            Title = "My History";
            EmptyStatusText = "You have not submitted any tip-off";
   
            Incidents = new ObservableCollection<Incident>(incidents.ToList());
            if (Incidents != null)
            {
                if (Incidents.Any())
                {
                    HasNoItems = false;
                }
            }
            AppConfig.IsNavitionProcess = false;
            ShowLoading = false;

        }

    }
}
