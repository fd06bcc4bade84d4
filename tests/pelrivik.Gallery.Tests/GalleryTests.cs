using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using pelrivik.Libraries;
using pelrivik.Tests;
using Xunit;

namespace pelrivik.Gallery.Tests
{
    public class GalleryTests : AppTest
    {
        protected override IEnumerable<Type> Modules => base.Modules.Append(typeof(LibrariesModule)).Append(typeof(GalleryModule));

        [Fact]
        public void The_gallery_shows_the_synced_pictures_and_opens_the_carousel_at_the_tapped_one_which_exports_it()
        {
            WriteBackend("galleryApi.json", @"[
                {'Id':'9a000000-0000-4000-8000-000000000011','PhotoId':11,'Description':'Year-end party'},
                {'Id':'9a000000-0000-4000-8000-000000000012','PhotoId':12,'Description':'Team day'},
                {'Id':'9a000000-0000-4000-8000-000000000013','PhotoId':13,'Description':'Old office','InactiveFlag':true}]");
            var picture = System.Text.Encoding.ASCII.GetBytes("JPEG team day");
            Directory.CreateDirectory(Path.Combine(BackendFolder, "files"));
            // The backend serves file 12's bytes from files/12, and the index gives its file name.
            File.WriteAllBytes(Path.Combine(BackendFolder, "files", "12"), picture);
            WriteBackend("files/index.json", "[{'Id':12,'FileName':'team.jpg'}]");
            LogIn();

            var gallery = Open("Navigation/MyGalleryPage");
            // The inactive picture (13) is not shown, leaving two.
            Assert.Equal(2, gallery.Split('\n').Count(l => l.Trim() == "[image]"));
            Assert.DoesNotContain("No pictures yet", gallery);

            // Tapping picture 12 opens the carousel at it, the second of the two shown.
            var carousel = Screen.Do("tap 12");
            Assert.Contains("Photo (2/2)", carousel);
            Assert.Contains("Team day", carousel);

            Screen.Do("tap Export");
            var path = Path.Combine(AppFolder, "Image.jpeg");
            Assert.Equal(picture, File.ReadAllBytes(path));
            var shared = $"[other app] android.intent.action.SEND */* android.intent.extra.STREAM={new Uri(path).AbsoluteUri}";
            Assert.Contains(shared, ServerConsole.ToString());

            // opened again, the picture comes from the image cache and exports the same way
            Screen.Do("back");
            Screen.Do("tap 12");
            Screen.Do("tap Export");
            // Split gives one more piece than there are matches, so this counts two shares in
            // total.
            Assert.Equal(2, ServerConsole.ToString().Split(shared).Length - 1);

            Screen.Do("tap Download");
            // The download is named from the description plus "Image", with no extension.
            Assert.Equal(picture, File.ReadAllBytes(Path.Combine(AppFolder, "Download", "Team day+Image")));
        }
    }
}
