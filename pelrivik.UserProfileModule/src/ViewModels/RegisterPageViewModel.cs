using System;
using Acr.UserDialogs;
using Microsoft.AppCenter.Crashes;
using Microsoft.Practices.Unity;
using pelrivik.Statics;
using pelrivik.UserProfileModule.AppModels;
using pelrivik.UserProfileModule.Services;
using pelrivik.XamUtils.Behaviors;
using Prism.Commands;
using Prism.Navigation;

namespace pelrivik.UserProfileModule.ViewModels
{
    /// <summary>
    /// Creates an account from the registration form and, once the backend has it, opens the log-in
    /// page with the new user name filled in.
    /// </summary>
    public class RegisterPageViewModel : PrismBaseViewModel
    {
        private readonly IAuthenticationService _authenticationService;

        public RegisterPageViewModel(INavigationService navigationService, IUnityContainer unityContainer) : base(navigationService)
        {
            _authenticationService = unityContainer.Resolve<IAuthenticationService>();
            Title = "Registration";
            RegisterModel = new RegisterModel();
            RegisterCommand = new DelegateCommand(OnRegisterCommand);
        }

        public RegisterModel RegisterModel { get; }

        public DelegateCommand RegisterCommand { get; }

        /// <summary>
        /// The first field that fails its check, in form order, is reported; null when all pass.
        /// </summary>
        private string Invalid()
        {
            // Fields are checked in form order. The password only has to be non-empty and match
            // its confirmation exactly.
            if (!EntryValidatorBehavior.IsValidName(RegisterModel.FirstName))
                return "Please enter valid first name";
            if (!EntryValidatorBehavior.IsValidName(RegisterModel.LastName))
                return "Please enter valid last name";
            if (!EntryValidatorBehavior.IsValidEmail(RegisterModel.Email))
                return "Please enter valid email";
            if (!ZenreroRegisterPageViewModel.IsValidPhoneNumber(RegisterModel.CellPhone))
                return "Please enter valid phone number";
            if (string.IsNullOrEmpty(RegisterModel.Password))
                return "Please enter a password";
            if (RegisterModel.Password != RegisterModel.ConfirmPassword)
                return "The passwords do not match";
            return null;
        }

        private async void OnRegisterCommand()
        {
            // Connectivity is checked before validation, so the form is not examined while
            // offline.
            if (!IsConnected)
            {
                UserDialogs.Instance.ShowError("Please connect to the internet in order to register", 2000);
                return;
            }
            // Spaces are removed before validation, so the email that is checked is the one that
            // is sent. A null email stays null and fails the check.
            RegisterModel.Email = RegisterModel.Email?.Replace(" ", "");
            var invalid = Invalid();
            if (invalid != null)
            {
                UserDialogs.Instance.Alert(invalid);
                return;
            }

            UserDialogs.Instance.ShowLoading("Registering...");
            try
            {
                // The email doubles as the user name.
                RegisterModel.UserName = RegisterModel.Email;
                var result = await _authenticationService.RegisterUser(RegisterModel);
                UserDialogs.Instance.HideLoading();
                // A non-blank result is required because it is the user name handed to the log-in
                // page.
                if (result.HasError || string.IsNullOrWhiteSpace(result.Result))
                {
                    UserDialogs.Instance.Alert("An error occured trying to register", "Ooops Error");
                    return;
                }
                UserDialogs.Instance.Toast("Your account was created, please log in.");
                // The absolute path replaces the stack, so Back does not return to the filled
                // form.
                await _navigationService.NavigateAsync("/Navigation/LoginPage", new NavigationParameters { { "UserName", result.Result } });
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                UserDialogs.Instance.HideLoading();
                UserDialogs.Instance.Alert("An error occured trying to register", "Ooops Error");
            }
        }
    }
}
