using pelrivik.QueryAndComplaints.ViewModels;
using pelrivik.XamUtils.Controls;
using pelrivik.XamUtils.Pages;

namespace pelrivik.QueryAndComplaints.Views
{
	/// <summary>
	/// This non-generic base lets the XAML page bind to ReportIncidentViewModel.
	/// </summary>
	public abstract class ReportIncidentPageBase : ModelBoundContentPage<ReportIncidentViewModel> {}
}

namespace pelrivik.QueryAndComplaints.Views
{
	/// <summary>
	/// The report form of the Prism version (ReportIncidentPageViewModel); the base above belongs
	/// to the older version.
	/// </summary>
	public partial class ReportIncidentPage : Xamarin.Forms.ContentPage
	{
		public ReportIncidentPage()
		{
			InitializeComponent();
		}
	}
}
