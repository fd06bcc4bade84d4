using Microsoft.Practices.Unity;
using Prism.Navigation;

namespace pelrivik.UserProfileModule.ViewModels
{
    /// <summary>
    /// The zenrero edition's profile page edits the same details as ProfilePage.
    /// </summary>
    public class ZenreroProfilePageViewModel : ProfilePageViewModel
    {
        public ZenreroProfilePageViewModel(INavigationService navigationService, IUnityContainer unityContainer) : base(navigationService, unityContainer)
        {
        }
    }
}
