using System.Linq;
using Xunit;

namespace pelrivik.Events.Tests
{
    public class ProgrammeTests : EventsTest
    {
        [Fact]
        public void The_programme_lists_the_synced_events_by_date_and_a_tap_opens_the_details()
        {
            WriteProgramme();
            LogIn();

            var programme = Open("Navigation/EventsListPage");
            Assert.Contains("== [=] Programme ==", programme);
            Assert.Contains("-- Thu - 05 Mar 2026 --", programme);
            // Rows are numbered, so only the text after the number is matched.
            Assert.Contains(") Summit", programme);
            Assert.Contains("-- Fri - 06 Mar 2026 --", programme);
            Assert.Contains(") Hike", programme);

            Assert.Contains("== <- Summit ==", Screen.Do("tap Summit"));
        }

        [Fact]
        public void The_categories_count_conferences_and_team_building_and_open_the_programme()
        {
            WriteProgramme();
            LogIn();

            var categories = Open("Navigation/EventCategoriesPage");
            // All Events is the sum of the two category counts: 1 + 1 = 2.
            Assert.Contains("<Conferences>\n1\n<Team Building>\n1\n<All Events>\n2", categories.Replace("\r", ""));

            var list = Screen.Do("tap Conferences");
            Assert.Contains("== <- Programme ==", list);
            Assert.Contains(") Summit", list);
        }

        [Fact]
        public void With_no_events_the_programme_says_so()
        {
            WriteBackend("EventApi.json", "[]");
            LogIn();

            var programme = Open("Navigation/EventsListPage");
            Assert.Contains("There are no events yet.", programme);
            // There must be no numbered row at all, not just no Summit.
            Assert.DoesNotContain("1)", programme);
        }
    }
}
