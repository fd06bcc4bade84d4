using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using pelrivik.QueryAndComplaints.Reposiory;
using pelrivik.QueryAndComplaints.Services;
using pelrivik.QueryAndComplaints.Views;
using pelrivik.QueryAndComplaints.Views.Templates;
using pelrivik.SmartService.ReporterApp.Pages.Notifications;
using pelrivik.XamUtils.Extensions;
using pelrivik.XamUtils.Helpers;
using pelrivik.XamUtils.Models;
using pelrivik.XamUtils.Models.Enum;
using pelrivik.XamUtils.Services;
using pelrivik.XamUtils.Settings;
using Microsoft.Practices.Unity;
using Prism.Modularity;
using Prism.Unity;
using FFImageLoading;
using Akavache.Sqlite3;
using System;

namespace pelrivik.QueryAndComplaints
{
    /// <summary>
    /// Static constructor that throws on first use. It only exists so the type reference keeps
    /// SQLitePersistentBlobCache in the linked build.
    /// </summary>
    [Preserve]
    public static class LinkerPreserve
    {
        static LinkerPreserve()
        {
            throw new Exception(typeof(SQLitePersistentBlobCache).FullName);
        }

    }


    /// <summary>
    /// Matched by name only. Any attribute called PreserveAttribute is enough for the linker to
    /// keep the marked member.
    /// </summary>
    public class PreserveAttribute:Attribute
    {
        // Marker class for Preserve
        public PreserveAttribute() { }
    }

    public class QueryAndComplaintsModule : BaseModule, IModule, ISheshaModule
    {
		/// <summary>
		/// Resolved on first use from the module loader's container, not from the constructor's
		/// container, so the module must be registered before DataClient is read.
		/// </summary>
		private static IDataService _dataClient;

		public static IDataService DataClient
		{
			get
			{
				if (_dataClient == null)
				{
					_dataClient = ModuleLoader.Container.Resolve<IDataService>();
				}
				return _dataClient;
			}
		}

        /// <summary>
        /// The checks on incident types the report form runs before it sends a report.
        /// </summary>
        public static IncidentTypeRepository IncidentTypeRepository { get; } = new IncidentTypeRepository();

        private readonly IUnityContainer _unityContainer;
		public bool IsInitialized;
        public static int unopenedNotifications
        {
            get { return SheshaAppSettings.NotificationBadge; }
            set { SheshaAppSettings.NotificationBadge = value; }
        }
        readonly string IncidentListPage;

        /// <summary>
        /// External users land on the incidents list with tabNumber=2. Everyone else goes to the
        /// tab page.
        /// </summary>
        public QueryAndComplaintsModule(IUnityContainer unityContainer)
        {
            IncidentListPage = SheshaAppSettings.IsExternalUser ? "IncidentsListPage?tabNumber=2" : "IncidentsTabPage";
            _unityContainer = unityContainer;
            // The services are registered only when no IDataService exists, so an app that
            // registers its own data service first keeps it. Both services are singletons.
            if (!_unityContainer.IsRegistered<IDataService>())
            {
                // Register the default new implementation of IDatService
                _unityContainer.RegisterType<IDataService, DataService>(new ContainerControlledLifetimeManager());
                // Register the default new implementation of INotificationService
                if (ModuleLoader.AppName.Equals("saps", StringComparison.OrdinalIgnoreCase))
                {
                    _unityContainer.RegisterType<INotificationService, SapsNotificationService>(new ContainerControlledLifetimeManager());
                }
                else
                {
                    _unityContainer.RegisterType<INotificationService, NotificationsService>(new ContainerControlledLifetimeManager());
                }
            }
        }

