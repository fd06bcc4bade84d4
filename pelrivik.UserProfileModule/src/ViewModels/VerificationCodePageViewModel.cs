using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Acr.UserDialogs;
using pelrivik.Statics;
using pelrivik.UserProfileModule.Services;
using pelrivik.XamUtils.Helpers;
using pelrivik.XamUtils.Models;
using pelrivik.XamUtils.Services;
using pelrivik.XamUtils.Settings;
using FormsToolkit;
using Microsoft.Practices.Unity;
using Prism.Commands;
using Prism.Navigation;

namespace pelrivik.UserProfileModule.ViewModels
{
  /// <summary>
  /// View model for SMS code confirmation: verifies the code, loads the user, runs each app
  /// module's post-login setup and opens the home page.
  /// </summary>
  public class VerificationCodePageViewModel : PrismBaseViewModel
  {
    public VerificationCodePageViewModel(INavigationService navigationService, IUnityContainer unityContainer) :
      base(navigationService)
    {
      _unityContainer = unityContainer;
      _authenticationService = _unityContainer.Resolve<IAuthenticationService>();

      // An incoming SMS fills in the code and starts verification automatically, without the user
      // pressing the button.
      MessagingService.Current.Subscribe<SmsMessageModel>("smsReceived", async (e, msg) =>
      {
        //extract 4 digits
        var code = Regex.Match(msg.Message, @"(\d{4})");
        this.Code = code.Value;

        await VerifyCodeCommandExecuted();
      });

      VerifyCodeCommand = new DelegateCommand(async () => await VerifyCodeCommandExecuted());
    }

    #region Properties
    public string MobileNumber
    {
      get { return _MobileNumber; }
      set
      {
        if (string.Equals(_MobileNumber, value, StringComparison.Ordinal))
          return;
        _MobileNumber = value;
        OnPropertyChanged(nameof(MobileNumber));
      }
    }

    public string Code
    {
      get { return _Code; }
      set
      {
        if (string.Equals(_Code, value, StringComparison.Ordinal))
          return;
        _Code = value;
        OnPropertyChanged(nameof(Code));
      }
    }

    public DelegateCommand VerifyCodeCommand
    {
      get { return _VerifyCodeCommand; }
      set
      {
        if (object.Equals(_VerifyCodeCommand, value))
          return;
        _VerifyCodeCommand = value;
        OnPropertyChanged(nameof(VerifyCodeCommand));
      }
    }


    public override async void OnNavigatingTo(NavigationParameters parameters)
    {
      // Expects the previous page to pass "mobileNumber". A missing key or a non-string value
      // fails here.
      MobileNumber = (string)parameters["mobileNumber"];
    }


    #endregion Properties

    #region Executions

    public async Task VerifyCodeCommandExecuted()
    {
      IsBusy = true;
      bool isAuthenticated = false;

      // This early return clears IsBusy first.
      if (!IsConnected)
      {
        UserDialogs.Instance.ShowError("Please connect to the internet in order to log in", 2000);
        IsBusy = false;
        return;
      }

      UserDialogs.Instance.ShowLoading("Logging in...");

      try
      {
        //verifying the token
        var result = await _authenticationService.VerifyTokenAsync(Code ?? "", MobileNumber ?? "");

        // Verification counts as failed if the call reports an error or if no token has been
        // stored afterwards.
        if (result.HasError || string.IsNullOrWhiteSpace(SheshaAppSettings.Token))
        {
          isAuthenticated = false;
        }
        else
        {
          //retriving the user information
          var user = await _authenticationService.GetCurrentUserAsync();
          if (user == null)
          {
            if (!IsConnected)
            {
              await UserDialogs.Instance.AlertAsync("Connection problem", "There is no internet connection", "Close");
              // Returning here clears IsBusy first, and finally still hides the
              // loading dialog.
              IsBusy = false;
              return;
            }

            await UserDialogs.Instance.AlertAsync("Connection problem", "Cannot connect to server. Please check Verification code.", "Close");
            IsBusy = false;
            return;
          }
          else  //login successfull as we have all the user details
          {
            isAuthenticated = true;
            LocalSettingsHelper.Set("Logged In", true);
          }
        }
      }
      catch (System.Exception ex)
      {
        UserDialogs.Instance.HideLoading();
        UserDialogs.Instance.ShowError("An error was encountered trying to access the backend. Please try again later.", 2000);
        IsBusy = false;
        return;
      }
      finally
      {
        UserDialogs.Instance.HideLoading();
      }

      if (isAuthenticated)
      {
        UserDialogs.Instance.ShowLoading("Please wait as we prepare the application to be used for the first time.");

        var exceptionList = new System.Collections.Generic.List<System.Exception>();

        // Unsubscribes before module setup so that a later SMS cannot start a second verification.
        MessagingService.Current.Unsubscribe<SmsMessageModel>("smsReceived");

        //run required tasks
        var modules = await ModuleLoader.GetModules();
        foreach (var module in modules)
        {
          //make sure we only run this on our application modules
          if (module.ImplementedInterfaces.Contains(typeof(ISheshaModule)))
          {
            try
            {
              var type = module.AsType();
              var resolve = _unityContainer.Resolve(type);
              await ((ISheshaModule)resolve).AfterLoginInitAsync();
            }
            catch (System.Exception ex)
            {
              // A failing module is collected and does not stop the others or the navigation to
              // the home page.
              exceptionList.Add(ex);
            }
          }
        }

        await _navigationService.NavigateAsync("/AppMasterDetailPage/Navigation/HomePage");
        UserDialogs.Instance.HideLoading();
      }
      else
      {

        UserDialogs.Instance.HideLoading();
        UserDialogs.Instance.ShowError("Unable to Verify Code", 2000);
      }

      IsBusy = false;
    }
    #endregion Executions

    private readonly IAuthenticationService _authenticationService;
    private readonly IUnityContainer _unityContainer;

    #region fields
    private string _MobileNumber;
    private string _Code;
    private DelegateCommand _VerifyCodeCommand;
    #endregion fields
  }
}
