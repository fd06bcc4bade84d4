using System;
using pelrivik.SmartService.MobileDTOs;
using pelrivik.XamUtils.Reposiory;
using pelrivik.XamUtils.Settings;

namespace pelrivik.QueryAndComplaints.Services
{
    /// <summary>
    /// The notifications of the "saps" app from the server's NotificationApi, kept in the local
    /// table.
    /// </summary>
    public class SapsNotificationService : ServiceApi<Notification, Guid>, INotificationService
    {
        public SapsNotificationService() : base(SheshaAppSettings.BackendUrl, "NotificationApi", "localstore.db3")
        {
        }
    }
}
