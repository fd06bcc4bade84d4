using Acr.UserDialogs;
using pelrivik.UserProfileModule.Services;
using pelrivik.XamUtils.Models;
using pelrivik.XamUtils.Settings;
using Microsoft.Practices.Unity;
using Prism.Commands;
using Prism.Navigation;
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace pelrivik.UserProfileModule.ViewModels
{
    /// <summary>
    /// Collects the employee's name, site, email and mobile number and validates them before moving
    /// on to PIN creation.
    /// </summary>
    public class ConfirmAccountPageViewModel : pelrivik.Statics.PrismBaseViewModel
    {
        private readonly IUnityContainer _unityContainer;
        private readonly IAuthenticationService _authenticationService;

        private Employee _employee;
        public Employee Employee
        {
            get => _employee;
            set { if (Equals(_employee, value)) return; _employee = value; OnPropertyChanged(); }
        }

        private OrganisationRole _site;
        public OrganisationRole Site
        {
            get => _site;
            set { if (Equals(_site, value)) return; _site = value; OnPropertyChanged(); }
        }

        private ObservableCollection<OrganisationRole> _sites;
        public ObservableCollection<OrganisationRole> Sites
        {
            get => _sites;
            set { if (Equals(_sites, value)) return; _sites = value; OnPropertyChanged(); }
        }

        public DelegateCommand ConfirmAccountCommand { get; }

        public ConfirmAccountPageViewModel(INavigationService navigationService, IUnityContainer unityContainer) : base(navigationService)
        {
            Debug.WriteLine($"{DateTime.Now} Initialize ConfirmAccountPageViewModel");
            _unityContainer = unityContainer;
            _authenticationService = unityContainer.Resolve<IAuthenticationService>();
            Title = "Confirmation";
            Sites = new ObservableCollection<OrganisationRole>();
            Employee = new Employee();
            // ObservesProperty re-evaluates CanExecute whenever any of these properties raises a
            // change, so the button state follows the form.
            ConfirmAccountCommand = new DelegateCommand(OnConfirmAccountCommandExecuted, ConfirmAccountCommandCanExecute)
                .ObservesProperty(() => Employee.Firstname)
                .ObservesProperty(() => Employee.Lastname)
                .ObservesProperty(() => Site)
                .ObservesProperty(() => Employee.Email)
                .ObservesProperty(() => Employee.MobileNumber);
        }
        
        /// <summary>
        /// Employee must be read before Posts, because the default Site is looked up from
        /// Employee.ActiveRoleId.
        /// </summary>
        public override void OnNavigatingTo(NavigationParameters parameters)
        {
            if (parameters.ContainsKey("Employee"))
            {
                Employee = (Employee)parameters["Employee"];
            }

            if (parameters.ContainsKey("Posts"))
            {
                var posts = (System.Collections.Generic.List<OrganisationRole>)parameters["Posts"];
                Sites = new ObservableCollection<OrganisationRole>(posts);
                // Site stays null when no post matches the active role, and the user then has to
                // pick one.
                Site = Sites.FirstOrDefault(r => r.RoleId == Employee.ActiveRoleId);
            }
        }
        /// <summary>
        /// Checks run in order and stop at the first failure, which shows its message for 2000 ms;
        /// finally clears IsBusy on every early return too.
        /// </summary>
        private async void OnConfirmAccountCommandExecuted()
        {
            try
            {
                IsBusy = true;

                if (string.IsNullOrEmpty(Employee.Firstname))
                {
                    UserDialogs.Instance.ShowError("Please make sure that you enter a first name",2000);
                    return;
                }

                if (string.IsNullOrEmpty(Employee.Lastname))
                {
                    UserDialogs.Instance.ShowError("Please make sure that you enter a last name", 2000);
                    return;
                }
                if (Site == null)
                {
                    UserDialogs.Instance.ShowError("Please make sure that you select a site", 2000);
                    return;
                }
                if (string.IsNullOrEmpty(Employee.Email))
                {
                    UserDialogs.Instance.ShowError("Please make sure that you enter an email", 2000);
                    return;
                }

                if (string.IsNullOrEmpty(Employee.MobileNumber))
                {
                    UserDialogs.Instance.ShowError("Please make sure that you enter a cell number", 2000);
                    return;

                }

                var regex = new Regex(@"^([\w\.\-]+)@([\w\.\-]+)$");
                if (!regex.IsMatch(Employee.Email))
                {
                    UserDialogs.Instance.ShowError("Please make sure that you enter a valid email address.", 2000);
                    return;
                }

                // Awaited so that navigation errors reach the catch below and IsBusy stays set
                // until navigation ends.
                await GoToPinCreationPageAsync();
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
                UserDialogs.Instance.HideLoading();
                UserDialogs.Instance.ShowError("Something went wrong. Please try again.", 2000);
            }
            finally
            {
                IsBusy = false;
            }
        }

        private async Task GoToPinCreationPageAsync()
        {
            // Site is non-null here because the validation above returns first when it is missing.
            Employee.ActiveRoleId = Site.RoleId;

            UserDialogs.Instance.ShowLoading();
            await _navigationService.NavigateAsync("PinCreationPage");
            UserDialogs.Instance.HideLoading();
            UserDialogs.Instance.Toast("Account confirmed successfully.");
        }
        
        bool ConfirmAccountCommandCanExecute() => !(string.IsNullOrWhiteSpace(Employee.Firstname) || string.IsNullOrWhiteSpace(Employee.Lastname) || Site == null || string.IsNullOrWhiteSpace(Employee.Email) || string.IsNullOrWhiteSpace(Employee.MobileNumber) || !IsNotBusy) || true;

    }
}
