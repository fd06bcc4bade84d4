/*
 * Chat-style page that keeps its message list scrolled to the newest message. It also sizes the
 * list to fill the space above the reply area, recomputing that height both when the page appears
 * and whenever a size is allocated.
 */
using pelrivik.QueryAndComplaints.Models;
using pelrivik.QueryAndComplaints.ViewModels;
using FormsToolkit;
using Xamarin.Forms;

namespace pelrivik.QueryAndComplaints.Views
{
    public partial class DirectMessagePage : ContentPage
    {
        public double PageHeight = 0;

        public DirectMessagePage()
        {
            {
                InitializeComponent();


                // The view model is read right after InitializeComponent, so the binding context
                // must already be a DirectMessagePageViewModel at this point.
                var vm = this.BindingContext as DirectMessagePageViewModel;
             
                vm.Messages. CollectionChanged += (sender, e) =>
                {
                    // On every change to Messages, the list scrolls with animation to whatever
                    // item is now last.
                    var temp = vm.Messages[vm.Messages.Count - 1];
                    MessagesListView.ScrollTo(temp, ScrollToPosition.End, true);
                };


            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            var viewModel = this.BindingContext as DirectMessagePageViewModel;
            Title = viewModel.Title;

            if (this.Content.Height > 0 && replyLayout.Height >= 0)
            {
                // For example, content 600 high with an 80-high reply layout gives the list a
                // height request of 520.
                double postHeight = this.Content.Height - replyLayout.Height;
                MessagesListView.HeightRequest = postHeight;
            }


        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            if (this.Content != null && this.Content.Height > 0 && replyLayout.Height >= 0)
            {
                double postHeight = this.Content.Height - replyLayout.Height;
                MessagesListView.HeightRequest = postHeight;
            }
        }

        /// <summary>
        /// Clearing the selection on both select and tap keeps rows from staying highlighted.
        /// </summary>
        void MyListView_OnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            MessagesListView.SelectedItem = null;
        }

        void MyListView_OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            MessagesListView.SelectedItem = null;
        }



    }
}
