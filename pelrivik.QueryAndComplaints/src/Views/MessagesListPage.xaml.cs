/*
 * Each time the page appears, it starts its view model's initialisation with the view model's
 * current loading flag, unless the view model says it is already busy.
 */
using pelrivik.QueryAndComplaints.ViewModels;
using pelrivik.XamUtils.Services;
using Xamarin.Forms;

namespace pelrivik.QueryAndComplaints.Views
{
    public partial class MessagesListPage : ContentPage
    {
         
        public MessagesListPage()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            var vm = BindingContext as MessagesListPageViewModel;

            if (!vm.IsBusy)
            {
                vm.Init(vm.ShowLoading);
            }
        }

    }
}
