/*
 * Keeps backend settings and wraps remote calls for the backend. Most properties read and write
 * straight through to SheshaAppSettings, so every instance sees the same values. Async calls run
 * through Polly policies. ExecuteRemote skips the call unless an address is set and the device is
 * online. Execute retries once on any error and falls back to a default. ExecuteWithRetry retries
 * WebException with growing delays, and GetAndFetchLatest hands a task to the Akavache local
 * cache.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using Akavache;
using pelrivik.XamUtils.ApiClient;
using pelrivik.XamUtils.Settings;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Crashes;
using Plugin.Connectivity;
using Polly;

namespace pelrivik.XamUtils.Services
{
    public class BackendProvider
    {
        #region properties

        public const string ApiUrl = "http://api.example";
        public string BackendUrl
        {
            get { return SheshaAppSettings.BackendUrl; }
            set { SheshaAppSettings.BackendUrl = value; }
        }

        public string Domain
        {
            get { return SheshaAppSettings.Domain; }
            set { SheshaAppSettings.Domain = value; }
        }

        public string AccessToken
        {
            get { return SheshaAppSettings.Token; }
            set { SheshaAppSettings.Token = value; }
        }

        public string Username
        {
            get { return SheshaAppSettings.UserName; }
            set { SheshaAppSettings.UserName = value; }
        }
        public int ApplicationId
        {
            get { return SheshaAppSettings.ApplicationId; }
            set { SheshaAppSettings.ApplicationId = value; }
        }

        public string LogoUrl
        {
            get { return SheshaAppSettings.LogoUrl; }
            set { SheshaAppSettings.LogoUrl = value; }
        }

        public string Color1
        {
            get { return SheshaAppSettings.Color1; }
            set { SheshaAppSettings.Color1 = value; }
        }

        public string Color2
        {
            get { return SheshaAppSettings.Color2; }
            set { SheshaAppSettings.Color2 = value; }
        }

        public string Color3
        {
            get { return SheshaAppSettings.Color3; }
            set { SheshaAppSettings.Color3 = value; }
        }

        public bool Busy { get; set; }
        /// <summary>
        /// True whenever a backend address is set; it does not look at the network, which
        /// ExecuteRemote checks separately through CrossConnectivity.
        /// </summary>
        public bool IsConnected
        {
            get { return !string.IsNullOrEmpty(this.BackendUrl); }
        }
        #endregion

        #region Fields

        static readonly object lockPoint = new object();
        static BackendProvider instance;

		/// <summary>
		/// Created once per instance in the constructor and left for subclasses to use; nothing in
		/// this class calls it.
		/// </summary>
		protected readonly ApiClient.ApiClient _client;
		private bool isInitialized = false;
		#endregion

		#region ctor
		public BackendProvider()
        {
            this._client = new ApiClient.ApiClient();
        }
		#endregion

		#region Remote-only
		/// <summary>
		/// Runs the call only when an address is set and the device is online, retrying on
		/// WebException after 2, 4 and 8 seconds. Otherwise it returns defaultReturnObject at once.
		/// </summary>
		public Task<T> ExecuteRemote<T>(Func<Task<T>> execute, T defaultReturnObject = default(T))
        {
            // Starts as an already completed task holding the default, so callers get a task back
            // even when the call is skipped or setting it up throws.
            var result = Task.FromResult(defaultReturnObject);
            try
            {
                if (this.IsConnected && CrossConnectivity.Current.IsConnected)
                    result = Policy.Handle<System.Net.WebException>().WaitAndRetryAsync(3, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt))).ExecuteAsync(async () => await execute());
            }
            catch (Exception ex)
            {
                // Exceptions from the call itself land in the returned task, since execute runs
                // inside an async lambda; this block only sees errors raised while checking
                // connectivity or building the policy.
                if (AppCenter.IsEnabledAsync().Result)
                {
                    Crashes.TrackError(ex);
                }
                Debug.WriteLine("ERROR {0}", ex.Message);
            }
            return result;
        }
        #endregion

        #region helper
        public async Task<T> Execute<T>(string insightsIdentifier, Func<Task<T>> execute, T defaultReturnObject = default(T))
        {
            try
            {
                // One retry after 2^1 = 2 seconds for any exception type; the handler reports each
                // failed attempt before retrying, so a call that fails twice is reported once here
                // and once more in the catch below.
                var result = await Policy.Handle<Exception>().WaitAndRetryAsync(1, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt))
                , (ex, span) =>
                {
                    Crashes.TrackError(ex);
                })
                .ExecuteAsync(async () => await execute());

                return result;
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                Debug.WriteLine("ERROR {0}", ex.Message);
            }
            finally
            {
            }
            // Reached only when both attempts failed; the error has already been reported and
            // logged.
            return defaultReturnObject;
        }


        protected IObservable<T> GetAndFetchLatest<T>(string key, Task<T> task)
        {
            // The fetch function returns the same task instance each time, so the work runs at
            // most once however often the cache asks for a fresh value.
            return BlobCache.LocalMachine.GetAndFetchLatest(
               key,
               () => task);
        }

		/// <summary>
		/// Every attempt starts the call afresh, waiting 2, 4, 8, 16 and 32 seconds between
		/// attempts with the default count of 5.
		/// </summary>
		protected async Task<T> ExecuteWithRetry<T>(Func<Task<T>> task, int retryCount = 5)
		{
			// Only WebException is retried; any other exception, or the last WebException once the
			// retries run out, reaches the caller.
			return await Policy
			.Handle<System.Net.WebException>()
				.WaitAndRetryAsync(retryCount, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
				.ExecuteAsync(async () => await task());
		}
        #endregion
    }
}
