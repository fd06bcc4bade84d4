using Xamarin.Forms;

namespace pelrivik.QueryAndComplaints.Views
{
    public partial class AudioRecorderPage : ContentPage
    {
        public AudioRecorderPage()
        {
            // Layout and bindings come from the matching XAML, loaded by InitializeComponent.
            InitializeComponent();
        }
    }
}
