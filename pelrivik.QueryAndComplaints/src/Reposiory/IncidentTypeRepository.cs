using System;
using System.Threading.Tasks;
using pelrivik.SmartService.ReporterApp.Models;
using pelrivik.XamUtils.ApiClient;
using pelrivik.XamUtils.Settings;

namespace pelrivik.QueryAndComplaints.Reposiory
{
    /// <summary>
    /// Checks on the incident types before a report is sent.
    /// </summary>
    public class IncidentTypeRepository
    {
        /// <summary>
        /// Whether a report of the type may come from where the user is: the ward geofence
        /// (DataService.CheckGeoFence) at the user's location.
        /// </summary>
        public Task<ApiResponse<ResultModel>> ReportLocationTypeValidation(Guid incidentTypeId)
        {
            var location = SheshaAppSettings.UserLocation;
            return QueryAndComplaintsModule.DataClient.CheckGeoFence(location.Latitude, location.Longitude);
        }
    }
}
