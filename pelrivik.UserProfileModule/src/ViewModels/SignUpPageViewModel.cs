using System;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Acr.UserDialogs;
using pelrivik.Statics;
using pelrivik.UserProfileModule.AppModels;
using pelrivik.UserProfileModule.Services;
using pelrivik.XamUtils.Helpers;
using pelrivik.XamUtils.Models;
using pelrivik.XamUtils.Settings;
using FormsToolkit;
using Microsoft.Practices.Unity;
using Prism.Commands;
using Prism.Navigation;

namespace pelrivik.UserProfileModule.ViewModels
{
  /// <summary>
  /// View model for the sign-up form: checks the fields and, on success, moves on to PIN creation.
  /// </summary>
  public class SignUpPageViewModel : PrismBaseViewModel
  {

    public SignUpPageViewModel(INavigationService navigationService, IUnityContainer unityContainer) :
      base(navigationService)
    {
      System.Diagnostics.Debug.WriteLine($"{DateTime.Now} Initialize SignUpPageViewModel");
      _unityContainer = unityContainer;
      _authenticationService = unityContainer.Resolve<IAuthenticationService>();
      Title = "Sign Up";

      // CanExecute is re-evaluated whenever any observed field changes. IsBusy is not observed, so
      // busy changes do not refresh the button state on their own.
      SignUpCommand = new DelegateCommand(OnSignUpCommandExecuted, SignUpCommandCanExecute)
       .ObservesProperty(() => UserName)
       .ObservesProperty(() => FirstName)
       .ObservesProperty(() => LastName)
       .ObservesProperty(() => Email)
       .ObservesProperty(() => Cellphone)
       .ObservesProperty(() => Password)
       .ObservesProperty(() => ConfirmPassword);

      // The form has no password fields, so each sign-up gets its own random password, which
      // passes the required-field and CanExecute checks and is stored to renew the token.
      Password = Guid.NewGuid().ToString("N");
      ConfirmPassword = Password;
    }

    #region Properties
    public string UserName
    {
      get { return _UserName; }
      set
      {
        if (string.Equals(_UserName, value, StringComparison.Ordinal))
          return;
        _UserName = value;
        OnPropertyChanged(nameof(UserName));
      }
    }

    public string FirstName
    {
      get { return _FirstName; }
      set
      {
        if (string.Equals(_FirstName, value, StringComparison.Ordinal))
          return;
        _FirstName = value;
        OnPropertyChanged(nameof(FirstName));
      }
    }

    public string LastName
    {
      get { return _LastName; }
      set
      {
        if (string.Equals(_LastName, value, StringComparison.Ordinal))
          return;
        _LastName = value;
        OnPropertyChanged(nameof(LastName));
      }
    }

    public string Password
    {
      get { return _Password; }
      set
      {
        if (string.Equals(_Password, value, StringComparison.Ordinal))
          return;
        _Password = value;
        OnPropertyChanged(nameof(Password));
      }
    }

    public string Email
    {
      get { return _Email; }
      set
      {
        if (string.Equals(_Email, value, StringComparison.Ordinal))
          return;
        _Email = value;
        OnPropertyChanged(nameof(Email));
      }
    }

    public string Cellphone
    {
      get { return _Cellphone; }
      set
      {
        if (string.Equals(_Cellphone, value, StringComparison.Ordinal))
          return;
        _Cellphone = value;
        OnPropertyChanged(nameof(Cellphone));
      }
    }

    public string ConfirmPassword
    {
      get { return _ConfirmPassword; }
      set
      {
        if (string.Equals(_ConfirmPassword, value, StringComparison.Ordinal))
          return;
        _ConfirmPassword = value;
        OnPropertyChanged(nameof(ConfirmPassword));
      }
    }

    public DelegateCommand SignUpCommand { get; }

    #endregion Properties

    #region Executions

