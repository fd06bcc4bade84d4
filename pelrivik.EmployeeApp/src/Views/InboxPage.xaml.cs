using pelrivik.EmployeeApp.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelrivik.EmployeeApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InboxPage : ContentPage
    {
        public InboxPage()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            (BindingContext as InboxPageViewModel)?.Init();
        }
    }
}
