/*
 * Xamarin.Forms page code-behind whose layout comes from the paired XAML file.
 */
#region

using Xamarin.Forms;

#endregion

namespace pelrivik.UserProfileModule.Views
{
    public partial class LoginWithCellNumberPage : ContentPage
    {
        public LoginWithCellNumberPage ()
        {
            // Loads the XAML-declared controls, which cannot be used before this call.
            InitializeComponent ();
        }

        protected override void OnDisappearing ()
        {
            base.OnDisappearing ();
        }
    }
}
