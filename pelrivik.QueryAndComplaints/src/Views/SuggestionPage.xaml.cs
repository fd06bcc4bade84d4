using Xamarin.Forms;

namespace pelrivik.QueryAndComplaints.Views
{
    public partial class SuggestionPage : ContentPage
    {
        public SuggestionPage()
        {
            // Layout and bindings come from the matching XAML, loaded by InitializeComponent.
            InitializeComponent();
        }
    }
}
