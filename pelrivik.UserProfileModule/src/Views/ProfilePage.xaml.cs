/*
 * Code-behind for a Xamarin.Forms page whose XAML layout is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelrivik.UserProfileModule.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ProfilePage : ContentPage
	{		
		public ProfilePage ()
		{
			// Builds the XAML-defined layout, so named elements are null until this runs.
			InitializeComponent ();
		}
	}
}
