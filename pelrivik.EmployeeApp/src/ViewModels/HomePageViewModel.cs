using Akavache;
using Acr.UserDialogs;
using pelrivik.EmployeeApp.Services;
using pelrivik.Statics;
using pelrivik.UserProfileModule.Services;
using pelrivik.XamUtils.Models;
using pelrivik.XamUtils.Models.Enum;
using pelrivik.XamUtils.Services;
using pelrivik.XamUtils.Settings;
using FormsToolkit;
using Microsoft.AppCenter.Crashes;
using Microsoft.Practices.Unity;
using Plugin.Geolocator;
using Prism.Commands;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace pelrivik.EmployeeApp.ViewModels
{
    public class HomePageViewModel : PrismBaseViewModel, INavigatingAware, IDestructible
    {
        private int _iconFontSize;
        private string _environment;
        private bool _isFooterVisible;
        private readonly IUnityContainer _unityContainer;
        private int _maxColumns;
        private ObservableCollection<SidebarMenuItem> _menuItems;
        private float _tileHeight;
        private bool _isBannersEnabled;
        private Color _menuLabelTextColor;
        private Thickness _gridMargins;
        private Color _iconEndColor;
        private Color _iconStartColor;
        private Color _iconColor;
        private double _iconStrokeWidth;
        private Employee _employeeProfile;
        private double _fontIconSize;
        private double _homeMenuTextSize;
        private double _badgeTextSize;
        private double _badgeSize;
        private double _circleHeight;
        private Thickness _badgePosition;
        private DelegateCommand _synching;
        private string _fullName;
        private int _numberOfColumns;
        private bool _canShowBanner;
        private bool _showBorders;

        public int IconFontSize
        {
            get { return _iconFontSize; }
            set
            {
                if (_iconFontSize == value)
                    return;

                _iconFontSize = value;

                OnPropertyChanged("IconFontSize");
            }
        }

        public string Environment
        {
            get { return _environment; }
            set
            {
                if (String.Equals(_environment, value, StringComparison.Ordinal))
                    return;

                _environment = value;

                OnPropertyChanged("Environment");
            }
        }

        public bool IsFooterVisible
        {
            get { return _isFooterVisible; }
            set
            {
                if (_isFooterVisible == value)
                    return;

                _isFooterVisible = value;

                OnPropertyChanged("IsFooterVisible");
            }
        }

        public bool IsBannersEnabled
        {
            get { return _isBannersEnabled; }
            set
            {
                if (_isBannersEnabled == value)
                    return;

                _isBannersEnabled = value;

                OnPropertyChanged("IsBannersEnabled");
            }
        }

        public Color MenuLabelTextColor
        {
            get { return _menuLabelTextColor; }
            set
            {
                if (Equals(_menuLabelTextColor, value))
                    return;

                _menuLabelTextColor = value;

                OnPropertyChanged("MenuLabelTextColor");
            }
        }

        public Thickness GridMargins
        {
            get { return _gridMargins; }
            set
            {
                if (Equals(_gridMargins, value))
                    return;

                _gridMargins = value;

                OnPropertyChanged("GridMargins");
            }
        }

        public Color IconEndColor
        {
            get { return _iconEndColor; }
            set
            {
                if (Equals(_iconEndColor, value))
                    return;

                _iconEndColor = value;

                OnPropertyChanged("IconEndColor");
            }
        }

        public Color IconStartColor
        {
            get { return _iconStartColor; }
            set
            {
                if (Equals(_iconStartColor, value))
                    return;

                _iconStartColor = value;

                OnPropertyChanged("IconStartColor");
            }
        }

        public Color IconColor
        {
            get { return _iconColor; }
            set
            {
                if (Equals(_iconColor, value))
                    return;

                _iconColor = value;

                OnPropertyChanged("IconColor");
            }
        }

        public double IconStrokeWidth
        {
            get { return _iconStrokeWidth; }
            set
            {
                if (_iconStrokeWidth == value)
                    return;

                _iconStrokeWidth = value;

                OnPropertyChanged("IconStrokeWidth");
            }
        }

        public Employee EmployeeProfile
        {
            get { return _employeeProfile; }
            set
            {
                if (Equals(_employeeProfile, value))
                    return;
                _employeeProfile = value;

                OnPropertyChanged("EmployeeProfile");
            }
        }

        public HomePageViewModel(INavigationService navigationService, IUnityContainer unityContainer) : base(navigationService)
        {
            _unityContainer = unityContainer;
            // FullName and EmployeeProfile both come from the stored user info, so they reflect
            // the last saved login.
            FullName = SheshaAppSettings.GetUserInfo().Firstname;
            // The command wraps the async sync so that the dialogs and badge update run after the
            // sync finishes.
            Synching = new DelegateCommand(async () => await OnSynchingCommand());
            ItemTapCommand = new DelegateCommand<SidebarMenuItem>(OnParentTappedAsync);
            EmployeeProfile = SheshaAppSettings.GetUserInfo();
            MenuItems = new ObservableCollection<SidebarMenuItem>();
            Environment = "fendelio";
            TileHeight = 150;
            ShowBorders = false;
            NumberOfColumns = 2;
            IsBannersEnabled = false;

            // Runs last, so it overrides TileHeight and ShowBorders set above. The final tile
            // height comes from the font size, not from 150.
            SetupHomeScreen();

        }

        public double FontIconSize
        {
            get { return _fontIconSize; }
            set
            {
                if (_fontIconSize == value)
                    return;

                _fontIconSize = value;

                OnPropertyChanged("FontIconSize");
            }
        }

        public double HomeMenuTextSize
        {
            get { return _homeMenuTextSize; }
            set
            {
                if (_homeMenuTextSize == value)
                    return;

                _homeMenuTextSize = value;

                OnPropertyChanged("HomeMenuTextSize");
            }
        }
        public double BadgeTextSize
        {
            get { return _badgeTextSize; }
            set
            {
                if (_badgeTextSize == value)
                    return;

                _badgeTextSize = value;

                OnPropertyChanged("BadgeTextSize");
            }
        }

        public double BadgeSize
        {
            get { return _badgeSize; }
            set
            {
                if (_badgeSize == value)
                    return;

                _badgeSize = value;

                OnPropertyChanged("BadgeSize");
            }
        }

        public double CircleHeight
        {
            get { return _circleHeight; }
            set
            {
                if (_circleHeight == value)
                    return;

                _circleHeight = value;

                OnPropertyChanged("CircleHeight");
            }
        }

        public Thickness BadgePosition
        {
            get { return _badgePosition; }
            set
            {
                if (Equals(_badgePosition, value))
                    return;

                _badgePosition = value;

                OnPropertyChanged("BadgePosition");
            }
        }

        public DelegateCommand Synching
        {
            get => _synching;
            set
            {
                if (Equals(_synching, value))
                    return;

                _synching = value;

                OnPropertyChanged("Synching");
            }
        }

        public string FullName
        {
            get { return _fullName; }
            set
            {
                if (String.Equals(_fullName, value, StringComparison.Ordinal))
                    return;

                _fullName = value;

                OnPropertyChanged("FullName");
            }
        }

        public ICommand ItemTapCommand { get; }

        public int MaxColumns
        {
            get { return _maxColumns; }
            set
            {
                if (_maxColumns == value)
                    return;

                SetProperty(ref _maxColumns, value);
            }
        }

        public ObservableCollection<SidebarMenuItem> MenuItems
        {
            get { return _menuItems; }
            set
            {
                if (Equals(_menuItems, value))
                    return;

                SetProperty(ref _menuItems, value);
            }
        }

        public int NumberOfColumns
        {
            get { return _numberOfColumns; }
            private set
            {
                if (_numberOfColumns == value)
                    return;

                _numberOfColumns = value;

                OnPropertyChanged("NumberOfColumns");
            }
        }

        public float TileHeight
        {
            get { return _tileHeight; }
            set
            {
                if (_tileHeight == value)
                    return;

                SetProperty(ref _tileHeight, value);
            }
        }

        public bool CanShowBanner
        {
            get { return _canShowBanner; }
            private set
            {
                if (_canShowBanner == value)
                    return;

                _canShowBanner = value;

                OnPropertyChanged("CanShowBanner");
            }
        }

        public bool ShowBorders
        {
            get { return _showBorders; }
            private set
            {
                if (_showBorders == value)
                    return;

                _showBorders = value;

                OnPropertyChanged("ShowBorders");
            }
        }

        public void Destroy()
        {
        }

        public override async void OnNavigatingTo(NavigationParameters parameters)
        {
        }

        public async Task OnSynchingCommand()
        {
            UserDialogs.Instance.ShowLoading("Synching...");
            var _dataService = _unityContainer.Resolve<IEmployeeAppDataService>();
            var _syncErrors = await _dataService.SyncAsync();
            // SyncAsync returns the items that failed. An empty result counts as success, and the
            // count goes into the error message, e.g. 3 failures shows "Failed to update 3 items".
            if (_syncErrors.Any())
            {
                UserDialogs.Instance.ShowError(string.Format("Failed to update {0} items", _syncErrors.Count), 2000);
            }
            else
            {
                UserDialogs.Instance.ShowSuccess("Success", 2000);
            }
            // Only the first tile that already has a badge binding gets the refreshed notification
            // badge. If no tile has one, the badge is not updated.
            var syncItem = MenuItems.FirstOrDefault(e => e.BadgeBinding != null);

            if (syncItem != null)
                syncItem.BadgeBinding = SheshaAppSettings.NotificationBadge;
        }

        public async Task CheckAppUpdates()
        {
            
            var dataService = _unityContainer.Resolve<IEmployeeAppDataService>();
            await dataService.GetAppUpdate();
        }

        public async Task RefreshToken()
        {
            // The token is fetched again when no refresh has ever been recorded, or when the last
            // one is more than one day old. Otherwise the call does nothing.
            if (SheshaAppSettings.LastTokenRefresh == null ||
                (DateTime.Now - SheshaAppSettings.LastTokenRefresh) > TimeSpan.FromDays(1))
            {
                var _authentication = _unityContainer.Resolve<IAuthenticationService>();

                // The stored user name and password are sent again to get a new token.
                await _authentication.GetTokenAsync(SheshaAppSettings.UserName, SheshaAppSettings.Password);
            }
            
        }

        internal async void LoadDataAsync()
        {
            await CreateMenuAsync();
        }
        
        /// <summary>
        /// Builds the tile menu through the local cache. The method returns before any items
        /// arrive. Each value the cache observable emits replaces MenuItems through the
        /// subscription below, so a cached list can show first and then be swapped for a freshly
        /// fetched one.
        /// </summary>
        public async Task CreateMenuAsync(bool force = true)
        {
            var list = new List<SidebarMenuItem>();
            
            BlobCache.LocalMachine.GetAndFetchLatest("Home_Icons",
                        async () =>
                        {
                            try
                            {
                                IList<TypeInfo> moduleTypes = await ModuleLoader.GetModules();

                                foreach (TypeInfo type in moduleTypes)
                                {
                                    // Only types implementing ISheshaModule are resolved. Other
                                    // types returned by the loader are skipped without error.
                                    if (type.ImplementedInterfaces.Contains(typeof(ISheshaModule)))
                                    {
                                        // This inner try is per module, so one module that fails
                                        // to resolve or to build its items is only logged. Tiles
                                        // from the other modules are still kept.
                                        try
                                        {
                                            var moduleType = type.AsType();

                                            var resolvedModule = _unityContainer.Resolve(moduleType) as ISheshaModule;

                                            var icons = resolvedModule.GetSidebarItems(SidebarSectionType.Icon, SheshaAppSettings.GetUserInfo());

                                            var items = await resolvedModule.GetSidebarItemsAsync(SidebarSectionType.Icon,
                                                SheshaAppSettings.GetUserInfo());

                                            // The synchronous and asynchronous item sets from the
                                            // same module are both added, so a module may
                                            // contribute tiles through either call.
                                            list.AddRange(icons);
                                            list.AddRange(items);
                                        }
                                        catch (Exception ex)
                                        {
                                            Crashes.TrackError(ex);
                                        }
                                    }
                                }
                                return list;
                            }
                            catch (Exception)
                            {
                                return new List<SidebarMenuItem>();
                            }

                        },
                        offset =>
                        {
                            var elapsed = DateTimeOffset.Now - offset;

                            // With force true (the default), every call refetches. Otherwise a
                            // refetch happens only once the cached entry is older than 70 seconds
                            // (1 min 10 s), e.g. 65 s old keeps the cache and 75 s old fetches
                            // again.
                            var result = force || elapsed > new TimeSpan(0, 1, 10);

                            return result;
                        })
                        .Subscribe(menuItems =>
                        {
                            // Tiles are sorted by OrderIndex, so the order in which modules load
                            // does not decide their position. A new collection is assigned each
                            // time instead of editing the old one.
                            MenuItems = new ObservableCollection<SidebarMenuItem>(menuItems.OrderBy(e => e.OrderIndex));
                        });
        }

        public void SetupHomeScreen()
        {
            NumberOfColumns = 2;
            // MaxColumns is kept equal to NumberOfColumns, so the grid never widens past the two
            // columns.
            MaxColumns = NumberOfColumns;
            TileHeight = 160;
            CanShowBanner = false;
            ShowBorders = true;
            IsFooterVisible = false;
            MenuLabelTextColor = Color.FromHex("#3F51B5");



            // CanShowBanner is set to false just above, so the 70-unit top margin is the one
            // applied here.
            if (!CanShowBanner)
            {
                GridMargins = new Thickness(0, 70, 0, 0);
            }
            else
            {
                GridMargins = new Thickness(0, 20, 0, 0);
            }

            // On Android the icon is drawn with the start and end colours over a transparent fill.
            // On other platforms only the fill colour is used and the gradient colours are
            // transparent.
            IconColor = Device.OS.Equals(TargetPlatform.Android) ? Color.Transparent : Color.FromHex("#3F51B5");
            IconStartColor = Device.OS.Equals(TargetPlatform.Android) ? Color.FromHex("#3F51B5") : Color.Transparent;
            IconEndColor = Device.OS.Equals(TargetPlatform.Android) ? Color.FromHex("#3F51B5") : Color.Transparent;
            IconStrokeWidth = 0;

            Double _titleSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));
            // Sizes scale with the platform's Medium label size. For example, a size of 16 gives
            // TileHeight 136 and CircleHeight 80.
            TileHeight = (float)(_titleSize * 8.5);
            FontIconSize = 50;
            CircleHeight = _titleSize * 5;

            if (ShowBorders)
            {
                // The badge sits three quarters of the way across and down the circle when borders
                // show. For example, CircleHeight 80 gives a left and bottom of 60. Without
                // borders it sits halfway, at 40.
                BadgePosition = new Thickness(CircleHeight - CircleHeight / 4, 0, 0, CircleHeight - CircleHeight / 4);
            }
            else
            {
                BadgePosition = new Thickness(CircleHeight - CircleHeight / 2, 0, 0, CircleHeight - CircleHeight / 2);
            }

            Title = "Home";
        }

        /// <summary>
        /// A more compact layout based on the Micro label size, with a visible footer and black
        /// labels.
        /// </summary>
        public void SetupHomeItuScreen()
        {
            NumberOfColumns = 2;
            MaxColumns = NumberOfColumns;
            // This value is replaced a few lines below by the size derived from the font.
            TileHeight = 80;
            CanShowBanner = false;
            ShowBorders = true;
            MenuLabelTextColor = Color.Black;

            GridMargins = new Thickness(0, 20, 0, 0);

            IconStartColor = Color.FromHex("#3F51B5");

            IconEndColor = Color.FromHex("#3F51B5");

            IconStrokeWidth = 0;

            IsFooterVisible = true;

            Double _titleSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label));
            // Example with a Micro size of 10: TileHeight is 85, FontIconSize is about 28.3,
            // BadgeSize is 20, CircleHeight is 55, and the badge offset is 41.25.
            TileHeight = (float)(_titleSize * 8.5);
            FontIconSize = TileHeight / 3;
            HomeMenuTextSize = _titleSize;
            BadgeTextSize = _titleSize;
            BadgeSize = _titleSize * 2;
            CircleHeight = _titleSize * 5.5;

            if (ShowBorders)
            {
                BadgePosition = new Thickness(CircleHeight - CircleHeight / 4, 0, 0, CircleHeight - CircleHeight / 4);

            }
            else
            {
                BadgePosition = new Thickness(CircleHeight - CircleHeight / 2, 0, 0, CircleHeight - CircleHeight / 2);
            }

            Title = "Home";

        }

        private async void OnParentTappedAsync(SidebarMenuItem item)
        {
            try
            {
                // IsBusy blocks a second tap while a navigation is still running. The finally
                // block always clears it and hides the loading dialog, even after an error.
                if (IsBusy)
                    return;

                IsBusy = true;

                UserDialogs.Instance.ShowLoading();

                // Tiles with a sub-menu pass their child items and title to the target page under
                // the keys "menuItems" and "title". The target page reads these keys, so they must
                // stay in step with it.
                if (item.NavigateToSubMenu)
                {
                    var param = new NavigationParameters();

                    param.Add("menuItems", item.ChildItems);

                    param.Add("title", item.Title);
                    
                    await _navigationService.NavigateAsync(item.Url, param);
                }
                else
                {
                    // The WhatsApp tile is recognised by a substring of its title, not by its Url.
                    // Renaming the tile title would send it through normal navigation instead.
                    if (item.Title.Contains("WhatsApp Us"))
                    {
                        try
                        {
                            if (Device.RuntimePlatform == "iOS")
                            {
                                var number = "0005550100";
                                Device.OpenUri(new Uri(string.Format("whatsapp://send?phone=+27{0}", number)));
                            }
                            else
                            {
                                var number = "0005550100";
                                Device.OpenUri(new Uri(string.Format("whatsapp://send?phone=+27{0}", number)));
                            }
                            
                        }
                        catch (Exception e)
                        {
                            UserDialogs.Instance.Alert("Please install WhatsApp to use this feature :)", "Ooops");
                        }
                    }
                    else
                        await _navigationService.NavigateAsync(item.Url);

                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            finally
            {
                UserDialogs.Instance.HideLoading();
                IsBusy = false;
            }
        }

    }
}
