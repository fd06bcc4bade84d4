/*
 * Code-behind for the comment or complaint page, loading its XAML layout.
 */
using Xamarin.Forms;

namespace pelrivik.QueryAndComplaints.Views
{
	public partial class CommentOrComplainPage : ContentPage
	{
		public CommentOrComplainPage()
		{
			InitializeComponent();
		}

		protected override void OnAppearing()
		{
		}
	}
}
