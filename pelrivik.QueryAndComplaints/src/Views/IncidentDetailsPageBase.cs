/*
 * Empty abstract ContentPage that IncidentDetailsPage inherits from, adding no members.
 */
using Xamarin.Forms;

namespace pelrivik.QueryAndComplaints.Views
{
	public abstract class IncidentDetailsPageBase : ContentPage
	{
	}
}
