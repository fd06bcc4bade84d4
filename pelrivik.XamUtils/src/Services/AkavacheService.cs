using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Akavache;
using pelrivik.XamUtils.ApiClient;
using pelrivik.XamUtils.Reposiory;
using pelrivik.XamUtils.Reposiory.Model;
using pelrivik.XamUtils.Settings;

namespace pelrivik.XamUtils.Services
{
    /// <summary>
    /// One entity set of the backend kept in the Akavache cache (ServiceApi's twin over SQLite):
    /// the rows are one list under the set's name, each pull's checkpoint one value under its id.
    /// </summary>
    public class AkavacheService<T, TId> where T : BaseModel<TId>, new()
    {
        private readonly string _apiName;
        private readonly ApiClient.ApiClient _client = new ApiClient.ApiClient();

        public AkavacheService(string apiName)
        {
            _apiName = apiName;
        }

        public async Task<IEnumerable<T>> GetAll()
        {
            try
            {
                return await BlobCache.LocalMachine.GetObject<List<T>>(_apiName);
            }
            catch (KeyNotFoundException)
            {
                return new List<T>();
            }
        }

        /// <summary>
        /// Asks the server for the rows of the query changed since this query's checkpoint (less
        /// two hours), stores them over the cached ones, moves the checkpoint to a minute after
        /// the newest row and drops the rows the server marks inactive. False when the call fails
        /// or nothing came.
        /// </summary>
        public async Task<bool> Pull(string queryId)
        {
            DateTime? checkpoint = null;
            try
            {
                checkpoint = await BlobCache.LocalMachine.GetObject<DateTime?>(queryId);
            }
            catch (KeyNotFoundException)
            {
            }

            var response = await ServiceApi<T, TId>.GetChanged(_client, SheshaAppSettings.BackendUrl, _apiName, Enumerable.Empty<T>().AsQueryable(), checkpoint);
            if (response.HasError || response.Result == null || !response.Result.Any())
                return false;

            var rows = (await GetAll()).ToList();
            rows.RemoveAll(row => response.Result.Any(e => Equals(e.Id, row.Id)));
            rows.AddRange(response.Result.Where(e => !e.InactiveFlag));
            await BlobCache.LocalMachine.InsertObject(_apiName, rows);

            var newest = response.Result.Max(e => e.LastUpdatedTimestamp)?.AddMinutes(1);
            if (newest != null)
                await BlobCache.LocalMachine.InsertObject(queryId, newest);
            return true;
        }

        /// <summary>
        /// Stores the item in the cache only, over the row with its Id.
        /// </summary>
        public async Task<T> AddOrUpdateLocal(T item)
        {
            var rows = (await GetAll()).ToList();
            rows.RemoveAll(row => Equals(row.Id, item.Id));
            rows.Add(item);
            await BlobCache.LocalMachine.InsertObject(_apiName, rows);
            return item;
        }
    }
}
