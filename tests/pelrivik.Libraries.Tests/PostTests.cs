using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace pelrivik.Libraries.Tests
{
    public class PostTests : LibrariesTest
    {
        private const string News = "0a5e1c7e-0000-4000-8000-000000000003";

        public PostTests()
        {
            // LibraryType 2 makes News a publication, which opens its posts.
            WriteBackend("LibraryApi.json", $"[{{'Id':'{News}','Title':'News','LibraryType':2}}]");
            WriteBackend("LibraryPost.json", $"[{{'Id':'post-1','LibraryId':'{News}','Title':'New canteen opens','Description':'Lunch from Monday','PostCommentCount':1}}]");
            WriteBackend("LibraryComment.json", "[{'OwnerId':'post-1','Fullname':'Bob Khumalo','Description':'About time!'}]");
        }

        /// <summary>
        /// Reads what the backend holds for one set, to check what the app sent.
        /// </summary>
        private static JArray Stored(string set) => JArray.Parse(File.ReadAllText(Path.Combine(BackendFolder, set + ".json")));

        [Fact]
        public void A_post_shows_its_comments_and_takes_a_comment_and_a_like()
        {
            LogIn();
            Assert.Contains("New canteen opens", OpenLibrary("News"));
            var post = Screen.Do("tap New canteen opens");
            Assert.Contains("About time!", post);

            Screen.Do("type comment Great news");
            var commented = Screen.Do("enter comment");
            // The new comment is listed above the existing one.
            Assert.True(commented.IndexOf("Great news") < commented.IndexOf("About time!"));
            // The commenter's name comes from the logged-in user.
            Assert.Contains(Stored("LibraryComment"), c => (string)c["OwnerId"] == "post-1" && (string)c["Description"] == "Great news" && (string)c["Fullname"] == "Ann Lee");

            var liked = Screen.Do("tap heart.png");
            Assert.Contains("[heart_red.png]", liked);
            // One tap stores exactly one like.
            var like = Assert.Single(Stored("LibraryLike"));
            Assert.Equal("post-1", (string)like["OwnerId"]);
        }
    }
}
