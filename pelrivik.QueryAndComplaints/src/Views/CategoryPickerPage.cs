/*
 * Code-behind for the category picker page; its constructor only loads the XAML-defined layout and
 * adds no other logic.
 */
using Xamarin.Forms;
using pelrivik.SmartService.MobileDTOs;
using pelrivik.QueryAndComplaints.ViewModels;
using pelrivik.XamUtils.ViewModels;
using FormsToolkit;
using pelrivik.XamUtils.Controls;


namespace pelrivik.QueryAndComplaints.Views
{
	public partial class CategoryPickerPage : ContentPage
	{
		public CategoryPickerPage()
		{
			InitializeComponent();
		}
	}
}
