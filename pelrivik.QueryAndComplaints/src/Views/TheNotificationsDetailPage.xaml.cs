/*
 * Shows one notification. On navigation it takes the notification from the passed object or loads
 * it by id from the data client, marks it opened and updates the unread badge. It then fills a web
 * view with either the notification's external URL or its message wrapped in an HTML template.
 * Attachments are listed below the web view; tapping one downloads it from the backend and opens
 * it, with PDFs on Android shown in a PDF page. Web view content and attachments are built only on
 * the first navigation to a page instance, while the opened state and title are handled on every
 * navigation.
 */
using pelrivik.XamUtils.Extensions;
using pelrivik.XamUtils.Controls;
using pelrivik.XamUtils.Helpers;
using pelrivik.XamUtils.Interfaces;
using pelrivik.XamUtils.Services;
using Plugin.Connectivity;
using Acr.UserDialogs;
using FormsToolkit;
using Xamarin.Forms;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Prism.Navigation;
using Microsoft.Practices.Unity;
using pelrivik.SmartService.MobileDTOs;
using pelrivik.XamUtils.Settings;
using pelrivik.XamUtils.Pages;
using pelrivik.SmartService.ReporterApp.Pages.Notifications;

namespace pelrivik.QueryAndComplaints.Views
{
  public partial class TheNotificationsDetailPage : ContentPage, INavigationAware
   {
      /// <summary>
      /// Injected through the constructor and used to resolve the badge notifier when an unread
      /// notification is opened.
      /// </summary>
      private readonly IUnityContainer _unityContainer;
      /// <summary>
      /// Its base URL is set once in the constructor, so the template's relative style sheet and
      /// script paths resolve against the platform's base location.
      /// </summary>
      readonly HtmlWebViewSource htmlSource;
      /// <summary>
      /// Set after the first render; later navigations to the same page instance skip rebuilding
      /// the web view content and attachment list.
      /// </summary>
      bool Initialised = false;
      /// <summary>
      /// Set in OnNavigatingTo and read again in OnAppearing to restore the title.
      /// </summary>
      Notification notification;
      private BaseUrlWebView browser;
      /// <summary>
      /// Raises a change notification only when a different web view instance is assigned.
      /// </summary>
      public BaseUrlWebView Browser
      {
      set
      {
               if (object.Equals(browser, value))
                return;
             browser = value;
             OnPropertyChanged("Browser");
       }
         get{ return browser; }
      }

      public TheNotificationsDetailPage(IUnityContainer unityContainer)
      {
         InitializeComponent();
         _unityContainer = unityContainer;
         // The attachment section stays hidden until a notification with attachments is loaded.
         attachmentStackLayout.IsVisible = false;

         htmlSource = new HtmlWebViewSource();
         htmlSource.BaseUrl = DependencyService.Get<IBaseUrl>().Get();

         Browser = new BaseUrlWebView();
         Browser.VerticalOptions = LayoutOptions.FillAndExpand;
         Browser.HorizontalOptions = LayoutOptions.FillAndExpand;
         Browser.Margin = new Thickness(5, 0, 5, 0);
         myWebview.VerticalOptions = LayoutOptions.FillAndExpand;
         // The web view is created in code and hosted inside the myWebview container.
         myWebview.Children.Add(Browser);
      }

      public void  OnNavigatedFrom(NavigationParameters parameters)
      {

      }

      public  void OnNavigatedTo(NavigationParameters parameters)
      {
      }

      public async void OnNavigatingTo(NavigationParameters parameters)
      {
         // Both keys may be present; the "id" lookup runs second, so a fetched notification
         // replaces one passed in directly.
         if (parameters.ContainsKey("notification"))
            notification = (Notification)parameters["notification"];
         if (parameters.ContainsKey("id"))
         {
               var id = parameters["id"].ToString();
               notification = await QueryAndComplaintsModule.DataClient.GetNotificationAsync(id.ToGuid());
         }

         // Opening an unread notification saves it as opened, lowers the module's unread counter
         // by one, pushes the new count to the badge and asks the menu to refresh. This happens
         // once per notification while it stays opened.
         if (!notification.Opened)
         {
               notification.Opened = true;
               await QueryAndComplaintsModule.DataClient.SaveNotificationAsync(notification);
               notification.Opened = true;
               QueryAndComplaintsModule.unopenedNotifications--;
               var notifier = _unityContainer.Resolve<IBadgeNotification>();
               notifier.SetBadge(QueryAndComplaintsModule.unopenedNotifications);
               MessagingService.Current.SendMessage("refreshMenuItems");
         }
         
         this.Title = notification.Title;
         if (!Initialised)
         {
               // The message HTML is built even when an external URL is shown, so htmlSource
               // always holds the message.
               htmlSource.Html = BaseHtml(notification.Message);
               
               // A non-empty external URL takes priority over the message body.
               if(!string.IsNullOrEmpty(notification.ExternalUrl))
               {
                  Browser.Source = new UrlWebViewSource
                  {
                     Url = notification.ExternalUrl
                  };
               }
               else 
               {
                  Browser.Source = htmlSource;  // message
               }
             
               List<StoredFileModel> attachmentNames = new List<StoredFileModel>();
               // Attachments are copied into a new list that becomes the attachment view's item
               // source.
               foreach (var item in notification.Attachments)
               {
                  attachmentNames.Add(item);
               }
               if (attachmentNames?.Count() > 0)
               {
                  myAttachments.ItemsSource = attachmentNames;
                  attachmentStackLayout.IsVisible = true;
               }
               else
               {
                  // With no attachments, the row collapses to zero height instead of staying as
                  // empty space.
                  attachmentRow.Height = 0;
               }

               Initialised = true;
         }
         // Sent after every navigation, including repeat ones that skip the render.
         MessagingService.Current.SendMessage("showIsBusy");
      }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Toolbar items are cleared on each appearance. The title is reapplied when a
            // notification is already loaded, for example when returning from an attachment page.
            this.ToolbarItems.Clear();
            if(notification != null)
            {
                this.Title = notification.Title;
            }
        }

