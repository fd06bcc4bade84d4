/*
 * These tests cover the incident, flood-warning and inbox flows. Each seeds backend JSON sets,
 * logs in and opens pages by navigation path. It then acts with Screen.Do and checks both the
 * rendered text and the rows the backend stored.
 */
using System.IO;
using System.Linq;
using Microsoft.Practices.Unity;
using pelrivik.XamUtils.Helpers;
using pelrivik.XamUtils.Services;
using Xunit;

namespace pelrivik.QueryAndComplaints.Tests
{
    public class IncidentJobsTests : QacTest
    {
        [Fact]
        public void The_tabs_list_the_incidents_pulled_at_log_in_and_details_take_a_comment_and_a_follow()
        {
            WriteIncidents();
            LogIn();

            var recents = Open("Navigation/IncidentsTabPage");
            Assert.Contains("*Recents*", recents);
            Assert.Contains("Pothole", recents);
            Assert.Contains("Streetlight out", recents);

            // The My Reports tab shows only some of the seeded incidents: Pothole is listed and
            // Streetlight out is not.
            var mine = Screen.Do("tap My Reports");
            Assert.Contains("Pothole", mine);
            Assert.DoesNotContain("Streetlight out", mine);

            var details = Screen.Do("tap Pothole");
            Assert.Contains("Ref: INC-001", details);
            Assert.Contains("Deep hole on Main Rd", details);

            Assert.Contains("Comment ==", Screen.Do("tap Comment"));
            Screen.Do("type Comment Still there");
            details = Screen.Do("tap Submit");
            Assert.Contains("Comments (1)", details);
            Assert.Contains("Still there", details);
            // The text and the OwnerType of the single stored comment are compared together as one
            // tuple.
            Assert.Equal(("Still there", 2), ((string)Stored("CommentApi").Single()["Text"], (int)Stored("CommentApi").Single()["OwnerType"]));

            Screen.Do("tap Follow");
            Assert.Contains("Following", Screen.Render());
            // Following the incident stores a favorite whose OwnerId is the pothole's id.
            Assert.Equal(PotholeId, (string)Stored("FavoriteApi").Single()["OwnerId"]);
        }

        [Fact]
        public void The_saps_incident_list_s_map_button_opens_the_incident_map()
        {
            WriteIncidents();
            LogIn();
            Assert.Contains("Pothole", Open("Navigation/SapsIncidentsListPage"));

            var map = Screen.Do("tap Map");
            Assert.Contains("[List]", map);
            // The map command shows a loading dialog and hides it after navigation returns, so no
            // "(loading" text means the hide step ran.
            Assert.DoesNotContain("(loading", map);
        }

        /// <summary>
        /// The row keeps a fixed Id, so writing it again replaces the warning instead of adding a
        /// second one.
        /// </summary>
        private static void WriteFloodWarning(string meaning, string updated) => WriteBackend("FloodApi.json",
            $"[{{'Id':'f1000000-0000-4000-8000-000000000001','Community':'Ezibeleni','Color':'Yellow','Meaning':'{meaning}','LastUpdatedTimestamp':'{updated}'}}]");

        [Fact]
        public void A_flood_warning_changed_on_the_server_shows_its_new_meaning()
        {
            WriteFloodWarning("Be prepared", "2026-05-01T08:00:00Z");
            LogIn();
            Assert.Contains("Be prepared", Open("Navigation/FloodWarningPage"));

            // The new timestamp is an hour later than the first one. A pull that only asks for
            // rows updated since the last sync still returns this row, because 09:00 is at or
            // after 08:00.
            WriteFloodWarning("Move to high ground", "2026-05-01T09:00:00Z");
            Screen.Do("back");
            // Leaving the page and opening it again is what makes it fetch the changed warning.
            var page = Open("Navigation/FloodWarningPage");
            Assert.Contains("Move to high ground", page);
            Assert.DoesNotContain("Be prepared", page);
        }

        /// <summary>
        /// This badge service does nothing, so reading inbox items below can set a badge without a
        /// real device.
        /// </summary>
        private class Badge : IBadgeNotification
        {
            public void SetBadge(int count) { }
        }

        [Fact]
        public void An_incident_opened_from_the_inbox_takes_a_photo_comment_which_opens_in_the_carousel()
        {
            WriteIncidents();
            WriteBackend("NotificationApi.json", $"[{{'Id':'4e000000-0000-4000-8000-000000000004','Title':'Pothole fixed','Message':'Done','ToUserId':7,'NotificationType':3,'IncidentId':'{PotholeId}','NotificationDate':'2024-05-04T08:00:00','LastUpdatedTimestamp':'2024-05-04T08:00:00'}}]");
            Directory.CreateDirectory(Path.Combine(AppFolder, "DCIM"));
            File.WriteAllBytes(Path.Combine(AppFolder, "DCIM", "hole.jpg"), new byte[] { 0xFF, 0xD8, 0xFF, 0xE0, 1, 2 });
            LogIn();
            App.Container.RegisterInstance<IBadgeNotification>(new Badge());
            // The test waits synchronously for the module's inbox items, and Single requires
            // exactly one item for the one seeded notification. That item's Url must open the
            // pothole's details.
            var item = ModuleLoader.Container.Resolve<QueryAndComplaintsModule>().GetInboxItems().GetAwaiter().GetResult().Single();
            Assert.Contains("Ref: INC-001", Open(item.Url));

            Screen.Do("tap Photo");
            // The answer commands reply to the dialogs in the order they open: first the source
            // choice, then the file picked from DCIM.
            Screen.Do("answer Choose from gallery");
            Screen.Do("answer hole.jpg");
            Screen.Do("type Text Still deep");
            Assert.Contains("Successful", Screen.Do("tap Submit"));
            Screen.Do("answer OK");

            var comment = Stored("CommentApi").Single();
            // The six bytes written earlier come out in Base64 as "/9j/4AEC", so this checks that
            // the photo's content is sent unchanged.
            Assert.Equal(("Still deep", PotholeId, "/9j/4AEC"), ((string)comment["Text"], (string)comment["OwnerId"], (string)comment["ImageBase64"]));
            var carousel = Screen.Do("tap Source");
            Assert.Contains("Photo (1/1)", carousel);
            Assert.Contains("Still deep", carousel);
        }
    }
}
