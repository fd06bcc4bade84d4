using Acr.UserDialogs;
using pelrivik.QueryAndComplaints.AppModels;
using pelrivik.QueryAndComplaints.Services;
using pelrivik.QueryAndComplaints.Views;
using pelrivik.SmartService.MobileDTOs;
using pelrivik.Statics;
using pelrivik.XamUtils.Extensions;
using pelrivik.XamUtils.Helpers;
using pelrivik.XamUtils.Models;
using pelrivik.XamUtils.Services;
using pelrivik.XamUtils.Settings;
using FormsToolkit;
using Microsoft.Practices.Unity;
using Plugin.Media.Abstractions;
using Prism.Commands;
using Prism.Navigation;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace pelrivik.QueryAndComplaints.ViewModels
{
    /// <summary>
    /// View model for one incident's detail screen: loads the incident, its comments and photo
    /// comments, follow state and follower count, and marks the opening notification as read when
    /// navigated to from one.
    /// </summary>
    public class IncidentDetailsPageViewModel : PrismBaseViewModel, INavigatingAware
    {
        #region Fields
        private IDataService _dataService;
        private IUnityContainer _unityContainer;
        private int? _showAccountNumber;
        public bool isBusy;
        private int _commentsCount;
        private Incident _incident;
        private System.Collections.ObjectModel.ObservableCollection<GalleryImage> _images;
        private GalleryImage _previewImage;
        private DelegateCommand _isFavouriteCommand;
        private System.Collections.ObjectModel.ObservableCollection<Comment> _comments;
        private bool _loadingComments;
        private bool _showComments;
        private bool _showImages;
        private bool _isFavorite;
        private int _favorites;
        private DelegateCommand _cameraTappedCommand;
        private DelegateCommand _commentCommand;
        private DelegateCommand _imageTappedCommand;
        private DelegateCommand<GalleryImage> _carouselImageCommand;
        public static bool newPhoto = false;
        public static bool newComment = false;
        #endregion

        public int? ShowAccountNumber
        {
            get
            {
                return _showAccountNumber;
            }
            set
            {
                if (_showAccountNumber == value)
                    return;

                _showAccountNumber = value;
                OnPropertyChanged(nameof(ShowAccountNumber));
            }
        }

        /// <summary>
        /// Services come from the Unity container; the "showImage" subscription is registered here,
        /// so it exists for the lifetime of this instance rather than per navigation.
        /// </summary>
        public IncidentDetailsPageViewModel(INavigationService navigationService, IUnityContainer unityContainer) : base(navigationService)
        {
            _unityContainer = unityContainer;
            _dataService = _unityContainer.Resolve<IDataService>();

            IsFavouriteCommand = new DelegateCommand(OnIsFavouriteCommand);
            Comments = new System.Collections.ObjectModel.ObservableCollection<Comment>();
            Images = new System.Collections.ObjectModel.ObservableCollection<GalleryImage>();
            Image = new GalleryImage();
            ShowComments = false;
            ShowImages = false;
            Favorites = 0;
            CameraTappedCommand = new DelegateCommand(Camera_Tapped);
            CommentCommand = new DelegateCommand(AddCommentLayout_Tapped);
            ImageTappedCommand = new DelegateCommand(OnImageTapped);
            CarouselImageCommand = new DelegateCommand<GalleryImage>(OnCarouselImageCommand);
            // Registers the "showImage" message handler; it is never unsubscribed in the shown
            // code.
            photo_Tapped();
        }
        /// <summary>
        /// Toggles follow state. The isBusy flag drops repeated taps while the toggle is awaiting,
        /// so one tap changes the count by exactly one.
        /// </summary>
        private async void OnIsFavouriteCommand()
        {
            if (isBusy)
                   return;
                isBusy = true;
            UserDialogs.Instance.Loading("Loading ...");
            var service = new IncidentSettingsServices("favorite");
            var isFavrt = await service.Toggle(Incident);
            UserDialogs.Instance.Loading().Dispose();
            // The local state and follower count flip from the previous IsFavorite value, not from
            // the Toggle result, so they assume the service call went the same way.
            if(!IsFavorite)
            {
                IsFavorite = true;
                Favorites++;
                if(Device.OS == TargetPlatform.Android)
                    UserDialogs.Instance.Toast("You are now following this incident", TimeSpan.FromSeconds(3));
                else
                    UserDialogs.Instance.Alert("You are now following this incident");
            }
            else
            {
                IsFavorite = false;
                Favorites--;
                if (Device.OS == TargetPlatform.Android)
                    UserDialogs.Instance.Toast("You have unfollowed this incident",TimeSpan.FromSeconds(3));
                else
                    UserDialogs.Instance.Alert("You have unfollowed this incident");
            } 
            
            isBusy= false;
            
            
        }


        public int CommentsCount
        {
            get
            {
                return _commentsCount;
            }
            set
            {
                if (_commentsCount == value)
                    return;

                _commentsCount = value;
                OnPropertyChanged(nameof(CommentsCount));
            }
        }

        /// <summary>
        /// Accepts either a full "incident" parameter or an "ownerId" plus "id" pair from a
        /// notification; with neither, or a null lookup result, nothing is loaded.
        /// </summary>
        public override async void OnNavigatingTo(NavigationParameters parameters)
        {


            Incident incident = null;
            if (parameters.ContainsKey("incident"))
            {
                incident = (Incident)parameters["incident"];
            }
            else if (parameters.ContainsKey("ownerId"))
            {
                var ownerIdstring = (string)parameters["ownerId"];
                // This read casts "id" to string, so a notification navigation must pass both keys
                // as strings or the cast throws.
                var id = (string)parameters["id"];

                incident = await _dataService.GetIncidentAsync(ownerIdstring.ToGuid());
            }

            if (incident != null)
            {
                Incident = incident;
                IsFavorite = new IncidentSettingsServices("favorite").IsFavorite(Incident);

                var types = await _dataService.GetAllIncidentTypesAsync();

                // When types are unavailable or empty, ShowAccountNumber keeps its previous value
                // instead of being reset to 0.
                if (types?.Count() > 0)
                {
                    // Incident type ids are compared as strings because Incident.IncidentTypeId is
                    // held as text.
                    var incidentType = types.Where(e => (e.Id.ToString() == Incident.IncidentTypeId)).FirstOrDefault();
                    // A missing type or a null TextField2 both map to 0, so bindings always see a
                    // number once types are loaded.
                    if (incidentType?.TextField2 == null)
                    {
                        ShowAccountNumber = 0;
                    }
                    else
                    {
                        ShowAccountNumber = incidentType.TextField2;
                    }
                }


                // An ImageId of 0 means the incident has no main photo; when present it becomes
                // both the first gallery item and the preview.
                if (Incident.ImageId != 0)
                {
                    var image = new GalleryImage
                    {
                        ImageId = incident.ImageId.ToString(),
                        Source = incident.ImageId.ToImageUrl(),
                        Description = incident.Description,
                        ImageUrlLarge = incident.ImageId.ToImageUrl(512),
                        ImageUrl = incident.ImageId.ToImageUrl()
                    };
                    Images.Add(image);

                    PreviewImage = image;

                }

                GC.Collect();

                // Comments are loaded after the main image is added so the incident's own photo
                // stays first in Images, ahead of photo comments.
                await LoadComments();

                // Marking the notification read runs only for notification navigation, and only
                // once: an already opened notification leaves the unopened counter and badge
                // untouched.
                if (parameters.ContainsKey("ownerId"))
                {
                    var id = parameters["id"].ToString();
                    var notification = await _dataService.GetNotificationAsync(id.ToGuid());
                    if (!notification.Opened)
                    {
                        notification.Opened = true;
                        // The shared counter is decremented before saving, so a failed save leaves
                        // the counter one lower than the stored unopened notifications.
                        QueryAndComplaintsModule.unopenedNotifications -= 1;
                        await QueryAndComplaintsModule.DataClient.SaveNotificationAsync(notification);

                        var badge = _unityContainer.Resolve<IBadgeNotification>();
                        // The badge is set from the decremented counter so the app icon matches
                        // the remaining unopened notifications.
                        badge.SetBadge(QueryAndComplaintsModule.unopenedNotifications);
                        badge = null;
                        
                    }
                    id = null;
                    notification = null;
                }
                types = null;
            }

        }
        /// <summary>
        /// Opens the carousel with all gallery images and the tapped image's id as the start
        /// position; navigation failures are swallowed.
        /// </summary>
        private async void OnCarouselImageCommand(GalleryImage image)
        {
            try
            {
                var navparams = new NavigationParameters();
                navparams.Add("images", Images);
                navparams.Add("id", image.ImageId);
                await _navigationService.NavigateAsync("ImageCarouselPage", navparams, null, true);
            }
            catch (Exception ex)
            { }
        }


        /// <summary>
        /// Rebuilds comments from the server. A call made while one is running returns at once
        /// without waiting, so callers cannot rely on fresh data after awaiting it.
        /// </summary>
        public async Task LoadComments()
        {
            if (LoadingComments)
                return;

            LoadingComments = true;

            try
            {
                var comments = await _dataService.GetCommentsAsync(Incident.Id.ToString());

                // Comments with ImageId 0 are text comments; the rest are photo comments and go
                // into the gallery instead.
                Comments = new System.Collections.ObjectModel.ObservableCollection<Comment>(comments.Where(e => (e.ImageId == 0)));

                ShowComments = Comments.Any();

                // Photo comments are appended to Images without clearing it, so calling this again
                // adds the same photos a second time.
                foreach (var comment in comments)
                {
                    if (comment.ImageId != 0)
                    {
                        Images.Add(new GalleryImage
                        {
                            ImageId = comment.ImageId.ToString(),
                            Source = Xamarin.Forms.ImageSource.FromUri(new Uri(comment.ImageId.ToImageUrl())),
                            Description = comment.Text,
                            ImageUrlLarge = comment.ImageId.ToImageUrl(512)
                        });

                        ShowImages = true;
                    }
                }

                var fav = await QueryAndComplaintsModule.DataClient.GeFavoritesAsync(Incident.Id.ToString());
                // Favorites is replaced by the server's count here, overriding any local
                // increments from toggling.
                Favorites = fav.Count();
                // CommentsCount counts text comments only, matching what the Comments list shows.
                CommentsCount = Comments.Count;
            }
            finally
            {
                // Reset in finally so a failed load does not block every later LoadComments call.
                LoadingComments = false;
            }
        }

        public async void OnImageTapped()
        {
            try
            {
                var navparams = new NavigationParameters();
                navparams.Add("images", Images);
                // PreviewImage is only set when the incident has a main photo; with none, this
                // dereference throws and the catch swallows it, so the tap does nothing.
                navparams.Add("id", PreviewImage.ImageId);
                await _navigationService.NavigateAsync("ImageCarouselPage", navparams, null, true);
            }
            catch (Exception ex)
            {

            }
        }

        #region Methods
        /// <summary>
        /// Picks or takes a photo, then opens NewCommentsPage to collect caption text; the comment
        /// is saved only when that page sends back its message.
        /// </summary>
        public async void Camera_Tapped()
        {
            try
            {
                var service = new PhotoService();
                MediaFile file = await service.ChooseOrTakePhotoAsync();
                if (file == null)
                    return;

                // This image source is built from the file but not used further below.
                Xamarin.Forms.ImageSource img = Xamarin.Forms.ImageSource.FromFile(file.Path);

                Comment comment = new Comment
                {
                    OwnerType = (int)TypeOfOwners.Incident,
                    OwnerId = Incident.Id.ToString(),
                    PostedByUserType = 2,
                    PostedByAlias = SheshaAppSettings.GetUserInfo().FullName,
                    PostedByUserId = SheshaAppSettings.GetUserInfo().UserId,
                    PostedByAppId = SheshaAppSettings.GetUserInfo().UserId.ToString(),
                    IsPrivate = false,
                    ImageBase64 = IOHelper.ConvertPathToBase64String(file.Path)
                };

                #region config messaging service
                // A fresh Guid per tap gives every open NewCommentsPage its own channel, so a
                // reply reaches only the handler that opened it.
                var messageId = Guid.NewGuid() + "newCommentWithPhoto";
                //subscribe to the messaging service
                MessagingService.Current.Subscribe<MessagingServiceIMageModel>(messageId, async (e, result) =>
                {
                    try
                    {
                        comment.Text = result.Text;
                        UserDialogs.Instance.ShowLoading();

                        // The saved comment replaces the local one so AddCommentControls sees the
                        // server-assigned ImageId.
                        comment = await QueryAndComplaintsModule.DataClient.SaveCommentAsync(comment);

                        AddCommentControls(comment, result.ImagePath);

                        UserDialogs.Instance.Alert("Successful");
                    }
                    catch (Exception ex)
                    {
                        UserDialogs.Instance.ShowError("Error occured", 2000);
                    }
                    finally
                    {
                        UserDialogs.Instance.HideLoading();
                        // Unsubscribed in finally so each channel handles at most one reply,
                        // whether the save succeeds or fails.
                        MessagingService.Current.Unsubscribe(messageId);
                    }
                });
                #endregion
                NavigationParameters navparams = new NavigationParameters();
                navparams.Add("image", file.Path);
                navparams.Add("subscriberId", messageId);
                await _navigationService.NavigateAsync("NewCommentsPage", navparams, null, true);
            }
            catch (Exception)
            {
                UserDialogs.Instance.ShowError("Error occured", 2000);
            }
        }
        #endregion

        private async void photo_Tapped()
        {
            try
            {
                // Lets other views ask this screen to open the carousel at the preview image;
                // ignored when there is no preview image.
                MessagingService.Current.Subscribe("showImage", async (e) =>
                {
                    if(PreviewImage == null) return;
                    var navparams = new NavigationParameters();
                    navparams.Add("images", Images);
                    navparams.Add("id", PreviewImage.ImageId);
                    await _navigationService.NavigateAsync("ImageCarouselPage", navparams, null, true);
                });
            }
            catch (Exception ex)
            { }
        }

        /// <summary>
        /// Routes a saved comment to the gallery when it carries both an image id and a local media
        /// path, otherwise to the text list when it has non-blank text; anything else is dropped.
        /// </summary>
        private void AddCommentControls(Comment comment, string mediaPath = null)
        {
            if (comment.ImageId != 0 && mediaPath != null)
            {
                string imageUrl = comment.ImageId.ToImageUrl(512);
                // The large URL is used for both the thumbnail and the full view of a newly added
                // photo.
                Images.Add(new GalleryImage { ImageId = comment.ImageId.ToString(), ImageUrlLarge = imageUrl, Source = imageUrl, Description = comment.Text });
                ShowImages = true;
            }
            else
                if (!string.IsNullOrWhiteSpace(comment.Text))
                {
                    // The counter is bumped alongside the list so it stays equal to Comments.Count
                    // without a reload.
                    CommentsCount++;
                    Comments.Add(comment);
                }
        }

        /// <summary>
        /// Opens NewCommentsPage for a text comment and saves whatever non-blank text it sends back
        /// on a one-off channel.
        /// </summary>
        private async void AddCommentLayout_Tapped()
        {
            UserDialogs.Instance.ShowLoading("Loading...");

            var messageId = Guid.NewGuid() + "newComment";
            //subscribe to the messaging service
            try
            {
                MessagingService.Current.Subscribe<string>(messageId, async (e, result) =>
                {
                    try
                    {
                        // Blank or whitespace-only replies are ignored but still unsubscribe the
                        // channel in finally.
                        if (!string.IsNullOrWhiteSpace(result))
                        {
                            UserDialogs.Instance.ShowLoading();

                            Comment comment = new Comment
                            {
                                OwnerType = (int)TypeOfOwners.Incident,
                                OwnerId = Incident.Id.ToString(),
                                PostedByUserType = 2,
                                PostedByAlias = SheshaAppSettings.GetUserInfo().FullName,
                                PostedByUserId = SheshaAppSettings.GetUserInfo().UserId,
                                PostedByAppId = SheshaAppSettings.GetUserInfo().UserId.ToString(),
                                IsPrivate = false,
                                Text = result
                            };

                            // The returned value is not kept; the local comment object is what
                            // gets shown in the list.
                            await _dataService.SaveCommentAsync(comment);

                            AddCommentControls(comment);

                            ShowComments = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        UserDialogs.Instance.ShowError("Error occured", 2000);
                    }
                    finally
                    {
                        UserDialogs.Instance.Loading().Dispose();
                        MessagingService.Current.Unsubscribe(messageId);
                    }
                });

                NavigationParameters navParam = new NavigationParameters();
                navParam.Add("subscriberId", messageId);
                await _navigationService.NavigateAsync("NewCommentsPage", navParam, null, true);
            }
            catch (Exception ex)
            {
                UserDialogs.Instance.ShowError("Error occured", 2000);
            }
            // Hides the loading dialog shown at the start once navigation completes or fails; the
            // save handler runs later and manages its own dialog.
            UserDialogs.Instance.Loading().Dispose();
        }

        #region public properties

        public Incident Incident
        {
            get
            {
                return _incident;
            }
            set
            {
                if (Equals(_incident, value))
                    return;

                _incident = value;
                OnPropertyChanged(nameof(Incident));
            }
        }

        public System.Collections.ObjectModel.ObservableCollection<GalleryImage> Images
        {
            get
            {
                return _images;
            }
            set
            {
                if (Equals(_images, value))
                    return;

                _images = value;
                OnPropertyChanged(nameof(Images));
            }
        }

        /// <summary>
        /// Set once in the constructor to an empty GalleryImage and has no setter, so it never
        /// changes.
        /// </summary>
        public GalleryImage Image
        {
            get;
        }

        public GalleryImage PreviewImage
        {
            get
            {
                return _previewImage;
            }
            set
            {
                if (Equals(_previewImage, value))
                    return;

                _previewImage = value;
                OnPropertyChanged(nameof(PreviewImage));
            }
        }

        public DelegateCommand IsFavouriteCommand
        {
            get
            {
                return _isFavouriteCommand;
            }
            set
            {
                if (Equals(_isFavouriteCommand, value))
                    return;

                _isFavouriteCommand = value;
                OnPropertyChanged(nameof(IsFavouriteCommand));
            }
        }

        public System.Collections.ObjectModel.ObservableCollection<Comment> Comments
        {
            get
            {
                return _comments;
            }
            set
            {
                if (Equals(_comments, value))
                    return;

                _comments = value;
                OnPropertyChanged(nameof(Comments));
            }
        }

        /// <summary>
        /// Guards LoadComments against overlapping runs and can be bound to show progress.
        /// </summary>
        public bool LoadingComments
        {
            get
            {
                return _loadingComments;
            }
            set
            {
                if (_loadingComments == value)
                    return;

                _loadingComments = value;
                OnPropertyChanged(nameof(LoadingComments));
            }
        }

        public bool ShowComments
        {
            get
            {
                return _showComments;
            }
            set
            {
                if (_showComments == value)
                    return;

                _showComments = value;
                OnPropertyChanged(nameof(ShowComments));
            }
        }

        public bool ShowImages
        {
            get
            {
                return _showImages;
            }
            set
            {
                if (_showImages == value)
                    return;

                _showImages = value;
                OnPropertyChanged(nameof(ShowImages));
            }
        }

        public bool IsFavorite
        {
            get
            {
                return _isFavorite;
            }
            set
            {
                if (_isFavorite == value)
                    return;

                _isFavorite = value;
                OnPropertyChanged(nameof(IsFavorite));
            }
        }

        public int Favorites
        {
            get
            {
                return _favorites;
            }
            set
            {
                if (_favorites == value)
                    return;

                _favorites = value;
                OnPropertyChanged(nameof(Favorites));
            }
        }

        public DelegateCommand CameraTappedCommand
        {
            get
            {
                return _cameraTappedCommand;
            }
            set
            {
                if (Equals(_cameraTappedCommand, value))
                    return;

                _cameraTappedCommand = value;
                OnPropertyChanged(nameof(CameraTappedCommand));
            }
        }

        public DelegateCommand CommentCommand
        {
            get
            {
                return _commentCommand;
            }
            set
            {
                if (Equals(_commentCommand, value))
                    return;

                _commentCommand = value;
                OnPropertyChanged(nameof(CommentCommand));
            }
        }

        public DelegateCommand ImageTappedCommand
        {
            get
            {
                return _imageTappedCommand;
            }
            set
            {
                if (Equals(_imageTappedCommand, value))
                    return;

                _imageTappedCommand = value;
                OnPropertyChanged(nameof(ImageTappedCommand));
            }
        }

        public DelegateCommand<GalleryImage> CarouselImageCommand
        {
            get
            {
                return _carouselImageCommand;
            }
            set
            {
                if (Equals(_carouselImageCommand, value))
                    return;

                _carouselImageCommand = value;
                OnPropertyChanged(nameof(CarouselImageCommand));
            }
        }
        #endregion
    }
}
