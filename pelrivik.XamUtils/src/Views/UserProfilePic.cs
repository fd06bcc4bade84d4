using FFImageLoading.Forms;
using FFImageLoading.Transformations;
using FFImageLoading.Work;
using pelrivik.XamUtils.Settings;
using System.Collections.Generic;
using Xamarin.Forms;

namespace pelrivik.XamUtils.Views
{
    /// <summary>
    /// The signed-in user's profile picture from the backend, cropped to a circle.
    /// </summary>
    public class UserProfilePic : ContentView
    {
        public UserProfilePic()
        {
            // With no backend URL the bundled picture replaces ProfilePic. Both settings are read
            // only once, here, so later changes need a new instance.
            Content = new CachedImage
            {
                WidthRequest = 60,
                HeightRequest = 60,
                LoadingPlaceholder = "user_profile.png",
                ErrorPlaceholder = "user_profile.png",
                Source = string.IsNullOrEmpty(SheshaAppSettings.BackendUrl) ? "user_profile.png" : SheshaAppSettings.ProfilePic,
                Transformations = new List<ITransformation> { new CircleTransformation { BorderSize = 2, BorderHexColor = "#FFFFFF" } }
            };
        }
    }
}
