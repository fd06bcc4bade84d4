using System.Linq;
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
            Assert.Equal(("Still there", 2), ((string)Stored("CommentApi").Single()["Text"], (int)Stored("CommentApi").Single()["OwnerType"]));

            Screen.Do("tap Follow");
            Assert.Contains("Following", Screen.Render());
            Assert.Equal(PotholeId, (string)Stored("FavoriteApi").Single()["OwnerId"]);
        }
    }
}
