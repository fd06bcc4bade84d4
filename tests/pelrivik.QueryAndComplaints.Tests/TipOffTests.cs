using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace pelrivik.QueryAndComplaints.Tests
{
    public class TipOffTests : QacTest
    {
        /// <summary>Logs in and fills a theft tip-off (description, province, suburb, one suspect) up to its terms.</summary>
        private string FillTipOff(string incidents = "[]")
        {
            WriteBackend("IncidentApi.json", incidents);
            WriteBackend("IncidentTypeApi.json", "[{'Id':'b45812b1-7467-4328-88fd-43aae50efef8','Name':'Theft','Flags':16,'LastUpdatedTimestamp':'2024-05-01T08:00:00'}]");
            WriteBackend("Township.json", "[{'Id':1,'Name':'Soweto','ParentArea':'Gauteng'},{'Id':2,'Name':'Sandton','ParentArea':'Gauteng'}]");
            LogIn();
            Open("Navigation/SapsIncidentTypeListPicker");
            Screen.Do("tap Theft");
            Screen.Do("type DescriptionEditor Bakkie stolen");
            Screen.Do("pick Province Gauteng");
            var popup = Screen.Do("tap Choose suburb");
            // Passing popup as the message prints the whole popup when the suburb list is wrong.
            // Both Gauteng townships are listed, numbered.
            Assert.True(popup.Contains("2) Sandton"), popup);
            Assert.Contains("EntrySuburb: [Soweto]", Screen.Do("tap Soweto"));
            Assert.Contains("Suspect ==", Screen.Do("tap Suspect 1"));
            Screen.Do("type Firstname Sipho");
            Assert.Contains("done", Screen.Do("tap Save"));
            return Screen.Do("tap Submit");
        }

        [Fact]
        public void A_tip_off_with_its_suburb_and_suspect_is_sent_once_its_terms_are_agreed()
        {
            Assert.Contains("TermsAndConditions_2.html", FillTipOff());

            var home = Screen.Do("tap I agree");

            Assert.Contains("Tip-Off INC00001", home);
            var stored = Stored("IncidentApi").Single();
            Assert.Equal(("Bakkie stolen", "Gauteng", "Soweto"), ((string)stored["Description"], (string)stored["AreaLevel1"], (string)stored["AreaLevel2"]));
            var suspect = JObject.Parse((string)stored["AddtionalJsonInfo"])["Items"].Single(i => (string)i["Title"] == "Suspect");
            Assert.Contains(suspect["Fields"], f => (string)f["Value"] == "Sipho");
        }

        [Fact]
        public void A_21st_tip_off_within_a_day_is_refused_and_not_sent()
        {
            // The "s" format is yyyy-MM-ddTHH:mm:ss, like the other timestamps. An hour before now
            // keeps the twenty inside the day being counted.
            var today = DateTime.Now.AddHours(-1).ToString("s");
            // Twenty earlier tip-offs by user 7, the id the logged-in user reports with, make the
            // next one the 21st. {i:D12} pads to twelve digits (1 becomes 000000000001), giving
            // twenty distinct ids.
            var twenty = new JArray(Enumerable.Range(1, 20).Select(i => new JObject
            {
                ["Id"] = $"9e000000-0000-4000-8000-{i:D12}", ["Title"] = "Theft", ["Description"] = "Earlier", ["ReportedByUserId"] = 7,
                ["ReportedDate"] = today, ["LastUpdatedTimestamp"] = today
            }));
            FillTipOff(twenty.ToString());

            Assert.Contains("You can only submit 20 tip-offs per day", Screen.Do("tap I agree"));
            // Only the twenty seeded remain, so the refused one was not stored.
            Assert.Equal(20, Stored("IncidentApi").Count);
        }
    
        [Fact]
        public void A_known_reference_number_opens_the_tip_off_for_more_information_and_an_unknown_one_is_refused()
        {
            WriteIncidents();
            LogIn();
            Open("Navigation/SapsValidateTipOffCommentPage");
            Screen.Do("type Reference INC-404");
            Assert.Contains("Sorry couldn't find the reference number provided", Screen.Do("tap Validate"));
            Screen.Do("answer OK");

            Screen.Do("type Reference INC-001");
            Assert.Contains("Reference: INC-001", Screen.Do("tap Validate"));
            // With neither a comment nor media, the submit is refused.
            Assert.Contains("Attach a media or provide the Additional Tip-offs Info", Screen.Do("tap Submit"));
            Screen.Do("answer Ok");
            Screen.Do("type Comment He drives a white bakkie");
            Assert.Contains("Additional Tip-off info submitted", Screen.Do("tap Submit"));

            var comment = Stored("CommentApi").Single();
            // The comment hangs on the incident behind the reference and is private.
            Assert.Equal(("He drives a white bakkie", PotholeId, true), ((string)comment["Text"], (string)comment["OwnerId"], (bool)comment["IsPrivate"]));
        }
    }
}
