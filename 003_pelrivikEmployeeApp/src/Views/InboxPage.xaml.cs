using pelrivik.EmployeeApp.ViewModels;
using pelrivik.XamUtils.Models;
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

        private void OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            inboxList.SelectedItem = null;
            (BindingContext as InboxPageViewModel)?.NavigateCommand.Execute(e.Item as InboxItem);
        }
    }
}
