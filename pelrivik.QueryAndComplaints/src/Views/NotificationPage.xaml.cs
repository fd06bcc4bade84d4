/*
 * Shows the notification list, reloading the view model's items on each appearance and showing the
 * list view only when it holds items.
 */
using System;
using System.Linq;
using Acr.UserDialogs;
using pelrivik.QueryAndComplaints.ViewModels;
using Xamarin.Forms;

namespace pelrivik.QueryAndComplaints.Views
{
    public partial class NotificationPage : ContentPage
    {
        public NotificationPage()
        {
            InitializeComponent();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // Not awaited, so the check below sees the items as they are before Init finishes.
            UpdatePage();

        

            var ViewModel = BindingContext as NotificationPageViewModel;
            if (ViewModel.ListItems.Any())
            {
                ItemsListView.IsVisible = true;
            }
            else{
                ItemsListView.IsVisible = false;
            }
        }

        private async void UpdatePage()
        {

            var ViewModel = BindingContext as NotificationPageViewModel;

            try
            {
                await ViewModel.Init();

                // UpdatePage can only show the list; hiding it is left to OnAppearing. Init
                // failures are swallowed and leave visibility unchanged.
                if (ViewModel.ListItems.Any())
                {
                    ItemsListView.IsVisible = true;
                }

            }
            catch (Exception)
            {
            }




        }

    }
}
