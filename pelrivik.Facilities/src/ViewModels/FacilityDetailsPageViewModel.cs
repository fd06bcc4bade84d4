/*
 * Backs a facility details page that shows one facility (a Station) on a map, lists its text
 * comments and shows its image comments in a gallery. OnNavigatingTo takes the facility from the
 * "facility" navigation parameter, builds the map state through LoadingMapInfo, then loads
 * comments through LoadComments and RefreshComments, which split them into Comments and Images.
 * The commands call, email, open external maps, rate, comment or attach a photo, and all of them
 * read Facility, so it must be set first. Two MessagingService subscriptions made in the
 * constructor update the same state after other pages save a comment or rating, and Destroy
 * removes them.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using pelrivik.Facilities.Models;
using pelrivik.Facilities.Services;
using pelrivik.Facilities.Views;
using pelrivik.SmartService.MobileDTOs;
using pelrivik.Statics;
using pelrivik.XamUtils.Extensions;
using pelrivik.XamUtils.Helpers;
using pelrivik.XamUtils.Models;
using pelrivik.XamUtils.Reposiory.Model;
using pelrivik.XamUtils.Services;
using pelrivik.XamUtils.Settings;
using FFImageLoading.Forms;
using FormsToolkit;
using Plugin.ExternalMaps;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Prism.Commands;
using Prism.Navigation;
using Rg.Plugins.Popup.Extensions;
using Acr.UserDialogs;
using Microsoft.Practices.Unity;
using Xamarin.Forms;
using Xamarin.Forms.Maps;
using Microsoft.AppCenter.Crashes;

namespace pelrivik.Facilities.ViewModels
{
    public class FacilityDetailsPageViewModel : PrismBaseViewModel, IDestructible
    {
        /// <summary>
        /// Set to true in the constructor; nothing in this class changes it afterwards.
        /// </summary>
        bool dontShowCallout;

        public bool DontShowCallout
        {
            get => dontShowCallout;
            set
            {
                if (dontShowCallout == value) return;
                dontShowCallout = value;
                OnPropertyChanged(nameof(DontShowCallout));
            }
        }

        DelegateCommand emailCommand;

        public DelegateCommand EmailCommand
        {
            get => emailCommand;
            set
            {
                if (Equals(emailCommand, value)) return;
                emailCommand = value;
                OnPropertyChanged(nameof(EmailCommand));
            }
        }

        GalleryImage selectedImage;

        public GalleryImage SelectedImage
        {
            get => selectedImage;
            set
            {
                if (Equals(selectedImage, value)) return;
                selectedImage = value;
                OnPropertyChanged(nameof(SelectedImage));
            }
        }

        /// <summary>
        /// Replaced as a whole by LoadingMapInfo with a new collection that holds the single
        /// facility pin.
        /// </summary>
        ObservableCollection<CalloutPin> pins;
        public ObservableCollection<CalloutPin> Pins
        {
            get => pins;
            set
            {
                if (Equals(pins, value)) return;
                pins = value;
                OnPropertyChanged(nameof(Pins));
            }
        }

        Position mapCenter;
        public Position MapCenter
        {
            get => mapCenter;
            set
            {
                if (Equals(mapCenter, value)) return;
                mapCenter = value;
                OnPropertyChanged(nameof(MapCenter));
            }
        }

        CalloutPin selectedPin;

        public CalloutPin SelectedPin
        {
            get => selectedPin;
            set
            {
                if (Equals(selectedPin, value)) return;
                selectedPin = value;
                OnPropertyChanged(nameof(SelectedPin));
            }
        }

        MapSpan mapRegion;

        public MapSpan MapRegion
        {
            get => mapRegion;
            set
            {
                if (Equals(mapRegion, value)) return;
                mapRegion = value;
                OnPropertyChanged(nameof(MapRegion));
            }
        }

        /// <summary>
        /// True while RefreshComments runs; LoadComments checks it so that a second load does not
        /// start while one is in progress.
        /// </summary>
        bool loadingComments;

        public bool LoadingComments
        {
            get => loadingComments;
            set
            {
                if (loadingComments == value) return;
                loadingComments = value;
                OnPropertyChanged(nameof(LoadingComments));
            }
        }

        /// <summary>
        /// Gallery source: filled from comments whose ImageId is nonzero, and by AddCommentControls
        /// with locally posted images that may not have an ImageId yet.
        /// </summary>
        ObservableCollection<GalleryImage> images;

        public ObservableCollection<GalleryImage> Images
        {
            get => images;
            set
            {
                if (Equals(images, value)) return;
                images = value;
                OnPropertyChanged(nameof(Images));
            }
        }

        Position mapPosition;

        public Position MapPosition
        {
            get => mapPosition;
            set
            {
                if (Equals(mapPosition, value)) return;
                mapPosition = value;
                OnPropertyChanged(nameof(MapPosition));
            }
        }

        Station facility;

        public Station Facility
        {
            get => facility;
            set
            {
                if (Equals(facility, value)) return;
                facility = value;
                OnPropertyChanged(nameof(Facility));
            }
        }

        bool showComments;

        public bool ShowComments
        {
            get => showComments;
            set
            {
                if (showComments == value) return;
                showComments = value;
                OnPropertyChanged(nameof(ShowComments));
            }
        }

        IUnityContainer unityContainer;

        IUnityContainer _unityContainer
        {
            get => unityContainer;
            set
            {
                if (Equals(unityContainer, value)) return;
                unityContainer = value;
                OnPropertyChanged(nameof(_unityContainer));
            }
        }

        DelegateCommand callingCommand;

        public DelegateCommand CallingCommand
        {
            get => callingCommand;
            set
            {
                if (Equals(callingCommand, value)) return;
                callingCommand = value;
                OnPropertyChanged(nameof(CallingCommand));
            }
        }

        DelegateCommand cameraTappedCommand;

        public DelegateCommand CameraTappedCommand
        {
            get => cameraTappedCommand;
            set
            {
                if (Equals(cameraTappedCommand, value)) return;
                cameraTappedCommand = value;
                OnPropertyChanged(nameof(CameraTappedCommand));
            }
        }

        DelegateCommand rateCommand;

        public DelegateCommand RateCommand
        {
            get => rateCommand;
            set
            {
                if (Equals(rateCommand, value)) return;
                rateCommand = value;
                OnPropertyChanged(nameof(RateCommand));
            }
        }

        DelegateCommand commentCommand;

        public DelegateCommand CommentCommand
        {
            get => commentCommand;
            set
            {
                if (Equals(commentCommand, value)) return;
                commentCommand = value;
                OnPropertyChanged(nameof(CommentCommand));
            }
        }

        ObservableCollection<Comment> comments;

        public ObservableCollection<Comment> Comments
        {
            get => comments;
            set
            {
                if (Equals(comments, value)) return;
                comments = value;
                OnPropertyChanged(nameof(Comments));
            }
        }

        DelegateCommand navigateToAddressCommand;

        public DelegateCommand NavigateToAddressCommand
        {
            get => navigateToAddressCommand;
            set
            {
                if (Equals(navigateToAddressCommand, value)) return;
                navigateToAddressCommand = value;
                OnPropertyChanged(nameof(NavigateToAddressCommand));
            }
        }

        bool showImages;

        public bool ShowImages
        {
            get => showImages;
            set
            {
                if (showImages == value) return;
                showImages = value;
                OnPropertyChanged(nameof(ShowImages));
            }
        }

        IDataService dataService;

        IDataService _dataService
        {
            get => dataService;
            set
            {
                if (Equals(dataService, value)) return;
                dataService = value;
                OnPropertyChanged(nameof(_dataService));
            }
        }

        /// <summary>
        /// Only ever set to true here, when a comment by the current user carries a Rating above 0;
        /// once set, OnRateCommand shows an alert instead of opening the rating popup.
        /// </summary>
        bool rated;

        public bool Rated
        {
            get => rated;
            set
            {
                if (rated == value) return;
                rated = value;
                OnPropertyChanged(nameof(Rated));
            }
        }

        DelegateCommand<GalleryImage> imageClickedCommand;
        public DelegateCommand<GalleryImage> ImageClickedCommand
        {
            get => imageClickedCommand;
            set
            {
                if (Equals(imageClickedCommand, value)) return;
                imageClickedCommand = value;
                OnPropertyChanged(nameof(ImageClickedCommand));
            }
        }

        /// <summary>
        /// IDataService is resolved from the Unity container here rather than taken as a
        /// constructor argument, and the container is kept in _unityContainer.
        /// </summary>
        public FacilityDetailsPageViewModel(INavigationService navigationService, IUnityContainer unityContainer) : base(navigationService)
        {
            _unityContainer = unityContainer;
            _dataService = _unityContainer.Resolve<IDataService>();

            CallingCommand = new DelegateCommand(OnCallingCommand);
            Images = new ObservableCollection<GalleryImage>();
            CameraTappedCommand = new DelegateCommand(OnCameraTappedCommand);
            RateCommand = new DelegateCommand(OnRateCommand);
            CommentCommand = new DelegateCommand(OnCommentCommand);
            NavigateToAddressCommand = new DelegateCommand(OnNavigateToAddress);
            ImageClickedCommand = new DelegateCommand<GalleryImage>(OnImageClickedCommand);
            EmailCommand = new DelegateCommand(OnEmailCommand);

            DontShowCallout = true;

            // Adds a newly posted comment locally without fetching from the server: a base64 image
            // is decoded to bytes so AddCommentControls can show it from memory, and the facility
            // and map are rebuilt from the message's Station. Convert.FromBase64String throws
            // FormatException for text that is not valid base64.
            MessagingService.Current.Subscribe<FacilityAndCommentModel>("refreshComments", (r, result) =>
            {
                byte[] imageBytes = null;
                if (!string.IsNullOrEmpty(result.Comment.ImageBase64))
                    imageBytes = Convert.FromBase64String(result.Comment.ImageBase64);
                Facility = result.Station;
                LoadingMapInfo(result.Station);
                AddCommentControls(result.Comment, imageBytes);
            });

            // Refetches the text comments after a rating is saved and marks the facility rated;
            // Images are left as they are. Facility must already be set by OnNavigatingTo, or
            // Facility.Id throws here.
            MessagingService.Current.Subscribe("refreshRatingComments", async o =>
            {
                var comments = await _dataService.GetCommentsAsync(Facility.Id.ToString());
                if (comments.Any(e => e.PostedByUserId == SheshaAppSettings.GetUserInfo().Id && e.Rating > 0))
                    Rated = true;
                Comments =
                    new ObservableCollection<Comment>(comments
                    .OrderBy(e => e.PostedDate).Where(e => e.ImageId == 0 && !string.IsNullOrEmpty(e.Text)));
                // Only switches ShowComments on, never off; when no text comments come back, it
                // keeps its previous value.
                if (Comments?.Count > 0)
                {
                    ShowComments = true;
                }
            });

        }

        private async void OnNavigateToAddress()
        {
            try
            {
                // Null coordinates become 0, and the name argument is an empty string. Because
                // this is async void, errors are caught and sent to Crashes.TrackError, since the
                // caller cannot observe them.
                bool success = await Plugin.ExternalMaps.CrossExternalMaps.Current.NavigateTo("", Facility.Latitude ?? 0, Facility.Longitude ?? 0, Plugin.ExternalMaps.Abstractions.NavigationType.Default);
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
        }

        private void OnEmailCommand()
        {
            // The address comes straight from Facility.ContactEmail.
            Device.OpenUri(new Uri($"mailto:{Facility.ContactEmail}"));
        }

        private void OnImageClickedCommand(GalleryImage selectedImage)
        {
            // Runs on the main thread and hands the whole Images collection, with the tapped
            // image's ImageId, to the carousel page under the keys "images" and "id".
            Device.BeginInvokeOnMainThread(async () =>
            {
                try
                {

                    NavigationParameters navparams = new NavigationParameters
                    {
                        {"images", Images},
                        {"id", selectedImage.ImageId}
                    };

                    await _navigationService.NavigateAsync("FacilityImageCarouselPage", navparams);
                }
                catch (Exception ex)
                {
                    Crashes.TrackError(ex);
                }
            });
        }

        private async void OnCommentCommand()
        {
            // Prefills the owner and poster fields from Facility and the stored user info, the
            // same way as OnCameraTappedCommand, but with no image.
            var comment = new Comment()
            {
                OwnerType = 1,
                OwnerId = Facility.Id.ToString(),
                PostedByUserType = 2,
                PostedByAlias = SheshaAppSettings.GetUserInfo().FullName,
                PostedByUserId = SheshaAppSettings.GetUserInfo().Id,
                IsPrivate = false
            };

            NavigationParameters navparams = new NavigationParameters
            {
                {"facility", Facility},
                {"comment", comment}
            };

            await _navigationService.NavigateAsync("NewCommentPage", navparams);
        }

        private void OnRateCommand()
        {
            // Rated blocks a second rating from this view model; it becomes true after a load or
            // message shows that the current user has rated.
            if (Rated)
            {
                UserDialogs.Instance.Alert("You have already rated the facility");
            }
            else
                Device.BeginInvokeOnMainThread(async () =>
                {
                    try
                    {
                        NavigationParameters navparams = new NavigationParameters
                        {
                            {"facility", Facility}
                        };

                        // Opens RatingPage as a popup through the Rg.Plugins.Popup navigation
                        // extension, passing the facility.
                        await _navigationService.PushPopupPageAsync("RatingPage", navparams);
                    }
                    catch (Exception ex)
                    {
                        Crashes.TrackError(ex);
                    }
                });
        }

        private void OnCallingCommand()
        {
            CallingService.OnCallCommand(Facility.ContactNumber);
        }

        /// <summary>
        /// Acts only when the "facility" key is present; without it Facility stays unset and the
        /// commands would fail on it. The map is built before LoadComments because RefreshComments
        /// reads Facility.Id. Being async void, load errors do not reach the caller.
        /// </summary>
        public override async void OnNavigatingTo(NavigationParameters parameters)
        {
            if (parameters.ContainsKey("facility"))
            {
                Facility = (Station)parameters["facility"];
                LoadingMapInfo(Facility);
                await LoadComments();
            }
        }

        /// <summary>
        /// Also assigns Facility, so callers may pass a Station that has not yet been stored.
        /// MapCenter, MapPosition and the pin all use the same coordinates, and a null latitude or
        /// longitude becomes 0. For the pin image: PictureUrl null with a placeholder of "p" gives
        /// "p"; PictureUrl null or blank with an empty placeholder gives null; a whitespace-only
        /// PictureUrl with a non-empty placeholder gives the whitespace string itself, because ??
        /// replaces only null.
        /// </summary>
        private void LoadingMapInfo(Station facility)
        {
            Facility = facility;
            MapCenter = new Position(Facility.Latitude ?? 0, Facility.Longitude ?? 0);
            MapPosition = new Position(Facility.Latitude ?? 0, Facility.Longitude ?? 0);
            var facilityCollection = new ObservableCollection<CalloutPin>();
            facilityCollection.Add(new CalloutPin
            {
                Position = new Position(Facility.Latitude ?? 0, Facility.Longitude ?? 0),
                Title = Facility.Name,
                ActionDate = Facility.OpeningTimes,
                Subtitle = Facility.ContactNumber,
                ItemId = Facility.Id,
                DefaultPinColor = Color.Blue,
                Type = SmartService.MobileDTOs.PinType.Facilities,
                ShowCallout = true,
                Image = string.IsNullOrWhiteSpace(facility.PictureUrl) && string.IsNullOrEmpty(SheshaAppSettings.LocationPlaceHolder)
                        ? null
                        : facility.PictureUrl ?? SheshaAppSettings.LocationPlaceHolder
            });
            Pins = facilityCollection;
            // Zooms to a region 0.01 miles (about 16 m) in radius around the facility.
            MapRegion = MapSpan.FromCenterAndRadius(MapCenter, Distance.FromMiles(0.01));
        }

        /// <summary>
        /// If a load is already running, this returns at once, and the caller does not wait for
        /// that load's result.
        /// </summary>
        public async Task LoadComments()
        {

            if (LoadingComments)
                return;
            await RefreshComments();
        }

        /// <summary>
        /// The finally block clears LoadingComments even when GetCommentsAsync or later steps
        /// throw; the exception still propagates to the awaiting caller.
        /// </summary>
        public async Task RefreshComments()
        {
            LoadingComments = true;
            try
            {

                var comments = await _dataService.GetCommentsAsync(Facility.Id.ToString());

                // The gallery is emptied before being rebuilt. Only when it had items does the
                // static FacilityDetailsPage.listEmpty flag stay true for 150 ms before being
                // cleared.
                ShowImages = false;
                if(Images.Count > 0)
                {
                    Images.Clear();
                    FacilityDetailsPage.listEmpty = true;
                    await Task.Delay(150);
                    FacilityDetailsPage.listEmpty = false;
                }

                // A rating by the current user in any comment, image or text, marks the facility
                // rated.
                if (comments.Any( e => e.PostedByUserId == SheshaAppSettings.GetUserInfo().Id && e.Rating > 0))
                        Rated = true;

                ShowComments = false;
                // Keeps only text comments, meaning ImageId 0 and non-empty Text, oldest first.
                // For example, comments {text "A", ImageId 0}, {text "B", ImageId 7} and {text "",
                // ImageId 0} give Comments = [A]; the image one goes to the gallery and the empty
                // one is dropped.
                Comments =
                    new ObservableCollection<Comment>(comments
                    .OrderBy(e => e.PostedDate).Where(e => e.ImageId == 0 && !string.IsNullOrEmpty(e.Text)));

                // Every comment with a nonzero ImageId becomes a gallery item, whether or not it
                // has text, with a default-size URL as Source and a 512 URL as ImageUrlLarge.
                foreach (var comment in comments)
                {
                    if (comment.ImageId != 0)
                    {
                        Images.Add(new GalleryImage() { Source = comment.ImageId.ToImageUrl(), Description = comment.Text, ImageUrlLarge = comment.ImageId.ToImageUrl(512) });
                        ShowImages = true;
                    }

                }

                // ShowComments ends true only when at least one text comment survived the filter.
                ShowComments = Comments.Any();
            }
            finally
            {
                LoadingComments = false;
            }
        }

        /// <summary>
        /// Forces a garbage collection before and after the photo flow. A null file means the user
        /// chose or took nothing, so nothing is navigated.
        /// </summary>
        public async void OnCameraTappedCommand()
        {
            GC.Collect();
            await CrossMedia.Current.Initialize();
            var service = new PhotoService();
            
            var file = await service.ChooseOrTakePhotoAsync();
            if (file == null)
            {
                return;
            }
            // The chosen file is read from its path into base64 and sent with the comment, and the
            // path is also passed as "previewImage".
            var comment = new Comment()
            {
                OwnerType = 1,
                OwnerId = Facility.Id.ToString(),
                PostedByUserType = 2,
                PostedByAlias = SheshaAppSettings.GetUserInfo().FullName,
                PostedByUserId = SheshaAppSettings.GetUserInfo().Id,
                IsPrivate = false,
                ImageBase64 = IOHelper.ConvertPathToBase64String(file.Path)
            };

            NavigationParameters navparams = new NavigationParameters
            {
                {"facility", Facility},
                {"comment", comment},
                {"previewImage", file.Path}
            };

            await _navigationService.NavigateAsync("NewCommentPage", navparams);
            GC.Collect();
        }

        /// <summary>
        /// Routes a single comment either to the gallery or to the text list. The gallery path is
        /// taken when the comment has a server ImageId or decoded bytes were supplied. With ImageId
        /// 0 the source reads from those bytes, and each load gets a fresh MemoryStream because the
        /// factory lambda creates one per call; ImageUrlLarge is still built from ImageId even when
        /// it is 0.
        /// </summary>
        private void AddCommentControls(Comment comment, byte[] imageBytes = null)
        {
            // show the image comment in the gallery
            if (comment.ImageId != 0 || !(imageBytes is null))
            {
                // An image that has not been uploaded (ImageId 0) is shown from its decoded bytes.
                Images.Add(new GalleryImage()
                {
                    Source = comment.ImageId == 0 ? ImageSource.FromStream(() => new System.IO.MemoryStream(imageBytes)) : comment.ImageId.ToImageUrl(),
                    Description = comment.Text,
                    ImageUrlLarge = comment.ImageId.ToImageUrl(512)
                });
                // Set whenever an image is added, so a first posted image makes the gallery
                // visible.
                ShowImages = true;
            }
            else
            {
                // Blank or whitespace-only text is not inserted, but the list is still re-sorted
                // and ShowComments is still set to true.
                if (!string.IsNullOrWhiteSpace(comment.Text))
                    Comments.Insert(0, comment);
                // The re-sort by PostedDate places the new comment by date, so inserting at index
                // 0 does not decide its final position; assigning a new collection raises the
                // Comments change.
                Comments = new ObservableCollection<Comment>(Comments.OrderBy(r => r.PostedDate).ToList());
                ShowComments = true;
            }

            // Applies to both branches, so an image comment that carries a rating also marks the
            // facility rated.
            if (comment.Rating > 0)
                Rated = true;
        }

        /// <summary>
        /// Prism calls this through IDestructible when the page is destroyed; unsubscribing stops
        /// the two handlers from updating this view model afterwards.
        /// </summary>
        public void Destroy()
        {
            MessagingService.Current.Unsubscribe<FacilityAndCommentModel>("refreshComments");
            MessagingService.Current.Unsubscribe("refreshRatingComments");
        }
    }
}
