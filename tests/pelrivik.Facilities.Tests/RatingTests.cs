using System.Linq;
using Xunit;

namespace pelrivik.Facilities.Tests
{
    public class RatingTests : FacilitiesTest
    {
        [Fact]
        public void A_rating_is_saved_on_the_server_and_a_second_one_is_refused()
        {
            OpenZola();
            Assert.Contains("-- popup --", Screen.Do("tap Rate"));
            Screen.Do("tap star4");
            var details = Screen.Do("tap Submit");
            Assert.Contains("(success: Successful!)", details);
            // Submitting closes the popup.
            Assert.DoesNotContain("-- popup --", details);
            var rating = ServerComments().Single();
            Assert.Equal(4, (int)rating["Rating"]);
            Assert.Equal(ZolaId, (string)rating["OwnerId"]);

            // The second attempt is refused before the popup opens.
            var again = Screen.Do("tap Rate");
            Assert.Contains("You have already rated the facility", again);
            Assert.DoesNotContain("-- popup --", again);
        }

        [Fact]
        public void A_facility_this_user_rated_before_refuses_a_new_rating()
        {
            // Ann's employee record (Id 7) and her user account (UserId 70) have different ids.
            WriteBackend("users.json", "[{'Id':7,'UserId':70,'UserName':'ann','Password':'secret','Firstname':'Ann','Lastname':'Lee','Email':'ann@example.org','MobileNumber':'0821234567','Validated':true,'ActiveRoleId':1,'Roles':[{'RoleId':1,'RoleName':'Staff'}],'TargetingFlag':1,'Domain':'example.org'}]");
            WriteBackend("StationApi.json", "[{'Id':'" + ZolaId + "','Name':'Zola Clinic','LastUpdatedTimestamp':'2026-01-01T00:00:00Z',"
                + "'Comments':[{'Id':'cccccccc-0000-0000-0000-000000000002','OwnerId':'" + ZolaId + "','Rating':3,'PostedDate':'2026-01-02T00:00:00','PostedByUserId':7}]}]");

            // The stored rating has PostedByUserId 7, which is the employee Id, not the account's
            // UserId 70. The refusal shows the match is made on the employee Id.
            OpenZola();
            var refused = Screen.Do("tap Rate");
            Assert.Contains("You have already rated the facility", refused);
            Assert.DoesNotContain("-- popup --", refused);
        }
    }
}
