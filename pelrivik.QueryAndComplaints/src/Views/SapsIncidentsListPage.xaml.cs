/*
 * A list page that loads its view model's data when it appears, but only while the view model has
 * no items, so coming back to it keeps the list already loaded. Destroy detaches the binding
 * context and content, then forces a garbage collection, for pages released through
 * IDisposeablePage.
 */
using System;
using pelrivik.QueryAndComplaints.ViewModels;
using pelrivik.XamUtils.Services;
using Xamarin.Forms;

namespace pelrivik.QueryAndComplaints.Views
{
    public partial class SapsIncidentsListPage : ContentPage, IDisposeablePage
    {
        int tabNumber;
        public int TabNumber
        {
            get { return tabNumber; }
            set
            {
                if (tabNumber != value)
                {
                    tabNumber = value;
                    OnPropertyChanged("TabNumber");
                }
            }
        }

        public SapsIncidentsListPage()
        {
            InitializeComponent();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            SapsIncidentsListPageViewModel vm = this.BindingContext as SapsIncidentsListPageViewModel;
            // A list that already has items is not loaded again.
            if (vm.HasNoItems)
                await vm.LoadData();
        }

        public void Destroy()
        {
            BindingContext = null;
            Content = null;

            System.GC.Collect();
        }

    }
}
