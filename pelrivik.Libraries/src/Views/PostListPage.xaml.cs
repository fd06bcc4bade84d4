/*
 * Xamarin.Forms page whose binding context is typed as a PostListPageViewModel. It clears the list
 * selection after each tap, and asks the view model to load posts for its library every time the
 * page appears.
 */
using pelrivik.Libraries.ViewModels;
using System;
using Xamarin.Forms;

namespace pelrivik.Libraries.Views
{
    public partial class PostListPage : ContentPage
    {
        public PostListPage()
        {
            InitializeComponent();
        }

        public PostListPageViewModel ViewModel
        {
            get
            {
                return BindingContext as PostListPageViewModel;
            }
            set
            {
                if (object.Equals(ViewModel, value))
                    return;

                BindingContext = value;
                OnPropertyChanged(nameof(ViewModel));
            }
        }

        void PostItemsListViewItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Clearing SelectedItem removes the highlight so the same row can be tapped again.
            PostItemsListView.SelectedItem = null;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Requires a bound view model; only a set LibaryId triggers the reload.
            if (ViewModel.LibaryId != null)
            {
                ViewModel.GetPosts(ViewModel.LibaryId, false);
            }
        }
    }
}
