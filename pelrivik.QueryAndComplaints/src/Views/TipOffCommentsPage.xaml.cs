using Xamarin.Forms;

namespace pelrivik.QueryAndComplaints.Views
{
    public partial class TipOffCommentsPage : ContentPage
    {
        public TipOffCommentsPage()
        {
            // Layout and bindings come from the matching XAML, loaded by InitializeComponent.
            InitializeComponent();
        }
    }
}
