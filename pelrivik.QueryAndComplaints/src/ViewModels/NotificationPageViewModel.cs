using System;
using pelrivik.QueryAndComplaints.Models;
using pelrivik.QueryAndComplaints.Services;
using pelrivik.QueryAndComplaints.Views;
using pelrivik.Statics;
using pelrivik.SmartService.MobileDTOs;
using pelrivik.XamUtils.Extensions;
using pelrivik.XamUtils.Helpers;
using Newtonsoft.Json;
using Prism.Commands;
using Prism.Navigation;
using FormsToolkit;
using Microsoft.Practices.Unity;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace pelrivik.QueryAndComplaints.ViewModels {
    public partial class NotificationPageViewModel : PrismBaseViewModel, INavigatingAware {

        private readonly IUnityContainer _unityContainer;
        public NotificationPageViewModel(INavigationService navigationService, IUnityContainer unityContainer) : base(navigationService) {
            _unityContainer = unityContainer;
            ListItems = new ObservableCollection<Notification>();
            ItemTappedCommand = new DelegateCommand(OnElementTapped);
        }

        private DelegateCommand itemTappedCommand;
        public DelegateCommand ItemTappedCommand {
            get { return itemTappedCommand; }
            set {
                if (Equals(itemTappedCommand, value)) return;
                itemTappedCommand = value;
                OnPropertyChanged("ItemTappedCommand");
            }
        }

        ObservableCollection<Notification> _listItems;
        public ObservableCollection<Notification> ListItems {
            get { return _listItems; }
            set {
                if (Equals(_listItems, value)) return;
                _listItems = value;
                OnPropertyChanged("ListItems");
            }
        }

        Notification selectedItem;
        public Notification SelectedItem {
            get { return selectedItem; }
            set {
                if (Equals(selectedItem, value)) return;
                selectedItem = value;
                OnPropertyChanged("SelectedItem");
            }
        }

        /// <summary>
        /// Replaces the whole collection instead of adding to it, so calling Init again shows a
        /// fresh list with no duplicates.
        /// </summary>
        public async Task Init() {
            var list = await QueryAndComplaintsModule.DataClient.GetAllNotificationsAsync();
            ListItems = new ObservableCollection<Notification>(list);
        }

        /// <summary>
        /// Async void because a command handler cannot return a task; PushDetailPage catches every
        /// exception, so none escapes here.
        /// </summary>
        private async void OnElementTapped() {
            await PushDetailPage(SelectedItem);
        }

        public async Task PushDetailPage(Notification notification) {
            try {
                // Fetches the full record by Id, because the list item may lack the fields a
                // details page needs.
                notification = await QueryAndComplaintsModule.DataClient.GetNotificationAsync(notification.Id);
                // Types 1 and 2 and any unknown type open the plain message page; 3 is incident, 4
                // facility and 5 contact.
                switch (notification.NotificationType) {
                    case 1:
                    case 2:
                        await PushNotificationDetailsPage(notification);
                        break;
                    case 5:
                        await PushContactDetailsPage(notification);
                        break;
                    case 4:
                        await PushFacilityDetailsPage(notification);
                        break;
                    case 3:
                        await PushIncidentDetailsPage(notification);
                        break;
                    default:
                        await PushNotificationDetailsPage(notification);
                        break;
                }

                // Runs only after navigation succeeds, so a failed navigation leaves the
                // notification unread and the badge unchanged.
                if (!notification.Opened) {
                    notification.Opened = true;
                    // The shared count falls by one per first opening; opening an item again skips
                    // this block, so the count does not fall twice.
                    QueryAndComplaintsModule.unopenedNotifications--;
                    IBadgeNotification notifier = _unityContainer.Resolve<IBadgeNotification>();
                    notifier.SetBadge(QueryAndComplaintsModule.unopenedNotifications);
                    // Saving after the badge update means the badge already shows the new count if
                    // the save throws, and the catch below discards that error.
                    await QueryAndComplaintsModule.DataClient.SaveNotificationAsync(notification);
                    // Tells the menu to reload so its unread count matches the badge.
                    MessagingService.Current.SendMessage("refreshMenuItems");
                }
            } catch (Exception e) {
            }
        }

        private async Task PushNotificationDetailsPage(Notification notification) {
            var navparams = new NavigationParameters();
            navparams.Add("notification", notification);

            // HTML messages need their own page to render markup; plain text uses the simple page.
            if (notification.Message.IsHtml()) {
                await _navigationService.NavigateAsync("NotificationDetailsHtml", navparams);
            } else {
                await _navigationService.NavigateAsync("NotificationDetailsPage", navparams);
            }
        }

        private async Task PushFacilityDetailsPage(Notification notification) {
        }

        /// <summary>
        /// Like facilities, contacts have no page in this module to open.
        /// </summary>
        private async Task PushContactDetailsPage(Notification notification) {
        }

        private async Task PushIncidentDetailsPage(Notification notification) {
            var page = new IncidentDetailsPage();
            // IncidentId is turned into a Guid before the lookup, and the incident, not the
            // notification, is passed on.
            var Incident = await QueryAndComplaintsModule.DataClient.GetIncidentAsync(notification.IncidentId.ToGuid());
            var navparams = new NavigationParameters();
            navparams.Add("incident", Incident);
            await _navigationService.NavigateAsync("IncidentDetailsPage", navparams);
        }
    }
}
