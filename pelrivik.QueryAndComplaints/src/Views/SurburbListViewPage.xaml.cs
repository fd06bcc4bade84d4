using pelrivik.QueryAndComplaints.ViewModels;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace pelrivik.QueryAndComplaints.Views
{
    public partial class SurburbListViewPage : PopupPage
    {
        public SurburbListViewPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Every keystroke refilters the list; with any other binding context, typing does nothing.
        /// </summary>
        void Search_TextChanged(object sender, TextChangedEventArgs e)
        {
            (BindingContext as SurburbListViewPageViewModel)?.SurburbFiltering(e.NewTextValue);
        }
    }
}
