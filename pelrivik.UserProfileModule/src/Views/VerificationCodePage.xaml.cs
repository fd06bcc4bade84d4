/*
 * Code-behind for a XAML page whose constructor only loads its markup.
 */
namespace pelrivik.UserProfileModule.Views
{
	public partial class VerificationCodePage
	{
		public VerificationCodePage()
		{
			InitializeComponent();
		}
	}
}