        public void Initialize()
        {
            #region define page Navigation
            _unityContainer.RegisterTypeForNavigation<IncidentsListPage>();
            _unityContainer.RegisterTypeForNavigation<AudioRecorderPage>();
            _unityContainer.RegisterTypeForNavigation<SapsIncidentsListPage>();
            _unityContainer.RegisterTypeForNavigation<TipOffCommentsPage>();
            _unityContainer.RegisterTypeForNavigation<DirectMessagePage>();
            _unityContainer.RegisterTypeForNavigation<MessagesListPage>();
            _unityContainer.RegisterTypeForNavigation<IncidentMapPage>();
            _unityContainer.RegisterTypeForNavigation<IncidentsTabPage>();
            _unityContainer.RegisterTypeForNavigation<ImageCarouselPage>();
            _unityContainer.RegisterTypeForNavigation<IncidentDetailsPage>();
            _unityContainer.RegisterTypeForNavigation<IncidentTypePickerPage>();
            _unityContainer.RegisterTypeForNavigation<HierarchyIncidentTypePickerPage>();
            _unityContainer.RegisterTypeForNavigation<ReportAnonymousAndCanCommunicatePage>();
            _unityContainer.RegisterTypeForNavigation<EmergencyPopUpMessagePage>();
            _unityContainer.RegisterTypeForNavigation<SurburbListViewPage>();
            // Registered under an explicit key, which matches the name used in navigation strings.
            _unityContainer.RegisterTypeForNavigation<ReportIncidentPage>("ReportIncidentPage");
            _unityContainer.RegisterTypeForNavigation<IncidentTypePickerPage>("IncidentTypePickerPage");
            _unityContainer.RegisterTypeForNavigation<NotificationPage>();
            _unityContainer.RegisterTypeForNavigation<AskCEOPage>();
            _unityContainer.RegisterTypeForNavigation<NotificationDetailsPage>();
            _unityContainer.RegisterTypeForNavigation<TheNotificationsDetailPage>();
            _unityContainer.RegisterTypeForNavigation<NotificationDetailsHtml>();
            _unityContainer.RegisterTypeForNavigation<NotificationDetailsHtmlPageBase>();
            _unityContainer.RegisterTypeForNavigation<MapPage>();
            _unityContainer.RegisterTypeForNavigation<NewCommentsPage>();
            _unityContainer.RegisterTypeForNavigation<ImageCarouselCell>();
            _unityContainer.RegisterTypeForNavigation<CategoryPickerPage>();
            _unityContainer.RegisterTypeForNavigation<SuggestionPage>();
            _unityContainer.RegisterTypeForNavigation<RequestPage>();
            _unityContainer.RegisterTypeForNavigation<FloodWarningPage>();
            _unityContainer.RegisterTypeForNavigation<CommentOrComplainPage>();
            _unityContainer.RegisterTypeForNavigation<WeatherForecastPage>();
            // The tip-off pages, which are navigated to by these names.
            _unityContainer.RegisterTypeForNavigation<SapsIncidentTypeListPicker>();
            _unityContainer.RegisterTypeForNavigation<SubmitTipOffPage>();
            _unityContainer.RegisterTypeForNavigation<SuspectDetailsPage>();
            _unityContainer.RegisterTypeForNavigation<VehicleDetailsPage>();
            _unityContainer.RegisterTypeForNavigation<TipOffTermsAndConditions>();
            _unityContainer.RegisterTypeForNavigation<SapsValidateTipOffCommentPage>();
            #endregion

            // Same registration as the constructor. It does nothing once the constructor has
            // already registered the services.
            if (!_unityContainer.IsRegistered<IDataService>())
            {
                // Register the default new implementation of IDatService
                _unityContainer.RegisterType<IDataService, DataService>(new ContainerControlledLifetimeManager());
                // Register the default new implementation of INotificationService
                if (ModuleLoader.AppName.Equals("saps", StringComparison.OrdinalIgnoreCase))
                {
                    _unityContainer.RegisterType<INotificationService, SapsNotificationService>(new ContainerControlledLifetimeManager());
                }
                else
                {
                    _unityContainer.RegisterType<INotificationService, NotificationsService>(new ContainerControlledLifetimeManager());
                }
            }
        }

