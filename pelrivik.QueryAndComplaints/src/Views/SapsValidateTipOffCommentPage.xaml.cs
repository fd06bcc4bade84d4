/*
 * A plain page whose content comes entirely from its XAML.
 */
using Xamarin.Forms;

namespace pelrivik.QueryAndComplaints.Views
{
    public partial class SapsValidateTipOffCommentPage : ContentPage
    {
        public SapsValidateTipOffCommentPage()
        {
            InitializeComponent();
        }
    }
}
