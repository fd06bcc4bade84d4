using Prism.Navigation;
using Xamarin.Forms;

namespace pelrivik.QueryAndComplaints.Views
{
    /// <summary>
    /// Whether the incident passed in ("incident") is reported anonymously and whether the
    /// reporter may be contacted about it.
    /// </summary>
    public partial class ReportAnonymousAndCanCommunicatePage : ContentPage, INavigatingAware
    {
        public ReportAnonymousAndCanCommunicatePage()
        {
            InitializeComponent();
        }

        public void OnNavigatingTo(NavigationParameters parameters)
        {
            BindingContext = parameters["incident"];
        }
    }
}
