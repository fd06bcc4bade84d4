using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using pelrivik.XamUtils.Settings;
using Xamarin.Forms.Platform.Android;

namespace pelrivik.EmployeeApp.Droid
{
    /// <summary>
    /// SingleTop means a notification tapped while this activity is on top is delivered to
    /// OnNewIntent, not to a new instance.
    /// </summary>
    [Activity(Label = "EmployeeApp", Icon = "@drawable/AppIcon", Theme = "@style/MainTheme", LaunchMode = LaunchMode.SingleTop, ScreenOrientation = ScreenOrientation.Portrait)]
    public class MainActivity : FormsAppCompatActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Forms has to be initialised before App is constructed and loaded.
            global::Xamarin.Forms.Forms.Init(this, bundle);

            // A notification's intent names the page to open.
            ReadDeepLink(Intent);

            // App is built after ReadDeepLink, so its start-up navigation finds the stored
            // DeepLinkUrl and opens that page.
            var app = new App(new AndroidInitializer());
            LoadApplication(app);
            app.EnableGeolocator();
        }

        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);

            // Navigation is redone only when the new intent carried a link. IsLoggedIn opens the
            // link and then clears it.
            if (ReadDeepLink(intent))
                ((App)global::Xamarin.Forms.Application.Current).IsLoggedIn();
        }

        /// <summary>
        /// Stores a non-blank "DeepLinkUrl" extra and returns true. A null intent or a blank value
        /// leaves the setting untouched and returns false.
        /// </summary>
        private static bool ReadDeepLink(Intent intent)
        {
            var deepLinkUrl = intent?.GetStringExtra("DeepLinkUrl");
            if (string.IsNullOrWhiteSpace(deepLinkUrl))
                return false;

            SheshaAppSettings.DeepLinkUrl = deepLinkUrl;
            return true;
        }
    }
}
