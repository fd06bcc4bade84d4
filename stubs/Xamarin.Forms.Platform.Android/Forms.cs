// Stand-in for Xamarin.Forms.Forms (Xamarin.Forms.Platform.Android): Init installs the platform
// services, the system text styles and the phone's idiom and metrics. Later calls only update
// Context, as on Android where each activity calls it.
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

namespace Xamarin.Forms
{
    public static class Forms
    {
        private static readonly object Lock = new object();

        /// <summary>The activity (or other context) given to the latest Init.</summary>
        public static global::Android.Content.Context Context { get; private set; }
        public static bool IsInitialized { get; private set; }

        public static void Init(global::Android.Content.Context activity, global::Android.OS.Bundle bundle)
        {
            lock (Lock)
            {
                Context = activity ?? Context;
                if (IsInitialized)
                    return;
                Device.PlatformServices = new AndroidPlatformServices();
                Device.SetIdiom(TargetIdiom.Phone);
                Device.Info = new PhoneInfo();
                DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
                IsInitialized = true;
            }
        }
    }
}
