using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using pelrivik.SmartService.MobileDTOs;
using pelrivik.XamUtils.Reposiory;
using pelrivik.XamUtils.Services;
using pelrivik.XamUtils.Settings;
using Microsoft.AppCenter.Crashes;
using pelrivik.XamUtils.ApiClient;
using System.Net.Http;

namespace pelrivik.Events.Services
{
    /// <summary>
    /// Events are read from a local table that EventsSync fills from the backend; RSVP calls go
    /// straight to the API.
    /// </summary>
    public interface IDataService
    {
        Task<List<EventModel>> GetAllEventsAsync();
        Task EventsSync();
        Task<bool> SaveRsvp(RsvpResponse rsvpResponse);
        Task<RsvpResponse> GetEventAttendanceStatus(Guid eventId);
    }

    public class DataService : BackendProvider, IDataService
    {
        private ServiceApi<EventModel, Guid> _eventsTable;

        public DataService()
        {
            // Events are cached in the local "localstore.db3" store under "EventApi", so
            // GetAllEventsAsync works offline but only returns what the last pull stored.
            _eventsTable = new ServiceApi<EventModel, Guid>(SheshaAppSettings.BackendUrl, "EventApi", "localstore.db3");
        }

        public async Task<List<EventModel>> GetAllEventsAsync()
        {
            return await _eventsTable.Table.ToListAsync();
        }

        public async Task EventsSync()
        {
            // Pull updates the local table through the "syncEvents" query; callers must run it
            // before reading if they need current data.
            await _eventsTable.Pull("syncEvents");
        }

        /// <summary>
        /// Returns false both for an API error result and for any thrown exception, which is also
        /// reported to App Center.
        /// </summary>
        public async Task<bool> SaveRsvp(RsvpResponse rsvpResponse)
        {
            try
            {
                //Use ApiRequestBody for POST, PUT & DELETE - ApiParameters is for GET requests using params
                var client = new ApiClient();

                var apiRequestBody = new ApiRequestBody<RsvpResponse>((BackendUrl), "api/eventApi/PostRsvp", rsvpResponse);
                apiRequestBody.AddHeader("Accept-Encoding", "gzip, deflate");
                // This uses AccessToken, while GetEventAttendanceStatus uses
                // SheshaAppSettings.Token.
                var result = await client.PostResponse<RsvpResponse, RsvpResponse>(apiRequestBody, AccessToken, HttpMethod.Post);

                return !result.HasError;
            }
            catch (Exception er)
            {
                Crashes.TrackError(er);
                return false;
            }
        }

        /// <summary>
        /// Callers must handle three outcomes: the reply, an empty RsvpResponse when the API
        /// returns an error, or null when an exception is thrown.
        /// </summary>
        public async Task<RsvpResponse> GetEventAttendanceStatus(Guid eventId)
        {
            try
            {
                //Use ApiRequestBody for POST, PUT & DELETE - ApiParameters is for GET requests using params
                var apiRequest = new ApiParameters((BackendUrl), "api/eventApi/GetAttendeeResponse");
                apiRequest.AddParameter("eventId", eventId);
                apiRequest.AddHeader("Accept-Encoding", "gzip, deflate");

                var result = await _client.GetResponse<RsvpResponse>(apiRequest, SheshaAppSettings.Token);

                if (result.HasError)
                {
                    //Silent fail
                    return new RsvpResponse();
                }

                return result.Result;
            }
            catch (Exception er)
            {

                Crashes.TrackError(er);
                return null;
            }
        }
    }
}
