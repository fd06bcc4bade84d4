using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using Akavache;
using pelrivik.Libraries.Models;
using MoreLinq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Acr.UserDialogs;
using pelrivik.Libraries.Helper;
using pelrivik.XamUtils.ApiClient;
using pelrivik.XamUtils.Services;
using pelrivik.XamUtils.Settings;
using System.Net.Http;

namespace pelrivik.Libraries.Services
{
    /// <summary>
    /// Library data access: libraries and items come from the Akavache cache filled by Pull, and
    /// posts, comments and likes go straight to the backend API.
    /// </summary>
    public partial class DataService : BackendProvider, IDataService
    {
        private AkavacheService<LibraryItemModel, Guid> _libraryItemTable;
        private AkavacheService<Library, Guid> _libraryTable;
        private readonly ApiClient _client;

        public DataService()
        {
            _libraryItemTable = new AkavacheService<LibraryItemModel, Guid>("LibraryItemApi");
            _libraryTable = new AkavacheService<Library, Guid>("LibraryApi");
            _client = new ApiClient();
        }


        public async Task<IEnumerable<Library>> GetLibraries()
        {
            // Cached data only; nothing is fetched from the server here.
            return await _libraryTable.GetAll();
        }

        public async Task<IEnumerable<LibraryItemModel>> GetLibraryItems()
        {
            return await _libraryItemTable.GetAll();
        }

        public async Task<bool> SyncLibrariesAsync()
        {
            // The bool comes from Pull; the key names the sync operation for this table.
            return await _libraryTable.Pull("syncLibraries");
        }

        public async Task<bool> SyncLibraryItemAsync()
        {
            return await _libraryItemTable.Pull("syncLibraryItems");
        }

        /// <summary>
        /// Turns the item's hint off and stores the item so; callers do not wait for the save.
        /// </summary>
        public async void HideLibraryHint(LibraryItemModel library)
        {
            library.ShowHintText = false;
            await _libraryItemTable.AddOrUpdateLocal(library);
        }

        public async Task<List<CommentItem>> GetRemoteCommentsAsync(string postId)
        {
            // The trailing slash is trimmed so the URL has a single slash before the path. postId
            // is inserted without URL-encoding.
            var apiRequest = new ApiParameters(BackendUrl.TrimEnd('/'), $"api/LibraryApi/GetComment?postId={postId}");
            apiRequest.AddHeader("Accept-Encoding", "gzip, deflate");
            var result = await _client.GetResponse<List<CommentItem>>(apiRequest, SheshaAppSettings.Token);
            if (result.HasError)
            {
                // Errors come back as an empty list, so callers can't tell a failure from no
                // comments.
                return new List<CommentItem>();
            }
            return result.Result;
        }

        public async Task<List<PostItem>> GetRemotePostsAsync(string libraryId)
        {
            var apiRequest =
                new ApiParameters(BackendUrl.TrimEnd('/'), $"api/LibraryApi/getpostitems?libraryId={libraryId}");
            apiRequest.AddHeader("Accept-Encoding", "gzip, deflate");
            var result = await _client.GetResponse<List<PostItem>>(apiRequest, SheshaAppSettings.Token);
            if (result.HasError)
            {
                return new List<PostItem>();
            }
            return result.Result;
        }

        public async Task<CommentItem> PostRemoteCommentAsync(CommentItem comment)
        {
            var apiRequestBody = new ApiRequestBody<CommentItem>(BackendUrl.TrimEnd('/'), "api/LibraryApi/PostComment",
                comment);
            apiRequestBody.AddHeader("Accept-Encoding", "gzip, deflate");
            var response = await _client.PostResponse<CommentItem, CommentItem>(apiRequestBody,
                SheshaAppSettings.Token,
                HttpMethod.Post);
            // Null means the post failed.
            if (response.HasError) return null;
            return response.Result;
        }

        /// <summary>
        /// Posts a like despite the name; unlike the comment overload, the result is returned even
        /// when HasError is set.
        /// </summary>
        public async Task<LikeItem> PostRemoteCommentAsync(LikeItem likeItem)
        {
            var apiRequestBody = new ApiRequestBody<LikeItem>(BackendUrl.TrimEnd('/'), "api/LibraryApi/PostLike", likeItem);
            apiRequestBody.AddHeader("Accept-Encoding", "gzip, deflate");
            var response = await _client.PostResponse<LikeItem, LikeItem>(apiRequestBody, SheshaAppSettings.Token, HttpMethod.Post);
            return response.Result;
        }

        public async Task<IEnumerable<LibraryItemModel>> GetLibraryItemsAsync(string  libraryId)
        {

            // Loads every cached item and filters in memory; the match is case-sensitive and exact
            // on the string id.
            return (await _libraryItemTable.GetAll()).Where(e => e.LibraryId == libraryId).ToList();
        }

        public async Task<LibraryItemModel> GetLibraryItem(Guid id)
        {

            // Null when no cached item has this id.
            return (await _libraryItemTable.GetAll()).FirstOrDefault(e => e.Id == id);
        }
    }
}
