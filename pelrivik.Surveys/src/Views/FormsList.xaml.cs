using pelrivik.Surveys.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelrivik.Surveys.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FormsList : ContentPage
    {
        public FormsList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The list is loaded from the local store each time the page comes on screen.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            ((FormsListViewModel)BindingContext).Init();
        }
    }
}
