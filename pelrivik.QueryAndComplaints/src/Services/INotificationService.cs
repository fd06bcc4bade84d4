using pelrivik.SmartService.MobileDTOs;
using pelrivik.XamUtils.Reposiory;
using SQLite.Net.Async;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace pelrivik.QueryAndComplaints.Services
{
    /// <summary>
    /// Notification API keyed by Guid, with direct access to the local SQLite table.
    /// </summary>
    public interface INotificationService : IServiceApi<Notification, Guid>
    {
        AsyncTableQuery<Notification> Table { get; set; }
        IQueryable<Notification> CreateQuery();
        /// <summary>
        /// Writes only to the local store.
        /// </summary>
        Task<Notification> AddOrUpdateLolcal(Notification item);
    }
}
