using System;
using Acr.UserDialogs;
using Microsoft.Practices.Unity;
using pelrivik.Statics;
using pelrivik.UserProfileModule.Services;
using Prism.Commands;
using Prism.Navigation;

namespace pelrivik.UserProfileModule.ViewModels
{
    /// <summary>
    /// Asks the backend to text a one-time code to the mobile number, then opens the page where
    /// the code is entered.
    /// </summary>
    public class LoginWithCellNumberPageViewModel : PrismBaseViewModel
    {
        private readonly IAuthenticationService _authenticationService;
        private string _mobileNumber;

        public LoginWithCellNumberPageViewModel(INavigationService navigationService, IUnityContainer unityContainer) : base(navigationService)
        {
            _authenticationService = unityContainer.Resolve<IAuthenticationService>();
            Title = "Login";
            VerificationCode = new DelegateCommand(OnVerificationCode);
        }

        public string MobileNumber
        {
            get { return _mobileNumber; }
            set
            {
                if (string.Equals(_mobileNumber, value, StringComparison.Ordinal))
                    return;
                _mobileNumber = value;
                OnPropertyChanged(nameof(MobileNumber));
            }
        }

        public DelegateCommand VerificationCode { get; }

        private async void OnVerificationCode()
        {
            // This uses the same check as registration: at least 3 characters, made only of digits
            // and '+'.
            if (!ZenreroRegisterPageViewModel.IsValidPhoneNumber(MobileNumber))
            {
                UserDialogs.Instance.ShowError("Please enter a valid mobile number", 2000);
                return;
            }
            if (!IsConnected)
            {
                UserDialogs.Instance.ShowError("Please connect to the internet in order to log in", 2000);
                return;
            }

            // The loading dialog is hidden before the result is checked, so the error message is
            // not covered.
            UserDialogs.Instance.ShowLoading("Sending code...");
            var sent = await _authenticationService.OtpSignAsync(MobileNumber);
            UserDialogs.Instance.HideLoading();
            // Both an error and a false result count as the code not being sent.
            if (sent.HasError || !sent.Result)
            {
                UserDialogs.Instance.ShowError("We could not send a code to this number", 2000);
                return;
            }

            // The number goes to the code page untrimmed, under the key "mobileNumber".
            await _navigationService.NavigateAsync("VerificationCodePage", new NavigationParameters { { "mobileNumber", MobileNumber } });
        }
    }
}
