using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Windows.Input;
using Acr.UserDialogs;
using pelrivik.Libraries.Helper;
using pelrivik.Statics;
using pelrivik.XamUtils.Models;
using Microsoft.Practices.Unity;
using Prism.Commands;
using Prism.Navigation;
using pelrivik.XamUtils.Settings;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Microsoft.AppCenter.Crashes;
using Xamarin.Forms;

namespace pelrivik.Libraries.ViewModels
{
    /// <summary>
    /// View model for a library's sub-menu: shows the library's cached items as tiles and navigates
    /// to the tapped item's page.
    /// </summary>
    public class SubMenuPageViewModel : PrismBaseViewModel
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string _backgroundImage;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private int _maxColumns;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private float _tileHeight;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private double _circleHeight;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private double _fontIconSize;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private Employee _employeeProfile;
        private readonly IUnityContainer _unityContainer;


        public string BackgroundImage
        {
            get { return _backgroundImage; }
            set
            {
                if (string.Equals(_backgroundImage, value)) return;
                _backgroundImage = value;
                OnPropertyChanged(nameof(BackgroundImage));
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
                _maxColumns = value;
                OnPropertyChanged(nameof(MaxColumns));
            }
        }

        public float TileHeight
        {
            get { return _tileHeight; }
            set
            {
                if (_tileHeight == value)
                    return;
                _tileHeight = value;
                OnPropertyChanged(nameof(TileHeight));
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
                OnPropertyChanged(nameof(CircleHeight));
            }
        }

