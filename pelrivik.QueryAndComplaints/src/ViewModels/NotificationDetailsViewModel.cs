using System.ComponentModel;
using pelrivik.SmartService.MobileDTOs;
using pelrivik.XamUtils.ViewModels;
using Xamarin.Forms;

namespace pelrivik.QueryAndComplaints.ViewModels {
    /// <summary>
    /// Carries one notification to a details page, which binds to Notification rather than fetching
    /// the record itself.
    /// </summary>
    public class NotificationDetailsViewModel : BaseViewModel, INotifyPropertyChanged {
        private Notification notification;

        public NotificationDetailsViewModel(INavigation navigation) : base(navigation) {
        }

        public Notification Notification {
            get { return notification; }
            set {
                // Setting the same instance again raises no change event, so bound views do not
                // redraw.
                if (Equals(notification, value)) return;
                notification = value;
                OnPropertyChanged("Notification");
            }
        }
    }
}
