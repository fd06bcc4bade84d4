using Xamarin.Forms;

namespace pelrivik.QueryAndComplaints.Views
{
    public partial class SapsIncidentTypeListPicker : ContentPage
    {
        public SapsIncidentTypeListPicker()
        {
            // Layout and bindings come from the matching XAML, loaded by InitializeComponent.
            InitializeComponent();
        }
    }
}
