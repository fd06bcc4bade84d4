using System;
using System.Text;
using Xamarin.Forms;
using pelrivik.XamUtils.Services;
using pelrivik.Libraries.Models;
using pelrivik.Libraries.Services;
using Acr.UserDialogs;
using pelrivik.XamUtils.Settings;
using System.Threading.Tasks;
using MoreLinq;
using PSC.Xamarin.MvvmHelpers;
using Akavache;
using pelrivik.Libraries.Converters;
using Microsoft.Practices.Unity;
using Prism.Commands;
using Prism.Navigation;
using pelrivik.Statics;
using System.Reactive.Linq;
using Plugin.Connectivity;
using pelrivik.Libraries.Helper;
using pelrivik.XamUtils.Helpers;

namespace pelrivik.Libraries.ViewModels
{
    /// <summary>
    /// View model for one post's detail page: shows the post's image, loads its comments through
    /// the local cache, posts comments and likes, and opens the attachment.
    /// </summary>
    public class PostDetailPageViewModel : PrismBaseViewModel
    {
        private Image _image;

        public Image Image
        {
            get { return _image; }
            set
            {
                if (Equals(_image, value)) return;
                _image = value;
                OnPropertyChanged("Image");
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

        private DelegateCommand _OpenFileCommand;

        public DelegateCommand OpenFileCommand
        {
            get { return _OpenFileCommand; }
            set
            {
                if (Equals(_OpenFileCommand, value)) return;
                _OpenFileCommand = value;
                OnPropertyChanged("OpenFileCommand");
            }
        }

        private Color _shapeViewDetailColor;

        public Color ShapeViewDetailColor
        {
            get { return _shapeViewDetailColor; }
            set
            {
                if (Equals(_shapeViewDetailColor, value)) return;
                _shapeViewDetailColor = value;
                OnPropertyChanged("ShapeViewDetailColor");
            }
        }
        public PostDetailPageViewModel(INavigationService navigationService, IUnityContainer unityContainer) : base(navigationService)
        {
            _unityContainer = unityContainer;
            _dataService = _unityContainer.Resolve<IDataService>();
            OpenFileCommand = new DelegateCommand(OpenFile);
            // This takes its colour from the static PostListPageViewModel.libraryId, which is set
            // only when a post is picked in the list. OnNavigatingTo then overwrites it with
            // black.
            ShapeViewDetailColor = (Color)new LibraryColorConverter().Convert(PostListPageViewModel.libraryId, null, null, null);
        }

        private PostItem _viewModelData;

        public PostItem ViewModelData
        {
            get { return _viewModelData; }
            set
            {
                if (Equals(_viewModelData, value)) return;
                _viewModelData = value;
                OnPropertyChanged("ViewModelData");
            }
        }

        /// <summary>
        /// When force is true and the device is offline, a toast is shown and nothing is fetched,
        /// not even cached comments. When force is false, cached comments are shown, and they are
        /// refetched from the server only if they are older than 30 minutes.
        /// </summary>
        public void GetComments(bool force = false)
        {
            if (force)
            {

                if (!CrossConnectivity.Current.IsConnected)
                {
                    _ = UserDialogs.Instance.Toast("You seem to be offline... Try again later.");
                    return;
                }

            }

            var o = BlobCache.LocalMachine;

            // The cache key is "Comments" plus the post id, with no separator. GetAndFetchLatest
            // can call the subscriber twice, once with the cached list and once with the fresh
            // one. Each call replaces the whole list.
            _ = o.GetAndFetchLatest($"Comments{ViewModelData.Id}", () => _dataService.GetRemoteCommentsAsync(ViewModelData.Id),
                        offset => {
                            var elapsed = DateTimeOffset.Now - offset;
                            var r = force || elapsed > new TimeSpan(0, 30, 0);
                            return r;
                        }).Subscribe(posts =>
                        {
                            ViewModelData.CommentItems.ReplaceRange(posts);
                        });
        }

        public void OpenFile()
        {
            // The whole body runs on the UI thread because it shows dialogs and navigates.
            Device.BeginInvokeOnMainThread(async () =>
            {
                try
                {
                    UserDialogs.Instance.ShowLoading();
                    var fileService = Xamarin.Forms.DependencyService.Get<IFileManager>();
                    var localDownloadService = Xamarin.Forms.DependencyService.Get<IDownload>();

                    // Audio and video files are not downloaded. The player gets the remote URL,
                    // with the session token added as an access_token query parameter.
                    if (System.IO.Path.GetExtension(ViewModelData.FileName).Equals(".mp3", StringComparison.OrdinalIgnoreCase) ||
                        System.IO.Path.GetExtension(ViewModelData.FileName).Equals(".mp4", StringComparison.OrdinalIgnoreCase))
                    {
                        var navparams = new NavigationParameters();
                        navparams.Add("title", System.IO.Path.GetFileNameWithoutExtension(ViewModelData.FileName));
                        // This assumes LibraryUrl has no query string of its own. Otherwise a
                        // second "?" would be appended. The player reads it encrypted.
                        navparams.Add("url", DependencyService.Get<ICryptoHelper>().Encrypt(ViewModelData.LibraryUrl + string.Format("?access_token={0}", SheshaAppSettings.Token), LibraryExtension.Password));
                        await _navigationService.NavigateAsync("VideoPage", navparams);
                    }
                    else
                    {
                        // Other files are downloaded first. PDFs open in the in-app viewer with
                        // export allowed, and every other type goes to the device's file handler.
                        var path = await localDownloadService.DownloadFileAsync(ViewModelData.LibraryUrl, $"{ViewModelData.FileName}");
                        UserDialogs.Instance.HideLoading();
                        if (System.IO.Path.GetExtension(path).Equals(".pdf", StringComparison.OrdinalIgnoreCase))
                        {
                            var navparams = new NavigationParameters();
                            navparams.Add("url", DependencyService.Get<ICryptoHelper>().Encrypt(path, LibraryExtension.Password));
                            navparams.Add("title", System.IO.Path.GetFileNameWithoutExtension(ViewModelData.FileName));
                            navparams.Add("canExport", 1);
                            navparams.Add("filePath", path);
                            await _navigationService.NavigateAsync("PdfViewPage", navparams); // PdfViewPage
                        }
                        else
                        {
                            fileService.Open(path, false);
                        }
                    }
                }
                catch (Exception)
                {
                    UserDialogs.Instance.ShowError($"Failed to open {ViewModelData.FileName}", 2000);
                }
                finally
                {
                    // This runs on every path, so the loading indicator is hidden even after a
                    // navigation, an error or a download.
                    UserDialogs.Instance.Loading().Dispose();
                }
            });
        }

        /// <summary>
        /// Returns true whenever the call does not throw, even when the server returns null. A
        /// comment is added to the top of the list only when the server echoes it back, and the
        /// list gets the local comment object, not the server's copy.
        /// </summary>
        public async Task<bool> PostComment(CommentItem comment)
        {
            try
            {
                var remoteComment = await _dataService.PostRemoteCommentAsync(comment);

                if (remoteComment != null)
                {
                    ViewModelData.CommentItems.Insert(0, comment);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns null on any failure, so callers can't tell a failed call from a null reply.
        /// </summary>
        public async Task<LikeItem> PostLike(LikeItem likeItem)
        {
            try
            {
                LikeItem like = await _dataService.PostRemoteCommentAsync(likeItem);

                return like;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Expects a PostItem under "Post". Without it, ViewModelData is null and the later calls
        /// throw.
        /// </summary>
        public override void OnNavigatingTo(NavigationParameters parameters)
        {
            ViewModelData = (PostItem)parameters["Post"];

            ShapeViewDetailColor = Color.Black;
            var placeholder = (string)new LibraryPlaceholderConverter().Convert(ViewModelData.LibraryId, null, null, null);
            // For the podcast placeholder library, the post's own ImageUrl is replaced with the
            // placeholder so that every view shows the same image.
            if (placeholder.Equals("podcastplaceholder.jpg"))
            {

                ViewModelData.ImageUrl = placeholder;
                Image = new Image() { Source = placeholder };
            }
            else {

                Image = new Image() { Source = ViewModelData.ImageUrl };


            }


            LoadPageAsync();
        }


        /// <summary>
        /// Each visit replaces the tags with a fixed set and clears the comments, then forces a
        /// refetch that skips the 30-minute cache window.
        /// </summary>
        private void LoadPageAsync()
        {
            ViewModelData.Tags = new ObservableRangeCollection<string>
            {
                "attachment", "ic", "internalcommunications"
            };

            ViewModelData.CommentItems = new ObservableRangeCollection<CommentItem>();

            GetComments(true);
        }
    }
}
