using System;
using System.Linq;
using Acr.UserDialogs;
using Microsoft.Practices.Unity;
using pelrivik.Statics;
using pelrivik.XamUtils.Settings;
using Prism.Commands;
using Prism.Navigation;

namespace pelrivik.UserProfileModule.ViewModels
{
    /// <summary>
    /// The user chooses the 4-digit PIN that unlocks the app, typed twice; once both match it is
    /// stored, the first-use steps are done and the app opens home.
    /// </summary>
    public class PinCreationPageViewModel : PrismBaseViewModel
    {
        private string _pin;
        private string _confirmPin;

        public PinCreationPageViewModel(INavigationService navigationService, IUnityContainer unityContainer) : base(navigationService)
        {
            Title = "Pin Creation";
            PinCreationCommand = new DelegateCommand(OnPinCreationCommand);
        }

        public string Pin
        {
            get { return _pin; }
            set
            {
                if (string.Equals(_pin, value, StringComparison.Ordinal))
                    return;
                _pin = value;
                OnPropertyChanged(nameof(Pin));
            }
        }

        public string ConfirmPin
        {
            get { return _confirmPin; }
            set
            {
                if (string.Equals(_confirmPin, value, StringComparison.Ordinal))
                    return;
                _confirmPin = value;
                OnPropertyChanged(nameof(ConfirmPin));
            }
        }

        public DelegateCommand PinCreationCommand { get; }

        private async void OnPinCreationCommand()
        {
            // The PIN must be exactly 4 characters. char.IsDigit accepts any Unicode decimal
            // digit, not only 0-9.
            if (Pin == null || Pin.Length != 4 || !Pin.All(char.IsDigit))
            {
                UserDialogs.Instance.ShowError("Please enter a 4 digit PIN", 2000);
                return;
            }
            // Pin is non-null here, so a null or empty confirmation never matches.
            if (!string.Equals(Pin, ConfirmPin, StringComparison.Ordinal))
            {
                UserDialogs.Instance.ShowError("The PINs you entered do not match", 2000);
                return;
            }

            // The PIN is stored before the flag, and the flag makes later log-ins go straight
            // home.
            SheshaAppSettings.Pin = Pin;
            SheshaAppSettings.IsNotFirstUse = true;
            // The absolute path replaces the navigation stack, so Back cannot return to the
            // first-use pages.
            await _navigationService.NavigateAsync("/AppMasterDetailPage/Navigation/HomePage");
        }
    }
}
