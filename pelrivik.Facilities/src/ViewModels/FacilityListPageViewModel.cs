using pelrivik.Facilities.Services;
using pelrivik.SmartService.MobileDTOs;
using pelrivik.Statics;
using pelrivik.XamUtils.Models;
using pelrivik.XamUtils.Settings;
using FormsToolkit;
using Microsoft.AppCenter.Crashes;
using Microsoft.Practices.Unity;
using Plugin.Geolocator;
using Prism.Commands;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Prism.Behaviors;

namespace pelrivik.Facilities.ViewModels
{
    public class FacilityListPageViewModel : PrismBaseViewModel
    {
        #region Constructors
        public FacilityListPageViewModel(INavigationService navigationService, IUnityContainer unityContainer) : base(navigationService)
        {
            _unityContainer = unityContainer;
            _dataService = _unityContainer.Resolve<IDataService>();
            ItemTappedCommand = new DelegateCommand<Station>(OnItemTappedCommand);
            AllFacilitiesCommand = new DelegateCommand<string>(OnFilterCommand);
            // IsLoading stays true until OnNavigatingTo has fetched and assigned the facilities.
            IsLoading = true;
            IOSFilteringCommand = new DelegateCommand(OnIOSFilteringCommand);
            ShowMapCommand = new DelegateCommand(OnShowMapCommand);

            FacilityTypes = new Dictionary<int, string>();
            // This value is read once when the view model is created, and that snapshot decides
            // whether OnNavigatingTo sorts by name.
            GPSEnabled = CrossGeolocator.Current.IsGeolocationEnabled;
            PlaceHolderText = "Hi there, a list of facilities will appear here, for now its empty so hold on tight. Thanks :) .";
        }
        #endregion Constructors

        #region Private Properties
        #endregion Private Properties

        #region Public Properties
        /// <summary>
        /// The items collection.
        /// </summary>
        private List<Station> _facilities;
        public List<Station> Facilities
        {
            get { return _facilities; }
            set
            {
                if (Equals(_facilities, value)) return;
                _facilities = value;
                this.OnPropertyChanged(nameof(Facilities));
            }
        }

        private List<Station> _unfilteredFacilities;
        public List<Station> UnfilteredFacilities
        {
            get { return _unfilteredFacilities; }
            set
            {
                if (Equals(_unfilteredFacilities, value)) return;
                _unfilteredFacilities = value;
                this.OnPropertyChanged(nameof(UnfilteredFacilities));
            }
        }

        private bool _isLoading;

        public bool IsLoading
        {
            get { return _isLoading; }
            set
            {
                if (_isLoading == value) return;
                _isLoading = value;
                OnPropertyChanged(nameof(IsLoading));
            }
        }

        private IUnityContainer _unityContainerValue;
        private IUnityContainer _unityContainer
        {
            get { return _unityContainerValue; }
            set
            {
                if (Equals(_unityContainerValue, value)) return;
                _unityContainerValue = value;
                this.OnPropertyChanged(nameof(_unityContainer));
            }
        }

        private IDataService _dataServiceValue;
        private IDataService _dataService
        {
            get { return _dataServiceValue; }
            set
            {
                if (Equals(_dataServiceValue, value)) return;
                _dataServiceValue = value;
                this.OnPropertyChanged(nameof(_dataService));
            }
        }

        private bool _gpsEnabled;
        public bool GPSEnabled
        {
            get { return _gpsEnabled; }
            set
            {
                if (_gpsEnabled == value) return;
                _gpsEnabled = value;
                OnPropertyChanged(nameof(GPSEnabled));
            }
        }

        private string _placeHolderText;
        public string PlaceHolderText
        {
            get { return _placeHolderText; }
            set
            {
                if (string.Equals(_placeHolderText, value, StringComparison.Ordinal)) return;
                _placeHolderText = value;
                OnPropertyChanged(nameof(PlaceHolderText));
            }
        }

