using Xamarin.Forms;

namespace pelrivik.Events.Views
{
    /// <summary>
    /// The programme grouped by day; layout and bindings come from the XAML.
    /// </summary>
    public partial class EventGroupedListPage : ContentPage
    {
        public EventGroupedListPage ()
        {
            InitializeComponent ();
        }
    }
}
