/*
 * Code-behind that only builds the categories page from its XAML.
 */
using Xamarin.Forms;

namespace pelrivik.Events.Views
{
    public partial class EventCategoriesPage : ContentPage
    {
        public EventCategoriesPage ()
        {
            InitializeComponent();
        }
    }
}
