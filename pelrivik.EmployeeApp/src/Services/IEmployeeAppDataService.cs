using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using pelrivik.XamUtils.Models;

namespace pelrivik.EmployeeApp.Services
{
    public interface IEmployeeAppDataService
    {
        /// <summary>
        /// Runs every module's after-login work and gathers their inbox items into the badge;
        /// returns what failed.
        /// </summary>
        Task<List<Exception>> SyncAsync();

        /// <summary>
        /// The same as SyncAsync with the modules' in-app background work, for when the app goes to sleep.
        /// </summary>
        Task<List<Exception>> InAppSyncAsync();

        /// <summary>
        /// Fetches the latest app version for this platform and stores it in the settings.
        /// </summary>
        Task<AppUpdate> GetAppUpdate();
    }
}
