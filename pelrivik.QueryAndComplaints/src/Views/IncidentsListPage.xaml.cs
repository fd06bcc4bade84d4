using System;
using pelrivik.QueryAndComplaints.ViewModels;
using pelrivik.XamUtils.Services;
using Xamarin.Forms;

namespace pelrivik.QueryAndComplaints.Views
{
    public partial class IncidentsListPage : ContentPage, IDisposeablePage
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

        public IncidentsListPage()
        {
            InitializeComponent();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            IncidentsListPageViewModel vm = this.BindingContext as IncidentsListPageViewModel;

            // The page title is handed to the view model before any load, so it knows which
            // incidents this tab shows.
            vm.IncidentsDisplayed = this.Title;

            //determine whether we need tio load data, applies only to swipe not selection through the tabbar
            if (vm.HasNoItems || (TabNumber == 3)) //when open incident is selected, we want to refresh data
            {
                await vm.LoadData(TabNumber);
            }
            else
            {
                // No load is started, so the loading indicator is switched off here, or it would
                // stay visible.
                vm.ShowLoading = false;
            }
        }

        /// <summary>
        /// Releases the view model and visual tree before forcing a collection, for when the tab is
        /// discarded.
        /// </summary>
        public void Destroy()
        {
            BindingContext = null;
            Content = null;

            System.GC.Collect();
        }

    }
}
