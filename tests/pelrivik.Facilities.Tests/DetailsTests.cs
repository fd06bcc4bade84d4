using System.IO;
using System.Linq;
using Xunit;

namespace pelrivik.Facilities.Tests
{
    public class DetailsTests : FacilitiesTest
    {
        [Fact]
        public void A_new_comment_is_saved_on_the_server_and_shown_with_the_others()
        {
            OpenZola();
            Screen.Do("tap Comment");
            Screen.Do("type CommentEditor Very clean");
            var details = Screen.Do("tap Submit");

            Assert.Contains("(success: Successful!)", details);
            // The existing comment stays listed next to the new one.
            Assert.Contains("Friendly staff", details);
            Assert.Contains("Very clean", details);
            var saved = ServerComments().Single();
            Assert.Equal("Very clean", (string)saved["Text"]);
            Assert.Equal(ZolaId, (string)saved["OwnerId"]);
            // The alias comes from the logged-in user, not from anything typed.
            Assert.Equal("Ann Lee", (string)saved["PostedByAlias"]);
        }

        [Fact]
        public void A_photo_comment_goes_to_the_gallery_and_opens_in_the_carousel()
        {
            OpenZola();
            Directory.CreateDirectory(Path.Combine(AppFolder, "DCIM"));
            File.WriteAllBytes(Path.Combine(AppFolder, "DCIM", "queue.jpg"), new byte[] { 0xFF, 0xD8, 0xFF, 0xE0, 1, 2 });
            Screen.Do("tap Photo");
            Screen.Do("answer Choose from gallery");
            Screen.Do("answer queue.jpg");
            Screen.Do("type CommentEditor Long queue");
            var details = Screen.Do("tap Submit");

            // These are the six bytes written to queue.jpg, in base64. Six bytes give eight
            // characters with no padding.
            Assert.Equal("/9j/4AEC", (string)ServerComments().Single()["ImageBase64"]);
            // A photo comment's text is not shown in the list. It appears only in the carousel
            // opened from Source.
            Assert.DoesNotContain("Long queue", details);
            var carousel = Screen.Do("tap Source");
            Assert.Contains("Photo (1/1)", carousel);
            Assert.Contains("Long queue", carousel);
        }

        [Fact]
        public void The_contact_details_call_e_mail_and_navigate()
        {
            OpenZola();
            Screen.Do("tap 0211234567");
            Screen.Do("tap zola@example.org");
            Screen.Do("tap Navigate to Address");

            // Calls, mail and maps are not performed. They are logged to the server console, which
            // this reads.
            var phone = ServerConsole.ToString();
            Assert.Contains("[phone] calling 0211234567", phone);
            Assert.Contains("[open] mailto:zola@example.org", phone);
            Assert.Contains("[maps] showing the way to -33.93,18.42", phone);
        }
    }
}
