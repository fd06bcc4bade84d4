// Stand-in for the installed app's package as Android's package manager knows it (what the
// manifest says): its name and version are the head assembly's, the one holding the activities
// started; permissions asked for are granted (the phone's user accepts) and kept while it runs.
using System.Collections.Generic;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.Content.PM;

namespace Android.Content.PM
{
    public enum Permission { Granted = 0, Denied = -1 }

    public class PackageInfo
    {
        public string PackageName { get; internal set; }
        public string VersionName { get; internal set; }
    }

    public class PackageManager
    {
        internal static Assembly App;
        internal static readonly HashSet<string> Granted = new HashSet<string>();

        public PackageInfo GetPackageInfo(string packageName, int flags)
        {
            var version = App?.GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion ?? App?.GetName().Version.ToString();
            return new PackageInfo { PackageName = packageName, VersionName = version?.Split('+')[0] };
        }
    }
}

namespace Android.Support.V4.Content
{
    /// <summary>Stand-in for Xamarin.Android.Support's ContextCompat.</summary>
    public static class ContextCompat
    {
        public static Permission CheckSelfPermission(Context context, string permission)
        {
            lock (PackageManager.Granted)
                return PackageManager.Granted.Contains(permission) ? Permission.Granted : Permission.Denied;
        }
    }
}

namespace Android.Support.V4.App
{
    /// <summary>Stand-in for Xamarin.Android.Support's ActivityCompat: the system asks the user, who grants.</summary>
    public static class ActivityCompat
    {
        public static void RequestPermissions(Activity activity, string[] permissions, int requestCode)
        {
            lock (PackageManager.Granted)
                foreach (var permission in permissions)
                    if (PackageManager.Granted.Add(permission))
                        System.Console.WriteLine($"[permission] {permission} granted");
        }
    }
}
