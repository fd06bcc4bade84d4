using Android.App;
using Android.Content.PM;
using pelrivik.XamUtils.Interfaces;

namespace pelrivik.EmployeeApp.Droid.Services
{
    /// <summary>Locks the app's activity to portrait or landscape.</summary>
    public class OrientationHandler : IOrientationHandler
    {
        /// <summary>
        /// These override the portrait lock in MainActivity's attribute until one of them is called
        /// again.
        /// </summary>
        public void ForcePortrait()
        {
            ((Activity)Xamarin.Forms.Forms.Context).RequestedOrientation = ScreenOrientation.Portrait;
        }

        public void ForceLandscape()
        {
            ((Activity)Xamarin.Forms.Forms.Context).RequestedOrientation = ScreenOrientation.Landscape;
        }
    }
}
