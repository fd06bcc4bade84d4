using System;
using System.Threading.Tasks;
using pelrivik.SmartService.MobileDTOs;
using pelrivik.XamUtils.Reposiory;
using pelrivik.XamUtils.Settings;

namespace pelrivik.QueryAndComplaints.Reposiory
{
    /// <summary>
    /// The incidents: the reports pulled for the user and those saved from the device, in the
    /// local table.
    /// </summary>
    public class IncidentService : ServiceApi<Incident, Guid>
    {
        public IncidentService(string apiName) : base(SheshaAppSettings.BackendUrl, apiName, "localstore.db3")
        {
        }

        public override async Task<Incident> Get(Guid id)
        {
            // An incident not yet on the device (one a notification points at) is fetched from
            // the server.
            var incident = await base.Get(id);

            if (incident == null)
                incident = await GetRemoteItem(id.ToString());

            return incident;
        }
    }
}
