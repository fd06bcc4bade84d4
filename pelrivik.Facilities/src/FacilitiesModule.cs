/*
 * Registers the facility pages for Prism navigation and a singleton data service in the Unity
 * container, adds a sidebar entry, and runs facility synchronisation after login and on sync. The
 * constructor and Initialize both register the data service only when none exists, so an earlier
 * registration is kept. DataClient resolves the service from ModuleLoader.Container on every
 * access rather than using the injected container.
 */
using pelrivik.XamUtils.Services;
using Microsoft.Practices.Unity;
using Prism.Unity;
using Prism.Modularity;
using pelrivik.XamUtils.Models;
using pelrivik.XamUtils.Models.Enum;
using System.Collections.Generic;
using System.Threading.Tasks;
using pelrivik.Facilities.Views;
using pelrivik.Facilities.Services;
using Xamarin.Forms;

namespace pelrivik.Facilities
{
  public class FacilitiesModule : BaseModule, IModule, ISheshaModule
  {
		IUnityContainer _unityContainer;

    public FacilitiesModule(IUnityContainer unityContainer)
    {
			_unityContainer = unityContainer;

			if (!_unityContainer.IsRegistered<IDataService>())
			{
				_unityContainer.RegisterType<IDataService, DataService>(new ContainerControlledLifetimeManager());
			}
		}

		public void Initialize()
		{
			// Only this page gets an explicit key, matching the URI built in GetSidebarItems; the
			// others use Prism's default key, the type name.
			_unityContainer.RegisterTypeForNavigation<FacilityListPage>("FacilityListPage");
			_unityContainer.RegisterTypeForNavigation<FacilityMapPage>();
			_unityContainer.RegisterTypeForNavigation<FacilityDetailsPage>();
			_unityContainer.RegisterTypeForNavigation<NewCommentPage>();
			_unityContainer.RegisterTypeForNavigation<RatingPage>();
			_unityContainer.RegisterTypeForNavigation<FacilityImageCarouselPage>();
			_unityContainer.RegisterTypeForNavigation<ImageCarouselCell>();

			if (!_unityContainer.IsRegistered<IDataService>())
			{
				_unityContainer.RegisterType<IDataService, DataService>(new ContainerControlledLifetimeManager());
			}
		}

		public override IList<SidebarMenuItem> GetSidebarItems(SidebarSectionType sectionType, Employee user)
		{
			var sidebarItems = new List<SidebarMenuItem> {};

			switch (sectionType)
			{
				case SidebarSectionType.Main:
					// Lowercasing makes the match case-insensitive, so "ITU" and "Itu" both pick
					// the offices entry.
					if (AppSettings.CompanyCode.ToLower().Equals("itu"))
					{
						// The Title query parameter travels in the navigation URI, giving
						// "FacilityListPage?Title=Itu offices".
						sidebarItems.Add(SidebarMenuItem.Item("Itu offices", string.Format("FacilityListPage?Title={0}", "Itu offices"), "FacilitiesModule", "HomeMenu", '\ue918', iconColor: Color.FromHex("#ffffff")));
					}
					else
					{
						sidebarItems.Add(SidebarMenuItem.Item("Service points", "FacilityListPage?Title=Service points", "FacilitiesModule", "HomeMenu", '\ue91b', iconColor: Color.FromHex("#ffffff")));
					}
					break;
				// Quick and any unlisted section type return an empty list.
				case SidebarSectionType.Quick:
					break;
			}
			return sidebarItems;
		}

    public static IDataService DataClient
    {
      get
      {
        return ModuleLoader.Container.Resolve<IDataService>();
      }
    }

    public override async Task AfterLoginInitAsync()
    {
      await DataClient.SynchronizeFacilitiesAsync();
    }
    public override async Task Synchronise()
    {
      await DataClient.SynchronizeFacilitiesAsync();
			// Facilities are synchronised and awaited before the reference list is updated.
			await DataClient.UpdateReferenceList();
		}
  }
}
