using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Akavache;
using Microsoft.AppCenter.Crashes;
using Microsoft.Practices.Unity;
using pelrivik.Statics;
using pelrivik.UserProfileModule.Services;
using pelrivik.XamUtils.Helpers;
using pelrivik.XamUtils.Models;
using pelrivik.XamUtils.Services;
using pelrivik.XamUtils.Settings;
using Plugin.Settings;
using Prism.Commands;
using Prism.Navigation;
using Xamarin.Forms;

namespace pelrivik.UserProfileModule.ViewModels
{
    /// <summary>
    /// Logs a user in with user name and password, prepares every module for that user and moves
    /// on: on first use to the terms and PIN creation, otherwise home. Opened with Logout=true it
    /// first ends the current session.
    /// </summary>
    public class LoginPageViewModel : PrismBaseViewModel
    {
        private readonly IUnityContainer _unityContainer;
        private readonly IAuthenticationService _authenticationService;
        private string _userName;
        private string _password;

        public LoginPageViewModel(INavigationService navigationService, IUnityContainer unityContainer) : base(navigationService)
        {
            _unityContainer = unityContainer;
            _authenticationService = unityContainer.Resolve<IAuthenticationService>();
            Title = "Login";
            AppTitle = DisplayNames.AppName;
            LoginCommand = new DelegateCommand(OnLoginCommand);
            RegisterCommand = new DelegateCommand(async () => await _navigationService.NavigateAsync("RegisterPage"));
        }

        public string AppTitle { get; }

        public string UserName
        {
            get { return _userName; }
            set
            {
                if (string.Equals(_userName, value, StringComparison.Ordinal))
                    return;
                _userName = value;
                OnPropertyChanged(nameof(UserName));
            }
        }

        public string Password
        {
            get { return _password; }
            set
            {
                if (string.Equals(_password, value, StringComparison.Ordinal))
                    return;
                _password = value;
                OnPropertyChanged(nameof(Password));
            }
        }

        public DelegateCommand LoginCommand { get; }

        public DelegateCommand RegisterCommand { get; }

        public override void OnNavigatingTo(NavigationParameters parameters)
        {
            // Matched without case, so both a bool true (whose ToString gives "True") and the
            // string "true" end the session.
            if (string.Equals(parameters["Logout"]?.ToString(), "true", StringComparison.OrdinalIgnoreCase))
                LogOut();
            // Only a string value fills the field; null or any other type leaves the typed name as
            // it is. The registration page passes the new user name under this key.
            if (parameters["UserName"] is string userName)
                UserName = userName;
        }

        /// <summary>
        /// Ends the session as the PIN confirmation's back button does: the app starts again from
        /// the first-use steps, its caches and the log-in flag are cleared, the device stops
        /// receiving pushes and each module forgets the user's data.
        /// </summary>
        private async void LogOut()
        {
            // Clearing this sends the next successful log-in to the terms page instead of home.
            SheshaAppSettings.IsNotFirstUse = false;
            BlobCache.LocalMachine.InvalidateAll();
            // This is the same key that a successful log-in sets to true.
            CrossSettings.Current.Remove("Logged In");
            if (Device.RuntimePlatform == Device.Android)
                await Task.Run(() => DependencyService.Get<IPushNotifications>()?.Unregister());

            // A module that throws is reported and the remaining modules still forget their data.
            foreach (var module in await ModuleLoader.GetModules())
            {
                try
                {
                    await ((ISheshaModule)_unityContainer.Resolve(module.AsType())).AfterLogingOut();
                }
                catch (Exception ex)
                {
                    Crashes.TrackError(ex);
                }
            }
        }

        private async void OnLoginCommand()
        {
            // This stops a second tap from starting a parallel log-in while one is running. IsBusy
            // is reset in finally.
            if (IsBusy)
                return;
            if (string.IsNullOrWhiteSpace(UserName) || string.IsNullOrWhiteSpace(Password))
            {
                UserDialogs.Instance.ShowError("Please fill in all fields to login", 2000);
                return;
            }
            if (!IsConnected)
            {
                UserDialogs.Instance.ShowError("Please connect to the internet in order to log in", 2000);
                return;
            }

            IsBusy = true;
            UserDialogs.Instance.ShowLoading("Logging in...");
            try
            {
                // The trimmed name is both sent and stored, while the password is used exactly as
                // typed.
                var userName = UserName.Trim();
                var token = await _authenticationService.GetTokenAsync(userName, Password);
                // A response without error still counts as a failure when no token ends up in
                // settings.
                if (token.HasError || string.IsNullOrWhiteSpace(SheshaAppSettings.Token))
                {
                    UserDialogs.Instance.HideLoading();
                    UserDialogs.Instance.ShowError("Invalid username and/or password.", 2000);
                    return;
                }

                // GetCurrentUserAsync tells the user itself when the details can't be fetched.
                var user = await _authenticationService.GetCurrentUserAsync();
                // Returning here still passes through finally, so the loading dialog is hidden and
                // IsBusy is cleared.
                if (user == null)
                    return;

                // Credentials and the log-in flag are saved only after the user details come back,
                // so a failed fetch stores nothing.
                SheshaAppSettings.UserName = userName;
                SheshaAppSettings.Password = Password;
                LocalSettingsHelper.Set("Logged In", true);

                UserDialogs.Instance.ShowLoading("Please wait as we prepare the application.");
                await PrepareAppAsync();
                UserDialogs.Instance.HideLoading();

                // IsNotFirstUse is set only after a PIN has been created, so until then every
                // log-in goes through the terms page again.
                if (SheshaAppSettings.IsNotFirstUse)
                    await _navigationService.NavigateAsync("/AppMasterDetailPage/Navigation/HomePage");
                else
                    await _navigationService.NavigateAsync("TermsConditionsPage");
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                UserDialogs.Instance.HideLoading();
                UserDialogs.Instance.ShowError("An error was encountered trying to access the backend. Please try again later.", 2000);
            }
            finally
            {
                // This runs on every exit, including the early returns, so no path leaves the
                // loading dialog showing.
                UserDialogs.Instance.HideLoading();
                IsBusy = false;
            }
        }

        /// <summary>
        /// Lets each module load the user's data and counts the unread inbox items for the badge.
        /// A module that fails is reported and skipped.
        /// </summary>
        private async Task PrepareAppAsync()
        {
            var unread = new List<InboxItem>();
            foreach (var module in await ModuleLoader.GetModules())
            {
                try
                {
                    var resolvedModule = (ISheshaModule)_unityContainer.Resolve(module.AsType());
                    await resolvedModule.AfterLoginInitAsync();
                    // Only unread items are kept, so the badge is the sum over the modules that
                    // succeeded.
                    unread.AddRange((await resolvedModule.GetInboxItems()).Where(e => !e.IsRead));
                }
                catch (Exception ex)
                {
                    Crashes.TrackError(ex);
                }
            }
            // A failing module adds nothing, and if every module fails the badge becomes 0.
            SheshaAppSettings.NotificationBadge = unread.Count;
        }
    }
}
