using Xamarin.Forms;

namespace pelrivik.Libraries.Views
{
    /// <summary>
    /// Stands for a library item whose content type no page of the app shows.
    /// </summary>
    public partial class PlaceholderPage : ContentPage
    {
        public PlaceholderPage()
        {
            InitializeComponent();
        }
    }
}
