using SQLite.Net;
using SQLite.Net.Async;
using System;
using System.Linq;
using pelrivik.XamUtils.Services;
using System.Collections.Generic;
using pelrivik.SmartService.MobileDTOs;
using pelrivik.XamUtils.Settings;
using pelrivik.XamUtils.Reposiory;
using System.Threading.Tasks;

namespace pelrivik.Facilities.Services
{
    /// <summary>
    /// Syncs stations and their visible comments from the backend into the local SQLite store,
    /// using a per-query checkpoint stored in Config.
    /// </summary>
    public class FacilityService : ServiceApi<SmartService.MobileDTOs.Station, Guid>
    {
        public FacilityService(string apiName)
            : base(SheshaAppSettings.BackendUrl, apiName, "localstore.db3")
        {
        }

        public override async Task<bool> Pull(string queryId, IQueryable<Station> query = null)
        {
            try
            {
                // Both tables must exist before the checkpoint lookup and the comment writes
                // below.
                await _connection.CreateTableAsync<XamUtils.Reposiory.Model.Config>();
                await _connection.CreateTableAsync<Comment>();

                var queryConfig = await _connection.Table<XamUtils.Reposiory.Model.Config>()
                    .Where(e => e.Id == queryId && e.DateUpdated != null)
                    .OrderByDescending(e => e.DateUpdated)
                    .FirstOrDefaultAsync();

                query = query ?? CreateQuery();
                var queryString = LinqODataService.Transale(query.Expression);

                // The two-hour overlap re-fetches recent records, so clock skew cannot drop any.
                // With no checkpoint the timestamp is empty and the full set is requested.
                var timestamp = queryConfig?.DateUpdated?.AddHours(-2).ToString("yyyy-MM-ddTHH:mm:ssZ");

                var userId = SheshaAppSettings.UserId;

                List<Station> serviceRequests = new List<Station>();

                // The UserId header is sent alongside the bearer token; the query string and
                // timestamp share one URL.
                var parameters1 = new XamUtils.ApiClient.ApiParameters(_dataServiceUrl.TrimEnd('/'), $"api/{_apiName}/GetAll/{queryString}&lastUpdatedTime={timestamp}");
                var userIdString = userId.ToString();
                parameters1.AddHeader("Accept-Encoding", "gzip, deflate");
                parameters1.AddHeader("UserId", userIdString);

                var response = await _client.GetResponse<IEnumerable<Station>>(parameters1, SheshaAppSettings.Token);
                if (response.HasError)
                    return false;

                serviceRequests.AddRange(response.Result.ToList());

                if (serviceRequests.Any())
                {
                    foreach (var incident in serviceRequests.OrderByDescending(e => e.LastUpdatedTimestamp))
                    {
                        await _connection.InsertOrReplaceAsync(incident);
                        // Only public comments and private comments addressed to this user are
                        // stored. A ToUserId of zero never matches, even if the user id is zero.
                        foreach (var comment in incident.Comments.Where(e => (e.ToUserId != 0 && e.ToUserId == userId) || !e.IsPrivate))
                        {
                            await _connection.InsertOrReplaceAsync(comment);
                        }
                    }
                    var second = serviceRequests.OrderByDescending(e => e.LastUpdatedTimestamp).FirstOrDefault();
                    // Example: newest station at 10:00 gives a checkpoint of 10:01; the next pull
                    // asks from 08:01.
                    var maxDate = second?.LastUpdatedTimestamp?.AddMinutes(1);
                    if (maxDate != null)
                        await _connection.InsertOrReplaceAsync(new XamUtils.Reposiory.Model.Config() { Id = queryId, DateUpdated = maxDate });

                    // Loaded once, after the inserts, so comments for inactive stations just
                    // written are found and removed too.
                    var comments = await _connection.Table<Comment>().ToListAsync();

                    // Inactive stations are inserted first and then deleted, so their stale local
                    // copies are also purged.
                    foreach (var incident in serviceRequests.Where(e => e.InactiveFlag))
                    {
                        await Clear(incident, comments);
                    }

                    return true;
                }

                // An empty response leaves the checkpoint unchanged and reports false.
                return false;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Removes a station and every stored comment whose OwnerId is the station id as text.
        /// </summary>
        async Task Clear(Station incident, List<Comment> comments)
        {
            await _connection.DeleteAsync(incident);
            foreach (var comment in comments.Where(e => e.OwnerId == incident.Id.ToString()))
            {
                await _connection.DeleteAsync(comment);
            }
        }
    }
}
