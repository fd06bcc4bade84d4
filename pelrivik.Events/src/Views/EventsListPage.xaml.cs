using Xamarin.Forms;

namespace pelrivik.Events.Views
{
    public partial class EventsListPage : ContentPage
    {
        public EventsListPage ()
        {
            InitializeComponent ();
        }
   
        void OnEventSelected (object sender, SelectedItemChangedEventArgs e)
        {
            // Clearing the selection lets the same row be tapped again; it waits until the tap's
            // ItemTappedCommand has read the selected event.
            Device.BeginInvokeOnMainThread(() => eventListView.SelectedItem = null);
        }
    }
}
