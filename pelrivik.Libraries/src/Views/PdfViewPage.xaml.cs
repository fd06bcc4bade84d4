using System;
using System.IO;
using System.Threading.Tasks;
using Acr.UserDialogs;
using pelrivik.Libraries.Helper;
using pelrivik.XamUtils.Controls;
using pelrivik.XamUtils.Helpers;
using pelrivik.XamUtils.Interfaces;
using pelrivik.XamUtils.Services;
using pelrivik.XamUtils.Settings;
using Microsoft.AppCenter.Crashes;
using Plugin.Connectivity;
using Prism.Commands;
using Prism.Navigation;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelrivik.Libraries.Views
{
    public partial class PdfViewPage :ContentPage, INavigationAware
    {
        private string _documentpath;

        public string DocumentPath
        {
            get { return _documentpath; }
            set
            {
                if (string.Equals(_documentpath, value, StringComparison.Ordinal))
                    return;
                _documentpath = value;
                OnPropertyChanged();
            }
        }

        private DelegateCommand _contactMeCommand;

        public DelegateCommand ContactMeCommand
        {
            get { return _contactMeCommand; }
            set
            {
                if (object.Equals(_contactMeCommand, value))
                    return;
                _contactMeCommand = value;
                OnPropertyChanged();
            }
        }

        public PdfViewPage()
        {
            InitializeComponent();
            indicator.IsRunning = true;
            indicator.IsVisible = true;
            ContactMeCommand = new DelegateCommand(OnContactMeCommand);
        }

        public void OnNavigatedFrom(NavigationParameters parameters)
        {
        }

        public void OnNavigatedTo(NavigationParameters parameters)
        {
        }

        public async void OnContactMeCommand()
        {
        }

        /// <summary>
        /// Expects "url" (encrypted), "title" and "canExport" keys; a missing key or a value of the
        /// wrong type throws before anything is shown.
        /// </summary>
        public async void OnNavigatingTo(NavigationParameters parameters)
        {
            var cryptoHelper = DependencyService.Get<ICryptoHelper>();
            var filePath = cryptoHelper.Decrypt((string)parameters["url"], LibraryExtension.Password);
            var title = (string) parameters["title"];
            var canExport = (int?) parameters["canExport"];

            // Only the value 1 enables export; null or any other number leaves the toolbar item
            // without a handler.
            if (canExport == 1)
            {
                exportToolBar.Text = "Export";
                exportToolBar.Clicked += Export;
            }

            Title = title ?? "";

            filePath = await GetLocalFile(filePath);

            // Null from a caught failure, or an empty path, closes the page after the error is
            // shown.
            if (string.IsNullOrEmpty(filePath))
            {
                UserDialogs.Instance.ShowError("Failed to Open Pdf");
                await Navigation.PopAsync();
                return;
            }
            DocumentPath = filePath;
            MyView(filePath);
        }

        private async Task<string> GetLocalFile(string filePath)
        {
            try
            {
                // Downloads only http links while online; offline, the decrypted link is returned
                // and viewed as is.
                if (filePath.Contains("http") && CrossConnectivity.Current.IsConnected)
                {
                    IFileManager fileService = DependencyService.Get<IFileManager>();
                    IDownload localDownloadService = DependencyService.Get<IDownload>();

                    // Appends the session token once; a trailing '?' is trimmed first, so "a.pdf?"
                    // becomes "a.pdf?access_token=...".
                    if (!filePath.Contains("access_token"))
                    {
                        filePath = filePath.TrimEnd('?') + $"?access_token={SheshaAppSettings.Token}";
                    }

                    // Every download uses the same target name, so each open replaces the previous
                    // file.
                    string targetPath = await localDownloadService.DownloadFileAsync(filePath, "testFile3.pdf");

                    // A result without a .pdf extension is discarded and the remote link is kept.
                    if (System.IO.Path.GetExtension(targetPath).Equals(".pdf",StringComparison.CurrentCultureIgnoreCase))
                    {
                        filePath = targetPath;
                    }
                }

                return filePath;
            }
            catch (Exception e)
            {
                // Any failure is logged and reported as null, which the caller treats as failure
                // to open.
                Crashes.TrackError(e);
                return null;
            }
        }

        private async void MyView(string url)
        {
            indicator.IsVisible = false;
            var view = new PDFWebView
            {
                Uri = url,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            stackLayout.Children.Add(view);
        }

        void Export(object sender, EventArgs e)
        {
            // Shares whatever path was stored last; the button is wired only when export is
            // allowed.
            DependencyService.Get<IShare>().Show("Export","",DocumentPath);
        }
    }
}
