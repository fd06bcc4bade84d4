using System;
using System.IO;
using System.Linq;
using Acr.UserDialogs;
using MimeTypes;
using pelrivik.SmartService.MobileDTOs;
using pelrivik.XamUtils.Extensions;
using pelrivik.XamUtils.Helpers;
using pelrivik.XamUtils.Interfaces;
using pelrivik.XamUtils.Pages;
using pelrivik.XamUtils.Services;
using pelrivik.XamUtils.Settings;
using Plugin.Connectivity;
using Xamarin.Forms;
namespace pelrivik.SmartService.ReporterApp.Pages.Notifications
{
    /// <summary>
    /// Plain WebView subtype with no members of its own, so it can be told apart from a stock
    /// WebView by type.
    /// </summary>
    public class BaseUrlWebView : WebView
    {
        public BaseUrlWebView()
        {
        }
    }

    /// <summary>
    /// Non-generic base so the page can derive from the generic model-bound page and be registered
    /// for navigation like any page type.
    /// </summary>
    public abstract class NotificationDetailsHtmlPageBase : ModelBoundContentPage<pelrivik.QueryAndComplaints.ViewModels.NotificationDetailsViewModel>
    {

    }

    public class NotificationDetailsHtml : NotificationDetailsHtmlPageBase, Prism.Navigation.INavigationAware
    {


        /// <summary>
        /// One source object is kept for the page's lifetime, so later Html assignments show up in
        /// the web view without resetting Source.
        /// </summary>
        readonly HtmlWebViewSource htmlSource;
        /// <summary>
        /// Guards the one-time fill in OnNavigatingTo, so coming back to this page does not add the
        /// attachment toolbar items a second time.
        /// </summary>
        bool Initialised;

        public NotificationDetailsHtml()
        {
            var webView = new BaseUrlWebView
            {
                HeightRequest = 300,
                HorizontalOptions = LayoutOptions.FillAndExpand,
            };


            htmlSource = new HtmlWebViewSource();
            // Relative links in the HTML (material css and js, styles.css, images) resolve against
            // this base URL.
            htmlSource.BaseUrl = DependencyService.Get<IBaseUrl>().Get();

            webView.Source = htmlSource;
            Content = new StackLayout
            {
                Children =
                {
                    webView
                }
            };


        }

        public void OnNavigatedFrom(Prism.Navigation.NavigationParameters parameters)
        {

        }

        public void OnNavigatedTo(Prism.Navigation.NavigationParameters parameters)
        {

        }

        /// <summary>
        /// When both "notification" and "id" are passed, the copy fetched by id replaces the passed
        /// object. With neither key, notification stays null and the Title line throws.
        /// </summary>
        public async void OnNavigatingTo(Prism.Navigation.NavigationParameters parameters)
        {
            Notification notification = null;
            if (parameters.ContainsKey("notification"))
            {
                notification = (Notification)parameters["notification"];
            }
            if (parameters.ContainsKey("id"))
            {
                var id = parameters["id"].ToString();
                notification = await pelrivik.QueryAndComplaints.QueryAndComplaintsModule.DataClient.GetNotificationAsync(id.ToGuid());
            }

            Title = notification.Title;

            // The title is refreshed on every navigation, but the body and toolbar items are built
            // only on the first one.
            if (Initialised == false)
            {
                htmlSource.Html = this.BaseHtml(notification.Message);

                foreach (var item in notification.Attachments) {
                    var memetype = MimeTypeMap.GetMimeType(item.FileType);
                    // One secondary toolbar item per attachment, labelled with its file name. Each
                    // tap downloads the file again.
                    ToolbarItems.Add(new ToolbarItem(item.FileName, "", async () =>
                    {

                        try
                        {

                            UserDialogs.Instance.ShowLoading();
                            IFileManager fileService = DependencyService.Get<IFileManager>();
                            IDownload localDownloadService = DependencyService.Get<IDownload>();

                            string url = $"{SheshaAppSettings.BackendUrl}/StoredFile/Download/{item.Id}";
                            var path = await localDownloadService.DownloadFileAsync(url, $"{item.FileName}");

                            // Only a ".pdf" extension, in any letter case, opens in the in-app PDF
                            // page. Every other type is handed to the platform to open.
                            if (Path.GetExtension(path).Equals(".pdf", StringComparison.CurrentCultureIgnoreCase))
                            {
                                // The spinner is hidden before the push, so it does not stay over
                                // the PDF page.
                                UserDialogs.Instance.HideLoading();
                                await Navigation.PushAsync(new PDFDetailsPage(path) { Title = item.FileName });
                            }
                            else
                            {
                                UserDialogs.Instance.HideLoading();
                                fileService.Open(path);
                            }
                        }
                        catch (Exception ex)
                        {
                            UserDialogs.Instance.HideLoading();
                            // Any failure is shown as a toast. The message depends on connectivity
                            // at the time of the failure, not on the exception's type.
                            if (!CrossConnectivity.Current.IsConnected)
                            {
                                UserDialogs.Instance.Toast("No internet");
                            }
                            else
                            {
                                UserDialogs.Instance.Toast("Failed to open a file");
                            }

                        }



                    }, ToolbarItemOrder.Secondary));
                }

                Initialised = true;
            }

        }





        protected override void OnAppearing()
        {
            base.OnAppearing();

        }




        /// <summary>
        /// The body is inserted as raw markup inside the layout container. It is not escaped, so
        /// notification messages are expected to be HTML.
        /// </summary>
        public string BaseHtml(string body)
        {
            return $@"<html lang=""en"">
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
    {body}
    </div>
   
    <script src=""material.min.js"">
    </script>
</body>
</html>";
        }
    }
}
