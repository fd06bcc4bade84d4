using Acr.UserDialogs;
using pelrivik.UserProfileModule.Services;
using pelrivik.XamUtils.Helpers;
using pelrivik.XamUtils.Models;
using pelrivik.XamUtils.Services;
using pelrivik.XamUtils.Settings;
using FormsToolkit;
using Microsoft.Practices.Unity;
using Prism.Commands;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace pelrivik.UserProfileModule.ViewModels
{
    /// <summary>
    /// Accepts the one-time SMS code, verifies it, loads the signed-in user and initialises the
    /// feature modules.
    /// </summary>
    public class ConfirmOtpPageViewModel : pelrivik.Statics.PrismBaseViewModel
    {

        private readonly IUnityContainer _unityContainer;
        private DelegateCommand _SubmitCommand;
        private string _otpCode;
        private string _mobileNumber;
        private readonly ISmsReceiverService _receiver;
        private readonly IAuthenticationService _authenticationService;
        public DelegateCommand SubmitCommand
        {
            get { return _SubmitCommand; }
            set
            {
                if (Equals(_SubmitCommand, value))
                    return;

                _SubmitCommand = value;
                OnPropertyChanged();
            }
        }

        public string OtpCode
        {
            get => _otpCode;
            set
            {
                if (String.Equals(_otpCode, value, StringComparison.Ordinal))
                    return;

                _otpCode = value;
                OnPropertyChanged();
            }
        }

        public ConfirmOtpPageViewModel(INavigationService navigationService, IUnityContainer unityContainer) : base(navigationService)
        {
            _unityContainer = unityContainer;

            _receiver = _unityContainer.Resolve<ISmsReceiverService>();

            // Incoming SMS messages are republished as "smsReceived" so the subscription below
            // handles them.
            _receiver.MessageReceived = (message) =>
                                          {
                                              MessagingService.Current.SendMessage<SmsMessageModel>("smsReceived", message);
                                          };
            // The receiver is started in the constructor and keeps running for as long as it is
            // held here.
            _receiver.StartService();
            _authenticationService = _unityContainer.Resolve<IAuthenticationService>();
            SubmitCommand = new DelegateCommand(OnSubmitCommand);

            
            // The first run of four digits becomes the code; for example, "Your code 482913" gives
            // "4829". With no match the value is an empty string, and it is still submitted.
            MessagingService.Current.Subscribe<SmsMessageModel>("smsReceived", async (e, msg) =>
            {
                var code = Regex.Match(msg.Message, @"(\d{4})");
                OtpCode = code.Value;

                OnSubmitCommand();
            });
        }
        
        /// <summary>
        /// The number the code was sent to, as the page that sent it hands it on.
        /// </summary>
        public override void OnNavigatingTo(NavigationParameters parameters)
        {
            _mobileNumber = (string)parameters["mobileNumber"];
        }

        /// <summary>
        /// Being async void, any exception thrown outside the try block cannot be caught by the
        /// caller.
        /// </summary>
        private async void OnSubmitCommand()
        {
            IsBusy = true;
            bool isAuthenticated = false;
            // This check sits outside the try/finally, so IsBusy has to be cleared here by hand.
            if (!IsConnected)
            {
                UserDialogs.Instance.ShowError("Please connect to the internet.", 2000);
                IsBusy = false;
                return;
            }
            try
            {
               // A null code is sent as an empty string.
               var result = await _authenticationService.VerifyTokenAsync(OtpCode ?? "", _mobileNumber ?? "");

                // Success needs both a result without errors and a token stored in the settings.
                if (result.HasError || string.IsNullOrWhiteSpace(SheshaAppSettings.Token))
                {
                    isAuthenticated = false;
                }
                else
                {
                    var user = await _authenticationService.GetCurrentUserAsync();
                    // A null user is reported as either no internet or a server or code problem,
                    // depending on connectivity.
                    if (user == null)
                    {
                        if (!IsConnected)
                        {
                            await UserDialogs.Instance.AlertAsync("Connection problem",
                                                                    "There is no internet connection",
                                                                    "Close");
                        }
                        else
                        { 
                            await UserDialogs.Instance.AlertAsync("Connection problem",
                                                                  "Cannot connect to server. Please check Verification code.",
                                                                  "Close");
                        }
                        IsBusy = false;
                        return;
                    }
                    isAuthenticated = true;
                    LocalSettingsHelper.Set<bool>(Key: "Logged In", AppliesTo: true);

                }
                
            }

            catch (Exception ex)
            {
                UserDialogs.Instance.HideLoading();
                // Any failure during verification ends the attempt here; finally still hides the
                // loading dialog.
                UserDialogs.Instance.ShowError("An error was encountered trying to access the backend. Please try again later.",2000);
                IsBusy = false;
                return;
            }
            finally
            {
                
                UserDialogs.Instance.HideLoading();
            }

            // Module initialisation and navigation happen only after both verification and the
            // user lookup succeed.
            if (isAuthenticated)
            {
                UserDialogs.Instance.ShowLoading("Please wait as we prepare the application to be used for the first time.");

                // Failures are collected so that one failing module neither stops the others nor
                // blocks navigation.
                var exceptionList = new List<Exception>();

                //Unsubscribe from SmsMessage
                MessagingService.Current.Unsubscribe<SmsMessageModel>("smsReceived");

                var modules = await ModuleLoader.GetModules();
                foreach (var m in modules)
                {
                    // Only types that implement ISheshaModule are resolved, through the container
                    // so their dependencies are injected.
                    if (m.ImplementedInterfaces.Contains(typeof(ISheshaModule)))
                    {

                        try
                        {
                            var t = m.AsType();
                            var module = _unityContainer.Resolve(t) as ISheshaModule;
                            await (module).AfterLoginInitAsync();

                        }
                        catch (Exception e)
                        {
                            exceptionList.Add(e);
                        }



                    }
                }
                
                // The leading "/" makes this an absolute navigation, which replaces the stack so
                // Back cannot return to the code screen.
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
    }
}
