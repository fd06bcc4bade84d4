using Xamarin.Forms;

namespace pelrivik.UserProfileModule.Views
{
    public partial class SettingsPage : ContentPage
    {
        /// <summary>
        /// The photo, name and buttons bind to the autowired view model.
        /// </summary>
        public SettingsPage()
        {
            InitializeComponent();
        }
    }
}
