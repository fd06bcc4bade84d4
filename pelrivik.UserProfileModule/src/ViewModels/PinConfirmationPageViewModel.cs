using Acr.UserDialogs;
using pelrivik.UserProfileModule.Services;
using pelrivik.Statics;
using Prism.Navigation;
using Microsoft.Practices.Unity;
using Prism.Commands;
using System;
using System.Linq;
using pelrivik.XamUtils.Settings;
using pelrivik.XamUtils.Services;
using System.Reflection;
using Xamarin.Forms;
using Akavache;
using Plugin.Settings;

namespace pelrivik.UserProfileModule.ViewModels
{
    public class PinConfirmationPageViewModel : PrismBaseViewModel
    {
        private readonly IUnityContainer _unityContainer;

        private string _pin;
        public string Pin
        {
            get => _pin;
            set
            {
                if (string.Equals(_pin, value, StringComparison.Ordinal))
                    return;
                _pin = value;
                OnPropertyChanged("Pin");
            }
        }

        public DelegateCommand PinConfirmationCommand { get; }

        private DelegateCommand _backButtonCommand;
        public DelegateCommand BackButtonCommand
        {
            get => _backButtonCommand;
            set
            {
                if (object.Equals(_backButtonCommand, value))
                    return;
                _backButtonCommand = value;
                OnPropertyChanged("BackButtonCommand");
            }
        }

        public PinConfirmationPageViewModel(INavigationService navigationService, IUnityContainer unityContainer) : base(navigationService)
        {
            System.Diagnostics.Debug.WriteLine($"{DateTime.Now} Initialize PinConfirmationPageViewModel");

            _unityContainer = unityContainer;
            
            Title = "Pin Confirmation";

            // ObservesProperty re-queries CanExecute whenever Pin changes. CanExecute always
            // returns true, so the button is never disabled.
            PinConfirmationCommand = new DelegateCommand(OnPinConfirmationCommandExecuted, PinConfirmationCommandCanExecute)
                .ObservesProperty(() => Pin);

            BackButtonCommand = new DelegateCommand(OnBackButton);
        }

        /// <summary>
        /// Clears the first-use flag, the local cache and the "Logged In" setting before
        /// navigating, so the login page starts with no stored session.
        /// </summary>
        private async void OnBackButton()
        {
            SheshaAppSettings.IsNotFirstUse = false;
            BlobCache.LocalMachine.InvalidateAll();
            CrossSettings.Current.Remove("Logged In");


            if(Device.OS == TargetPlatform.Android)
            {
                // Push unregistration runs only on Android, on a worker thread; the awaited task
                // finishes before navigation starts.
                await System.Threading.Tasks.Task.Factory.StartNew(() => {
                    var push = DependencyService.Get<IPushNotifications>();
                    push.Unregister();
                });
            }

            // The leading slash makes this Prism navigation reset the stack, so the user cannot go
            // back to this page.
            var uri = new Uri("/Navigation/LoginPage", UriKind.Relative);
            await _navigationService.NavigateAsync(uri);

            // Runs after the login page is shown. It is async void, so nothing waits for the
            // module cleanup to finish.
            AfterLogingOut();
        }

        private async void AfterLogingOut()
        {
            var modules = await ModuleLoader.GetModules();
            foreach (var module in modules)
            {
                if (module.ImplementedInterfaces.Contains(typeof(ISheshaModule)))
                {
                    // Each module is resolved and notified separately, and its exceptions are
                    // swallowed, so one failing module does not stop the rest.
                    try
                    {
                        var type = module.AsType();
                        var resolvedModule = _unityContainer.Resolve(type);
                        await ((ISheshaModule)resolvedModule).AfterLogingOut();

                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// async void command handler: the catch keeps exceptions from escaping, and finally clears
        /// IsBusy and the loading dialog on every path.
        /// </summary>
        private async void OnPinConfirmationCommandExecuted()
        {
            IsBusy = true;
            try
            {
                await PinConfirmationAsync();
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex);
            }
            finally
            {
                IsBusy = false;
                UserDialogs.Instance.HideLoading();
            }
        }
        private async System.Threading.Tasks.Task PinConfirmationAsync()
        {
            var isAuthenticated = false;

            try
            {
                // The null or empty check must come before Pin.Equals, which would throw on null.
                if (string.IsNullOrEmpty(Pin))
                {
                    UserDialogs.Instance.ShowError("Please enter the pin you created on registration", 2000);
                    return;
                }

                // Ordinal, case-sensitive comparison against the stored pin.
                if (!Pin.Equals(SheshaAppSettings.Pin))
                {
                    UserDialogs.Instance.ShowError("The pin that you entered does not match your registered pin", 2000);
                    return;
                }
                isAuthenticated = true;

            }
            catch (Exception)
            {
                UserDialogs.Instance.HideLoading();

                UserDialogs.Instance.ShowError("There was an error trying to confirm your pin.", 2000);
                return;
            }
            finally
            {
                UserDialogs.Instance.HideLoading();
            }

            // Navigation sits outside the try, so its failures reach the command handler instead
            // of showing the pin error.
            if (isAuthenticated)
            {
                await GoToHomePage();
            }
            else
            {
                UserDialogs.Instance.HideLoading();
                UserDialogs.Instance.ShowError("You have entered an invalid pin.", 2000);
            }
           
        }

        private async System.Threading.Tasks.Task GoToHomePage()
        {
            UserDialogs.Instance.ShowLoading("Welcome back, updating application.");
            await _navigationService.GoBackAsync(null, true, true);
            UserDialogs.Instance.HideLoading();
        }



        private bool PinConfirmationCommandCanExecute()
        {
            return true;
        }
    }
}
