/*
 * Prepares the Android head for Prism's startup: RegisterTypes hands the container to RegisterAll
 * and then sets AndroidInitialized. RegisterAll sets the cache's application name and points
 * ModuleLoader at the given container. It then registers four platform services in that container
 * and ten more in Xamarin's DependencyService.
 */
using Akavache;
using Microsoft.Practices.Unity;
using pelrivik.EmployeeApp.Droid.Notification;
using pelrivik.EmployeeApp.Droid.Services;
using pelrivik.SmartService.ReporterApp.Pages.Notifications;
using pelrivik.XamUtils.Helpers;
using pelrivik.XamUtils.Interfaces;
using pelrivik.XamUtils.Reposiory;
using pelrivik.XamUtils.Services;
using Prism.Unity;
using Xamarin.Forms;

namespace pelrivik.EmployeeApp.Droid
{
    /// <summary>
    /// What the Android head registers before the modules start: the cache's name, the shared
    /// container and the platform's services.
    /// </summary>
    public class AndroidInitializer : IPlatformInitializer
    {
        /// <summary>
        /// Set only by RegisterTypes, and only after RegisterAll returns, so a direct RegisterAll
        /// call leaves it false.
        /// </summary>
        public static bool AndroidInitialized { get; private set; }

        public void RegisterTypes(IUnityContainer container)
        {
            RegisterAll(container);
            AndroidInitialized = true;
        }

        /// <summary>
        /// Also called by the push receiver, on the app's container or, when the app is not running, a new one.
        /// </summary>
        public static void RegisterAll(IUnityContainer container)
        {
            // Akavache names its stored caches after this value, so it is set before anything else
            // runs.
            BlobCache.ApplicationName = "EmployeeApp";
            // A static field: each RegisterAll call replaces the container the modules resolve
            // from.
            ModuleLoader.Container = container;

            // Each of these is a single instance within its container; a new container builds its
            // own.
            container.RegisterType<IBadgeNotification, BadgeNotification>(new ContainerControlledLifetimeManager());
            container.RegisterType<ISQLite, SQLiteAndroid>(new ContainerControlledLifetimeManager());
            container.RegisterType<ISmsReceiverService, SmsReceiverService>(new ContainerControlledLifetimeManager());
            container.RegisterType<IOrientationHandler, OrientationHandler>(new ContainerControlledLifetimeManager());

            // DependencyService is process-wide, so these registrations do not depend on which
            // container was passed.
            DependencyService.Register<IPushNotifications, AndroidPushNotification>();
            DependencyService.Register<IPermissionHelper, PermissionHelper>();
            DependencyService.Register<IVersionRetrievalService, VersionRetrievalService>();
            DependencyService.Register<ICloseApplication, CloseApplication>();
            DependencyService.Register<IDownload, Download>();
            DependencyService.Register<IFileManager, FileManager>();
            DependencyService.Register<IShare, Share>();
            DependencyService.Register<ICryptoHelper, CryptoHelper>();
            DependencyService.Register<IBaseUrl, BaseUrl>();
            DependencyService.Register<IAudioRecorderService, AudioRecorderService>();
        }
    }
}
