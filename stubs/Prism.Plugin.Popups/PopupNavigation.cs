// Stand-in for Prism.Plugin.Popups: the navigation service the app registers in place of Prism's
// own, which navigates as Prism's does, and PushPopupPageAsync, which shows a popup page by its
// registered name (its view model told of the navigation as a page's is) over the current page.
using System.Threading.Tasks;
using Microsoft.Practices.Unity;
using Prism.Navigation;
using Prism.Plugin.Popups;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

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

namespace Prism.Navigation
{
    public static class PopupExtensions
    {
        public static async Task PushPopupPageAsync(this INavigationService navigationService, string name, NavigationParameters parameters = null, bool animated = true)
        {
            var page = (PopupPage)((Prism.Unity.PrismApplication)Application.Current).Container.Resolve(typeof(object), name);
            parameters = parameters ?? new NavigationParameters();
            PageLifecycle.NavigatingTo(page, parameters);
            await PopupNavigation.Instance.PushAsync(page, animated);
            PageLifecycle.NavigatedTo(page, parameters);
        }
    }
}
