using pelrivik.QueryAndComplaints.Services;
using pelrivik.SmartService.MobileDTOs;
using pelrivik.XamUtils.Settings;
using Microsoft.Practices.Unity;
using Prism.Commands;
using Prism.Navigation;
using System;
using Xamarin.Forms;
using pelrivik.XamUtils.Services;
using Acr.UserDialogs;
using Plugin.Media.Abstractions;
using pelrivik.XamUtils.Helpers;
using Plugin.Connectivity;
using pelrivik.Statics;

namespace pelrivik.QueryAndComplaints.ViewModels
{
    /// <summary>
    /// View model for adding a text, photo, video or audio comment to an existing tip-off incident.
    /// </summary>
    public class TipOffCommentsPageViewModel : PrismBaseViewModel, INavigatingAware, IDestructible
    {
        #region Properties

        bool fromSearchReference;

        public bool FromSearchReference
        {
            get { return fromSearchReference; }
            set
            {
                if (fromSearchReference == value) return;
                fromSearchReference = value;
                OnPropertyChanged("FromSearchReference");
            }
        }

        string videoPath;
        public string VideoPath
        {
            get { return this.videoPath; }
            set
            {
                if (string.Equals(this.videoPath, value, System.StringComparison.Ordinal)) { return; } this.videoPath = value; this.OnPropertyChanged("VideoPath");
            }
        }

        string audioPath;

        public string AudioPath
        {
            get { return this.audioPath; }
            set
            {
                if (string.Equals(this.audioPath, value, System.StringComparison.Ordinal)) { return; } this.audioPath = value; this.OnPropertyChanged("AudioPath");
            }
        }

        bool chosePhotoOption;
        public bool ChosePhotoOption { get { return this.chosePhotoOption; } set { if (this.chosePhotoOption == value) { return; } this.chosePhotoOption = value; this.OnPropertyChanged("ChosePhotoOption"); } }

        bool selected;
        public bool MadeMediaSelection { get { return this.selected; } set { if (this.selected == value) { return; } this.selected = value; this.OnPropertyChanged("MadeMediaSelection"); } }

        string text;

        public string Text
        {
            get { return this.text; }
            set { if (string.Equals(this.text, value, StringComparison.Ordinal)) { return; } this.text = value; this.OnPropertyChanged("Text"); }
        }

        string imagePath;

        public string ImagePath
        {
            get { return this.imagePath; }
            set { if (string.Equals(this.imagePath, value, StringComparison.Ordinal)) { return; } this.imagePath = value; this.OnPropertyChanged("ImagePath"); }
        }

        DelegateCommand submitCommand;

        public DelegateCommand SubmitCommand
        {
            get { return this.submitCommand; }
            set
            {
                if (object.Equals(this.submitCommand, value)) return;
                this.submitCommand = value;
                this.OnPropertyChanged("SubmitCommand");
            }
        }

        DelegateCommand mediaCommand;

        public DelegateCommand MediaCommand
        {
            get { return this.mediaCommand; }
            set
            {
                if (object.Equals(this.mediaCommand, value)) return;
                this.mediaCommand = value;
                this.OnPropertyChanged("MediaCommand");
            }
        }

        Incident incident;

        public Incident Incident
        {
            get { return this.incident; }
            set
            {
                if (object.Equals(this.incident, value)) return;
                this.incident = value;
                this.OnPropertyChanged("Incident");
            }
        }

        #endregion

        public TipOffCommentsPageViewModel(INavigationService navigationService, IUnityContainer unityContainer) : base(navigationService)
        {
            SubmitCommand = new DelegateCommand(OnSubmitCommand);
            MediaCommand = new DelegateCommand(OnMediaCommand);

            // The default placeholder image path; it stays non-null, so the Equals call in
            // OnSubmitCommand does not throw.
            this.ImagePath = "Placeholder_media2.png";
        }

        public override void OnNavigatingTo(NavigationParameters parameters)
        {
            base.OnNavigatingTo(parameters);

            // Without an "incident" parameter, Incident stays null and submitting then fails when
            // it reads Incident.Id.
            if (parameters.ContainsKey("incident")) 
                Incident = (Incident)parameters["incident"];


            // The key checked is "AudioArray", but the value read is "AudioPath"; both must be
            // present or the read throws.
            if (parameters.ContainsKey("AudioArray"))
            {
                this.AudioPath = parameters["AudioPath"].ToString();
                this.ImagePath = "Placeholder_Audio_recorded.png";
            }

            // Only the presence of the key matters; it sends the user back to the home page after
            // a successful submit.
            if (parameters.ContainsKey("referenceNo"))
            {
                var val = (string)parameters["referenceNo"];
                this.FromSearchReference = true;
            }
        }

