/*
 * Tabbed contacts page that passes its navigation parameters on to every child tab, so each tab
 * and its view model get the same parameters and use the page view model's navigation service.
 */
using pelrivik.Contacts.ViewModels;
using pelrivik.Statics;
using Prism.Mvvm;
using Prism.Navigation;
using Prism.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelrivik.Contacts.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class TabbedContactPage : TabbedPage, INavigatingAware
    {
		public TabbedContactPage()
		{
			InitializeComponent();
			
		}
        public void OnNavigatingTo(NavigationParameters parameters)
        {

            // Forwarding happens only when the page is bound to a TabbedContactPageViewModel;
            // otherwise no child is notified.
            if (BindingContext is TabbedContactPageViewModel vm)
            {
                foreach (var p in Children)
                {
                    (p as INavigatingAware)?.OnNavigatingTo(parameters);
                    (p?.BindingContext as PrismBaseViewModel)?.OnNavigatingTo(parameters);
                    (p?.BindingContext as PrismBaseViewModel)?.SetNavigationService(vm.NavigationService);

                    
                }
            }


        }
    }
}
