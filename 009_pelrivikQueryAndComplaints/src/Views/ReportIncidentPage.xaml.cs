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
