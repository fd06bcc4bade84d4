using System;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Plugin.Media;
using Plugin.Media.Abstractions;

namespace pelrivik.XamUtils.Services
{
    /// <summary>
    /// Gets a video from the camera or the gallery, as the user chooses.
    /// </summary>
    public class VideoService
    {
        private const string TakeVideo = "Record video";
        private const string ChooseVideo = "Choose from gallery";

        /// <summary>
        /// The video recorded or chosen; null when the user cancels or the device can't.
        /// </summary>
        public async Task<MediaFile> ChooseOrTakeVideoAysnc()
        {
            await CrossMedia.Current.Initialize();
            var choice = await UserDialogs.Instance.ActionSheetAsync("Add a video", "Cancel", null, null, TakeVideo, ChooseVideo);
            if (choice == TakeVideo && CrossMedia.Current.IsCameraAvailable && CrossMedia.Current.IsTakeVideoSupported)
                return await CrossMedia.Current.TakeVideoAsync(new StoreVideoOptions { Directory = "Movies", Name = $"video_{DateTime.Now:yyyyMMdd_HHmmss}.mp4" });
            if (choice == ChooseVideo && CrossMedia.Current.IsPickVideoSupported)
                return await CrossMedia.Current.PickVideoAsync();
            return null;
        }
    }
}