        private Dictionary<int, string> _facilityTypes;
        public Dictionary<int, string> FacilityTypes
        {
            get { return _facilityTypes; }
            set
            {
                if (Equals(_facilityTypes, value)) return;
                _facilityTypes = value;
                this.OnPropertyChanged(nameof(FacilityTypes));
            }
        }

        private DelegateCommand<Station> _itemTappedCommand;
        public DelegateCommand<Station> ItemTappedCommand
        {
            get { return _itemTappedCommand; }
            set
            {
                if (Equals(_itemTappedCommand, value)) return;
                _itemTappedCommand = value;
                this.OnPropertyChanged(nameof(ItemTappedCommand));
            }
        }

        private DelegateCommand<string> _allFacilitiesCommand;
        public DelegateCommand<string> AllFacilitiesCommand
        {
            get { return _allFacilitiesCommand; }
            set
            {
                if (Equals(_allFacilitiesCommand, value)) return;
                _allFacilitiesCommand = value;
                this.OnPropertyChanged(nameof(AllFacilitiesCommand));
            }
        }

        private DelegateCommand _iosFilteringCommand;
        public DelegateCommand IOSFilteringCommand
        {
            get { return _iosFilteringCommand; }
            set
            {
                if (Equals(_iosFilteringCommand, value)) return;
                _iosFilteringCommand = value;
                this.OnPropertyChanged(nameof(IOSFilteringCommand));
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
                this.OnPropertyChanged(nameof(ShowMapCommand));
            }
        }
        #endregion Public Properties

        #region IOS Command
        private async void OnIOSFilteringCommand()
        {
            // filtering result for ios device only

            List<string> types = FacilityTypes.Select(e => e.Value).ToList();
            // Index 0 holds the same "All Facilities" literal that OnFilterCommand checks for, so
            // choosing it restores the unfiltered list.
            types.Insert(0, "All Facilities");

            string action = await UserDialogs.Instance.ActionSheetAsync("Filter your facilities", "Cancel", null, null, types.ToArray());

            // The list may not be loaded yet when the sheet closes; without this check the filter
            // would run on a null UnfilteredFacilities.
            if (UnfilteredFacilities == null)
                return;

            OnFilterCommand(action);
        }
        #endregion
        #region Command Behaviour
        /// <summary>
        /// Controlling the filtering pickedvalue, master control for filtering mechanism
        /// </summary>
        /// <param name="param"> facility type</param>
        private void OnFilterCommand(string param)
        {
            // "Cancel" is the cancel label given to the iOS action sheet, so picking it leaves the
            // current list as it is.
            if (param == "Cancel")
                return;

            // if the facilities type was null which is all facilities, throw all facilities 
            if (string.IsNullOrEmpty(param) || param == "All Facilities")
            {
                // This assigns the same list instance, so Facilities and UnfilteredFacilities
                // point to one object until a filter builds a new list.
                this.Facilities = this.UnfilteredFacilities;
            }
            else
            {
                // FirstOrDefault yields 0 when no type has this name, so the list then keeps only
                // facilities whose FacilityType is 0.
                int key = FacilityTypes.Where(e => e.Value == param).Select(e => e.Key).FirstOrDefault();
                this.Facilities = UnfilteredFacilities.Where(e => e.FacilityType == key).ToList();

                // The placeholder is only set here on an empty result; a later non-empty result
                // does not reset it.
                if (Facilities.Count() == 0)
                {
                    PlaceHolderText = "Cannot find the results";
                }
            }
        }

        private async void OnShowMapCommand()
        {
            // The loading dialog stays up until NavigateAsync completes.
            UserDialogs.Instance.ShowLoading("Loading ...");
            var navparams = new NavigationParameters();
            navparams.Add("items", Facilities);
            await _navigationService.NavigateAsync("FacilityMapPage", navparams);
            UserDialogs.Instance.HideLoading();
        }
        #endregion

