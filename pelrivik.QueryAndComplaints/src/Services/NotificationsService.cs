using System;
using System.Threading.Tasks;
using pelrivik.SmartService.MobileDTOs;
using pelrivik.XamUtils.Reposiory;
using pelrivik.XamUtils.Settings;

namespace pelrivik.QueryAndComplaints.Services
{
    /// <summary>
    /// The user's notifications from the server's NotificationApi, kept in the local table.
    /// </summary>
    public class NotificationsService : ServiceApi<Notification, Guid>, INotificationService
    {
        public NotificationsService() : base(SheshaAppSettings.BackendUrl, "NotificationApi", "localstore.db3")
        {
        }

        /// <summary>
        /// Sends the notification as changed on the device (the vote cast) to the server.
        /// </summary>
        public async Task PutNotification(Notification notification)
        {
            if (await AddOrUpdate(notification) == null)
                throw new InvalidOperationException("The notification was not saved.");
        }
    }
}