        /// <summary>
        /// Wraps the message in a full HTML page inside the layout container div. The body is
        /// inserted as-is, so its markup is rendered rather than shown as text. The template holds
        /// no braces besides {0}; because it goes through string.Format, any literal brace added to
        /// it must be doubled.
        /// </summary>
        public string BaseHtml(string body)
        {
         return string.Format(@"<html lang=""en"">
<head>
    <meta charset=""utf-8"" />
    <meta http-equiv=""X-UA-Compatible"" content=""IE=edge"" />
    <meta name=""description"" content=""A front-end template that helps you build fast, modern mobile web apps."" />
    <meta name=""viewport"" content=""width=device-width, initial-scale=1.0, minimum-scale=1.0"" />
    <title>Material Design Lite</title>

    <!-- Add to homescreen for Chrome on Android -->
    <meta name=""mobile-web-app-capable"" content=""yes"" />

    <!-- Add to homescreen for Safari on iOS -->
    <meta name=""apple-mobile-web-app-capable"" content=""yes"" />
    <meta name=""apple-mobile-web-app-status-bar-style"" content=""black"" />
    <meta name=""apple-mobile-web-app-title"" content=""Material Design Lite"" />
    <link rel=""apple-touch-icon-precomposed"" href=""images/ios-desktop.png"" />

    <!-- Tile icon for Win8 (144x144 + tile color) -->
    <meta name=""msapplication-TileColor"" content=""#3372DF"" />

    <link rel=""shortcut icon"" href=""images/favicon.png"" />

    <!-- SEO: If your mobile URL is different from the desktop URL, add a canonical link to the desktop page https://developers.google.com/webmasters/smartphone-sites/feature-phones -->
    <!--
    <link rel=""canonical"" href=""http://www.example.com/"">
    -->

    <link rel=""stylesheet"" href=""https://fonts.googleapis.com/css?family=Roboto:regular,bold,italic,thin,light,bolditalic,black,medium&amp;lang=en"" />
    <link rel=""stylesheet"" href=""https://fonts.googleapis.com/icon?family=Material+Icons"" />
    <link rel=""stylesheet"" href=""material.teal-red.min.css"" />
    <link rel=""stylesheet"" href=""styles.css"" />

 

</head>
<body>
    <div class=""mdl-layout__container"">
    {0}
    </div>
   
    <script src=""material.min.js"">
    </script>
</body>
</html>", body);
        }
        /// <summary>
        /// The tapped item's TappedEventArgs parameter must be a StoredFileModel; a wrong type
        /// throws inside the try and ends in the failure toast.
        /// </summary>
        async void  ItemTapped(object sender, EventArgs e)
        {
            try
            {
                var args = (TappedEventArgs)e;
                var attachment = (StoredFileModel)args.Parameter;
                UserDialogs.Instance.ShowLoading();
                var fileService = DependencyService.Get<IFileManager>();
                
                IDownload localDownloadService = DependencyService.Get<IDownload>();

                // The download address is the configured backend URL followed by
                // /StoredFile/Download/ and the attachment's Id.
                var url = string.Format($"{SheshaAppSettings.BackendUrl}/StoredFile/Download/{attachment.Id}");
                // Path.GetFileName drops any folder part of the stored name, so only the bare file
                // name is passed to the download service.
                var path = await localDownloadService.DownloadFileAsync(url, $"{Path.GetFileName(attachment.FileName)}");

                // On Android, a .pdf file (matched case-insensitively) opens in an in-app PDF page
                // titled with the file name. All other files on Android, and all files on other
                // platforms, go to the platform file manager.
                if (Device.OS == TargetPlatform.Android)
                {
                    if (Path.GetExtension(path).Equals(".pdf", StringComparison.OrdinalIgnoreCase))
                      {
                        await Navigation.PushAsync(new PDFDetailsPage(path) { Title = attachment.FileName });
                     }
                    else
                        fileService.Open(path);
                }
                else
                    fileService.Open(path);

                   UserDialogs.Instance.HideLoading();
             }
             catch (Exception)
             {
                // Any failure, including a failed download, hides the loading dialog. It then
                // shows "No internet" when offline or a generic failure toast otherwise.
                UserDialogs.Instance.HideLoading();
                if (!CrossConnectivity.Current.IsConnected)
                    UserDialogs.Instance.Toast("No internet");
                else
                    UserDialogs.Instance.Toast("Failed to open a file");
             }
         }
     }
}
