using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Util;

namespace pelrivik.EmployeeApp.Droid
{
    /// <summary>
    /// NoHistory keeps the splash off the back stack, so Back never returns here.
    /// </summary>
    [Activity(Theme = "@style/MyTheme.Splash", MainLauncher = true, NoHistory = true, Icon = "@drawable/AppIcon", ScreenOrientation = ScreenOrientation.Portrait)]
    public class SplashScreen : Activity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            StartActivity(typeof(MainActivity));

            // No layout is set, so only the splash theme shows before this closes.
            Finish();
        }
    }
}
