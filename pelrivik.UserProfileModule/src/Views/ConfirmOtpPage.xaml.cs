using Xamarin.Forms;

namespace pelrivik.UserProfileModule.Views
{
    public partial class ConfirmOtpPage : ContentPage
    {
        /// <summary>
        /// The code entry and Submit button bind to the autowired view model's OtpCode and
        /// SubmitCommand; a received SMS fills and submits the code by itself.
        /// </summary>
        public ConfirmOtpPage()
        {
            InitializeComponent();
        }
    }
}
