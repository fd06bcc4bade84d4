using Prism.Mvvm;

namespace pelrivik.QueryAndComplaints.ViewModels
{
    /// <summary>
    /// Has no state or commands of its own.
    /// </summary>
    public class TheNotificationsDetailPageViewModel : BindableBase
    {
        public TheNotificationsDetailPageViewModel()
        {

        }
    }
}
