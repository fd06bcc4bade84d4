/*
 * Runs a message thread for one incident. OnNavigatingTo fills ChatGroup and Messages from
 * navigation parameters, then marks incoming messages that have notifications as read. OnSend and
 * OnDelete both key off ChatGroup.OwnerId, so they need OnNavigatingTo to have set ChatGroup
 * first; until then OnSend's catch turns the null access into "Failed to Submit". A sent text is
 * saved twice: as a local Message and as a private Comment on the incident.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using pelrivik.QueryAndComplaints.Forms.Models;
using pelrivik.QueryAndComplaints.Models;
using pelrivik.SmartService.MobileDTOs;
using pelrivik.Statics;
using Microsoft.Practices.Unity;
using Prism.Commands;
using Prism.Navigation;
using pelrivik.QueryAndComplaints.Services;
using Acr.UserDialogs;
using pelrivik.XamUtils.Settings;
using Xamarin.Forms;

namespace pelrivik.QueryAndComplaints.ViewModels
{
    /// <summary>
    /// Shows the message thread for one incident and posts new messages both as a local Message and
    /// as a private comment on that incident.
    /// </summary>
    public class DirectMessagePageViewModel : PrismBaseViewModel
    {
        #region --- PUBLIC PROPERTIES ---

        /// <summary>
        /// Holds the thread's OwnerId, GroupName and IncidentReportedDate, which every new message
        /// and comment copies.
        /// </summary>
        ChatGroup _ChatGroup;
        public ChatGroup ChatGroup
        {
            get => _ChatGroup;
            set
            {
                if (Equals(_ChatGroup, value))
                {
                    return;
                }
                _ChatGroup = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Bound to the page, and replaced whole on each navigation rather than cleared. OnSend
        /// appends to whichever instance is current.
        /// </summary>
        ObservableCollection<Message> _Messages;
        public ObservableCollection<Message> Messages
        {
            get => _Messages;
            set
            {
                if (Equals(_Messages, value))
                {
                    return;
                }
                _Messages = value;
                OnPropertyChanged();
            }
        }

        private DelegateCommand _SendCommand;
        public DelegateCommand SendCommand
        {
            get => _SendCommand;
            set
            {
                if (Equals(_SendCommand, value))
                {
                    return;
                }
                _SendCommand = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Typed as ICommand because the constructor backs it with a Xamarin.Forms Command, while
        /// SendCommand uses Prism's DelegateCommand.
        /// </summary>
        private ICommand _DeleteMessages;
        public ICommand DeleteMessages
        {
            get => _DeleteMessages;
            set
            {
                if (Equals(_DeleteMessages, value))
                {
                    return;
                }
                _DeleteMessages = value;
                OnPropertyChanged();
            }
        }


        /// <summary>
        /// Bound to the entry box. OnSend reads it once into both the message and the comment, then
        /// sets it to null.
        /// </summary>
        string _OutGoingText;
        public string OutGoingText
        {
            get => _OutGoingText;
            set
            {
                if (string.Equals(_OutGoingText, value, StringComparison.Ordinal))
                {
                    return;
                }
                _OutGoingText = value;
                OnPropertyChanged();
            }
        }

        #endregion

        #region --- PRIVATE PROPERTIES ---

        IUnityContainer _unityContainer;
        IDataService _dataService;

        #endregion

        #region --- PUBLIC METHODS ---

        public DirectMessagePageViewModel(
            INavigationService navigationService,
            IUnityContainer unityContainer
            ) : base(navigationService)
        {
            _unityContainer = unityContainer;

            // Dependency Injection	
            _dataService = _unityContainer.Resolve<IDataService>();

            // Starting with an empty collection lets the unread scan in OnNavigatingTo run when
            // neither parameter is passed.
            Messages = new ObservableCollection<Message>();
            SendCommand = new DelegateCommand(OnSend);
            DeleteMessages = new Command(OnDelete);
        }

        /// <summary>
        /// Fills the view with fixed sample messages instead of loaded ones.
        /// </summary>
        public void InitializeMock()
        {
            Messages = new ObservableCollection<Message>(new System.Collections.Generic.List<Message>()
            {
                new Message(){ Text = "Hi Squirrel! 😊", IsIncoming =true, MessageDateTime = DateTime.Now.AddMinutes(-25) },
                new Message(){ Text = "Hi Baboon, How are you? 😊", IsIncoming = false, MessageDateTime = DateTime.Now.AddMinutes(-24) },
                new Message(){ Text = "We've a party at Mandrill's. Would you like to join? We would love to have you there! 😁", IsIncoming = true, MessageDateTime = DateTime.Now.AddMinutes(-23) },
                new Message(){ Text = "You will love it. Don't miss.", IsIncoming = true, MessageDateTime = DateTime.Now.AddMinutes(-23) },
                new Message(){ Text = "Sounds like a plan. 😎", IsIncoming = false, MessageDateTime = DateTime.Now.AddMinutes(-23) },
                new Message(){ Text = "🙈 🙉 🙉", IsIncoming = false, MessageDateTime = DateTime.Now.AddMinutes(-23) }
            });
        }

        private async void OnDelete()
        {
            var confirm = await UserDialogs.Instance.ConfirmAsync("Are you sure that you want to delete all the messages", "Confirmation", "Confirm", "Cancel");
            if (!confirm) return;

            // If the delete or the navigation throws, the loading dialog is never hidden, because
            // there is no finally here.
            UserDialogs.Instance.ShowLoading();
            // Deletes every stored message for the incident's OwnerId, then leaves the page
            // instead of refreshing Messages.
            await _dataService.DeleteMessagesAsync(ChatGroup.OwnerId);
            await _navigationService.GoBackAsync();
            UserDialogs.Instance.HideLoading();
        }

        private async void OnSend()
        {
            // Whitespace-only text is still sent; only null or empty text is ignored.
            if (string.IsNullOrEmpty(OutGoingText)) return;

            try
            {
                // The return here still goes through the finally block, so HideLoading runs
                // without a matching ShowLoading.
                if (!IsConnected)
                {
                    UserDialogs.Instance.Toast("No Internet access", null);
                    return;
                }

                UserDialogs.Instance.ShowLoading();

                // A fresh Guid makes each send a new record. IsRead is true because the sender has
                // already seen their own outgoing message.
                Message message = new Message()
                {
                    Id = Guid.NewGuid(),
                    Text = OutGoingText,
                    IsIncoming = false,
                    IsRead = true,
                    MessageDateTime = DateTime.Now,
                    OwnerId = ChatGroup.OwnerId,
                    UserId = SheshaAppSettings.UserId,
                    GroupName = ChatGroup.GroupName,
                    IncidentReportedDate = ChatGroup.IncidentReportedDate
                };

                // Added before the saves, so the message shows in the thread even if saving fails;
                // a failed save is then reported.
                Messages.Add(message);

                // Shares OwnerId with the message and uses the incident owner type, which ties the
                // comment to the same incident; IsPrivate keeps it a direct message.
                Comment comment = new Comment()
                {
                    Text = OutGoingText,
                    PostedDate = DateTime.Now,
                    CommentType = (int)CommentType.Normal,
                    PostedByUserId = SheshaAppSettings.UserId,
                    OwnerType = (int)TypeOfOwners.Incident,
                    IsPrivate = true,
                    OwnerId = ChatGroup.OwnerId
                };

                // Cleared before the awaits so the entry box empties right away; the message and
                // comment already hold the text.
                OutGoingText = null;
                // Runs before the comment save, so if it throws, no comment is posted and the
                // catch shows the alert.
                await _dataService.SaveMessageAsync(message);
                // A comment the server refused comes back empty, without the server's Id.
                var saved = await _dataService.SaveCommentAsync(comment);
                if (saved == null || saved.Id == Guid.Empty)
                    UserDialogs.Instance.Alert("Failed to Submit");

            }
            catch (Exception)
            {
                UserDialogs.Instance.Alert("Failed to Submit");
            }
            finally
            {
                UserDialogs.Instance.HideLoading();
            }
        }

        /// <summary>
        /// Accepts either a ChatGroup object or an "ownerId" to load from; if both are given, the
        /// ownerId load runs last and wins.
        /// </summary>
        public override async void OnNavigatingTo(NavigationParameters parameters)
        {
            if (parameters.ContainsKey("ChatGroup"))
            {
                // The cast throws if the parameter holds anything other than a ChatGroup.
                ChatGroup = (ChatGroup)parameters["ChatGroup"];

                // Copies the group's messages into a new collection, so later sends add to
                // Messages but not to ChatGroup.Messages.
                Messages = new ObservableCollection<Message>(ChatGroup.Messages);
                base.Title = ChatGroup.GroupName;
                // Raised explicitly so bindings to Title pick up the group name.
                RaisePropertyChanged(nameof(Title));
            }

            if (parameters.ContainsKey("ownerId"))
            {
                // ToString accepts an id passed either as a string or as another type.
                var id = parameters["ownerId"].ToString();
                // The last message returned supplies the header fields. For stored messages [A at
                // 10:00, B at 10:05], GroupName and Text come from B.
                var messages = await _dataService.GetMessagesAsync(id);

                // With no stored messages every field comes out null, and IsRead is true.
                ChatGroup = new ChatGroup
                {
                    OwnerId = messages.LastOrDefault()?.OwnerId,
                    IsRead = !messages.Any(i => i.IsRead),
                    GroupName = messages.LastOrDefault()?.GroupName,
                    MessageDateTime = messages.LastOrDefault()?.MessageDateTime,
                    Text = messages.LastOrDefault()?.Text,
                    IncidentReportedDate = messages.LastOrDefault()?.IncidentReportedDate,
                    Messages = messages.ToList()
                };

                // Every loaded message shows, whether or not it is read.
                Messages = new ObservableCollection<Message>(messages);
                base.Title = ChatGroup.GroupName;
                RaisePropertyChanged(nameof(Title));
            }

            // Marks an incoming unread message as read only when it has a matching notification;
            // the rest stay unread.
            var unread = Messages.Where(e => !e.IsRead && e.IsIncoming);

            foreach (var item in unread)
            {
                // Notifications are looked up by the message's own Id.
                var notification = await _dataService.GetNotificationAsync(item.Id);

                if (notification != null)
                {
                    // Both flags are set in memory first, then persisted by the saves that follow.
                    notification.Opened = true;
                    item.IsRead = true;
                    // Saves the message, then the notification, then reports it opened, one await
                    // at a time. If any of these throws, earlier ones stay saved and later
                    // messages are not processed.
                    await _dataService.SaveMessageAsync(item);
                    await _dataService.SaveNotificationAsync(notification);
                    await _dataService.NotificationOpened(notification.Id);
                }
            }


        }

        #endregion
    }
}
