/*
 * Code-behind for a Xamarin.Forms content page whose layout comes from its XAML, compiled at build
 * time.
 */
using Xamarin.Forms;
using Prism.Mvvm;
using Xamarin.Forms.Xaml;

namespace pelrivik.UserProfileModule.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SignUpPage : ContentPage
	{
        public SignUpPage ()
		{
			// Builds the controls declared in the XAML, so it must run before any named element is
			// used.
			InitializeComponent ();
		}
    }
}
