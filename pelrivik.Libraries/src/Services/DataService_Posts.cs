using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

using Newtonsoft.Json;
using LinqToOdata = pelrivik.Libraries.Services.LinqToOData.LinqToOData;

using pelrivik.XamUtils;
using pelrivik.Libraries.Models;

using System.Reactive.Linq;
using Akavache;

#if NETFX_CORE
#endif

namespace pelrivik.Libraries.Services
{
    public partial class DataService
    {
        public async Task<List<PostItem>> GetRemotePostsAsync(string libraryId)
        {
            string userId = await _authService.GetUserId();
            var remoteQueryResult = await _factory.CreateQuery<PostItem>("GetPosts").ExecuteAsync(new { userId, libraryId });
            var remoteList = remoteQueryResult.Value.ToList();

            try
            {
                await _localService.InsertOrReplaceAllAsync(remoteList);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex);
            }

            var localList = await GetLocalPostsAsync(libraryId);
            if (localList == null)
                return null;

            return localList.Where(m => m.Published == null || m.Published <= DateTime.Now).ToList();
        }        

        public async Task<List<CommentItem>> GetRemoteCommentsAsync(string postId)
        {
            var list = new List<CommentItem>();
            LinqToOdata query = _factory.CreateQuery<CommentItem>("GetComments");
            QueryResult<CommentItem> text = await query.ExecuteAsync(new { postId = postId });

            list.AddRange(text.Value);
            return list;
        }

        public async Task<CommentItem> PostRemoteCommentAsync(CommentItem comment)
        {
            return await _factory.CreateEntity<CommentItem>("PostComment").AddAsync(comment);
        }

        public async Task<LikeItem> PostRemoteCommentAsync(LikeItem likeItem)
        {
            return await _factory.CreateEntity<LikeItem>("PostLike").AddAsync(likeItem);
        }
    }
}
