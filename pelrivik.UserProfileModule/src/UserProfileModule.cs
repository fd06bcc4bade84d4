using pelrivik.UserProfileModule.Services;
using pelrivik.UserProfileModule.Views;
using pelrivik.XamUtils.Models;
using pelrivik.XamUtils.Models.Enum;
using pelrivik.XamUtils.Services;
using Microsoft.Practices.Unity;
using Prism.Modularity;
using Prism.Unity;
using System.Collections.Generic;
using System.Threading.Tasks;


namespace pelrivik.UserProfileModule
{
    public class UserProfileModule : BaseModule, IModule, ISheshaModule
    {
        private readonly IUnityContainer _unityContainer;

        public UserProfileModule(IUnityContainer unityContainer)
        {
            _unityContainer = unityContainer;
            // The first module constructed sets the shared container; later modules keep it rather
            // than overwrite it.
            ModuleLoader.Container = ModuleLoader.Container ?? unityContainer;
        }

        public void Initialize()
        {
            //Register Pages
            _unityContainer.RegisterTypeForNavigation<LoginPage>();

            _unityContainer.RegisterTypeForNavigation<SettingsPage>();

            _unityContainer.RegisterTypeForNavigation<SignUpPage>();

            _unityContainer.RegisterTypeForNavigation<VerificationCodePage>();

            _unityContainer.RegisterTypeForNavigation<PinCreationPage>();

            _unityContainer.RegisterTypeForNavigation<PinConfirmationPage>();

            _unityContainer.RegisterTypeForNavigation<ConfirmAccountPage>();

            _unityContainer.RegisterTypeForNavigation<TermsConditionsPage>();

            _unityContainer.RegisterTypeForNavigation<RegisterPage>();

            _unityContainer.RegisterTypeForNavigation<AreaOfInterestPage>();

            _unityContainer.RegisterTypeForNavigation<WellcomePage>();

            _unityContainer.RegisterTypeForNavigation<ProfilePage>();

            _unityContainer.RegisterTypeForNavigation<ZenreroRegisterPage>();

            _unityContainer.RegisterTypeForNavigation<ZenreroProfilePage>();
            
            _unityContainer.RegisterTypeForNavigation<ConfirmOtpPage>();

            _unityContainer.RegisterTypeForNavigation<LoginWithCellNumberPage>();

            //Register Service
            _unityContainer.RegisterType<IAuthenticationService, AuthenticationService>(new ContainerControlledLifetimeManager());

        }

        public override Task AppInitialized()
        {
            return base.AppInitialized();
        }

        public override Task Synchronise()
        {
            return base.Synchronise();
        }

        public override IList<SidebarMenuItem> GetSidebarItems(SidebarSectionType sectionType, Employee user)
        {
            var items = new List<SidebarMenuItem>();
            // Secondary and unknown sections get an empty list, never null.
            switch (sectionType)
            {
                case SidebarSectionType.Primary:
                    // Profile sits in the primary section with order value 100.
                    items.Add(SidebarMenuItem.Item(
                        "Profile",
                        "Navigation/ProfilePage",
                        "UserProfileModule",
                        "HomeMenu",
                        '\ue912',
                        null,
                        null,
                        false,
                        100));
                    break;
                case SidebarSectionType.Secondary:
                    break;
                case SidebarSectionType.Tertiary:
                    // Logout goes back to LoginPage with Logout=true so the login page can end the
                    // session.
                    items.Add(SidebarMenuItem.Item(
                        "Logout",
                        "Navigation/LoginPage?Logout=true",
                        "UserProfileModule",
                        "HomeMenu",
                        '\ue910',
                        null,
                        null,
                        false,
                        1));
                    break;
                default:
                    break;
            }

            return items;

        }

        public override async Task AfterLoginInitAsync()
        {
            // This creates its own AuthenticationService instead of resolving the registered
            // singleton, so any state it loads is not held by that shared instance.
            var dataService = new AuthenticationService();
            // The fetched user is not kept here; any caching is up to GetCurrentUserAsync.
            await dataService.GetCurrentUserAsync();
        }
    }


}
