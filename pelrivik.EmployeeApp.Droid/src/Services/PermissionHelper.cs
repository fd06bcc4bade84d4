using System.Linq;
using Android.App;
using Android.Content.PM;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using pelrivik.XamUtils.Helpers;

namespace pelrivik.EmployeeApp.Droid.Services
{
    /// <summary>Asks Android for the permissions the app does not hold yet.</summary>
    public class PermissionHelper : IPermissionHelper
    {
        public void RequestSpecificPermission(string[] permissions)
        {
            var activity = (Activity)Xamarin.Forms.Forms.Context;
            // Only permissions not yet granted are requested. When all are held, no dialog
            // appears.
            var missing = permissions.Where(p => ContextCompat.CheckSelfPermission(activity, p) != Permission.Granted).ToArray();
            if (missing.Length > 0)
                ActivityCompat.RequestPermissions(activity, missing, 0);
        }
    }
}