        public double FontIconSize
        {
            get { return _fontIconSize; }
            set
            {
                if (_fontIconSize == value)
                    return;
                _fontIconSize = value;
                OnPropertyChanged(nameof(FontIconSize));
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
                OnPropertyChanged(nameof(EmployeeProfile));
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ObservableCollection<SidebarMenuItem> _menuItems;

        public ObservableCollection<SidebarMenuItem> MenuItems
        {
            get { return _menuItems; }
            set
            {
                if (Equals(_menuItems, value))
                    return;
                _menuItems = value;
                OnPropertyChanged(nameof(MenuItems));
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private Thickness _badgePosition;

        public SubMenuPageViewModel(INavigationService navigationService, IUnityContainer unityContainer) : base(
            navigationService)
        {
            // Held here but not read anywhere in this class.
            _unityContainer = unityContainer;
            ItemTapCommand = new DelegateCommand<SidebarMenuItem>(OnParentTappedAsync);
            // Must be set before SetupHomeItuScreen runs, because BadgePosition is derived from
            // ShowBorders.
            ShowBorders = true;
            MaxColumns = 4;
            MenuItems = new ObservableCollection<SidebarMenuItem>();
            EmployeeProfile = SheshaAppSettings.GetUserInfo();
            // Runs last so the tile sizes it sets override the MaxColumns value above; it also
            // sets Title to "Home" until navigation supplies the real title.
            SetupHomeItuScreen();
        }


        /// <summary>
        /// async void, so the catch block below is the only place its failures surface; they go to
        /// App Center and the menu keeps its previous items.
        /// </summary>
        public override async void OnNavigatingTo(NavigationParameters parameters)
        {
            try
            {
                // The passed "menuItems" list is cast here, so a wrong type throws, but its
                // contents are replaced by the cached items below and never shown.
                var libs = (List<SidebarMenuItem>) parameters["menuItems"];
                // Missing "title" or "id" parameters end in the catch block before any items are
                // loaded.
                Title = (string) parameters["title"];
                string Id = (string) parameters["id"];
                BackgroundImage = BackgroundImageSelection.GetBackground(Title);
                List<SidebarMenuItem> menusBodi = new List<SidebarMenuItem>();
                // Reads from the local cache only; items appear only after a sync has stored them.
                var _libs = await LibrariesModule.DataClient.GetLibraryItemsAsync(Id);
                foreach (var userLibraryModel in _libs)
                {
                    // Fallback icon used when the item has no icon or its unescaped text is not
                    // exactly one character.
                    char icon = '\uE948';
                    if (char.TryParse(Regex.Unescape(userLibraryModel.Icon ?? ""), out var parsedIcon)) icon = parsedIcon;

                    var libItemPage = userLibraryModel.GetLibraryItemPage();
                    var menuItem = SidebarMenuItem.Item(userLibraryModel.Name,
                        libItemPage, "LibrariesModule", "HomeMenu", icon,
                        orderIndex: userLibraryModel.OrderIndex, badgeBackgroundColor: Color.FromHex("#ffffff"));
                    menusBodi.Add(menuItem);
                }

                // libs is never null at this point, so the menu is always cleared; an empty
                // library gives an empty menu.
                libs = menusBodi;
                if (libs != null)
                {
                    // Cleared and refilled in place so the bound collection instance stays the
                    // same for the view.
                    MenuItems.Clear();
                    foreach (var item in libs)
                    {
                        MenuItems.Add(item);
                    }
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex, new Dictionary<string, string>
                {
                    {"Handle state", "Handled"},
                    {"Where", "Sub menu items page"}
                });
            }
        }

        /// <summary>
        /// IsBusy stops a second tap from starting a parallel navigation while one is still
        /// running.
        /// </summary>
        private async void OnParentTappedAsync(SidebarMenuItem item)
        {
            if (IsBusy)
                return;
            try
            {
                IsBusy = true;
                Acr.UserDialogs.UserDialogs.Instance.ShowLoading();


                // Navigation failures are swallowed; the finally block still hides the spinner and
                // clears IsBusy.
                await _navigationService.NavigateAsync(item.Url);
            }
            catch (Exception e)
            {
            }
            finally
            {
                // Runs on both paths so the loading dialog never stays up after a failed
                // navigation.
                Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                IsBusy = false;
            }
        }


        /// <summary>
        /// Larger, Medium-font variant of the tile layout; SetupHomeItuScreen is the one the
        /// constructor uses.
        /// </summary>
        public void SetupHomeScreen()
        {
            var size = Device.GetNamedSize(NamedSize.Medium, typeof(Label));
            TileHeight = (float) (size * 8.5);
            FontIconSize = 50;
            CircleHeight = size * 5;
            // The badge sits a quarter of the circle in from its edge with borders, or half
            // without. With CircleHeight 60 that gives 45 or 30.
            BadgePosition = ShowBorders
                ? new Thickness(CircleHeight - CircleHeight / 4.0, 0, 0, CircleHeight - CircleHeight / 4.0)
                : new Thickness(CircleHeight - CircleHeight / 2.0, 0, 0, CircleHeight - CircleHeight / 2.0);
            Title = "Home";
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private double _homeMenuTextSize;

        public double HomeMenuTextSize
        {
            get { return _homeMenuTextSize; }
            set
            {
                if (_homeMenuTextSize == value)
                    return;
                _homeMenuTextSize = value;
                OnPropertyChanged(nameof(HomeMenuTextSize));
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private double _badgeTextSize;

        public double BadgeTextSize
        {
            get { return _badgeTextSize; }
            set
            {
                if (_badgeTextSize == value)
                    return;
                _badgeTextSize = value;
                OnPropertyChanged(nameof(BadgeTextSize));
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private int _numberOfColumns;

        public int NumberOfColumns
        {
            get { return _numberOfColumns; }
            private set
            {
                if (_numberOfColumns == value)
                    return;
                _numberOfColumns = value;
                OnPropertyChanged(nameof(NumberOfColumns));
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private bool _canShowBanner;

        public bool CanShowBanner
        {
            get { return _canShowBanner; }
            private set
            {
                if (_canShowBanner == value)
                    return;
                _canShowBanner = value;
                OnPropertyChanged(nameof(CanShowBanner));
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private bool _showBorders;

        public bool ShowBorders
        {
            get { return _showBorders; }
            private set
            {
                if (_showBorders == value)
                    return;
                _showBorders = value;
                OnPropertyChanged(nameof(ShowBorders));
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private double _badgeSize;

        public double BadgeSize
        {
            get { return _badgeSize; }
            set
            {
                if (_badgeSize == value)
                    return;
                _badgeSize = value;
                OnPropertyChanged(nameof(BadgeSize));
            }
        }

        public Thickness BadgePosition
        {
            get { return _badgePosition; }
            private set
            {
                if (Equals(_badgePosition, value))
                    return;
                _badgePosition = value;
                OnPropertyChanged(nameof(BadgePosition));
            }
        }

        //Try style the homescreen for ITU
        public void SetupHomeItuScreen()
        {
            NumberOfColumns = 4;
            MaxColumns = NumberOfColumns;
            // Overwritten a few lines below by the font-based height.
            TileHeight = 80;
            CanShowBanner = true;
            ShowBorders = true;
            var size = Device.GetNamedSize(NamedSize.Micro, typeof(Label));
            // Scales tiles with the platform Micro font size. A size of 10 gives a tile height of
            // 85, an icon of about 28.3, a circle of 50 and a badge of 20.
            TileHeight = (float) (size * 8.5);
            FontIconSize = TileHeight / 3;
            HomeMenuTextSize = size;
            BadgeTextSize = size;
            BadgeSize = size * 2;
            CircleHeight = size * 5;
            BadgePosition = ShowBorders
                ? new Thickness(CircleHeight - CircleHeight / 4.0, 0, 0, CircleHeight - CircleHeight / 4.0)
                : new Thickness(CircleHeight - CircleHeight / 2.0, 0, 0, CircleHeight - CircleHeight / 2.0);
            Title = "Home";
        }
    }
}
