using pelrivik.EmployeeApp.ViewModels;
using pelrivik.XamUtils.Settings;
using Xamarin.Forms;
using System.Linq;

namespace pelrivik.EmployeeApp.Views
{
    public partial class MenuPage : ContentPage
    {
        public MenuPage()
        {
            InitializeComponent();
            // Name is read once here and not refreshed while the page lives.
            var employee = SheshaAppSettings.GetUserInfo();

            userName.Text = employee.FullName;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // BindingContext must be this view model, or the check below throws.
            var viewModel = BindingContext as EmployeeAppMasterDetailPageViewModel;

            // Load only while the list is empty, so reappearing keeps loaded entries instead of
            // reloading.
            if (!viewModel.MenuItems.Any())
            {
                viewModel.LoadDataAsync();
            }
        }
    }
}
