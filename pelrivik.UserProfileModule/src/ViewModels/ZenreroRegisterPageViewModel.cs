using pelrivik.UserProfileModule.Services;
using pelrivik.Statics;
using Prism.Navigation;
using Microsoft.Practices.Unity;
using Prism.Commands;
using pelrivik.UserProfileModule.Views;
using System;
using System.Collections.Generic;
using System.Linq;
using pelrivik.UserProfileModule.AppModels;
using pelrivik.XamUtils.Behaviors;
using Acr.UserDialogs;
using pelrivik.XamUtils.Services;
using pelrivik.XamUtils.Settings;
using pelrivik.XamUtils.Models;
using pelrivik.XamUtils.Helpers;
using Xamarin.Forms;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Microsoft.AppCenter.Crashes;
using FormsToolkit;

namespace pelrivik.UserProfileModule.ViewModels
{
    /// <summary>
    /// Registers without asking for a password. It generates a random one, logs in with it, stores
    /// the form's extra details on the user and opens the area-of-interest page.
    /// </summary>
    public class ZenreroRegisterPageViewModel : PrismBaseViewModel
    {
        private IAuthenticationService _dataServiceField;
        private IUnityContainer _unityContainerField;
        private DelegateCommand RegisterCommandField;
        private DelegateCommand GoToLoginPageCommandField;
        private RegisterModel RegisterModelField;

        private IAuthenticationService _dataService
        {
            get { return _dataServiceField; }
            set
            {
                if (object.Equals(_dataServiceField, value))
                    return;
                _dataServiceField = value;
                OnPropertyChanged("_dataService");
            }
        }

        public IUnityContainer _unityContainer
        {
            get { return _unityContainerField; }
            set
            {
                if (object.Equals(_unityContainerField, value))
                    return;
                _unityContainerField = value;
                OnPropertyChanged("_unityContainer");
            }
        }

        public DelegateCommand RegisterCommand
        {
            get { return RegisterCommandField; }
            set
            {
                if (object.Equals(RegisterCommandField, value))
                    return;
                RegisterCommandField = value;
                OnPropertyChanged("RegisterCommand");
            }
        }

        public DelegateCommand GoToLoginPageCommand
        {
            get { return GoToLoginPageCommandField; }
            set
            {
                if (object.Equals(GoToLoginPageCommandField, value))
                    return;
                GoToLoginPageCommandField = value;
                OnPropertyChanged("GoToLoginPageCommand");
            }
        }

        public RegisterModel RegisterModel
        {
            get { return RegisterModelField; }
            set
            {
                if (object.Equals(RegisterModelField, value))
                    return;
                RegisterModelField = value;
                OnPropertyChanged("RegisterModel");
            }
        }

        /// <summary>
        /// Allows any number of digits and '+' in any position. The '*' would match an empty
        /// string, but IsValidPhoneNumber rejects blank input first.
        /// </summary>
        private const string PhoneRegex = "^[0-9+]*$";

        public ZenreroRegisterPageViewModel(INavigationService navigationService, IUnityContainer unityContainer) : base(navigationService)
        {
            _unityContainer = unityContainer;
            _dataService = _unityContainer.Resolve<IAuthenticationService>();
            RegisterCommand = new DelegateCommand(OnRegisterCommand);
            GoToLoginPageCommand = new DelegateCommand(OnGoToLoginPageCommand);
        }

        private async void OnGoToLoginPageCommand()
        {
            await _navigationService.NavigateAsync(nameof(LoginPage));
        }

        /// <summary>
        /// Examples: "123" and "+++" pass, "12" is too short, and "1 23" fails because of the
        /// space. Other view models also use this check.
        /// </summary>
        public static bool IsValidPhoneNumber(string input)
        {
            var regex = new Regex(PhoneRegex);
            var result = false;

            if (string.IsNullOrWhiteSpace(input))
            {
                result = false;
            }
            else if (input.Length < 3)
            {
                result = false;
            }
            else if (regex.IsMatch(input))
            {
                result = true;
            }
            else
            {
                result = false;
            }

            return result;
        }

        private async void OnRegisterCommand()
        {
            if (!IsConnected)
            {
                UserDialogs.Instance.ShowError("Please connect to the internet in order to register", 2000);

                return;
            }

            // Spaces are stripped before validation so that an email typed with spaces can still
            // pass.
            if (!string.IsNullOrWhiteSpace(RegisterModel.Email))
            {
                RegisterModel.Email = RegisterModel.Email.Replace(" ", "");
            }

            // Fields are checked in this order, and only the first failing one is reported.
            if (!EntryValidatorBehavior.IsValidName(RegisterModel.FirstName))
            {
                UserDialogs.Instance.Alert("Please enter valid first name");
                return;
            }

            if (!EntryValidatorBehavior.IsValidText(RegisterModel.CompanyName))
            {
                UserDialogs.Instance.Alert("Please enter valid company name");
                return;
            }

            // Position is optional. It is validated only when something is entered.
            if(!string.IsNullOrWhiteSpace(RegisterModel.Position))
                if (!EntryValidatorBehavior.IsValidText(RegisterModel.Position))
                {
                    UserDialogs.Instance.Alert("Please enter valid position");
                    return;
                }

            if (!EntryValidatorBehavior.IsValidName(RegisterModel.LastName))
            {
                UserDialogs.Instance.Alert("Please enter valid last name");
                return;
            }

            if (!EntryValidatorBehavior.IsValidEmail(RegisterModel.Email))
            {
                UserDialogs.Instance.Alert("Please enter valid email");
                return;
            }

            if(!IsValidPhoneNumber(RegisterModel.CellPhone))
            {

                UserDialogs.Instance.Alert("Please enter valid phone number");

                return;
            }

            try
            {
                UserDialogs.Instance.Loading();

                // Guid "N" format gives 32 hex characters with no hyphens. It fills both password
                // fields, so the user never types one, and it is later saved in settings like a
                // typed password.
                RegisterModel.ConfirmPassword = RegisterModel.Password = Guid.NewGuid().ToString("N");
                RegisterModel.UserName = RegisterModel.Email;

                var result = await _dataService.RegisterUser(RegisterModel);

                if (!result.HasError && !string.IsNullOrWhiteSpace(result.Result))
                {
                    // Logging in uses the user name the backend returned, not the email sent.
                    RegisterModel.UserName = result.Result;
                    await UserLoginAuthenticationAsync();
                }
                else
                {
                    UserDialogs.Instance.Alert("An error occured trying to register", "Ooops Error");
                }
            }
            catch (Exception ex)
            {
                UserDialogs.Instance.Alert("An error occured trying to register", "Ooops Error");
                Crashes.TrackError(ex);
            }
            finally
            {
                UserDialogs.Instance.Loading().Dispose();
            }

        }

