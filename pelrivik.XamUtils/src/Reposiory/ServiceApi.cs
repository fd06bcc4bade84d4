using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.Practices.Unity;
using pelrivik.XamUtils.ApiClient;
using pelrivik.XamUtils.Reposiory.Model;
using pelrivik.XamUtils.Services;
using pelrivik.XamUtils.Settings;
using SQLite.Net.Async;

namespace pelrivik.XamUtils.Reposiory
{
    /// <summary>
    /// One entity set of the backend kept in a local SQLite table. Pull brings the local copy up
    /// to date; the other writes go to the server first and then to the table.
    /// </summary>
    public class ServiceApi<T, TId> : IServiceApi<T, TId> where T : BaseModel<TId>, new()
    {
        protected readonly SQLiteAsyncConnection _connection;
        protected readonly string _apiName;
        protected readonly ApiClient.ApiClient _client = new ApiClient.ApiClient();
        private readonly string _backendUrl;

        public ServiceApi(string backendUrl, string apiName, string dbName)
        {
            _backendUrl = backendUrl;
            _apiName = apiName;
            _connection = ModuleLoader.Container.Resolve<ISQLite>().GetAsyncConnection(dbName);
            _connection.CreateTableAsync<T>().Wait();
            Table = _connection.Table<T>();
        }

        /// <summary>
        /// The backend address as it is at the time of the call; the one given when this was
        /// built counts only while none is set.
        /// </summary>
        protected string _dataServiceUrl => string.IsNullOrEmpty(SheshaAppSettings.BackendUrl) ? _backendUrl : SheshaAppSettings.BackendUrl;

        public AsyncTableQuery<T> Table { get; set; }

        public IQueryable<T> CreateQuery()
        {
            return Enumerable.Empty<T>().AsQueryable();
        }

        /// <summary>
        /// Asks the server for the rows of the query changed since this query's checkpoint (less
        /// two hours), stores them, moves the checkpoint to a minute after the newest row and
        /// deletes the rows the server marks inactive. False when the call fails or nothing came.
        /// </summary>
        /// <summary>
        /// The server's rows of the query changed since the checkpoint less two hours (all of them
        /// without one).
        /// </summary>
        internal static Task<ApiResponse<List<T>>> GetChanged(ApiClient.ApiClient client, string url, string apiName, IQueryable<T> query, DateTime? checkpoint)
        {
            var odata = LinqODataService.Transale(query.Expression);
            var timestamp = checkpoint?.AddHours(-2).ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture);
            var request = new ApiParameters(url?.TrimEnd('/'), $"api/{apiName}/GetAll/{odata}&lastUpdatedTime={timestamp}");
            request.AddHeader("Accept-Encoding", "gzip, deflate");
            request.AddHeader("UserId", SheshaAppSettings.UserId.ToString());
            return client.GetResponse<List<T>>(request, SheshaAppSettings.Token);
        }

        public virtual async Task<bool> Pull(string queryId, IQueryable<T> query = null)
        {
            await _connection.CreateTableAsync<Config>();
            var config = await _connection.Table<Config>()
                .Where(e => e.Id == queryId && e.DateUpdated != null)
                .OrderByDescending(e => e.DateUpdated)
                .FirstOrDefaultAsync();

            var response = await GetChanged(_client, _dataServiceUrl, _apiName, query ?? CreateQuery(), config?.DateUpdated);
            if (response.HasError || response.Result == null || !response.Result.Any())
                return false;

            foreach (var item in response.Result)
                await _connection.InsertOrReplaceAsync(item);

            var checkpoint = response.Result.Max(e => e.LastUpdatedTimestamp)?.AddMinutes(1);
            if (checkpoint != null)
                await _connection.InsertOrReplaceAsync(new Config { Id = queryId, DateUpdated = checkpoint });

            foreach (var item in response.Result.Where(e => e.InactiveFlag))
                await _connection.DeleteAsync(item);

            return true;
        }

        /// <summary>
        /// The local row, or null when there is none.
        /// </summary>
        public virtual Task<T> Get(TId id)
        {
            return _connection.FindAsync<T>(id);
        }

        public async Task<IEnumerable<T>> GetAll()
        {
            return await Table.ToListAsync();
        }

        /// <summary>
        /// Saves the item on the server and stores the server's copy; null when the server refuses.
        /// </summary>
        public async Task<T> AddOrUpdate(T item)
        {
            var request = new ApiRequestBody<T>(_dataServiceUrl, $"api/{_apiName}/AddOrUpdate", item);
            var response = await _client.PostResponse<T, T>(request, SheshaAppSettings.Token, HttpMethod.Post);
            if (response.HasError || response.Result == null)
                return null;
            await _connection.InsertOrReplaceAsync(response.Result);
            return response.Result;
        }

        /// <summary>
        /// Stores the item in the local table only.
        /// </summary>
        public async Task<T> AddOrUpdateLolcal(T item)
        {
            await _connection.InsertOrReplaceAsync(item);
            return item;
        }

        /// <summary>
        /// Deletes the item on the server, then locally; false when the server refuses.
        /// </summary>
        public async Task<bool> Delete(T item)
        {
            var request = new ApiParameters(_dataServiceUrl, $"api/{_apiName}/Delete/{item.Id}");
            var response = await _client.GetResponse<bool>(request, SheshaAppSettings.Token, HttpMethod.Delete);
            if (response.HasError || !response.Result)
                return false;
            await _connection.DeleteAsync(item);
            return true;
        }

        /// <summary>
        /// The server's copy of one item, or null.
        /// </summary>
        protected async Task<T> GetRemoteItem(string id)
        {
            var request = new ApiParameters(_dataServiceUrl, $"api/{_apiName}/Get/{id}");
            var response = await _client.GetResponse<T>(request, SheshaAppSettings.Token);
            return response.HasError ? null : response.Result;
        }
    }
}
