using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelrivik.UserProfileModule.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ConfirmAccountPage : ContentPage
	{
		public ConfirmAccountPage ()
		{
			InitializeComponent ();


			// Other platforms get no background image and keep the white page colour.
			if (Device.RuntimePlatform == "Android")
			{
				BackgroundImage = "OutsideBackground.png";
			}
			else if (Device.RuntimePlatform == "iOS")
			{
				// This image is hidden by default in XAML; only iOS shows it.
				imageInRelativeLayout.IsVisible = true;
			}
		}
	}
}
