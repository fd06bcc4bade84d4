using pelrivik.Surveys.ViewModels;
using Prism.Services;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelrivik.EmployeeApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CarouselIntroPage : ContentPage
    {

        public CarouselIntroPage()
        {
            InitializeComponent();            
            // Hides the navigation bar when this page is pushed inside a NavigationPage.
            NavigationPage.SetHasNavigationBar(this, false);
        }

        /// <summary>
        /// The XAML attaches the carousel's PropertyChanged event to this method, so it must keep
        /// this name and signature.
        /// </summary>
        void CarouselViewControl_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            
        }
    }
}
