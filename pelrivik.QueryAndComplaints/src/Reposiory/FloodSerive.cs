/*
 * Keeps a local SQLite table of flood warnings in step with a backend API. Get tries the base
 * lookup first and asks the remote API only when that returns null. Pull starts from the last sync
 * time stored in a Config row for the query id. It asks the server for warnings changed since
 * then, upserts each one locally and raises the badge counter in the app settings. It then stores
 * a new sync point and removes the warnings flagged inactive.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using pelrivik.XamUtils.Reposiory;
using Xamarin.Forms;
using FormsToolkit;
using SQLite.Net;
using pelrivik.XamUtils.Reposiory.Model;
using SQLite.Net.Async;
using pelrivik.XamUtils.Settings;
using pelrivik.XamUtils.ApiClient;
using pelrivik.XamUtils.Services;
using LinqToOdata;
using Prism.Commands;
using pelrivik.SmartService.ReporterApp.Models;
using pelrivik.XamUtils.Helpers;

namespace pelrivik.QueryAndComplaints.Reposiory
{
    public class FloodSerive : ServiceApi<FloodWarning, Guid>
    {
        public FloodSerive(string apiName) : base(SheshaAppSettings.BackendUrl, apiName, "localstore.db3")
        {
        }

        /// <summary>
        /// Falls back to GetRemoteItem only when the base lookup returns null, so a warning found
        /// by the base call is never fetched again.
        /// </summary>
        public override async Task<FloodWarning> Get(Guid id)
        {
            var flood = await base.Get(id);

            if (flood == null)
				flood = await GetRemoteItem(id.ToString());

            return flood;
        }

        public override async Task<bool> Pull(string queryId, IQueryable<FloodWarning> query = null)
        {
            try
            {
                await _connection.CreateTableAsync<Config>();

                // Only the newest row with a non-null DateUpdated counts; on the first sync config
                // is null, so lastUpdatedTime is sent empty and the whole set comes back.
                var config = await _connection.Table<Config>()
                                          .Where(e => e.Id == queryId && e.DateUpdated != null)
                                          .OrderByDescending(e => e.DateUpdated).FirstOrDefaultAsync();

                DateTime? remoteConfig;

                if (query == null)
                    query = CreateQuery();

                var expression = LinqODataService.Transale(query.Expression);

                // The window is moved back two hours from the stored time, so a stored 10:00 asks
                // for changes from 08:00; items fetched twice are upserted by Id, not duplicated.
                var parameters = new ApiParameters(_dataServiceUrl.TrimEnd('/'),
                                                   string.Format("api/{0}/GetAll/{1}&lastUpdatedTime={2}", _apiName, expression, config?.DateUpdated?.AddHours(-2).ToString("yyyy-MM-ddTHH:mm:ssZ")));

                var userId = SheshaAppSettings.UserId;
                var _userId = userId.ToString();

                parameters.AddHeader("Accept-Encoding", "gzip, deflate");
                parameters.AddHeader("UserId", _userId);

                var remoteItemsResult = await _client.GetResponse<IEnumerable<FloodWarning>>(parameters, SheshaAppSettings.Token);

                // An error and an empty result both return false and leave the stored sync time as
                // it was.
                if (remoteItemsResult.HasError)
                    return false;

                var remoteItems = remoteItemsResult.Result;

                if (!remoteItems.Any())
                    return false;

                var badge = 0;

                // The whole table is loaded once, so each remote item is matched by Id in memory.
                var localItems = await _connection.Table<FloodWarning>().ToListAsync();

                foreach (var floodwarning in remoteItems)
                {
                    var localFlood = localItems.Where(e => e.Id == floodwarning.Id).FirstOrDefault();

                    // An existing warning is rewritten, and counted only when its Color differs.
                    if (localFlood != null)
                    {
                        if (localFlood.Color != floodwarning.Color)
                            badge++;
                        await _connection.InsertOrReplaceAsync(floodwarning);
                    }
                    else
                    {
                        badge++;
                        await _connection.InsertOrReplaceAsync(floodwarning);
                    }
                }

                // The count adds to the existing badge; a badge of 3 with two new warnings and one
                // whose Color changed becomes 6.
                SheshaAppSettings.FloodBadge = SheshaAppSettings.FloodBadge + badge;

                var latestItem = remoteItems.OrderByDescending(e => e.LastUpdatedTimestamp).FirstOrDefault();

                // One minute is added to the newest LastUpdatedTimestamp; if every timestamp is
                // null, no Config row is written.
                remoteConfig = latestItem?.LastUpdatedTimestamp?.AddMinutes(1);

                if (remoteConfig != null)
                    await _connection.InsertOrReplaceAsync(new Config { Id = queryId, DateUpdated = remoteConfig });

                #region remove inactiveflag

                // Inactive warnings were upserted and counted in the badge above, and are only
                // removed in this later pass.
                foreach (var floodwarning in remoteItems.Where(e => e.InactiveFlag))
                {
                    await _connection.DeleteAsync(floodwarning);
                }
                #endregion remove inactiveflag

                return true;
            }
            catch (Exception ex)
            {
                // Any exception reaches the caller rather than turning into a false result.
                throw ex;
            }
        }
    }
}