        private async void OnSubmitCommand()
        {
            // The required check applies while ImagePath is still the default placeholder set by
            // the constructor.
            if (this.ImagePath.Equals("Placeholder_media2.png", StringComparison.CurrentCultureIgnoreCase) && string.IsNullOrWhiteSpace(Text) && string.IsNullOrWhiteSpace(this.VideoPath))
            {
                UserDialogs.Instance.Alert("Attach a media or provide the Additional Tip-offs Info", "Required");
                return;
            }

            UserDialogs.Instance.ShowLoading(null);

            var comment = new Comment
            {
                Text = this.Text,
                OwnerType = (int)TypeOfOwners.Incident,
                OwnerId = Incident.Id.ToString(),
                PostedByUserType = (int)SubscriberTypes.UserAccount,
                PostedByAlias = SheshaAppSettings.GetUserInfo().FullName,
                PostedByUserId = SheshaAppSettings.GetUserInfo().UserId,
                PostedByAppId = SheshaAppSettings.GetUserInfo().UserId.ToString(),
                IsPrivate = true,
                CommentType = (int)CommentType.Text
            };

            // ImagePath is never blank after construction, so the placeholder file names are
            // skipped and only a chosen photo is converted.
            if (!string.IsNullOrWhiteSpace(this.ImagePath)
                && !this.ImagePath.Equals("Placeholder_media2.png", StringComparison.CurrentCultureIgnoreCase)
                && !this.ImagePath.Equals("Placeholder_Audio_recorded.png", StringComparison.CurrentCultureIgnoreCase))
            {
                comment.ImageBase64 = IOHelper.ConvertPathToBase64String(this.ImagePath);
            }

            if (!string.IsNullOrWhiteSpace(this.VideoPath))
            {
                comment.VideoBase64 = IOHelper.ConvertPathToBase64String(this.VideoPath);
            }

            try
            {
                // The connectivity check runs after the media has been converted to Base64, so
                // that work is done even when offline.
                if (!CrossConnectivity.Current.IsConnected)
                {
                    UserDialogs.Instance.HideLoading();
                    UserDialogs.Instance.Toast("No internet");
                    return;
                }

                comment = await QueryAndComplaintsModule.DataClient.SaveCommentAsync(comment);
                UserDialogs.Instance.HideLoading();

                UserDialogs.Instance.Alert("Additional Tip-off info submitted");

                // Comments opened from a reference search return to the home page, because a plain
                // back step would not go to the report list.
                if (FromSearchReference)
                    await this._navigationService.NavigateAsync("/AppMasterDetailPage/Navigation/HomePage");
                else
                    await this._navigationService.GoBackAsync();
            }
            catch (Exception)
            {

                // Any failure, including a null Incident, lands here; the error shows for 4000 ms
                // and the loading dialog is then hidden.
                UserDialogs.Instance.ShowError("Failed to Submit", 4000);
                UserDialogs.Instance.HideLoading();
            }
        }

        //This function is called to choose a Photo, Video or Audio
        private async void OnMediaCommand()
        {
            // A separate if is tried for each option; cancelling returns "Cancel", which matches
            // none of them.
            string action = await UserDialogs.Instance.ActionSheetAsync("Media", "Cancel", null, null, new string[] { "Add Photo", "Add Video", "Add Audio" });
            
            if (action.Equals("Add Audio"))
            {
                NavigationParameters navparams = new NavigationParameters();
                // Tells the recorder page which view model started it.
                navparams.Add("Subscriber", "TipOffCommentsPageViewModel");
                await this._navigationService.NavigateAsync("AudioRecorderPage", navparams);
            }
            if (action.Equals("Add Photo"))
            {
                //Select Image
                var photo = new PhotoService();
                var file = await photo.ChooseOrTakePhotoAsync();

                if (file != null)
                {
                    this.ImagePath = file.Path;
                    // Only the path is kept, so the media file is disposed right away.
                    file.Dispose();
                    this.ChosePhotoOption = true;
                    this.MadeMediaSelection = true;
                }
            }
            if (action.Equals("Add Video"))
            {
                var video = new VideoService();

                var file = await video.ChooseOrTakeVideoAysnc();

                if (file != null)
                {
                    this.VideoPath = file.Path;
                    // A video does not reset ImagePath, so an earlier photo is still sent together
                    // with it.
                    this.ChosePhotoOption = false;
                    this.MadeMediaSelection = true;
                }
            }
        }

    }

}
