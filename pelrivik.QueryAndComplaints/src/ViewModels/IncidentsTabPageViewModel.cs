using Acr.UserDialogs;
using pelrivik.QueryAndComplaints.Services;
using pelrivik.Statics;
using Microsoft.Practices.Unity;
using Prism.Commands;
using Prism.Navigation;
using pelrivik.XamUtils.Settings;
using Xamarin.Forms;

namespace pelrivik.QueryAndComplaints.ViewModels
{
    /// <summary>
    /// Host for the incident tabs. The resolved data service and container are stored but not used
    /// by the code shown.
    /// </summary>
    public class IncidentsTabPageViewModel : PrismBaseViewModel
    {
        public INavigationService NavigationService;

        private IDataService _dataService;
        private IUnityContainer _unityContainer;
        
        
        public IncidentsTabPageViewModel(INavigationService navigationService, IUnityContainer unityContainer) : base(
            navigationService)
        {
            NavigationService = navigationService;
            _unityContainer = unityContainer;
            _dataService = unityContainer.Resolve<IDataService>();
        }

        public override async void OnNavigatingTo(NavigationParameters parameters)
        {
            // Only forwards to the base; the tab pages load their own data when navigated to.
            base.OnNavigatingTo(parameters);
            
        }
    }
}
