using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using pelrivik.Contacts.Services;
using pelrivik.Contacts.Views;
using pelrivik.XamUtils.Services;
using pelrivik.XamUtils.Models;
using pelrivik.XamUtils.Models.Enum;
using Microsoft.Practices.Unity;
using Prism.Modularity;
using Prism.Unity;
using Xamarin.Forms;

namespace pelrivik.Contacts
{
    public class ContactsModule : BaseModule, IModule, ISheshaModule
    {
        private readonly IUnityContainer _unityContainer;

        public ContactsModule(IUnityContainer unityContainer)
        {
            _unityContainer = unityContainer;

            // The check stops a second registration from replacing an existing singleton data
            // service.
            if (!_unityContainer.IsRegistered(typeof(IDataService)))
                _unityContainer.RegisterType<IDataService, DataService>(new ContainerControlledLifetimeManager());
        }

        /// <summary>
        /// Resolves from the module loader's container on every access, so callers get whichever
        /// registration that container holds.
        /// </summary>
        public static IDataService DataClient => ModuleLoader.Container.Resolve<IDataService>();

        public void Initialize()
        {
            _unityContainer.RegisterTypeForNavigation<ContactDetailsPage>();
            _unityContainer.RegisterTypeForNavigation<ContactsListPage>();
            _unityContainer.RegisterTypeForNavigation<TabbedContactPage>();
            _unityContainer.RegisterTypeForNavigation<EmployeeDirectoryPage>();

            if (!_unityContainer.IsRegistered(typeof(IDataService)))
            {
                _unityContainer.RegisterType<IDataService, DataService>(
                    new ContainerControlledLifetimeManager());
            }

        }

        /// <summary>
        /// Contacts sync once right after sign-in, so the list is filled before the user opens it.
        /// </summary>
        public override async Task AfterLoginInitAsync()
        {
            await DataClient.SynchronizeContactsAsync();
        }

        public override IList<SidebarMenuItem> GetSidebarItems(SidebarSectionType sectionType, Employee user)
        {
            List<SidebarMenuItem> SidebarItems = new List<SidebarMenuItem>();

            // Only the Module section gets an entry; every other section gets an empty list, never
            // null.
            switch (sectionType)
            {
                case SidebarSectionType.Module:
                    // The target is the page name registered for navigation in Initialize, so
                    // renaming ContactsListPage keeps both in step.
                    SidebarItems.Add(SidebarMenuItem.Item(
                    "Company Contacts",
                    nameof(ContactsListPage),
                    nameof(ContactsModule),
                    "HomeMenu",
                    '\uE964',
                    priority: 5,
                    titleColor: Color.FromHex("#ffffff")));
                    break;
            }

            return SidebarItems;
        }

        public override async Task Synchronise()
        {
            await DataClient.SynchronizeContactsAsync();
        }

        private static DataService _dataClient = null;
    }
}
