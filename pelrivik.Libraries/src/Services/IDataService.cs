using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Collections.Generic;
using Xamarin.Forms;

using Newtonsoft.Json;

using pelrivik.XamUtils;
using pelrivik.Libraries.Models;

using System.Reactive.Linq;
using Akavache;

#if NETFX_CORE
#endif

namespace pelrivik.Libraries.Services
{
	public interface IDataService
	{
        Task<IEnumerable<LibraryItemModel>> GetLibraryItemsAsync (string libraryId);
        Task<IEnumerable<Library>> GetLibraries();
        Task<bool> SyncLibraryItemAsync();
        Task<bool> SyncLibrariesAsync();

        Task<IEnumerable<LibraryItemModel>> GetLibraryItems();
        Task<LibraryItemModel> GetLibraryItem(Guid id);
        void HideLibraryHint(LibraryItemModel library);

        Task<List<PostItem>> GetRemotePostsAsync(string libraryId);
        Task<List<CommentItem>> GetRemoteCommentsAsync(string postId);
        Task<CommentItem> PostRemoteCommentAsync(CommentItem comment);
        Task<LikeItem> PostRemoteCommentAsync(LikeItem likeItem);
    }
}
