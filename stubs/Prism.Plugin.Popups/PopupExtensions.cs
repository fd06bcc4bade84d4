// Stand-in for Prism.Plugin.Popups' navigation extensions: a popup page is built by its registered
// name from the application's container, told it is navigated to and shown over the current page
// through Rg.Plugins.Popup; going back closes it and tells the page under it.
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Practices.Unity;
using Prism.Unity;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace Prism.Navigation
{
    public static class PopupExtensions
    {
        public static async Task PushPopupPageAsync(this INavigationService navigationService, string name, NavigationParameters parameters = null, bool animated = true)
        {
            parameters = parameters ?? new NavigationParameters();
            var page = (PopupPage)((PrismApplication)Application.Current).Container.Resolve(typeof(object), name);
            PageLifecycle.NavigatingTo(page, parameters);
            await PopupNavigation.Instance.PushAsync(page, animated);
            PageLifecycle.NavigatedTo(page, parameters);
        }

        public static async Task PopupGoBackAsync(this INavigationService navigationService, NavigationParameters parameters = null, bool animated = true)
        {
            parameters = parameters ?? new NavigationParameters();
            var popped = PopupNavigation.Instance.PopupStack.LastOrDefault();
            if (popped == null)
                return;
            await PopupNavigation.Instance.PopAsync(animated);
            var main = Application.Current.MainPage;
            PageLifecycle.NavigatedFrom(popped, parameters);
            PageLifecycle.NavigatedTo(PopupNavigation.Instance.PopupStack.LastOrDefault() ?? PageLifecycle.Displayed(main.Navigation.ModalStack.LastOrDefault() ?? main), parameters);
            PageLifecycle.Destroy(popped);
        }
    }
}
