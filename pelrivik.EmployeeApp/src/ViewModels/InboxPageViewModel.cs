using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using pelrivik.EmployeeApp.Services;
using pelrivik.Statics;
using pelrivik.XamUtils;
using pelrivik.XamUtils.Helpers;
using pelrivik.XamUtils.Models;
using pelrivik.XamUtils.Services;
using pelrivik.XamUtils.Settings;
using FormsToolkit;
using Newtonsoft.Json;
using Plugin.Connectivity;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Prism.Unity;
using Microsoft.Practices.Unity;
using Xamarin.Forms;

namespace pelrivik.EmployeeApp.ViewModels
{
    public class InboxPageViewModel : PrismBaseViewModel, INavigatingAware, INotifyPropertyChanged
    {
        private readonly IUnityContainer _unityContainer;
        public bool isBusy;
        private bool _showLoading;
        private DelegateCommand<InboxItem> _navigateCommand;
        private InboxItem _selectedItem;
        private ObservableCollection<InboxItem> _listItems;

        public bool ShowLoading
        {
            get { return _showLoading; }
            set
            {
                if (_showLoading == value)
                    return;

                _showLoading = value;

                OnPropertyChanged();
            }
        }
        public DelegateCommand<InboxItem> NavigateCommand
        {
            get { return _navigateCommand; }
            set
            {
                if (Equals(_navigateCommand, value))
                    return;

                _navigateCommand = value;

                OnPropertyChanged();
            }
        }

        public InboxItem SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                if (Equals(_selectedItem, value))
                    return;

                _selectedItem = value;

                OnPropertyChanged();
            }
        }

        public ObservableCollection<InboxItem> ListItems
        {
            get { return _listItems; }
            set
            {
                if (Equals(_listItems, value))
                    return;

                _listItems = value;

                OnPropertyChanged();
            }
        }

        public InboxPageViewModel(INavigationService navigationService, IUnityContainer unityContainer) : base(navigationService)
        {
            _unityContainer = unityContainer;

            ListItems = new ObservableCollection<InboxItem>();
            NavigateCommand = new DelegateCommand<InboxItem>(OnSelectedItemAsync);
            ShowLoading = true;

            MessagingService.Current.Subscribe("testmess", e =>
            {
                Init();
            });

            MessagingService.Current.Subscribe("showIsBusy", e =>
            {
                ShowLoading = false;
            });

        }

        public override void OnNavigatingTo(NavigationParameters parameters)
        {
            base.OnNavigatingTo(parameters);
        }

        public async void OnSelectedItemAsync(InboxItem item)
        {
            try
            {
                if (isBusy == true)
                    return;

                isBusy = true;
                await _navigationService.NavigateAsync(item.Url);
                isBusy = false;
            }
            catch (Exception)
            {
                isBusy = false;
            }
        }

        public async void Init(bool showLoading = true)
        {
            if (IsBusy == true)
                return;
            IsBusy = showLoading;
            if (SheshaAppSettings.RefreshInboxItems)
            {
                IsBusy = true;
                await _unityContainer.Resolve<IEmployeeAppDataService>().SyncAsync();
                SheshaAppSettings.RefreshInboxItems = false;
            }
            IsBusy = showLoading;

            var modules = await ModuleLoader.GetModules();

            var exceptionList = new List<Exception>();
            var inboxItems = new List<InboxItem>();

            foreach (var moduleInfo in modules)
            {
                if (moduleInfo.ImplementedInterfaces.Contains(typeof(ISheshaModule)))
                {
                    try
                    {
                        var moduleType = moduleInfo.AsType();
                        var module = _unityContainer.Resolve(moduleType);
                        IList<InboxItem> moduleInboxItems = await (module as ISheshaModule).GetInboxItems();
                        inboxItems.AddRange(moduleInboxItems);
                    }
                    catch (Exception ex)
                    {
                        exceptionList.Add(ex);
                    }
                }
            }

            var badgeCount = inboxItems.Where(e => e.IsRead == false).ToList().Count();

            if (SheshaAppSettings.NotificationBadge != badgeCount)
            {
                SheshaAppSettings.NotificationBadge = badgeCount;
                var notification = ModuleLoader.Container.Resolve<IBadgeNotification>();
                notification.SetBadge(SheshaAppSettings.NotificationBadge);
            }

            ListItems = new ObservableCollection<InboxItem>(inboxItems.OrderByDescending(e => e.DatePublished));

            IsBusy = false;
        }
    }
}