        public override async Task<IList<InboxItem>> GetInboxItems()
        {


            // Every call loads all stored notifications. A null Message or Title throws inside the
            // mapping below.
            var notifications = await DataClient.GetAllNotificationsAsync();
            return notifications.Select((pelrivik.SmartService.MobileDTOs.Notification notification) =>
            {
				// HTML messages open the HTML detail page and plain text opens the plain detail
				// page. An incident update (type 3) overrides both and opens the incident.
				var nextPage = notification.Message.IsHtml() ? "TheNotificationsDetailPage" : "NotificationDetailsPage";
				var icon = "\uF1EA";
                
				if (notification.NotificationType == 3)
                {
					nextPage = "IncidentDetailsPage";
				}

				if (!string.IsNullOrEmpty(notification.Icon) && !notification.Icon.ToLower().Contains("nan"))
					icon = System.Text.RegularExpressions.Regex.Unescape(notification.Icon);
				
				return new pelrivik.XamUtils.Models.InboxItem()
				{
					DatePublished = notification.NotificationDate,
					Date = notification.NotificationDate.TimeAgo(),
					Description = notification.Message.StripHtml(),
                        IsRead = notification.Opened,
                        Title = notification.Title,
                        Url = notification.DeepLink ?? $"{nextPage}?id={notification.Id.ToString()}&ownerId={notification.IncidentId}",
					PicUrl = notification.PicUrl,
					Icon = string.IsNullOrEmpty(notification.Icon) ? "\uF1EA" : icon
				};
			}).ToList();
           
           
        }

        public override async Task AfterLoginInitAsync()
        {
            await Synchronise();
        }

        public override IList<SidebarMenuItem> GetSidebarItems(SidebarSectionType sectionType, Employee user)
        {
            List<SidebarMenuItem> items = new List<SidebarMenuItem>();


            switch (sectionType)
            {
                case SidebarSectionType.General:
                    // Same inbox badge in both sections. Only the label, route, glyph and final
                    // ordering argument differ.
                    items.Add(SidebarMenuItem.Item("Survey and \n announcements", "InboxPage", nameof(QueryAndComplaintsModule), "HomeMenu", '\uE905', SheshaAppSettings.NotificationBadge, null, false, 4));
                    break;
                case SidebarSectionType.AccountsAndMessages:
                    items.Add(SidebarMenuItem.Item("Notifications", "NavigationPage/InboxPage", nameof(QueryAndComplaintsModule), "HomeMenu", '\uf0f3', SheshaAppSettings.NotificationBadge, null, false, 1));

                    break;
                default:
                    break;
            }

            return items;
        }


        public override async Task AppInitialized()
        {
            // The result is discarded. The call only loads notifications from the data client.
            await GetInboxItems();
        }

        /// <summary>
        /// The steps run one after another, and the first one that throws stops the rest. The inbox
        /// is built last, after notifications have synced.
        /// </summary>
        public override async Task Synchronise()
        {
            await QueryAndComplaintsModule.DataClient.SyncWeatherForecastAsync();
            await QueryAndComplaintsModule.DataClient.SynchronizeUserIncidentsAsync();
            await QueryAndComplaintsModule.DataClient.SynchronizeIncidentTypesAsync();
            await QueryAndComplaintsModule.DataClient.SynchronizeUserNotificationsAsync();
            await QueryAndComplaintsModule.DataClient.SyncTownShips();
            await QueryAndComplaintsModule.DataClient.SyncHierarchicalItems();
            await GetInboxItems();
        }

        public override async Task AfterLogingOut()
        {
            // Called without awaiting. Logging out drops this module's local tables.
            DataClient.DropTables();
        }

        public override async Task DeleteTableInfo()
        {
            DataClient.DeleteHistory();
        }

    }
}
