/*
 * Shows one gallery image as a page inside a carousel, with its description, and lets the user
 * download or share that image. The constructor only stores the GalleryImage. The XAML is built
 * and the image loaded the first time childAppearing runs, and isLoaded makes later appearances do
 * nothing. When the cached image loads, its local file path is kept in LocalPath. Export shares
 * that file directly, and downloads the large image URL first when no path was recorded.
 */
using System;

using Xamarin.Forms;
using FormsToolkit;
using pelrivik.XamUtils.Models;
using Plugin.Connectivity;
using pelrivik.QueryAndComplaints.Models;
using pelrivik.XamUtils.Services;
using Acr.UserDialogs;
using pelrivik.XamUtils.Settings;
using Microsoft.AppCenter.Crashes;

namespace pelrivik.QueryAndComplaints.Views.Templates
{
    public partial class ImageCarouselCell : ContentPage, ICarouselChildPage
    {
        private GalleryImage _image;
        private string _localPath;

        public GalleryImage Image
        {
            get { return _image; }
            set
            {
                if (Equals(_image, value))
                {
                    return;
                }
                _image = value;
                OnPropertyChanged("Image");
            }
        }

        private string LocalPath
        {
            get { return _localPath; }
            set
            {
                if (string.Equals(_localPath, value))
                {
                    return;
                }
                _localPath = value;
                OnPropertyChanged("LocalPath");
            }
        }

        /// <summary>
        /// Ensures InitializeComponent and Load run once per page, on its first appearance.
        /// </summary>
        bool isLoaded = false;
        public ImageCarouselCell(GalleryImage galleryImage)
        {
            Image = galleryImage;
        }

        /// <summary>
        /// The ImageUrl image shows while ImageUrlLarge loads, and a load error shows the bundled
        /// "report_placeholder.png".
        /// </summary>
        void Load(GalleryImage galleryImage)
        {
            Image = galleryImage;
            MainImage.Source = galleryImage.ImageUrlLarge;
            MainImage.LoadingPlaceholder = galleryImage.ImageUrl;
            MainImage.ErrorPlaceholder = "report_placeholder.png";
            DescriptionLabel.Text = galleryImage.Description;
            MainImage.Success += MainImage_Success;
            Title = galleryImage.Title;
        }

        /// <summary>
        /// Keeps the file path the image cache reports, or null if it reports none, so Export can
        /// share the cached file without downloading it again.
        /// </summary>
        private void MainImage_Success(object sender, FFImageLoading.Forms.CachedImageEvents.SuccessEventArgs e)
        {
            LocalPath = e.ImageInformation?.FilePath;
        }

        /// <summary>
        /// Without a connection only an alert is shown; otherwise the file is fetched from the
        /// backend's StoredFile download endpoint by ImageId and saved under the description text
        /// followed by "+Image".
        /// </summary>
        async void ToolbarDone_Clicked(object sender, EventArgs e)
        {
            if (!CrossConnectivity.Current.IsConnected)
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    UserDialogs.Instance.Alert("Connect to wifi or switch on mobile data for the app on device settings.", "No Internet connection");
                });
            }
            else
            {
                UserDialogs.Instance.Loading("Downloading...");
                IFileManager fileService = DependencyService.Get<IFileManager>();
                IDownload localDownloadService = DependencyService.Get<IDownload>();

                var url = $"{SheshaAppSettings.BackendUrl}/StoredFile/Download/{Image.ImageId}";
                var path = await localDownloadService.DownloadFileAsync(url, $"{DescriptionLabel.Text}+Image");
                UserDialogs.Instance.Loading().Dispose();

                // An empty or whitespace path from the download service counts as failure; the
                // toolbar items stay, so the user can try again.
                if (string.IsNullOrWhiteSpace(path))
                {
                    UserDialogs.Instance.Alert("Error occured while trying to retrieve the file");
                    return;
                }

                if (Device.RuntimePlatform == Device.Android)
                {
                    UserDialogs.Instance.ShowSuccess("Done downloading", 2000);
                }
                else
                {
                    UserDialogs.Instance.Alert("Done downloading");
                }

                // Clearing the toolbar after a successful download removes the download action
                // from the page.
                ToolbarItems.Clear();
            }
        }

        async void Export(object sender, EventArgs e)
        {
            try
            {
                UserDialogs.Instance.Loading("Loading...");

                IFileManager fileService = DependencyService.Get<IFileManager>();
                IDownload localDownloadService = DependencyService.Get<IDownload>();

                // With no LocalPath the cached image never reported a file, so the large image is
                // downloaded first; if that fails an alert shows and the loading dialog is closed
                // below.
                if (string.IsNullOrWhiteSpace(LocalPath))
                {
                    var path = await localDownloadService.DownloadFileAsync(Image.ImageUrlLarge, $"{DescriptionLabel.Text}+Image");
                    if (!string.IsNullOrWhiteSpace(path))
                    {
                        await DependencyService.Get<pelrivik.XamUtils.Interfaces.IShare>().Show("Export", "", path);
                        UserDialogs.Instance.Loading().Dispose();
                        return;
                    }
                    else
                    {
                        UserDialogs.Instance.Alert("An error occured sorry", "Error");
                    }
                }
                else
                {
                    // Copies the cached file into a file named "Image.jpeg" and shares that copy.
                    var file = fileService.LoadFileToBufer(LocalPath, false);
                    var path = fileService.SaveFile($"Image.jpeg", file, false);
                    await DependencyService.Get<pelrivik.XamUtils.Interfaces.IShare>().Show("Export", "", path);
                }

                UserDialogs.Instance.Loading().Dispose();
            }
            catch (Exception ex)
            {
                // Failures are reported to AppCenter and shown to the user.
                Crashes.TrackError(ex);
                UserDialogs.Instance.Loading().Dispose();
                UserDialogs.Instance.Alert("An error occured sorry", "Error");
            }
        }

        /// <summary>
        /// Builds the page lazily on the first call only; Load reads the Image given to the
        /// constructor, so it must be set by then.
        /// </summary>
        public void childAppearing()
        {
            if (!isLoaded)
            {
                InitializeComponent();
                Load(Image);
                isLoaded = true;
            }
        }

        /// <summary>
        /// Hiding the page changes nothing; loaded content stays in place.
        /// </summary>
        public void childDissapearing()
        {

        }
    }
}
