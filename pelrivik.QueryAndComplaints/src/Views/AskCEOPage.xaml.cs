using Xamarin.Forms;

namespace pelrivik.QueryAndComplaints.Views
{
    public partial class AskCEOPage : ContentPage
    {
        public AskCEOPage()
        {
            // Layout and bindings come from the matching XAML, loaded by InitializeComponent.
            InitializeComponent();
        }
    }
}
