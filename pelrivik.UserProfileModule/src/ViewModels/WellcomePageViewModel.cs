using System;
using Prism.Commands;
using Prism.Navigation;
using Microsoft.Practices.Unity;
using pelrivik.Statics;
using pelrivik.UserProfileModule.Services;
using pelrivik.UserProfileModule.AppModels;

namespace pelrivik.UserProfileModule.ViewModels
{
    public class WellcomePageViewModel : PrismBaseViewModel, INavigatingAware
    {
        IAuthenticationService dataService;

        private IAuthenticationService _dataService
        {
            get => dataService;
            set
            {
                // Skipping equal values means OnPropertyChanged is raised only on a real change.
                if (object.Equals(dataService, value))
                    return;
                dataService = value;
                OnPropertyChanged();
            }
        }
        IUnityContainer unityContainer;

        public IUnityContainer _unityContainer
        {
            get => unityContainer;
            set
            {
                if (object.Equals(unityContainer, value))
                    return;
                unityContainer = value;
                OnPropertyChanged();
            }
        }
        DelegateCommand registerCommand;

        public DelegateCommand RegisterCommand
        {
            get => registerCommand;
            set
            {
                if (object.Equals(registerCommand, value))
                    return;
                registerCommand = value;
                OnPropertyChanged();
            }
        }
        DelegateCommand continewCommand;

        public DelegateCommand ContinewCommand
        {
            get => continewCommand;
            set
            {
                if (object.Equals(continewCommand, value))
                    return;
                continewCommand = value;
                OnPropertyChanged();
            }
        }
        RegisterModel registerModel;

        public RegisterModel RegisterModel
        {
            get => registerModel;
            set
            {

                if (object.Equals(registerModel, value))
                    return;
                registerModel = value;
                OnPropertyChanged();
            }
        }

        string welcomTextHeader;

        public string WelcomTextHeader
        {
            get => welcomTextHeader;
            set
            {
                // Ordinal comparison, so only an exact character-for-character match skips the
                // change notification.
                if (string.Equals(welcomTextHeader, value, StringComparison.Ordinal))
                    return;
                welcomTextHeader = value;
                OnPropertyChanged();
            }
        }

        string welcomTextBody;

        public string WelcomTextBody
        {
            get => welcomTextBody;
            set
            {
                if (string.Equals(welcomTextBody, value, StringComparison.Ordinal))
                    return;
                welcomTextBody = value;
                OnPropertyChanged();
            }
        }

        public WellcomePageViewModel(INavigationService navigationService
            , IUnityContainer unityContainer

            )
            : base(navigationService)
        {
            // Must be assigned before the next line, which resolves the service through this
            // property.
            _unityContainer = unityContainer;
            _dataService = _unityContainer.Resolve<IAuthenticationService>();
            // Only ContinewCommand gets a handler here, so RegisterCommand stays null.
            ContinewCommand = new DelegateCommand(OnContinewCommand);
            WelcomTextHeader = "Thank you for your time and please enjoy the weekend ahead.";
            WelcomTextBody = "Should you have any queries, please do not hesitate to contact members from the 'Event Team' icon on the home page.";
        }


        /// <summary>
        /// DelegateCommand takes a plain Action, so the handler is async void and the command does
        /// not wait for the navigation to finish.
        /// </summary>
        private async void OnContinewCommand()
        {
            // The leading slash makes Prism reset the navigation stack to this path, so going back
            // does not return to this page.
            await _navigationService.NavigateAsync(new Uri("/AppMasterDetailPage/Navigation/HomePage", UriKind.Relative));
        }
    }
}
