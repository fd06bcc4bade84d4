/*
 * Popup page shown through the Rg popup plugin; its constructor only loads the XAML layout.
 */
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace pelrivik.QueryAndComplaints.Views
{
	public partial class EmergencyPopUpMessagePage : PopupPage
    {
        public EmergencyPopUpMessagePage()
        {
            InitializeComponent();

        }
    }
}
