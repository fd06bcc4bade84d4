using Xamarin.Forms;

namespace pelrivik.QueryAndComplaints.Views
{
    public partial class NewCommentsPage : ContentPage
    {
        public NewCommentsPage()
        {
            // Layout and bindings come from the matching XAML, loaded by InitializeComponent.
            InitializeComponent();
        }
    }
}
