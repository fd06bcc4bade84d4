using System;
using System.IO;
using Acr.UserDialogs;
using FormsToolkit;
using Microsoft.AppCenter.Crashes;
using Microsoft.Practices.Unity;
using pelrivik.Statics;
using pelrivik.UserProfileModule.Services;
using pelrivik.XamUtils.Models;
using pelrivik.XamUtils.Services;
using pelrivik.XamUtils.Settings;
using Prism.Commands;
using Prism.Navigation;
using Xamarin.Forms;

namespace pelrivik.UserProfileModule.ViewModels
{
    /// <summary>
    /// Shows the stored user for editing; Update uploads a newly chosen photo first, then saves
    /// the details on the backend and keeps them on the device.
    /// </summary>
    public class ProfilePageViewModel : PrismBaseViewModel
    {
        private readonly IAuthenticationService _authenticationService;
        private Employee _profile;
        private ImageSource _image;
        private byte[] _photoBytes;

        public ProfilePageViewModel(INavigationService navigationService, IUnityContainer unityContainer) : base(navigationService)
        {
            _authenticationService = unityContainer.Resolve<IAuthenticationService>();
            Title = "Profile";
            // An empty Employee stands in when nothing is stored, so bindings and Update never see
            // a null profile.
            Profile = SheshaAppSettings.GetUserInfo() ?? new Employee();
            Image = SheshaAppSettings.ProfilePic;
            ProfilePicCommand = new DelegateCommand(OnProfilePicCommand);
            UpdateCommand = new DelegateCommand(OnUpdateCommand);
        }

        public Employee Profile
        {
            get { return _profile; }
            set
            {
                if (Equals(_profile, value))
                    return;
                _profile = value;
                OnPropertyChanged(nameof(Profile));
            }
        }

        public ImageSource Image
        {
            get { return _image; }
            set
            {
                if (Equals(_image, value))
                    return;
                _image = value;
                OnPropertyChanged(nameof(Image));
            }
        }

        public DelegateCommand ProfilePicCommand { get; }

        public DelegateCommand UpdateCommand { get; }

        private async void OnProfilePicCommand()
        {
            try
            {
                var photo = await new PhotoService().ChooseOrTakePhoto(shouldResize: true);
                // A null photo leaves both the shown image and any pending bytes unchanged.
                if (photo == null)
                    return;
                // The bytes are only kept here; uploading waits until Update.
                _photoBytes = photo;
                // The factory makes a new stream each time the source is read, so the image can be
                // loaded more than once.
                Image = ImageSource.FromStream(() => new MemoryStream(photo));
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                UserDialogs.Instance.ShowError("An error occured", 2000);
            }
        }

        private async void OnUpdateCommand()
        {
            UserDialogs.Instance.ShowLoading("Updating");
            try
            {
                // The photo is uploaded first so that its id is part of the profile sent to
                // UpdateUser.
                if (_photoBytes != null)
                {
                    var stored = await new PhotoService().SaveImage(_photoBytes);
                    Profile.ImageId = stored.Id;
                    SheshaAppSettings.LastImageUpdated = DateTime.Now;
                    // Clearing the bytes stops a later Update from uploading the same photo again.
                    // If UpdateUser then fails, the new ImageId stays on Profile and is sent on
                    // retry.
                    _photoBytes = null;
                }

                var result = await _authenticationService.UpdateUser(Profile);
                UserDialogs.Instance.HideLoading();
                if (result.HasError)
                {
                    UserDialogs.Instance.ShowError("Failed to update your profile", 2000);
                    return;
                }
                // The device copy changes only after the backend accepts the update.
                SheshaAppSettings.SetUserInfo(Profile);
                // Subscribers to "profileUpdated" learn that the stored user and picture may have
                // changed.
                MessagingService.Current.SendMessage("profileUpdated");
                UserDialogs.Instance.Alert("Successfully updated");
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                UserDialogs.Instance.HideLoading();
                UserDialogs.Instance.ShowError("Failed to update your profile", 2000);
            }
        }
    }
}
