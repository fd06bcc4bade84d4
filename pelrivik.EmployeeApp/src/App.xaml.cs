/*
 * Boots the employee app as a Prism application: it registers pages and one shared data service,
 * loads modules, picks the first screen from the stored login flag and any pending deep link, and
 * starts App Center reporting. Lifecycle handlers track whether the app is backgrounded, record
 * the last-active time and start a sync on sleep, and stop beacon ranging. Beacon monitoring is
 * set up asynchronously after initialisation. Two static region lists feed both the monitor
 * start-up and the region status handler, which keeps per-area entry, exit and cumulative-time
 * values in local settings and records a visit once a stay lasts more than 180 seconds. Location
 * helpers read the device position on Android, reverse-geocode it, and save or read a user
 * position as JSON in local settings.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Prism.Modularity;
using Microsoft.Practices.Unity;
using Prism;
using pelrivik.XamUtils.Services;
using Prism.Unity;
using Prism.Plugin.Popups;
using Newtonsoft.Json;
using FFImageLoading;
using pelrivik.XamUtils.Helpers;
using Akavache;
using System.Linq;
using Plugin.Connectivity;
using pelrivik.XamUtils.Settings;
using pelrivik.Statics;
using pelrivik.EmployeeApp.Helpers;
using Plugin.Geolocator;
using Plugin.Geolocator.Abstractions;
using Estimotes;
using pelrivik.Beacons;
using pelrivik.EmployeeApp;
using pelrivik.EmployeeApp.Services;
using pelrivik.EmployeeApp.ViewModels;
using pelrivik.EmployeeApp.Views;
using Acr.UserDialogs;
using FormsToolkit;
using System.ComponentModel;
using TK.CustomMap.Api.Google;
using Plugin.Settings;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;

namespace pelrivik.EmployeeApp
{
    public partial class App : PrismApplication
    {
        DateTime bd;

        /// <summary>
        /// Holds the time of the most recent OnSleep. The setter raises a property change for
        /// SleepTime only when the value differs, so writing the same time again notifies nothing.
        /// </summary>
        public DateTime SleepTime
        {
            get { return bd; }
            set
            {
                if (Equals(bd, value))
                {
                    return;
                }

                bd = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Set true at the end of OnSleep and false by OnStart, OnResume and a beacon start in
        /// OnInitialized that does not throw. It is static so code without an App instance can read
        /// it.
        /// </summary>
        public static bool IsBackgrounded { get; private set; }

        public static bool CanOpenWhatApp;

        /// <summary>
        /// The optional initializer is passed through to Prism. The body gives ModuleLoader the
        /// app's container and sets the application name that Akavache's BlobCache uses.
        /// </summary>
        public App(IPlatformInitializer initializer = null) : base(initializer)
        {
            ModuleLoader.Container = this.Container;
            BlobCache.ApplicationName = "EmployeeApp";
        }
        private readonly IModuleManager _moduleManager;

        /// <summary>
        /// Navigation stack of whatever page is currently MainPage, so reading it before any main
        /// page exists throws a null reference.
        /// </summary>
        public static INavigation Navigation
        {
            get
            {
                return Application.Current.MainPage.Navigation;
            }
        }

        /// <summary>
        /// Start-up order is XAML, then map services, then global resources, then the first
        /// navigation through IsLoggedIn. Exceptions from IsLoggedIn go to App Center so that
        /// beacon set-up still runs.
        /// </summary>
        protected override void OnInitialized()
        {
            InitializeComponent();
            GmsPlace.Init("YOUR_GOOGLE_MAPS_API_KEY");
            GmsDirection.Init("YOUR_GOOGLE_MAPS_API_KEY");

            GlobalResources.Initialise();
            try
            {
                IsLoggedIn();
            }
            catch (Exception r)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(r);
            }
            try
            {
                // Initialize returns a task and OnBeaconManagerInit runs in its continuation with
                // the status, so this method returns before beacons are ready. The surrounding
                // catch only sees exceptions thrown while the call is being started.
                EstimoteManager.Instance.Initialize().ContinueWith(x => OnBeaconManagerInit(x.Result));
                IsBackgrounded = false;
            }
            catch (Exception)
            {
                UserDialogs.Instance.Toast("Warning: There was an issue initialising the beacon functionality.");
            }
        }

        protected override void OnResume()
        {
            base.OnResume();
            IsBackgrounded = false;
        }

        protected override void OnSleep()
        {
            try
            {
                base.OnSleep();
                // LastActive is stored as a local-time string. The sync is started without
                // awaiting, so OnSleep does not wait for it to finish.
                SheshaAppSettings.LastActive = DateTime.Now.ToString();
                Container.Resolve<IEmployeeAppDataService>().InAppSyncAsync();

                SleepTime = DateTime.Now;
            }
            catch (Exception r)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(r);
            }
            // This sits outside the try so the app counts as backgrounded even when the base call,
            // the settings write or the sync throws.
            IsBackgrounded = true;
            try
            {
                // Ranging has its own try, so a failure here only shows a toast and does not undo
                // the earlier steps.
                EstimoteManager.Instance.StopAllRanging();
            }
            catch (Exception)
            {
                UserDialogs.Instance.Toast("Warning: There was an issue attempting to stop the beacon ranging. We will try again in a moment.");
            }

        }

        protected override async void OnStart()
        {
            // Starts App Center with Analytics and Crashes before the Android permission request.
            Microsoft.AppCenter.AppCenter.Start("android={Your Android App secret here};"
                    + "uwp={Your UWP App secret here};"
                    + "ios={Your iOS App secret here}",
                    typeof(Analytics), typeof(Crashes));
            try
            {
                base.OnStart();

                if (Device.OS == TargetPlatform.Android)
                {
                    // On Android only, every listed runtime permission is requested in one call
                    // through the platform IPermissionHelper.
                    var perms = new List<string>();
                    perms.Add("android.permission.ACCESS_COARSE_LOCATION");
                    perms.Add("android.permission.ACCESS_FINE_LOCATION");
                    perms.Add("android.permission.CAMERA");
                    perms.Add("android.permission.WRITE_EXTERNAL_STORAGE");
                    perms.Add("android.permission.READ_EXTERNAL_STORAGE");
                    perms.Add("android.permission.INTERNET");
                    perms.Add("android.permission.ACCESS_WIFI_STATE");
                    perms.Add("android.permission.BLUETOOTH");
                    perms.Add("android.permission.BLUETOOTH_ADMIN");
                    DependencyService.Get<IPermissionHelper>().RequestSpecificPermission(perms.ToArray());
                    // The flag is written as soon as the request is issued, whatever the user
                    // grants.
                    LocalSettingsHelper.Set("AppLaunchedBefore", true);
                }

                IsBackgrounded = false;
            }
            catch (Exception r)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(r);
            }
        }

        /// <summary>
        /// NavigationPage is registered under both NavigationPage and Navigation, and the
        /// master-detail page under AppMasterDetailPage; IsLoggedIn builds its URIs from these
        /// names. The three content pages use their class names.
        /// </summary>
        protected override void RegisterTypes()
        {
            Container.RegisterTypeForNavigation<NavigationPage>("NavigationPage");

            Container.RegisterTypeForNavigation<NavigationPage>("Navigation");

            Container.RegisterTypeForNavigation<EmployeeAppMasterDetailPage>("AppMasterDetailPage");
            Container.RegisterTypeForNavigation<HomePage>();
            Container.RegisterTypeForNavigation<InboxPage>();
            Container.RegisterTypeForNavigation<CarouselIntroPage>();

            Container.RegisterPopupNavigationService();
            // ContainerControlledLifetimeManager makes the data service a single instance, so
            // OnSleep and IsLoggedIn resolve the same object.
            Container.RegisterType<IEmployeeAppDataService, EmployeeAppDataService>(new ContainerControlledLifetimeManager());
        }
        /// <summary>
        /// These regions count as the stand area. Coconut and Mint share a UUID, and Ice in
        /// DinnerRegion has that UUID too, so the status handler matches on identifier as well as
        /// UUID to tell them apart.
        /// </summary>
        public static List<BeaconRegion> StandRegion { get; } = new List<BeaconRegion> {
            new BeaconRegion("Candy Beacon", "FA5DF845-890F-4B78-8F1A-27C447F99F42", null, null),
            new BeaconRegion("Coconut Beacon", "B9407F30-F5F8-466E-AFF9-25556B57FE6D", null, null),
            new BeaconRegion("Mint Beacon", "B9407F30-F5F8-466E-AFF9-25556B57FE6D", null, null),
            new BeaconRegion("blueberry", "4BDB02B2-636D-40C6-83F6-7E84CCE14A1A", null, null),
        };
        /// <summary>
        /// These regions count as the dinner area. Both lists are static and are read by
        /// OnBeaconManagerInit and OnBeaconRegionStatusChanged.
        /// </summary>
        public static List<BeaconRegion> DinnerRegion { get; } = new List<BeaconRegion> {
            new BeaconRegion("Ice Beacon", "B9407F30-F5F8-466E-AFF9-25556B57FE6D", null, null),
            new BeaconRegion("Beetroot Beacon", "8438533A-D92B-4A03-9DE7-E84F7ABBDBE6", null, null),
            new BeaconRegion("Lemon Beacon", "439BC181-9DE4-406A-91AA-179B222710F1", null, null),
        };
        /// <summary>
        /// Continuation of the beacon initialise task. Any status other than Success shows a toast
        /// and monitors nothing.
        /// </summary>
        private static void OnBeaconManagerInit(BeaconInitStatus status)
        {
            if (status != BeaconInitStatus.Success)
            {
                UserDialogs.Instance.Toast("Warning: There was an issue getting the beacon location functionality working. Please turn on bluetooth, location services and that your phone supports beacon technology.");
                return;
            }

            try
            {
                EstimoteManager.Instance.RegionStatusChanged += OnBeaconRegionStatusChanged;

                // Monitoring that is already running is stopped first, so after this call the
                // monitored set is the seven regions of the two lists.
                EstimoteManager.Instance.StopAllMonitoring();

                foreach (var r in StandRegion)
                {
                    EstimoteManager.Instance.StartMonitoring(r);
                }
                foreach (var r in DinnerRegion)
                {
                    EstimoteManager.Instance.StartMonitoring(r);
                }
            }
            catch (Exception)
            {
                UserDialogs.Instance.Toast("Warning: There was a bit of an issue getting monitoring.");
            }

        }
        /// <summary>
        /// Handles entering and leaving any monitored region. The event's region is looked up in
        /// both lists, with the UUID compared case-insensitively; a region found in neither list
        /// leaves both results null and changes no setting.
        /// </summary>
        private static async void OnBeaconRegionStatusChanged(object sender, BeaconRegionStatusChangedEventArgs args)
        {
            var standRegion = StandRegion.Find(r => r.Identifier == args.Region.Identifier && r.Uuid.ToLower() == args.Region.Uuid.ToLower());
            var dinnerRegion = DinnerRegion.Find(r => r.Identifier == args.Region.Identifier && r.Uuid.ToLower() == args.Region.Uuid.ToLower());

            var alreadySubscribedStand = LocalSettingsHelper.Get("SubscribedToStandSurvey", false);
            var alreadySubscribedDinner = LocalSettingsHelper.Get("SubscribedToDinnerSurvey", false);

            if (args.IsEntering)
            {
                var now = DateTime.UtcNow;
                // On entry, FirstEntry is written only when it is empty, so it marks the start of
                // the current stay, while LastEntry is overwritten on every entry. Example: stand
                // entries at 10:00 and 10:02 with no exit between leave StandFirstEntry at 10:00
                // and StandLastEntry at 10:02.
                if (standRegion != null && LocalSettingsHelper.GetDate("StandFirstEntry") == null)
                {
                    LocalSettingsHelper.Set("StandFirstEntry", now);
                }
                if (dinnerRegion != null && LocalSettingsHelper.GetDate("DinnerFirstEntry") == null)
                {
                    LocalSettingsHelper.Set("DinnerFirstEntry", now);
                }
                if (standRegion != null)
                {
                    LocalSettingsHelper.Set("StandLastEntry", now);
                }
                if (dinnerRegion != null)
                {
                    LocalSettingsHelper.Set("DinnerLastEntry", now);
                }

            }
            else
            {
                var standCubCumlTime = LocalSettingsHelper.Get("StandCumulativeTime", 0);
                var dinnerCubCumlTime = LocalSettingsHelper.Get("DinnerCumulativeTime", 0);
                var standFirstEntry = LocalSettingsHelper.GetDate("StandFirstEntry", DateTime.UtcNow);

                // On exit, the exit time is stored and read back. The span since the last entry is
                // added to the cumulative seconds, and the span since the first entry decides
                // whether the stay counts as a visit.
                if (standRegion != null && standFirstEntry != null)
                {
                    var dinnertime = DateTime.UtcNow;
                    LocalSettingsHelper.Set("StandLastExit", dinnertime);
                    var standLastEntry = LocalSettingsHelper.Get("StandLastEntry", DateTime.UtcNow);
                    var standLastExit = LocalSettingsHelper.Get("StandLastExit", DateTime.UtcNow);
                    var cumulativeTime = LocalSettingsHelper.Get("StandCumulativeTime", 0D);
                    cumulativeTime = cumulativeTime + (standLastExit - standLastEntry).TotalSeconds;
                    LocalSettingsHelper.Set("StandCumulativeTime", cumulativeTime);
                    var diff = standLastExit - standFirstEntry;

                    // Example: entry at 10:00:00 and exit at 10:05:00 add 300 s, and because 300 >
                    // 180 a visit from 10:00:00 to 10:05:00 is created and the survey is
                    // subscribed. An exit at 10:02:00 adds 120 s and creates no visit.
                    if (diff.Value.TotalSeconds > 180)
                    {
                        BeaconsModule.CreateNewVisit(standLastEntry, standLastExit, 4997985);
                        
                        BeaconsModule.SubscribeToSurvey();
                    }
                    // FirstEntry is cleared on every exit from this area, visit or not, so the
                    // next entry starts a new stay.
                    LocalSettingsHelper.Set<DateTime?>("StandFirstEntry", null);
                }

                var dinnerFirstEntry = LocalSettingsHelper.GetDate("DinnerFirstEntry", DateTime.UtcNow);
                // Same steps as the stand branch, using the dinner keys and a different
                // CreateNewVisit argument, but no survey subscription follows a dinner visit.
                if (dinnerRegion != null && dinnerFirstEntry != null)
                {
                    var dinnertime = DateTime.UtcNow;
                    LocalSettingsHelper.Set("DinnerLastExit", dinnertime);
                    var dinnerLastEntry = LocalSettingsHelper.Get("DinnerLastEntry", DateTime.UtcNow);
                    var dinnerLastExit = LocalSettingsHelper.Get("DinnerLastExit", DateTime.UtcNow);
                    var cumulativeTime = LocalSettingsHelper.Get("DinnerCumulativeTime", 0D);
                    cumulativeTime = cumulativeTime + (dinnerLastExit - dinnerLastEntry).TotalSeconds;

                    LocalSettingsHelper.Set("DinnerCumulativeTime", cumulativeTime);

                    var diff = dinnerLastExit - dinnerFirstEntry;
                    if (diff.Value.TotalSeconds > 180)
                    {
                        BeaconsModule.CreateNewVisit(dinnerLastEntry, dinnerLastExit, 4997986);
                    }
                    LocalSettingsHelper.Set<DateTime?>("DinnerFirstEntry", null);
                }
            }
        }
        private bool SubscribeToStandSurvey()
        {
            return true;
        }
        private bool SubscribeToDinnerSurvey()
        {
            return true;
        }

        /// <summary>
        /// Adds every module returned by ModuleLoaderSelection to Prism's catalog; an empty result
        /// adds none.
        /// </summary>
        protected override void ConfigureModuleCatalog()
        {
            var lst = ModuleLoaderSelection.LoadModules();
            foreach (var item in lst)
            {
                ModuleCatalog.AddModule(item);
            }
        }
        /// <summary>
        /// Without the Logged In flag, the first page is ZenreroRegisterPage when APPNAME equals
        /// zenrero, and otherwise LoginPage inside a navigation page.
        /// </summary>
        public void IsLoggedIn()
        {
            var response = LocalSettingsHelper.Get<bool>("Logged In", false);
            if (!response)
            {
                if (GlobalResources.APPNAME.Equals("zenrero"))
                {
                    NavigationService.NavigateAsync("ZenreroRegisterPage");
                }
                else
                {

                    NavigationService.NavigateAsync(string.Format("Navigation/LoginPage"));
                }
            }
            else
            {
                // When logged in, an absolute URI rebuilds the master-detail stack at HomePage. A
                // pending deep link is appended after HomePage, or is navigated to alone from the
                // current page when a main page already exists.
                if (string.IsNullOrWhiteSpace(SheshaAppSettings.DeepLinkUrl))
                {
                    NavigationService.NavigateAsync(string.Format("/AppMasterDetailPage/Navigation/{0}", nameof(HomePage)));
                }
                else
                {
                    NavigationService.NavigateAsync((MainPage != null) ?
                        string.Format("{0}", SheshaAppSettings.DeepLinkUrl) :
                        string.Format("/AppMasterDetailPage/Navigation/{0}/{1}", nameof(HomePage), SheshaAppSettings.DeepLinkUrl), animated: false);
                }
            }
            // App update information is requested only while SheshaAppSettings.AppUpdate is null.
            // The deep link is then cleared so it is followed once.
            if (SheshaAppSettings.AppUpdate == null)
            {
                Container.Resolve<IEmployeeAppDataService>().GetAppUpdate();
            }
            SheshaAppSettings.DeepLinkUrl = null;


        }

        /// <summary>
        /// Reads the location now, and again each time an updateLocation message is published.
        /// </summary>
        public void EnableGeolocator()
        {
            MyLocation();
            MessagingService.Current.Subscribe("updateLocation", (t) =>
            {
                MyLocation();
            });

        }
        /// <summary>
        /// Reverse-geocodes a position and stores the first address as AppConfig.UserLocationName.
        /// It does nothing offline, and any failure, including First on an empty result, leaves the
        /// previous name in place.
        /// </summary>
        public async static void MyLocationText(Xamarin.Forms.Maps.Position position)
        {
            if (CrossConnectivity.Current.IsConnected)
            {
                try
                {
                    Xamarin.Forms.Maps.Geocoder geoCoder = new Xamarin.Forms.Maps.Geocoder();
                    IEnumerable<string> approximateLocations = await geoCoder.GetAddressesForPositionAsync(position);
                    IList<string> possibleAddresses = approximateLocations as IList<string> ?? approximateLocations.ToList();
                    var address = possibleAddresses.First();

                    if (!string.IsNullOrEmpty(address))
                    {
                        AppConfig.UserLocationName = address;
                    }
                }
                catch (Exception)
                {

                }
            }
        }
        /// <summary>
        /// Reads the device position only on Android when geolocation is both enabled and
        /// available; in every other case it returns at once.
        /// </summary>
        public static async void MyLocation()
        {
            if (CrossGeolocator.Current.IsGeolocationEnabled && Device.RuntimePlatform == Device.Android)
            {
                if (CrossGeolocator.Current.IsGeolocationAvailable)
                {


                    var locator = CrossGeolocator.Current;
                    // Desired accuracy and background updates with automatic pausing are set on
                    // the shared locator before each read.
                    locator.DesiredAccuracy = 50;
                    locator.AllowsBackgroundUpdates = true;
                    locator.PausesLocationUpdatesAutomatically = true;
                    Plugin.Geolocator.Abstractions.Position position;
                    try
                    {
                        position = await locator.GetPositionAsync(-1);
                    }
                    catch (Exception r)
                    {
                        // A failed read is reported to App Center and ends the method, leaving
                        // AppConfig.UserLocation unchanged.
                        Microsoft.AppCenter.Crashes.Crashes.TrackError(r);
                        return;
                    }
                    if (position != null)
                    {
                        // A fix of exactly 0,0 is treated as no position and ignored, which keeps
                        // the previous AppConfig.UserLocation.
                        if (position.Latitude == 0 && position.Longitude == 0)
                        {
                            return;
                        }
                        // The position is stored first, then reverse-geocoded. MyLocationText is
                        // async void, so the location name updates later.
                        AppConfig.UserLocation = new Xamarin.Forms.Maps.Position(position.Latitude, position.Longitude);
                        MyLocationText(AppConfig.UserLocation);
                    }
                }
            }

        }
        /// <summary>
        /// Reads the position that SetUserLocation saved as JSON and parses it through the
        /// Geolocator Position type by its Latitude and Longitude values. A missing or blank
        /// setting returns the fixed fallback coordinates.
        /// </summary>
        public static Xamarin.Forms.Maps.Position UserLocation
        {
            get
            {
                var result = LocalSettingsHelper.Get<string>("UserLocation", null);
                if (!string.IsNullOrWhiteSpace(result))
                {
                    Plugin.Geolocator.Abstractions.Position position = JsonConvert.DeserializeObject<Plugin.Geolocator.Abstractions.Position>(result);
                    if (!string.IsNullOrEmpty(result))
                    {
                        return new Xamarin.Forms.Maps.Position(position.Latitude, position.Longitude);
                    }
                    else
                    {
                        return new Xamarin.Forms.Maps.Position(-30.559482, 22.937505999999985);
                    }
                }
                return new Xamarin.Forms.Maps.Position(-30.559482, 22.937505999999985);
            }
        }
        /// <summary>
        /// Serializes the given position to JSON under the UserLocation key that the UserLocation
        /// property reads back.
        /// </summary>
        public static void SetUserLocation(Xamarin.Forms.Maps.Position position)
        {
            LocalSettingsHelper.Set("UserLocation", JsonConvert.SerializeObject(position));
        }
    }
}
