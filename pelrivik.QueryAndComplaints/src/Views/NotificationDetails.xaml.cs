/*
 * Shows one notification's details and attachments. Navigation parameters supply either the
 * Notification itself or an id to fetch it by. Fetched notifications are flagged as opened, which
 * lowers the shared unopened count, saves them and refreshes the app badge. Each navigation binds
 * a fresh view model, but the attachment list is filled only on the first one. Tapped attachments
 * are downloaded from the backend and shown in-app or handed to the platform file opener. A chosen
 * vote is written onto the notification and sent to the server.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Acr.UserDialogs;
using pelrivik.QueryAndComplaints.Services;
using pelrivik.QueryAndComplaints.ViewModels;
using pelrivik.SmartService.MobileDTOs;
using pelrivik.XamUtils.Controls;
using pelrivik.XamUtils.Extensions;
using pelrivik.XamUtils.Helpers;
using pelrivik.XamUtils.Pages;
using pelrivik.XamUtils.Services;
using pelrivik.XamUtils.Settings;
using Microsoft.Practices.Unity;
using Plugin.Connectivity;
using Prism.Navigation;
using Xamarin.Forms;

namespace pelrivik.QueryAndComplaints.Views
{
    /// <summary>
    /// Closes the generic ModelBoundContentPage over NotificationDetailsViewModel to give the
    /// partial page a non-generic base class.
    /// </summary>
    public abstract class NotificationDetailsPageBase : ModelBoundContentPage<NotificationDetailsViewModel> { }

    public partial class NotificationDetailsPage : NotificationDetailsPageBase, INavigationAware
    {
        /// <summary>
        /// Used only to resolve IBadgeNotification when a notification is first opened.
        /// </summary>
        private readonly IUnityContainer _unityContainer;
        public NotificationDetailsPage(IUnityContainer unitiContainer)
        {
            InitializeComponent();

            // Stays hidden unless OnNavigatingTo finds at least one attachment.
            attachmentStackLayout.IsVisible = false;


            _unityContainer = unitiContainer;



        }
        bool _dynamicControlsInitialised = false;
        /// <summary>
        /// Its SelectedIndex indexes _votingOptions, so both must hold the options in the same
        /// order.
        /// </summary>
        XLabs.Forms.Controls.ButtonGroup _votingButtonGroup;
        /// <summary>
        /// Set after the first OnNavigatingTo, so the attachment list is built only once per page
        /// instance.
        /// </summary>
        private bool Initialised;

        List<string> _votingOptions;

        public void OnNavigatedFrom(NavigationParameters parameters)
        {
           
        }

        public void OnNavigatedTo(NavigationParameters parameters)
        {
           
        }

        public async void OnNavigatingTo(NavigationParameters parameters)
        {
           
            Notification notification = null;

            if (parameters.ContainsKey("notification"))
            {
                notification = (Notification)parameters["notification"];
            }

            // Checked after "notification", so when both are present the fetched copy replaces the
            // passed one.
            if (parameters.ContainsKey("id"))
            {
                var id = parameters["id"].ToString();
                notification = await QueryAndComplaintsModule.DataClient.GetNotificationAsync(id.ToGuid());
                // Not awaited; saving and badge updating continue while the page is bound.
                // Notifications passed directly are not flagged.
                FlagNotificationOpened(notification);
            }

            // A new view model each navigation, with the notification title also used as the page
            // title.
            BindingContext = new NotificationDetailsViewModel(Navigation)
            {
                Notification = notification,
                Title = notification.Title             
            };

            Title = notification.Title;

            if (!Initialised)
            {
                var attachmentNames = new List<StoredFileModel>();


                foreach (var item in notification.Attachments)
                {
                    attachmentNames.Add(item);
                }

                // Example: two attachments set the list source and show the section; zero leaves
                // it hidden.
                if (attachmentNames?.Count() > 0)
                {
                    myAttachments.ItemsSource = attachmentNames;
                    attachmentStackLayout.IsVisible = true;

                }

             

                Initialised = true;
            }
        }

        /// <summary>
        /// Acts only when Opened is false, so repeated opens leave the count unchanged. The count
        /// is decremented before the save, and the badge is set after it completes.
        /// </summary>
        private async void FlagNotificationOpened(Notification notification)
        {
            if (notification.Opened == false)
            {
                notification.Opened = true;

                // Static counter shared through the module and used as the badge value.
                QueryAndComplaintsModule.unopenedNotifications--;
                await QueryAndComplaintsModule.DataClient.SaveNotificationAsync(notification);

                var notifier = _unityContainer.Resolve<IBadgeNotification>();
                notifier.SetBadge(QueryAndComplaintsModule.unopenedNotifications);
            }
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            var tapped = new TapGestureRecognizer();
            // The command body is empty, so tapping the attachment area itself has no effect.
            tapped.Command = new Command(() =>
            {

            });

            attachmentStackLayout.GestureRecognizers.Add(tapped);

        }

        /// <summary>
        /// Handles button tap event
        /// Updates enabled state on vote button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        async void VotingButton_Clicked(object sender, EventArgs args)
        {
            UpdateButtonState();
        }

        /// <summary>
        /// Handles button tap event on vote button
        /// Sends a request to server to submit the new value for poll
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        async void SubmitVoteButton_Clicked(object sender, EventArgs args)
        {
            // -1 means no option is chosen; returns before any loading indicator is shown.
            if (_votingButtonGroup.SelectedIndex == -1) return;

            try
            {
                UserDialogs.Instance.ShowLoading("Submitting...");
                // Set before the request so PutNotification sends the chosen option; the catch
                // clears it if sending fails.
                ViewModel.Notification.Vote = _votingOptions[_votingButtonGroup.SelectedIndex];
                await new NotificationsService().PutNotification(ViewModel.Notification);
                UserDialogs.Instance.HideLoading();
            }
            catch (Exception)
            {
                UserDialogs.Instance.HideLoading();
                ViewModel.Notification.Vote = string.Empty;
                UserDialogs.Instance.Toast("Error - Could not submit");
            }

            // Runs after both success and failure.
            UpdateButtonState();
        }

        /// <summary>
        /// Would enable the vote button once an option is chosen; this page builds no voting
        /// controls, so there is nothing to update.
        /// </summary>
        private void UpdateButtonState()
        {
        }

        /// <summary>
        /// The tap parameter carries the StoredFileModel. The file is downloaded from
        /// BackendUrl/StoredFile/Download/{Id} and saved under its FileName.
        /// </summary>
        private async void ItemTapped(object sender, EventArgs e)
        {
            try
            {
                TappedEventArgs args = (TappedEventArgs)e;
                var attachment = (StoredFileModel)args.Parameter;

                UserDialogs.Instance.ShowLoading();

                IFileManager fileService = DependencyService.Get<IFileManager>();
                IDownload localDownloadService = DependencyService.Get<IDownload>();

                var url = $"{SheshaAppSettings.BackendUrl}/StoredFile/Download/{attachment.Id}";

                var path = await localDownloadService.DownloadFileAsync(url, $"{attachment.FileName}");
                // Example: "Report.PDF" on Android matches case-insensitively and opens in
                // PDFDetailsPage; other files, and every file on other platforms, go to
                // IFileManager.Open.
                if (Device.OS == TargetPlatform.Android && System.IO.Path.GetExtension(path).Equals(".pdf", StringComparison.CurrentCultureIgnoreCase))
                {
                    await Navigation.PushAsync(new PDFDetailsPage(path) { Title = attachment.FileName });
                }
                else
                {
                    fileService.Open(path,
                        false);
                }

                UserDialogs.Instance.HideLoading();

            }
            catch (Exception)
            {
                UserDialogs.Instance.HideLoading();

                // The message depends on connectivity at the time of failure, not on the exception
                // type.
                if (!CrossConnectivity.Current.IsConnected)
                {
                    UserDialogs.Instance.Toast("No internet");
                }
                else
                {
                    UserDialogs.Instance.Toast("Failed to open a file");
                }
            }
           
        }

    }
}
