using Xamarin.Forms;

namespace pelrivik.QueryAndComplaints.Views
{
    public partial class IncidentTypePickerPage : ContentPage
    {
        public IncidentTypePickerPage()
        {
            // Layout and bindings come from the matching XAML, loaded by InitializeComponent.
            InitializeComponent();
        }
    }
}
