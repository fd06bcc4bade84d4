using pelrivik.Statics;
using FormsToolkit;
using Prism.Navigation;

namespace pelrivik.Contacts.ViewModels
{
    /// <summary>
    /// Exposes the navigation service publicly so the tabbed page can use it directly.
    /// </summary>
    public class TabbedContactPageViewModel : PrismBaseViewModel
    {
        public INavigationService NavigationService;
        public TabbedContactPageViewModel(INavigationService navigationService) : base(navigationService)
        {
            this.NavigationService = navigationService;
        }
    }
}
