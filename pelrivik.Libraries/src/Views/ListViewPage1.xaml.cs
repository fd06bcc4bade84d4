using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace pelrivik.Libraries.Views {

	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class ListViewPage1 : ContentPage {
		ObservableCollection<string> dx;

        public ObservableCollection<string> Items
        {
            get { return dx; }
            set
            {
                // Reference equality short-circuits, so assigning the same collection raises no
                // change notification.
                if (object.Equals(dx, value))
                    return;
                dx = value;
                OnPropertyChanged();
            }
        }

		public ListViewPage1 ()
		{
			InitializeComponent ();
            this.Items = new ObservableCollection<string>
            {
                "Item 1",
                "Item 2",
                "Item 3",
                "Item 4",
                "Item 5"
            };

            // Sets the source directly as well as through the XAML binding, since the page's
            // binding context is never set here.
            MyListView.ItemsSource = this.Items;
		}

		async void Handle_ItemTapped (object sender, Xamarin.Forms.ItemTappedEventArgs e)
		{
			// Tapping can report a null item; nothing is shown then.
			if (e.Item == null) {
				return;
			}

			await DisplayAlert ("Item Tapped", "An item was tapped.", "OK");

			//Deselect Item
			((ListView)sender).SelectedItem = null;
		}
	}
}
