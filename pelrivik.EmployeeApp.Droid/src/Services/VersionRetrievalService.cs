using pelrivik.XamUtils.Interfaces;

namespace pelrivik.EmployeeApp.Droid.Services
{
    /// <summary>The installed package's version name.</summary>
    public class VersionRetrievalService : IVersionRetrievalService
    {
        public string Version
        {
            get
            {
                var context = Xamarin.Forms.Forms.Context;
                // The version name string, not the numeric version code.
                return context.PackageManager.GetPackageInfo(context.PackageName, 0).VersionName;
            }
        }
    }
}
