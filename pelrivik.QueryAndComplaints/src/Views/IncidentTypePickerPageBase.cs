/*
 * Declares an abstract base for pages bound to a list-item picker view model over incident types.
 */
using pelrivik.SmartService.MobileDTOs;
using pelrivik.XamUtils.Pages;
using pelrivik.XamUtils.ViewModels;
using Xamarin.Forms;


namespace pelrivik.QueryAndComplaints.Views
{
    public abstract class IncidentTypePickerPageBase : ModelBoundContentPage<ListItemPickerViewModel<IncidentType>>
    {
        protected IncidentTypePickerPageBase()
        {
        }
    }
}