    /// <summary>
    /// Checks run in order and stop at the first failure: required fields, then the user name
    /// format, then the email format. Cellphone is not required here.
    /// </summary>
    private async void OnSignUpCommandExecuted()
    {
      var regex = new Regex("^([\\w\\.\\-]+)@([\\w\\.\\-]+)$");

      try
      {
        IsBusy = true;
        
        if (
            string.IsNullOrEmpty(UserName) ||
            string.IsNullOrEmpty(FirstName) ||
            string.IsNullOrEmpty(LastName) ||
            string.IsNullOrEmpty(Email) ||
            string.IsNullOrEmpty(Password) ||
            string.IsNullOrEmpty(ConfirmPassword))
        {
          UserDialogs.Instance.ShowError("Please enter all the required fields", 2000);
          return;
        }

        if (!regex.IsMatch(UserName))
        {
          UserDialogs.Instance.ShowError("The Username should be a valid email.", 2000);
          return;
        }

        if (!regex.IsMatch(Email))
        {
          // Uses the same message as the user name check, even though this failure is about Email.
          UserDialogs.Instance.ShowError("The Username should be a valid email.", 2000);
          return;
        }

        await UserSignUpAuthenticationAsync();
      }
      catch (Exception ex)
      {
        System.Diagnostics.Debug.WriteLine(ex);
      }
      finally
      {
        IsBusy = false;
      }
    }

    /// <summary>
    /// Registers the account, logs in with it and fetches the user; only when all three succeed
    /// does it move on to PIN creation, otherwise it ends with the "unable to create your account"
    /// error.
    /// </summary>
    private async Task UserSignUpAuthenticationAsync()
    {
      bool isAuthenticated = false;

      if (!IsConnected)
      {
        UserDialogs.Instance.ShowError("Please connect to the internet in order to log in", 2000);
        return;
      }

      UserDialogs.Instance.ShowLoading("Confirming account details...");
      try
      {
        var registered = await _authenticationService.RegisterUser(new RegisterModel
        {
          UserName = UserName,
          FirstName = FirstName,
          LastName = LastName,
          Email = Email,
          CellPhone = Cellphone,
          Password = Password,
          ConfirmPassword = ConfirmPassword
        });
        if (!registered.HasError && !string.IsNullOrWhiteSpace(registered.Result))
        {
          var token = await _authenticationService.GetTokenAsync(registered.Result, Password);
          var user = token.HasError ? null : await _authenticationService.GetCurrentUserAsync();
          if (user != null)
          {
            SheshaAppSettings.UserName = registered.Result;
            SheshaAppSettings.Password = Password;
            LocalSettingsHelper.Set("Logged In", true);
            isAuthenticated = true;
          }
        }
      }
      catch (Exception)
      {
        UserDialogs.Instance.HideLoading();
        UserDialogs.Instance.ShowError("An error was encountered trying to access the backend. Please try again later.", 2000);
        return;
      }
      finally
      {
        UserDialogs.Instance.HideLoading();
      }

      if (isAuthenticated)
      {
        await GoToPinCreationPage();
      }
      else
      {
        UserDialogs.Instance.HideLoading();
        UserDialogs.Instance.ShowError("We were unable to create your account.", 2000);
      }
    }

    private async Task GoToPinCreationPage()
    {
      await _navigationService.NavigateAsync("Navigation/PinCreationPage");
    }

    #endregion Executions

    #region Can Executions

    /// <summary>
    /// Requires only UserName, FirstName and Password and rejects whitespace-only values. The other
    /// required fields are checked when the command runs.
    /// </summary>
    private bool SignUpCommandCanExecute() => !string.IsNullOrWhiteSpace(UserName) &&
    !String.IsNullOrWhiteSpace(FirstName) &&
    !String.IsNullOrWhiteSpace(Password) && IsNotBusy;

    #endregion Can Executions

    private readonly IUnityContainer _unityContainer;
    private readonly IAuthenticationService _authenticationService;

    #region fields
    private string _UserName;
    private string _FirstName;
    private string _LastName;
    private string _Password;
    private string _Email;
    private string _Cellphone;
    private string _ConfirmPassword;
    #endregion fields
  }
}
