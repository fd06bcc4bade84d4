using System;
using pelrivik.Libraries.Helper;
using pelrivik.Libraries.Models;
using pelrivik.XamUtils.Helpers;
using Prism.Navigation;
using Xamarin.Forms;
using Xunit;

namespace pelrivik.Libraries.Tests
{
    public class RuleTests : LibrariesTest
    {
        private static readonly Guid Id = new Guid("1e000000-0000-4000-8000-000000000009");

        /// <summary>
        /// Splits a navigation address into the page name and its query. With no "?", the
        /// parameters are empty.
        /// </summary>
        private static (string Page, NavigationParameters Parameters) Split(string uri) =>
            (uri.Split('?')[0], new NavigationParameters(uri.Contains("?") ? uri.Substring(uri.IndexOf('?')) : ""));

        [Fact]
        public void An_item_opens_the_page_its_content_type_names_with_the_address_the_page_decrypts()
        {
            Start();
            var crypto = DependencyService.Get<ICryptoHelper>();
            var item = new LibraryItemModel { Id = Id, Name = "Safety walk", Url = "http://media.example/videos/safety.mp4", ContentId = 7 };
            (string Page, NavigationParameters Parameters) Opens(ContentType? type)
            {
                // The same item is reused, so each call sets its content type first.
                item.LibraryContentType = (int?)type;
                return Split(item.GetLibraryItemPage());
            }

            Assert.Equal("PdfViewPage", Opens(ContentType.Pdf).Page);
            // The PDF address is decrypted with the library password. The video's address below
            // uses the helper's own password instead.
            Assert.EndsWith("/StoredFile/Download/7", crypto.Decrypt((string)Opens(ContentType.Pdf).Parameters["url"], LibraryExtension.Password));
            Assert.Equal("LibraryWebViewPage", Opens(ContentType.WebPage).Page);
            Assert.Equal("LibraryWebViewPage", Opens(ContentType.EmbeddedPage).Page);
            var video = Opens(ContentType.Video);
            Assert.Equal("VideoPage", video.Page);
            Assert.Equal(item.Url, crypto.Decrypt((string)video.Parameters["url"], crypto.GetPassword()));
            Assert.Equal("Safety walk", video.Parameters["title"]);
            Assert.Equal("VideoPage", Opens(ContentType.Audio).Page);
            // A gallery item passes its own id, not an address.
            Assert.Equal(("MyGalleryPage", Id.ToString()), (Opens(ContentType.Gallery).Page, Opens(ContentType.Gallery).Parameters["id"]));
            Assert.Equal("LibraryListPage", Opens(ContentType.MixedContent).Page);
            // With no content type, the item opens a placeholder titled with its name.
            Assert.Equal(("PlaceholderPage", "Safety walk"), (Opens(null).Page, Opens(null).Parameters["title"]));
        }

        [Fact]
        public void A_publication_opens_its_posts_a_normal_library_its_tiles_and_any_other_the_folders()
        {
            var library = new Library { Id = Id, Title = "News & views" };
            string Opens(int? type)
            {
                library.LibraryType = type;
                return library.GetLibraryPage();
            }

            // The title is escaped: a space becomes %20 and & becomes %26. Publications pass it as
            // LibraryTitle, while tile libraries pass it as title.
            Assert.Equal($"PostListPage?id={Id}&LibraryTitle=News%20%26%20views", Opens(2));
            Assert.Equal($"SubMenuPage?id={Id}&title=News%20%26%20views", Opens(1));
            // Any other type opens the folders, with no parameters.
            Assert.Equal("LibraryFoldersPage", Opens(null));
        }
    }
}
