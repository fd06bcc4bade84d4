using Acr.UserDialogs;
using FormsToolkit;
using Xamarin.Forms;
using pelrivik.XamUtils.Settings;
using Prism.Commands;
using Prism.Navigation;
using Microsoft.Practices.Unity;
using pelrivik.UserProfileModule.Services;
using pelrivik.Statics;
using System;
using Plugin.Settings;
using Plugin.Settings.Abstractions;
using pelrivik.XamUtils.Services;
using pelrivik.XamUtils.Models;

namespace pelrivik.UserProfileModule.ViewModels
{
  /// <summary>
  /// View model for the profile settings page: shows the stored profile picture and full name, and
  /// uploads a newly chosen photo.
  /// </summary>
  public class SettingsPageViewModel : PrismBaseViewModel, INavigatingAware
  {

    public SettingsPageViewModel(INavigationService navigationService , IUnityContainer unityContainer) :
      base(navigationService)
    {
      // Falls back to the bundled placeholder image when no profile picture URL has been stored
      // yet.
      Image = SheshaAppSettings.ProfilePictureUrl ?? "user_profile.png";

      ProfilePicCommand = new DelegateCommand(OnProfilePicCommand);
      UpdateCommand = new DelegateCommand(OnUpdateCommand);
      _unityContainer = unityContainer;
      _dataService = _unityContainer.Resolve<IAuthenticationService>();

      FullName = SheshaAppSettings.GetUserInfo().FullName;
    }

    /// <summary>
    /// Uploads only when a photo was picked. If PhotoBytes is null and ImageId is still null,
    /// nothing is saved and no message is shown, but the loading dialog is still hidden.
    /// </summary>
    private async void OnUpdateCommand()
    {
      

      UserDialogs.Instance.ShowLoading("Uploading");
      try
      {
        if (PhotoBytes != null)
        {
          var photo = new PhotoService();

          //convert from photo to store file
          ImageId = await photo.SaveImage(this.PhotoBytes);
        }

        // A non-null ImageId is the only success signal. The timestamp is set and the master page
        // is told to refresh before navigating, so it shows the new picture.
        if (ImageId != null)
        {
          SheshaAppSettings.LastImageUpdated = DateTime.Now;

          //update Master details page
          MessagingService.Current.SendMessage("profileUpdated");

          // The absolute path resets the navigation stack to the home page, so the success alert
          // appears over the home page.
          await _navigationService.NavigateAsync("/AppMasterDetailPage/Navigation/HomePage");
          UserDialogs.Instance.Alert("Successfully updated");
        }
      }
      catch (Exception)
      {
        // Any failure while saving or navigating ends up here, and the finally block always hides
        // the loading dialog.
        UserDialogs.Instance.ShowError("Failed to Upload", 2000);
      }
      finally
      {
        UserDialogs.Instance.HideLoading();
      }
    }

    /// <summary>
    /// Lets the user pick or take a photo, resized, and keeps its bytes for a later upload. A null
    /// result, for example when the user cancels, leaves the current image and bytes unchanged.
    /// </summary>
    private async void OnProfilePicCommand()
    {
      try
      {
        var photo = new PhotoService();
        var imageAr = await photo.ChooseOrTakePhoto(shouldResize:true);

        //convery from byte array to image and view it on the screen
        if (imageAr != null)
        {
          this.PhotoBytes = imageAr;
          // The factory opens a new stream over the same array each time, so the image source can
          // be read more than once.
          this.Image = ImageSource.FromStream(() => new System.IO.MemoryStream(imageAr));
        }
      }
      catch (Exception)
      {
        UserDialogs.Instance.ShowError("An error occured", 2000);
      }
    }

    #region Properties

    public string FullName
    {
      get { return _FullName; }
      set
      {
        if (string.Equals(_FullName, value, StringComparison.Ordinal))
        {
          return;
        }
        _FullName = value;
        OnPropertyChanged(nameof(FullName));
      }
    }

    public ImageSource Image
    {
      get { return _Image; }
      set
      {
        if (object.Equals(_Image, value))
        {
          return;
        }
        _Image = value;
        OnPropertyChanged(nameof(Image));
      }
    }

    public byte[] PhotoBytes
    {
      get { return _PhotoBytes; }
      set
      {
        // object.Equals compares array references, not contents, so an equal-content copy still
        // replaces the value and raises the notification.
        if (object.Equals(_PhotoBytes, value))
        {
          return;
        }
        _PhotoBytes = value;
        OnPropertyChanged(nameof(PhotoBytes));
      }
    }

    public DelegateCommand ProfilePicCommand
    {
      get { return _ProfilePicCommand; }
      set
      {
        if (object.Equals(_ProfilePicCommand, value))
        {
          return;
        }
        _ProfilePicCommand = value;
        OnPropertyChanged(nameof(ProfilePicCommand));
      }
    }

    public DelegateCommand UpdateCommand
    {
      get { return _UpdateCommand; }
      set
      {
        if (object.Equals(_UpdateCommand, value))
        {
          return;
        }
        _UpdateCommand = value;
        OnPropertyChanged(nameof(UpdateCommand));
      }
    }
    public IAuthenticationService _dataService
    {
      get { return __dataService; }
      set
      {
        if (object.Equals(__dataService, value))
        {
          return;
        }
        __dataService = value;
        OnPropertyChanged(nameof(_dataService));
      }
    }

    
    private IUnityContainer _unityContainer { get; }

    public StoredFileResult ImageId
    {
      get { return _ImageId; }
      set
      {
        if (object.Equals(_ImageId, value))
        {
          return;
        }
        _ImageId = value;
        OnPropertyChanged(nameof(ImageId));
      }
    }

    public string ImageUrl
    {
      get { return _ImageUrl; }
      set
      {
        if (string.Equals(_ImageUrl, value, StringComparison.Ordinal))
        {
          return;
        }
        _ImageUrl = value;
        OnPropertyChanged(nameof(ImageUrl));
      }
    }
    #endregion Properties

    #region fields
    private string _FullName;
    private ImageSource _Image;
    private byte[] _PhotoBytes;
    private DelegateCommand _ProfilePicCommand;
    private DelegateCommand _UpdateCommand;
    private IAuthenticationService __dataService;
    private StoredFileResult _ImageId;
    private string _ImageUrl;
    #endregion fields
  }
}
