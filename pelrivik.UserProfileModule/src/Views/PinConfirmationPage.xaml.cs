using pelrivik.UserProfileModule.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelrivik.UserProfileModule.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PinConfirmationPage : ContentPage
	{
		public PinConfirmationPage()
		{
			InitializeComponent();

			if (Device.RuntimePlatform == "Android")
			{
				// Android paints the background on the page; iOS shows the stretched image
				// instead.
				this.BackgroundImage = "OutsideBackground.png";
			}
			else if (Device.RuntimePlatform == "iOS")
			{
				imageInRelativeLayout.IsVisible = true;
			}
		}

		public PinConfirmationPageViewModel ViewModel
		{
			get { return BindingContext as PinConfirmationPageViewModel; }
			set
			{
				if (Equals(ViewModel, value)) return;
				BindingContext = value;
				OnPropertyChanged();
			}
		}

		protected override bool OnBackButtonPressed()
		{   
			// Back is handed to the view model; returning true stops the platform's default back
			// navigation, so the page leaves only if the command navigates.
			ViewModel.BackButtonCommand.Execute();
			return true;
		}
	}
}
