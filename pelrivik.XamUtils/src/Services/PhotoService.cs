using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Acr.UserDialogs;
using pelrivik.XamUtils.ApiClient;
using pelrivik.XamUtils.Models;
using Plugin.Media;
using Plugin.Media.Abstractions;

namespace pelrivik.XamUtils.Services
{
    /// <summary>
    /// Gets a photo from the camera or the gallery, as the user chooses, and uploads profile
    /// pictures to the backend.
    /// </summary>
    public class PhotoService : BackendProvider
    {
        private const string TakePhoto = "Take photo";
        private const string ChoosePhoto = "Choose from gallery";

        /// <summary>
        /// The photo taken or chosen; null when the user cancels or the device can't.
        /// </summary>
        public Task<MediaFile> ChooseOrTakePhotoAsync()
        {
            return ChooseOrTake(PhotoSize.Full);
        }

        /// <summary>
        /// The bytes of the photo taken or chosen, scaled down when asked; null when cancelled.
        /// </summary>
        public async Task<byte[]> ChooseOrTakePhoto(bool shouldResize = false)
        {
            using (var file = await ChooseOrTake(shouldResize ? PhotoSize.Medium : PhotoSize.Full))
            {
                if (file == null)
                    return null;
                using (var stream = file.GetStream())
                using (var bytes = new MemoryStream())
                {
                    stream.CopyTo(bytes);
                    return bytes.ToArray();
                }
            }
        }

        /// <summary>
        /// Uploads the photo as the user's profile picture; throws when the backend refuses it.
        /// </summary>
        public async Task<StoredFileResult> SaveImage(byte[] photo)
        {
            var request = new ApiRequestBody<object>(BackendUrl, "api/FileApi/UploadProfilePic", new { FileName = "profile.jpg", Base64 = Convert.ToBase64String(photo) });
            var result = await _client.PostResponse<object, StoredFileResult>(request, AccessToken, HttpMethod.Post);
            if (result.HasError)
                throw new InvalidOperationException(result.Error.Message);
            return result.Result;
        }

        private async Task<MediaFile> ChooseOrTake(PhotoSize size)
        {
            await CrossMedia.Current.Initialize();
            var choice = await UserDialogs.Instance.ActionSheetAsync("Add a photo", "Cancel", null, null, TakePhoto, ChoosePhoto);
            if (choice == TakePhoto && CrossMedia.Current.IsCameraAvailable && CrossMedia.Current.IsTakePhotoSupported)
                return await CrossMedia.Current.TakePhotoAsync(new StoreCameraMediaOptions { PhotoSize = size, Directory = "Pictures", Name = $"photo_{DateTime.Now:yyyyMMdd_HHmmss}.jpg" });
            if (choice == ChoosePhoto && CrossMedia.Current.IsPickPhotoSupported)
                return await CrossMedia.Current.PickPhotoAsync(new PickMediaOptions { PhotoSize = size });
            return null;
        }
    }
}