        #region Navigation Command
        private async void OnItemTappedCommand(Station item)
        {
            // This guard stops a second tap from starting another navigation while one is still
            // running.
            if (IsBusy)
            {
                return;
            }

            IsBusy = true;

            try
            {
                var navparams = new NavigationParameters();
                navparams.Add("facility", item);
                await _navigationService.NavigateAsync("FacilityDetailsPage", navparams);
            }
            catch (Exception e)
            {
                Crashes.TrackError(e);
            }
            finally
            {
                // IsBusy is reset even when navigation throws, so later taps still work.
                IsBusy = false;
            }
        }
        #endregion

        public override async void OnNavigatingTo(NavigationParameters parameters)
        {
            UserDialogs.Instance.Loading("Loading....");

            // The cast needs "Title" to be a string or missing; any other type throws.
            string title = (string)parameters["Title"];
            Title = title;
            base.OnNavigatingTo(parameters);

            await UpdateReferenceList();

            List<Station> facilities = await  _dataService.GetAllFacilitiesAsync();

            // On a null or empty result, both lists keep their previous values, which are null on
            // first load. FilteringFacilities then returns without subscribing.
            if (facilities?.Count() > 0)
            {
                if (GPSEnabled)
                {
                    // With location on, the order the service returned is kept as it is.
                    this.Facilities = facilities;
                    this.UnfilteredFacilities = facilities;
                }
                else
                {
                    // Each list gets its own sorted copy, so the two lists start equal but are
                    // never the same instance.
                    this.Facilities = facilities.OrderBy(r => r.Name).ToList();
                    this.UnfilteredFacilities = facilities.OrderBy(r => r.Name).ToList();
                }
            }

            IsLoading = false;

            // This must run after UnfilteredFacilities is assigned, because it does nothing while
            // that list is null.
            FilteringFacilities();

            AppConfig.IsNavitionProcess = false;

            UserDialogs.Instance.Loading(null).Dispose();

            // This reads the current geolocation state rather than the GPSEnabled value taken in
            // the constructor.
            if (CrossGeolocator.Current.IsGeolocationEnabled)
            {
                var location = CrossGeolocator.Current;
                // The handler is added on each navigation to this page.
                location.PositionChanged += Location_PositionChanged;
            }
        }

        private void Location_PositionChanged(object sender, Plugin.Geolocator.Abstractions.PositionEventArgs e)
        {
            // Every position change updates the shared user location and also shows an alert with
            // the coordinates.
            SheshaAppSettings.UserLocation = new Xamarin.Forms.Maps.Position(e.Position.Latitude, e.Position.Longitude);
            UserDialogs.Instance.Alert($"Lat:{e.Position.Latitude}, Long:{e.Position.Longitude}");
        }



        public async Task UpdateReferenceList()
        {
            try
            {
                List<ReferenceList> refList = await _dataService.UpdateReferenceList();
                // ToDictionary throws on a duplicate Id. The catch then leaves FacilityTypes at
                // its earlier value, which is the empty dictionary from the constructor on first
                // load.
                FacilityTypes = refList.ToDictionary(e => e.Id, e => e.Name);
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
        }

        #region Messaging
        private void FilteringFacilities()
        {
            if (UnfilteredFacilities == null) return;

            FormsToolkit.MessagingService.Current.Subscribe("loadAllFacilities", (e) =>
            {
                // This restores the full list and the default placeholder, undoing any earlier
                // "Cannot find the results" text.
                Facilities = this.UnfilteredFacilities;
                PlaceHolderText = "Hi there, a list of facilities will appear here, for now its empty so hold on tight. Thanks :) .";
            });

            FormsToolkit.MessagingService.Current.Subscribe<string>("facilityInput", (r,text) => {
                // Both sides are lower-cased, so the match ignores case. Empty text matches every
                // facility, because Contains("") is true.
                Facilities = UnfilteredFacilities.Where(e => e.Name.ToLower().Contains(text.ToLower())).ToList();
                if (Facilities.Count() == 0)
                    PlaceHolderText = "Cannot find the results";
            });
        }
        #endregion
    }
}
