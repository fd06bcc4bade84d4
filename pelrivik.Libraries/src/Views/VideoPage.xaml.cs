/*
 * Prism-navigated page that plays one video. When navigating to it, the page decrypts the "url"
 * parameter and appends an access token query when the url has none. It then sets the player
 * source and title, and subscribes handlers that start playback once the player is prepared or
 * alert on error. Leaving the page stops the player and forces portrait on phones and landscape on
 * other idioms, through an orientation handler resolved from the module container.
 */
using Acr.UserDialogs;
using pelrivik.XamUtils.Helpers;
using pelrivik.XamUtils.Interfaces;
using pelrivik.XamUtils.Services;
using pelrivik.XamUtils.Settings;
using Microsoft.Practices.Unity;
using Prism.Navigation;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelrivik.Libraries.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VideoPage : ContentPage, INavigationAware, INavigatedAware, INavigatingAware
    {
        public VideoPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Stops the video and restores the orientation for the device idiom.
        /// </summary>
        /// <param name="parameters">Not used.</param>
        public void OnNavigatedFrom(NavigationParameters parameters)
        {
            if (videoPlayer != null)
                videoPlayer.Stop();

            if (Device.Idiom == TargetIdiom.Phone)
            {
                ModuleLoader.Container.Resolve<IOrientationHandler>().ForcePortrait();
            }
            else
                ModuleLoader.Container.Resolve<IOrientationHandler>().ForceLandscape();
        }

        public async void OnNavigatedTo(NavigationParameters parameters)
        {

        }

        /// <summary>
        /// Takes in the encrypted video url from the parameters and puts it in the VideoPlayer control.
        /// </summary>
        /// <param name="parameters">Has url param set - an encrypted link to a video.</param>
        public async void OnNavigatingTo(NavigationParameters parameters)
        {

            // Decrypts with the password supplied by the same crypto helper; a non-string "url"
            // value reaches Decrypt as null.
            string url = DependencyService.Get<ICryptoHelper>().Decrypt(parameters["url"] as string, DependencyService.Get<ICryptoHelper>().GetPassword());
            if (url != null && !string.IsNullOrWhiteSpace(url))
            {
                if (!url.Contains("access_token"))
                {
                    // Trimming a trailing "?" picks the right separator: "v.mp4?" becomes
                    // "v.mp4?access_token=…", while "v.mp4?a=1" becomes
                    // "v.mp4?a=1&access_token=…".
                    url = url.TrimEnd('?');
                    url += (url.Contains("?") ? "&" : "?") + $"access_token={SheshaAppSettings.Token}";
                }

                var title = parameters["title"] as string;

                if (!String.IsNullOrWhiteSpace(url))
                {
                    videoPlayer.Source = url;
                    Title = title ?? "Video";
                }

                videoPlayer.Prepared += VideoLayout_Prepared;
                videoPlayer.Error += VideoLayout_Error;

            }
            else
                UserDialogs.Instance.Alert("An error occured opening the video");
        }

        private void VideoLayout_Error(object sender, PlayerErrorEventArgs e)
        {
            UserDialogs.Instance.Alert("An error occured trying to play the video");
        }

        /// <summary>
        /// Runs once the player has loaded the source, so playback starts here rather than when the
        /// source is set.
        /// </summary>
        private void VideoLayout_Prepared(object sender, EventArgs e)
        {
            UserDialogs.Instance.Loading().Dispose();
            videoPlayer.Play();
            UserDialogs.Instance.ShowSuccess("Video ready to play");
        }
    }
}
