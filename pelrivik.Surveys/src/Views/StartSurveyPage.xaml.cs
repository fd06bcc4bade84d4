using pelrivik.Surveys.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelrivik.Surveys.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StartSurveyPage : ContentPage
    {
        public StartSurveyPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reloads the survey when the page comes back on screen, so a survey just submitted
        /// shows as completed.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            ((StartSurveyPageViewModel)BindingContext).RefreshSurvey();
        }
    }
}
