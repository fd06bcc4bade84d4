/*
 * Fetches regions and employee search results straight from the backend through ExecuteRemote,
 * while contacts are pulled into a local store and read back from it. Init builds the contact
 * store and HTTP client, and the contact methods call it first. It rebuilds both whenever the
 * configured backend URL changes.
 */
using pelrivik.SmartService.MobileDTOs;
using pelrivik.XamUtils.ApiClient;
using pelrivik.XamUtils.Reposiory;
using pelrivik.XamUtils.Services;
using pelrivik.XamUtils.Settings;
using FormsToolkit;
using Microsoft.AppCenter.Crashes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using pelrivik.XamUtils.Extensions;
using System.Net.Http;

namespace pelrivik.Contacts.Services
{
    public class DataService : BackendProvider, IDataService
    {
        pelrivik.XamUtils.ApiClient.ApiClient _httpClient;
        ServiceApi<Contact, Guid> _contactsTable;
        string _dataServiceUrl;

        //Get All Regions
        public async Task<IEnumerable<Region>> GetAllRegionsAsync()
        {
            return await ExecuteRemote(async () =>
                        {
                            ApiParameters apiRequest = new ApiParameters(BackendUrl, $"api/RegionApi/GetAll");
                            apiRequest.AddHeader("Accept-Encoding", "gzip, deflate");

                            var result = await _client.GetResponse<List<Region>>(apiRequest, AccessToken);
                            return result.Result;

                        }, null);
        }

        public async Task Init()
        {
            // Setup is skipped only when a client exists and the backend URL is unchanged, so
            // changing the URL recreates the store against the new backend.
            if (IsInitialized && _dataServiceUrl == SheshaAppSettings.BackendUrl)
            {
                return;
            }

            _contactsTable = new ServiceApi<Contact, Guid>(SheshaAppSettings.BackendUrl, "ContactApi", "localstore.db3");
           
            _dataServiceUrl = SheshaAppSettings.BackendUrl;
            try
            {
                _httpClient = new pelrivik.XamUtils.ApiClient.ApiClient();
            }
            catch (Exception ex)
            {
                // If the client has never been created, the error is only reported, IsInitialized
                // stays false, and the next Init builds the store again.
                Crashes.TrackError(ex);
            }
        }

        public bool IsInitialized
        {
            // Readiness depends only on the HTTP client, not on the store or the URL.
            get { return (_httpClient) != null; }
        }
               
        //Sync Contacts
        public async Task<bool> SynchronizeContactsAsync()
        {
            await Init();
            // The result is whatever Pull reports for the "syncContacts" pull.
            var res = await _contactsTable.Pull("syncContacts", null);
            return res;
        }

        //Get all contacts
        public async Task<IEnumerable<Contact>> GetAllContactsAsync()
        {
            await Init();
            // Reads only the local store, ordered by ListingIndex, so the list reflects the last
            // successful pull.
            var contacts = await _contactsTable.Table.OrderBy(e => e.ListingIndex).ToListAsync();
            if (contacts != null)
            {
                return contacts;
            }
            // Callers get an empty list rather than null.
            return new List<Contact>();
        }

        public async Task<List<Contact>> SearchEmployeeAsync(string term)
        {
            return await ExecuteRemote(async () =>
            {
                ApiParameters apiRequest = new ApiParameters(BackendUrl, $"api/ContactApi/GetEmployeeList");
                apiRequest.AddParameter("term", term);
                apiRequest.AddHeader("Accept-Encoding", "gzip, deflate");

                var result = await _client.GetResponse<List<Contact>>(apiRequest, AccessToken);
                return result.Result;

            }, null);
        }
    }
}
