using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using pelrivik.Surveys.Models;
using pelrivik.XamUtils.ApiClient;
using pelrivik.XamUtils.Reposiory;
using pelrivik.XamUtils.Services;
using SQLite.Net.Async;

namespace pelrivik.Surveys.Services
{
    /// <summary>
    /// Reads survey publications from the local SQLite store "localstore.db3" and talks to the
    /// "SurveyApi" backend.
    /// </summary>
    public class DataService : BackendProvider, IDataService
    {
        private ServiceApi<SurvyPublication, Guid> _surveyPublicationTable;
        public DataService()
        {
            _surveyPublicationTable = new ServiceApi<SurvyPublication, Guid>(BackendUrl, "SurveyApi", "localstore.db3");
        }


        public async Task<SurveyResponse> CompleteSurvey(SurveyResponse surveyResponse)
        {
            // Returns the server's reply: null when the call failed or the device is offline.
            return await ExecuteRemote(
                        async () =>
                        {
                            var body = new ApiRequestBody<SurveyResponse>(BackendUrl, "api/SurveyApi/CompleteSurvey", surveyResponse);
                            body.AddHeader("Accept-Encoding", "gzip, deflate");
                            var results = await _client.PostResponse<SurveyResponse, SurveyResponse>(body, AccessToken, HttpMethod.Post);
                            return results.Result;
                        }, null);
        }
        /// <summary>
        /// Used to read question that is either in progress ,not yet Started or overdue
        /// </summary>
        /// <returns></returns>
        public async Task<List<SurvyPublication>> GetSurveyQuestionList()
        {
            // Leaves out statuses 2 and 3 and lists the newest PublishedDate first. Status 4 stays
            // in the list, so completed surveys are still shown.
            var results = await _surveyPublicationTable.Table.Where(e => e.Status != 3 && e.Status != 2).OrderByDescending(e => e.PublishedDate).ToListAsync();
            return results;
        }
        public async Task<SurvyPublication> SaveSurveryPublication(SurvyPublication survyPublicationp)
        {
            return await Execute(
                "SaveLocalSurveyPublication",
                async () =>
                {
                    return await _surveyPublicationTable.AddOrUpdateLolcal(survyPublicationp);
                }, null);

        }
        /// <summary>
        /// This loads question in background
        /// </summary>
        /// <returns></returns>
        public async Task GetSurveyQuestionsAsync()
        {
            // use this to load all
            DateTime lastDateSync = new DateTime(2017, 11, 11, 10, 0, 0);
            // A fixed timestamp means every sync asks for the whole list rather than only the
            // changes since the last sync.
            var apiRequest = new ApiParameters(BackendUrl, $"api/SurveyApi/GetSurveyQuestionsList?LastUpdatedTime={Uri.EscapeDataString(lastDateSync.ToString("s", CultureInfo.InvariantCulture))}");
            apiRequest.AddHeader("Accept-Encoding", "gzip, deflate");
            var result = await _client.GetResponse<List<SurvyPublication>>(apiRequest, AccessToken, null);
            // An empty result or an error leaves the local store unchanged, so local rows are
            // never deleted here.
            if (!result.HasError && result.Result.Count() > 0)
            {
                //update: insert new ones, update existing ones

                foreach (var item in result.Result)
                {
                    var localItem = await _surveyPublicationTable.Get(item.Id);
                    if (localItem != null)
                    {
                        // IsRead is local-only state, so it is carried over before the server copy
                        // overwrites the row.
                        item.IsRead = localItem.IsRead;
                    }
                    await _surveyPublicationTable.AddOrUpdateLolcal(item);
                }
            }
        }


        public async Task<SurvyPublication> GetSurvey(Guid id)
        {
            return await Execute(
                "GetSurvey",
                async () =>
                {
                    // Returns the local copy only. It does not fetch from the backend.
                    return await _surveyPublicationTable.Get(id);
                }, null);
        }
    }
}
