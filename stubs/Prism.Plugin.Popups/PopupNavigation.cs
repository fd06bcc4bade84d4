// Stand-in for Prism.Plugin.Popups: the navigation service the app registers in place of Prism's
// own, so that it can also show popup pages. No popup page is in the build, so it navigates as
// Prism's does.
using Microsoft.Practices.Unity;
using Prism.Navigation;
using Prism.Plugin.Popups;

namespace Prism.Plugin.Popups
{
    public class PopupPageNavigationService : Prism.Unity.UnityPageNavigationService
    {
        public PopupPageNavigationService(IUnityContainer container) : base(container)
        {
        }
    }
}

namespace Prism.Unity
{
    public static class PopupNavigationExtensions
    {
        /// <summary>Makes the popup-aware navigation service the one pages and view models get.</summary>
        public static IUnityContainer RegisterPopupNavigationService(this IUnityContainer container)
        {
            return container.RegisterType(typeof(INavigationService), typeof(PopupPageNavigationService), PrismApplication.NavigationServiceName, null);
        }
    }
}
