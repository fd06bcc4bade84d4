using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using pelrivik.Facilities.Extensions;
using pelrivik.SmartService.MobileDTOs;
using pelrivik.XamUtils.ApiClient;
using pelrivik.XamUtils.Models;
using pelrivik.XamUtils.Reposiory;
using pelrivik.XamUtils.Services;
using SQLite.Net.Async;
using Akavache;
using System.Reactive.Linq;
using System.Net.Http;

namespace pelrivik.Facilities.Services
{
    public class DataService : BackendProvider, IDataService
    {
        private ServiceApi<Station, Guid> _facilityTable;
        private ServiceApi<Comment, Guid> _commentsTable;


        public DataService()
        {
            _facilityTable = new FacilityService("StationApi");
            _commentsTable = new ServiceApi<Comment, Guid>(XamUtils.Settings.SheshaAppSettings.BackendUrl, "CommentApi", "localstore.db3");
        }


        public async Task<bool> SynchronizeFacilitiesAsync()
        {
            return await Execute("PullFacilites", async () => { return await _facilityTable.Pull("syncFacilites", null); }, false);
        }



        public async Task<List<Station>> GetAllFacilitiesAsync()
        {            
               var facilities = await _facilityTable.Table.ToListAsync();
                // An empty store returns a fresh empty list, never null.
                if (facilities.Count() > 0)
                {
                    // Distance is recomputed on every call, so the order follows the current
                    // position rather than the one at sync time.
                    foreach (var item in facilities)
                        item.Distance = ExtensionMethods.Distance(item);
                    // Ascending distance puts the nearest facility first.
                    return facilities.OrderBy(r => r.Distance).ToList();

                }
                return new List<Station>() { };
        }

        public async Task<Comment> SaveCommentAsync(Comment comment)
        {
            return await _commentsTable.AddOrUpdate(comment);
        }

        public async Task<IEnumerable<Comment>> GetCommentsAsync(string facilityId)
        {
            // Only comments whose OwnerId equals facilityId exactly are returned; an unknown id
            // gives an empty list.
            return await _commentsTable.Table.Where(e => e.OwnerId == facilityId).ToListAsync();
        }


        public async Task<List<ReferenceList>> UpdateReferenceList()
        {
            // The list is kept in the local machine cache under "facilityType", so the server is
            // asked only when that key is missing; a non-empty list stored there is returned on
            // later calls without a fetch, while an empty or missing result is removed so the next
            // call asks again.
            var list = await BlobCache.LocalMachine.GetOrFetchObject("facilityType", async () =>
            {
                return await ExecuteRemote(async () =>
                {
                    ApiParameters apiRequest = new ApiParameters(BackendUrl, "ReferenceList/dropdown?nameSpace=smartservice&name=FacilityType");
                    apiRequest.AddHeader("Accept-Encoding", "gzip, deflate");
                    var result = await _client.GetResponse<List<ReferenceList>>(apiRequest, AccessToken, (HttpMethod)null);
                    // A failed response yields an empty list rather than null, so callers can
                    // enumerate the result.
                    if (result.HasError) return new List<ReferenceList>();

                    return result.Result;
                }, (List<ReferenceList>)null);

            });
            if (list == null || list.Count == 0)
                await BlobCache.LocalMachine.Invalidate("facilityType");
            return list;
        }

        public async Task<Station> GetAllFacilityAsync(Guid id)
        {
            return await Execute("GetFacility", async () =>
            {
               // Yields null when no facility has this id.
               return await _facilityTable.Table.Where(e => e.Id == id).FirstOrDefaultAsync();
            }, (Station)null);
        }
    }
}
