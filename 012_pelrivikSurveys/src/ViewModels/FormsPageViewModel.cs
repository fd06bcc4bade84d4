using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using pelrivik.Statics;
using Prism.Mvvm;
using Prism.Navigation;
using FormsToolkit;
using Prism.Commands;

namespace pelrivik.Surveys.ViewModels
{
	public class FormsPageViewModel : PrismBaseViewModel, INavigatingAware
	{
		public FormsPageViewModel(INavigationService navigationService) : base(navigationService)
		{
            // Handles only the first "popPage" message: it unsubscribes after navigating back, so
            // a page opened later must subscribe again.
            MessagingService.Current.Subscribe("popPage", async e =>
            {
                await _navigationService.GoBackAsync();
                // Unsubscribing happens after GoBackAsync completes, so a second "popPage" sent
                // during that await would run this handler again.
                MessagingService.Current.Unsubscribe("popPage");
            });
		}
	}
}
