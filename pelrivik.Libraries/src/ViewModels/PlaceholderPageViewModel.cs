using Prism.Navigation;
using System;
using pelrivik.Statics;

namespace pelrivik.Libraries.ViewModels
{
    /// <summary>
    /// Shows the title passed in on navigation and adds nothing else.
    /// </summary>
    public class PlaceholderPageViewModel : PrismBaseViewModel
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="navigationService"></param>
        public PlaceholderPageViewModel(INavigationService navigationService): base(navigationService)
        {

        }

        /// <summary>
        /// Sets the page title from the navigation parameters
        /// </summary>
        /// <param name="parameters"></param>
        public override void OnNavigatingTo(NavigationParameters parameters)
        {
            // A missing "title" key throws here; a blank title leaves Title as it was.
            string title = (string)parameters["title"];
            if (!String.IsNullOrWhiteSpace(title))
            {
                Title = title;
            }
        }
    }
}
