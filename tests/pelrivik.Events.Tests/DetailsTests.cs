using System.Linq;
using Xunit;

namespace pelrivik.Events.Tests
{
    public class DetailsTests : EventsTest
    {
        /// <summary>
        /// Logs in and taps the named row on the programme, then returns the details screen.
        /// </summary>
        private string OpenEvent(string name)
        {
            LogIn();
            Open("Navigation/EventsListPage");
            return Screen.Do("tap " + name);
        }

        [Fact]
        public void The_details_show_the_event_and_its_pin_and_attend_is_stored_on_the_server()
        {
            WriteProgramme();
            var details = OpenEvent("Summit");
            Assert.Contains("[image eventImage]", details);
            Assert.Contains("Thu - 05 Mar 2026", details);
            Assert.Contains("Hall A", details);
            Assert.Contains("Presenter: Dr Mo", details);
            // Line endings are stripped so the two-line map block matches whether lines end in
            // CRLF or LF.
            Assert.Contains("[map]\n  (pin) Event Location", details.Replace("\r", ""));

            var answered = Screen.Do("tap Attend");
            Assert.Contains("(toast: Successful)", answered);
            Assert.Contains("<Attend> (disabled)", answered);
            // Single() checks that one tap stores exactly one answer. Status 1 is the Attending
            // answer, as the next test's text shows.
            var rsvp = StoredRsvps().Single();
            Assert.Equal(SummitId, (string)rsvp["EventId"]);
            Assert.Equal(1, (int)rsvp["AttendanceStatus"]);
        }

        [Fact]
        public void The_buttons_follow_the_stored_answer_and_each_new_answer_replaces_it()
        {
            WriteProgramme();
            // A stored NotAttending answer (status 2) must already show when the page opens,
            // before any tap.
            WriteBackend("RsvpResponse.json", "[{'Id':'33333333-3333-3333-3333-333333333333','EventId':'" + SummitId + "','UserId':7,'AttendanceStatus':2,'AttendanceStatusText':'NotAttending'}]");

            var details = OpenEvent("Summit");
            Assert.Contains("<Attend>\n<Not attending> (disabled)", details.Replace("\r", ""));

            // Tapping again replaces the stored answer. There is still one record, now Attending.
            Assert.Contains("<Attend> (disabled)\n<Not attending>\n", Screen.Do("tap Attend").Replace("\r", ""));
            Assert.Equal("Attending", (string)StoredRsvps().Single()["AttendanceStatusText"]);

            Assert.Contains("<Attend>\n<Not attending> (disabled)", Screen.Do("tap Not attending").Replace("\r", ""));
            Assert.Equal(2, (int)StoredRsvps().Single()["AttendanceStatus"]);
        }

        [Fact]
        public void An_event_with_no_position_has_no_map_but_the_rest_of_its_details()
        {
            WriteProgramme();
            var details = OpenEvent("Hike");
            Assert.Contains("== <- Hike ==", details);
            Assert.Contains("[image eventImage]", details);
            Assert.DoesNotContain("[map]", details);
            Assert.Contains("<Attend>\n<Not attending>", details.Replace("\r", ""));
        }
    }
}
