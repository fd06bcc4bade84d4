/*
 * Code-behind for a XAML page that is compiled at build time; the constructor loads its markup.
 */
using Xamarin.Forms.Xaml;

namespace pelrivik.UserProfileModule.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class TermsConditionsPage
	{
		public TermsConditionsPage()
		{
			InitializeComponent();
		}
	}
}
