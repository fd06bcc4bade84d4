/*
 * Empty abstract base binding a ModelBoundContentPage to a ListItemPickerViewModel of
 * IncidentType; it adds no members of its own.
 */
using pelrivik.SmartService.MobileDTOs;
using pelrivik.XamUtils.Pages;
using pelrivik.XamUtils.ViewModels;
using FormsToolkit;
using Xamarin.Forms;
using XLabs.Forms.Controls;

namespace pelrivik.QueryAndComplaints.Views
{
	public abstract class HierarchyIncidentTypePickerPageBase : ModelBoundContentPage<ListItemPickerViewModel<IncidentType>>
	{
	}
}
