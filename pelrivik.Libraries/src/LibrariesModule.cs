using pelrivik.Libraries.Helper;
using pelrivik.Libraries.Models;
using pelrivik.Libraries.Services;
using pelrivik.Libraries.Views;
using pelrivik.XamUtils.Models;
using pelrivik.XamUtils.Models.Enum;
using pelrivik.XamUtils.Services;
using Microsoft.AppCenter.Crashes;
using Microsoft.Practices.Unity;
using Prism.Modularity;
using Prism.Unity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xamarin.Forms;


namespace pelrivik.Libraries
{
        public class LibrariesModule : BaseModule, IModule
    {
        private const string TenantName = "tenant-a";

        private IUnityContainer _unityContainer;

        public LibrariesModule(IUnityContainer unityContainer)
        {

            // The data service is registered here and again in Initialize, guarded each time, so
            // it stays a single container-wide instance whichever runs first.
            _unityContainer = unityContainer;
            if (!_unityContainer.IsRegistered<IDataService>())
            {
                _unityContainer.RegisterType<IDataService, DataService>(new ContainerControlledLifetimeManager());
            }
        }

        public void Initialize()
        {
            _unityContainer.RegisterTypeForNavigation<LibraryListPage>();
            _unityContainer.RegisterTypeForNavigation<LibraryWebViewPage>();
            _unityContainer.RegisterTypeForNavigation<PdfViewPage>();
            _unityContainer.RegisterTypeForNavigation<PostListPage>();
            _unityContainer.RegisterTypeForNavigation<PostDetailPage>();
            _unityContainer.RegisterTypeForNavigation<VideoPage>();
            _unityContainer.RegisterTypeForNavigation<SubMenuPage>();
            _unityContainer.RegisterTypeForNavigation<PlaceholderPage>();
            _unityContainer.RegisterTypeForNavigation<LibraryFoldersPage>();
            if (!_unityContainer.IsRegistered<IDataService>())
            {
                _unityContainer.RegisterType<IDataService, DataService>(new ContainerControlledLifetimeManager());
            }
        }

        /// <summary>
        /// Only the home section and the enum's default value produce items; other sections return
        /// an empty list.
        /// </summary>
        public override async Task<IList<SidebarMenuItem>> GetSidebarItemsAsync(SidebarSectionType sectionType, Employee user)
        {
            var sidebarItems = new List<SidebarMenuItem>();
            switch (sectionType)
            {
                case SidebarSectionType.Home:
                    // TenantName is a constant, so which branch runs is fixed at build time.
                    if (TenantName.Equals("tenant-b") || TenantName.Equals("tenant-a"))
                    {
                        // The contact entry is added before the libraries load, so it still
                        // appears when loading fails.
                        sidebarItems.Add(SidebarMenuItem.Item("Contact Me", "RequestPage?RequestIncidentTypeId=eb65b91c-5f86-4e8d-a5e4-01feeeb5ba66", nameof(LibrariesModule), "HomeMenu", '\xE976'
                            , orderIndex: 7));

                        try
                        {

                            // A failure here or mid-loop is reported and swallowed, leaving
                            // whatever items were already added.
                            var libraries = (await DataClient.GetLibraries()).ToList();

                            foreach (var library in libraries)
                            {
                                var charIcon = '\xE948';
                                if (char.TryParse(Regex.Unescape(library.Icon ?? ""), out var parsedIcon)) charIcon = parsedIcon;
                                var toAdd = SidebarMenuItem.Item(library.Title, library.GetLibraryPage(), nameof(LibrariesModule), "HomeMenu", charIcon
                                    , orderIndex: library.OrderIndex,backgroundColor: Color.FromHex("#ffffff"));
                                sidebarItems.Add(toAdd);
                            }
                        }
                        catch (Exception ex) {
                            var err = ex;
                            var prop = new Dictionary<string, string>();
                            prop.Add("Handle state", "Handled");
                            prop.Add("Where", "Library module");
                            Crashes.TrackError(err, prop);

                        }
                    }
                    break;
                // If Home is the enum's default value this label duplicates the first case and the
                // switch will not compile, so the two must differ.
                case default(SidebarSectionType):
                    if (TenantName.Equals("tenant-a"))
                    {


                        try
                        {
                            var libraries = (await DataClient.GetLibraries()).ToList();

                            var countSubPages = 0;

                            foreach (var library in libraries)
                            {
                                var charIcon = '\xE948';
                                if (char.TryParse(Regex.Unescape(library.Icon ?? ""), out var parsedIcon)) charIcon = parsedIcon;
                                var toAdd = SidebarMenuItem.Item(library.Title, library.GetLibraryPage(), nameof(LibrariesModule), "HomeMenu", charIcon, orderIndex: library.OrderIndex, backgroundColor: Color.FromHex("#ffffff"));
                                sidebarItems.Add(toAdd);

                                // The count is not read after the loop.
                                countSubPages++;
                            }
                        }
                        catch (Exception ex) {
                           var err = ex;
                            var prop = new Dictionary<string, string>();
                            prop.Add("Handle state", "Handled");
                            prop.Add("Where", "Library module");
                            Crashes.TrackError(err, prop);

                        }
                    }

                    break;
            }

            return sidebarItems;
        }

        /// <summary>
        /// Resolved on each access from the module loader's container, not from the one passed to
        /// the constructor.
        /// </summary>
        public static IDataService DataClient => ModuleLoader.Container.Resolve<IDataService>();

        public override async Task AfterLoginInitAsync()
        {
            // Libraries are synced before their items, in sequence; a failure in the first skips
            // the second and propagates to the caller.
            await DataClient.SyncLibrariesAsync();
            await DataClient.SyncLibraryItemAsync();
        }

        public override async Task Synchronise()
        {
            await DataClient.SyncLibrariesAsync();
            await DataClient.SyncLibraryItemAsync();
        }

        public override async Task InAppBackgroundTask()
        {
            // The background task does exactly the same sync as a manual one.
            await Synchronise();
        }
    }
}