        /// <summary>
        /// A fresh model on every visit clears what was entered before.
        /// </summary>
        public override void OnNavigatingTo(NavigationParameters parameters)
        {
            RegisterModel = new RegisterModel();
        }

        /// <summary>
        /// Logs in with the generated credentials. On success it overwrites position, company and
        /// cell phone on the fetched user with the form values before saving it.
        /// </summary>
        private async Task UserLoginAuthenticationAsync()
        {
            var isAuthenticated = false;

            if (!IsConnected)
            {
                UserDialogs.Instance.ShowError("Please connect to the internet in order to log in", 2000);

                return;
            }
            UserDialogs.Instance.ShowLoading("Logging in...");
            try
            {
                var result = await _dataService.GetTokenAsync(RegisterModel.UserName, RegisterModel.Password);
                if (!result.HasError && !string.IsNullOrWhiteSpace((SheshaAppSettings.Token)))
                {
                    var user = await _dataService.GetCurrentUserAsync();
                    if (user != null)
                    {
                        user.Position = RegisterModel.Position;
                        user.CompanyName = RegisterModel.CompanyName;
                        // The cell phone is stored both on its own in settings and inside the
                        // saved user.
                        SheshaAppSettings.CellPhone = user.CellPhone = RegisterModel.CellPhone;
                        SheshaAppSettings.SetUserInfo(user);
                        // A null user name is stored as an empty string.
                        SheshaAppSettings.UserName = RegisterModel.UserName ?? "";
                        SheshaAppSettings.Password = RegisterModel.Password;

                        isAuthenticated = true;

                        LocalSettingsHelper.Set<bool>("Logged In", true);
                    }
                    else
                    {

                        // When no user comes back, the message depends on connectivity at that
                        // moment.
                        if (!IsConnected)
                        {
                            await UserDialogs.Instance.AlertAsync("Connection problem", "There is no internet connection", "Close");
                            return;
                        }
                        else
                        {
                            await UserDialogs.Instance.AlertAsync("Connection problem", "Cannot connect to server. Please check Login and Password.", "Close");
                            return;
                        }
                    }
                }
                else
                {
                    isAuthenticated = false;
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


            // Preparation runs only after the user was fetched and saved. The exception path has
            // already returned.
            if (isAuthenticated)
            {
                await PrepareApp();
            }
            else
            {
                UserDialogs.Instance.HideLoading();
                UserDialogs.Instance.ShowError("Invalid username and/or password.", 2000);
            }
        }


        private async Task PrepareApp()
        {
            try
            {

                UserDialogs.Instance.ShowLoading("Please wait as we prepare the application.");

                var exceptions = new List<Exception>();
                var unreadMessages = new List<InboxItem>();

                //unsubcribing from smsreceived
                MessagingService.Current.Unsubscribe<SmsMessageModel>("smsReceived");


                var modules = await ModuleLoader.GetModules();
                foreach (var module in modules)
                {
                    // Only types implementing ISheshaModule are resolved, and all other loaded
                    // types are skipped.
                    if (module.ImplementedInterfaces.Contains(typeof(ISheshaModule)))
                    {
                        try
                        {
                            var type = module.AsType();
                            var resolvedModule = _unityContainer.Resolve(type);

                            await ((ISheshaModule)resolvedModule).AfterLoginInitAsync();

                            //getting messages
                            var messages = await ((ISheshaModule)resolvedModule).GetInboxItems();

                            // Every item is collected here, and unread items are filtered out
                            // afterwards for the badge.
                            unreadMessages.AddRange(messages);
                        }
                        catch (Exception e)
                        {
                            exceptions.Add(e);
                        }
                    }
                }

                var unReadItemsCount = unreadMessages.Where(e => !e.IsRead).ToList();

                SheshaAppSettings.NotificationBadge = unReadItemsCount.Count();

                // The relative path pushes onto the current stack. Navigation happens even when
                // some modules failed.
                var uri = new Uri("/AreaOfInterestPage", UriKind.Relative);
                await _navigationService.NavigateAsync(uri);
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            finally
            {
                UserDialogs.Instance.Loading().Dispose();
            }
        }
    }
}
