using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Unity;
using Prism.Commands;
using Prism.Navigation;
using pelrivik.QueryAndComplaints.Forms.Models;
using pelrivik.QueryAndComplaints.Services;
using pelrivik.Statics;

namespace pelrivik.QueryAndComplaints.ViewModels
{
    /// <summary>
    /// The message threads, one per incident (the messages' owner), newest first; a thread opens
    /// its direct message page.
    /// </summary>
    public class MessagesListPageViewModel : PrismBaseViewModel
    {
        private readonly IDataService _dataService;
        private List<ChatGroup> _chatGroups;
        private ChatGroup _selectedItem;
        private bool _showLoading = true;

        public MessagesListPageViewModel(INavigationService navigationService, IUnityContainer unityContainer) : base(navigationService)
        {
            _dataService = unityContainer.Resolve<IDataService>();
            ItemTappedCommand = new DelegateCommand(OnItemTapped);
            Title = "Messages";
        }

        public List<ChatGroup> ChatGroups
        {
            get { return _chatGroups; }
            set { SetProperty(ref _chatGroups, value); }
        }

        public ChatGroup SelectedItem
        {
            get { return _selectedItem; }
            set { SetProperty(ref _selectedItem, value); }
        }

        /// <summary>
        /// Whether loading shows the busy indicator; only the first load does.
        /// </summary>
        public bool ShowLoading
        {
            get { return _showLoading; }
            set { SetProperty(ref _showLoading, value); }
        }

        public DelegateCommand ItemTappedCommand { get; }

        /// <summary>
        /// Pass true only for the first load; later reloads refresh without the busy indicator.
        /// </summary>
        public async void Init(bool showLoading)
        {
            IsBusy = showLoading;
            // A null result is treated as no messages.
            var messages = await _dataService.GetMessagesAsync() ?? Enumerable.Empty<Models.Message>();
            // One thread per OwnerId; messages with the same owner share a thread.
            ChatGroups = messages.GroupBy(m => m.OwnerId).Select(group =>
            {
                // The summary comes from the group's last message in the order the service returns
                // them; nothing is sorted within a group.
                var last = group.Last();
                return new ChatGroup
                {
                    OwnerId = group.Key,
                    IsRead = group.All(m => m.IsRead),
                    GroupName = last.GroupName,
                    MessageDateTime = last.MessageDateTime,
                    Text = last.Text,
                    IncidentReportedDate = last.IncidentReportedDate,
                    Messages = group.ToList()
                };
            }).OrderByDescending(g => g.MessageDateTime).ToList();
            IsBusy = false;
            // Cleared after the first load, so later loads skip the indicator.
            ShowLoading = false;
        }

        private async void OnItemTapped()
        {
            if (SelectedItem == null)
                return;
            var navparams = new NavigationParameters();
            navparams.Add("ChatGroup", SelectedItem);
            await _navigationService.NavigateAsync("DirectMessagePage", navparams);
        }
    }
}
