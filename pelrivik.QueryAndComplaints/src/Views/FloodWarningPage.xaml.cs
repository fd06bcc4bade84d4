using Xamarin.Forms;

namespace pelrivik.QueryAndComplaints.Views
{
    public partial class FloodWarningPage : ContentPage
    {
        public FloodWarningPage()
        {
            // Layout and bindings come from the matching XAML, loaded by InitializeComponent.
            InitializeComponent();
        }
    }
}
