/*
 * Plugs the events feature into a Prism app running on Unity. Initialize registers the pages that
 * navigation reaches by name, plus one shared IDataService; GetSidebarItems supplies a single
 * "Programme" entry for the top section; the login and sync hooks refresh event data. Both the
 * page bound to "EventsListPage" and the menu icon depend on AppSettings.ClientCode. DataClient
 * looks the data service up through ModuleLoader.Container on each access, so the hooks rely on an
 * IDataService registration being in that container when they run.
 */
using pelrivik.Statics;
using pelrivik.XamUtils.Models;
using pelrivik.XamUtils.Models.Enum;
using pelrivik.XamUtils.Services;
using Microsoft.Practices.Unity;
using Prism.Modularity;
using Prism.Unity;
using System.Collections.Generic;
using System.Threading.Tasks;
using pelrivik.Events.Services;
using pelrivik.Events.Views;

namespace pelrivik.Events
{
    public class EventsModule : BaseModule, IModule, ISheshaModule
    {
        IUnityContainer _unityContainer;
        public EventsModule(IUnityContainer unityContainer)
        {
            _unityContainer = unityContainer;
        }

        public void Initialize()
        {
            // For client code "fendelio" the grouped list page is registered under the same
            // "EventsListPage" name, so callers that navigate by that name get the grouped variant
            // without change.
            if (AppSettings.ClientCode == "fendelio")
            {
                _unityContainer.RegisterTypeForNavigation<EventGroupedListPage>("EventsListPage");
            }
            else
            {
                _unityContainer.RegisterTypeForNavigation<EventsListPage>("EventsListPage");
            }
            _unityContainer.RegisterTypeForNavigation<EventDetailsPage>();
            _unityContainer.RegisterTypeForNavigation<EventCategoriesPage>();
            // ContainerControlledLifetimeManager keeps one DataService per container, so
            // everything resolving IDataService from it shares that instance.
            _unityContainer.RegisterType<IDataService, DataService>(new ContainerControlledLifetimeManager());
        }

        public override IList<SidebarMenuItem> GetSidebarItems(SidebarSectionType sectionType, Employee user)
        {
            List<SidebarMenuItem> menuItems = new List<SidebarMenuItem>();

            // Only the top section gets an entry; Bottom and any other section return an empty
            // list, not null.
            switch (sectionType)
            {
                case SidebarSectionType.Top:
                    // Both branches build the same item pointing at "EventsListPage" with order 1;
                    // only the icon glyph differs per client.
                    if (AppSettings.ClientCode == "fendelio")
                    {
                        var eventsFendelio = SidebarMenuItem.Item("Programme", "EventsListPage", "EventsModule", "HomeMenu", '\ue9a2', order: 1);
                        menuItems.Add(eventsFendelio);
                    }
                    else
                    {
                        var events = SidebarMenuItem.Item("Programme", "EventsListPage", "EventsModule", "HomeMenu", '\ue95b', order: 1);
                        menuItems.Add(events);
                    }
                   
                    break;
                case SidebarSectionType.Bottom:
                    break;
                default:
                    break;
            }

            return menuItems;
        }


        public static IDataService DataClient
        {
            get
            {
                // Being static, this reads the container through ModuleLoader rather than the
                // instance field, and resolves again on every access.
                return ModuleLoader.Container.Resolve<IDataService>();
            }
        }

        /// <summary>
        /// This post-login hook and Synchronise run the same events sync and await it, so callers
        /// see it finish before continuing.
        /// </summary>
        public override async Task AfterLoginInitAsync()
        {
            await DataClient.EventsSync();
        }

        public override async Task Synchronise()
        {
            await DataClient.EventsSync();
        }

    }
}
