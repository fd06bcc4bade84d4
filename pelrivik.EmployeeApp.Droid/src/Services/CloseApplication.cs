using Android.App;
using pelrivik.XamUtils.Services;

namespace pelrivik.EmployeeApp.Droid.Services
{
    /// <summary>Closes the app by finishing its activities.</summary>
    public class CloseApplication : ICloseApplication
    {
        public void closeApplication()
        {
            // The cast throws if the Forms context is not an Activity.
            var activity = (Activity)Xamarin.Forms.Forms.Context;
            activity.FinishAffinity();
        }
    }
}
