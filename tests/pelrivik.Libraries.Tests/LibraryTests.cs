using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using pelrivik.XamUtils.Settings;
using Xunit;

namespace pelrivik.Libraries.Tests
{
    public class LibraryTests : LibrariesTest
    {
        private const string Policies = "0a5e1c7e-0000-4000-8000-000000000001";
        private const string Induction = "0a5e1c7e-0000-4000-8000-000000000002";
        private static readonly byte[] Pdf = System.Text.Encoding.ASCII.GetBytes("%PDF-1.4 leave policy");

        /// <summary>
        /// Each test starts from this backend: two libraries, three items, and the PDF bytes for
        /// content id 7.
        /// </summary>
        public LibraryTests()
        {
            WriteBackend("LibraryApi.json", $"[{{'Id':'{Policies}','Title':'Policies','OrderIndex':1}},{{'Id':'{Induction}','Title':'Induction','LibraryType':1,'OrderIndex':2}}]");
            WriteBackend("LibraryItemApi.json", $@"[
                {{'Id':'{Guid(1)}','LibraryId':'{Policies}','Folder':'HR','LibraryCategoryName':'Policies','Name':'Leave policy.pdf','Description':'Leave days','LibraryContentType':1,'ContentId':7,'CanExport':1}},
                {{'Id':'{Guid(2)}','LibraryId':'{Policies}','Folder':'HR','LibraryCategoryName':'Conduct','Name':'Code of conduct','Description':'How we work','LibraryContentType':2,'Url':'http://intranet.example/conduct','ShowHintText':true,'HintText':'Opens the intranet'}},
                {{'Id':'{Guid(3)}','LibraryId':'{Induction}','Folder':'Training','LibraryCategoryName':'Videos','Name':'Safety walk','Description':'Site safety','LibraryContentType':3,'Url':'http://media.example/videos/safety.mp4'}}]");
            Directory.CreateDirectory(Path.Combine(BackendFolder, "files"));
            File.WriteAllBytes(Path.Combine(BackendFolder, "files", "7"), Pdf);
            WriteBackend("files/index.json", "[{'Id':7,'FileName':'leave.pdf'}]");
        }

        /// <summary>
        /// This only works for n from 0 to 9, since a second digit makes the last group 13
        /// characters. For example, Guid(3) gives "1e000000-0000-4000-8000-000000000003".
        /// </summary>
        private static string Guid(int n) => $"1e000000-0000-4000-8000-00000000000{n}";

        [Fact]
        public void The_folders_show_the_synced_items_by_folder_and_a_folder_its_items_by_category()
        {
            LogIn();
            var folders = OpenLibrary("Policies");
            // Folders count items from every library. Training's only item belongs to Induction,
            // yet it is counted here.
            Assert.Contains("HR\n  (2)", folders.Replace("\r", ""));
            Assert.Contains("Training\n  (1)", folders.Replace("\r", ""));

            var list = Screen.Do("tap HR");
            Assert.Contains("== <- HR ==", list);
            // Each category heading comes before its items.
            Assert.True(list.IndexOf("-- Conduct --") < list.IndexOf("Code of conduct"));
            Assert.True(list.IndexOf("-- Policies --") < list.IndexOf("Leave policy.pdf"));
            Assert.DoesNotContain("Safety walk", list);
        }

        [Fact]
        public void A_pdf_item_is_downloaded_shown_in_the_viewer_and_exported()
        {
            LogIn();
            OpenLibrary("Policies");
            Screen.Do("tap HR");
            var viewer = Screen.Do("tap Leave policy.pdf");

            // The PDF is downloaded under the item's name, and the viewer opens that local file.
            var path = Path.Combine(AppFolder, "Download", "Leave policy.pdf");
            Assert.Contains($"[PDFWebView] {path}", viewer);
            Assert.Equal(Pdf, File.ReadAllBytes(path));
            Screen.Do("tap Export");
            Assert.Contains($"[other app] android.intent.action.SEND */* android.intent.extra.STREAM={new Uri(path).AbsoluteUri}", ServerConsole.ToString());
        }

        [Fact]
        public void A_video_tile_of_a_library_plays_the_item_with_the_users_token()
        {
            LogIn();
            // Induction has LibraryType 1, so it opens as a menu of tiles, not as folders.
            var menu = OpenLibrary("Induction");
            Assert.Contains("== [=] Induction ==", menu);

            var player = Screen.Do("tap Safety walk");
            Assert.Contains("== <- Safety walk ==", player);
            // The video address gets the user's token appended as access_token.
            Assert.Contains($"[VideoPlayer] http://media.example/videos/safety.mp4?access_token={SheshaAppSettings.Token}", player);
        }

        [Fact]
        public void A_video_in_a_folder_s_list_plays_its_own_address()
        {
            LogIn();
            OpenLibrary("Policies");
            Screen.Do("tap Training");

            var player = Screen.Do("tap Safety walk");
            // Reached through a folder, the same item plays with the same token.
            Assert.Contains($"[VideoPlayer] http://media.example/videos/safety.mp4?access_token={SheshaAppSettings.Token}", player);
        }

        [Fact]
        public void Dont_show_again_hides_an_items_hint_for_good()
        {
            LogIn();
            OpenLibrary("Policies");
            Screen.Do("tap HR");
            Assert.Contains("Opens the intranet", Screen.Do("tap Code of conduct"));
            Assert.Contains("[web] http://intranet.example/conduct", Screen.Do("answer Don't show again"));

            // Restarting the app shows the choice is kept, not just held in memory.
            Start();
            OpenLibrary("Policies");
            Screen.Do("tap HR");
            var page = Screen.Do("tap Code of conduct");
            Assert.DoesNotContain("Opens the intranet", page);
            Assert.Contains("[web] http://intranet.example/conduct", page);
        }
    }
}
