using Acr.UserDialogs;
using PSC.Xamarin.MvvmHelpers;
using Akavache;
using pelrivik.XamUtils.Services;
using pelrivik.XamUtils.Settings;
using pelrivik.Libraries.Converters;
using pelrivik.Libraries.Models;
using pelrivik.Libraries.Services;
using Microsoft.Practices.Unity;
using Prism.Commands;
using Prism.Navigation;
using pelrivik.Statics;
using System;
using System.Linq;
using System.Reactive.Linq;
using System.Net.Http;
using Xamarin.Forms;
using Prism.Services;
using LinqToOdata.Client;
using Plugin.Connectivity;

namespace pelrivik.Libraries.ViewModels
{
    /// <summary>
    /// View model for a library's post list. It loads posts through the local cache, refreshes them
    /// on pull, and opens a post's details.
    /// </summary>
    public class PostListPageViewModel : PrismBaseViewModel
    {
        #region Private

        private bool _showPlaceholder;

        public bool ShowPlaceholder
        {
            get { return _showPlaceholder; }
            set
            {
                if (_showPlaceholder == value) return;
                _showPlaceholder = value;
                OnPropertyChanged("ShowPlaceholder");
            }
        }

        private IDataService _dataServiceValue;

        public IDataService _dataService
        {
            get { return _dataServiceValue; }
            set
            {
                if (Equals(_dataServiceValue, value)) return;
                _dataServiceValue = value;
                OnPropertyChanged("_dataService");
            }
        }

        private IUnityContainer _unityContainerValue;

        public IUnityContainer _unityContainer
        {
            get { return _unityContainerValue; }
            set
            {
                if (Equals(_unityContainerValue, value)) return;
                _unityContainerValue = value;
                OnPropertyChanged("_unityContainer");
            }
        }
        /// <summary>
        /// The id of the library on screen, used by refresh. Until it is set, refresh does nothing.
        /// </summary>
        public string LibaryId = null;

        #endregion

        public PostListPageViewModel(INavigationService navigationService, IUnityContainer unityContainer) :
            base(navigationService)
        {
            _unityContainer = unityContainer;

            _dataService = _unityContainer.Resolve<IDataService>();

            PostItems = new ObservableRangeCollection<PostItem>();
            SelectedItemCommand = new DelegateCommand<PostItem>(OnSelectedItemCommand);
            RefreshCommand = new DelegateCommand(OnRefresh);
            ShowPlaceholder = true;

        }

        private bool _refreshing;

        public bool Refreshing
        {
            get { return _refreshing; }
            set
            {
                if (_refreshing == value) return;
                _refreshing = value;
                OnPropertyChanged("Refreshing");
            }
        }

        private string _libraryTitle;

        public string LibraryTitle
        {
            get { return _libraryTitle; }
            set
            {
                if (string.Equals(_libraryTitle, value, StringComparison.Ordinal)) return;
                _libraryTitle = value;
                OnPropertyChanged("LibraryTitle");
            }
        }
        private DelegateCommand<PostItem> _SelectedItemCommand;

        public DelegateCommand<PostItem> SelectedItemCommand
        {
            get { return _SelectedItemCommand; }
            set
            {
                if (Equals(_SelectedItemCommand, value)) return;
                _SelectedItemCommand = value;
                OnPropertyChanged("SelectedItemCommand");
            }
        }

        private DelegateCommand _refreshCommand;

        public DelegateCommand RefreshCommand
        {
            get { return _refreshCommand; }
            set
            {
                if (Equals(_refreshCommand, value)) return;
                _refreshCommand = value;
                OnPropertyChanged("RefreshCommand");
            }
        }

        private ObservableRangeCollection<PostItem> _postItems;
        public ObservableRangeCollection<PostItem> PostItems
        {
            get
            {
                return _postItems;
            }
            set
            {
                if (Equals(_postItems, value)) return;
                // The Equals check above skips SetProperty when the same collection instance is
                // assigned again.
                SetProperty(ref _postItems, value);
            }
        }

        /// <summary>
        /// Refreshing is only set to true when there is an id to fetch for. GetPosts then clears it
        /// either on the offline path or after results arrive.
        /// </summary>
        private void OnRefresh()
        {
            if (LibaryId != null)
            {
                Refreshing = true;
                GetPosts(LibaryId, true);
            }
        }

        /// <summary>
        /// Static, so it is shared across every instance. PostDetailPageViewModel reads it in its
        /// constructor to pick the header colour.
        /// </summary>
        public static string libraryId { get; set; }

        private async void OnSelectedItemCommand(PostItem item)
        {
            LibaryId = item.LibraryId;

            NavigationParameters navParams = new NavigationParameters();

            navParams.Add("Post", item);

            libraryId = item.LibraryId;

            await _navigationService.NavigateAsync("PostDetailPage", navParams);

        }

        /// <summary>
        /// When force is true and the device is offline, an alert is shown and the refresh spinner
        /// stops without loading anything. Otherwise the cache is read, and the server is queried
        /// if the data is forced or older than 30 minutes.
        /// </summary>
        public void GetPosts(string id, bool force = false)
        {
            var o = BlobCache.LocalMachine;


            if (force)
            {

                if (!CrossConnectivity.Current.IsConnected)
                {
                    _ = UserDialogs.Instance.Alert("You seem to be offline... Try again later.");
                    Refreshing = false;
                    return;
                }

            }

            // The cache key is "Posts_" plus the library id, so each library has its own cache
            // entry. The subscriber can run twice, first with the cached posts and then with the
            // fresh ones.
            _ = o.GetAndFetchLatest($"Posts_{id}", () => _dataService.GetRemotePostsAsync(id),
                   offset =>
                   {
                       var elapsed = DateTimeOffset.Now - offset;
                       var r = force || elapsed > new TimeSpan(0, 30, 0);
                       return r;
                   }).Subscribe(posts =>
                   {
                       PostItems.ReplaceRange(posts);
                       // The placeholder is only ever hidden and never shown again, so a later
                       // empty result keeps the old state.
                       if (PostItems.Count() > 0)
                       {
                           ShowPlaceholder = false;
                       }

                       Refreshing = false;
                   }, ex =>
                   {
                       Refreshing = false;
                   });
        }


        public override void OnNavigatingTo(NavigationParameters parameters)
        {
            base.OnNavigatingTo(parameters);

            var id = (string)parameters["id"];
            LibraryTitle = (string)parameters["LibraryTitle"];

            // This call comes before LibaryId is set. That makes no difference here because
            // GetPosts is given the id directly.
            GetPosts(id, true);



            LibaryId = id;


        }
    }
}
