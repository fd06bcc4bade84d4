using Xamarin.Forms;

namespace pelrivik.QueryAndComplaints.Views
{
    public partial class HierarchyIncidentTypePickerPage : ContentPage
    {
        public HierarchyIncidentTypePickerPage()
        {
            // Layout and bindings come from the matching XAML, loaded by InitializeComponent.
            InitializeComponent();
        }
    }
}
