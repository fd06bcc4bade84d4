using System.Text.RegularExpressions;
using pelrivik.XamUtils.Services;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace pelrivik.Contacts.Tests
{
    public class CompanyContactsTests : ContactsTest
    {
        [Fact]
        public void Contacts_synced_after_log_in_and_on_sync_are_listed_by_listing_index_under_their_departments()
        {
            WriteContacts();
            LogIn();

            var list = Open("Navigation/TabbedContactPage");
            // The numbers follow the listing index across departments rather than restarting under
            // each header: Al Young in Admin is 1 and Bo Zulu in Health is 2.
            Assert.Contains("tabs: *Useful Contacts* | Employee Directory", list);
            Assert.Matches(new Regex(@"-- Admin --\s+1\) .*\s+Al Young\s+Clerk[\s\S]*-- Health --\s+2\) .*\s+Bo Zulu\s+Nurse[\s\S]*3\) .*\s+Cy Xu"), list);

            // The backend now holds only Di Vos, yet Al Young stays listed below. So a sync adds
            // changed rows to what is already stored and does not replace the list.
            WriteBackend("ContactApi.json", @"[{'Id':'44444444-4444-4444-4444-444444444444','Firstname':'Di','Lastname':'Vos','Title':'Driver','Department':'Transport','ListingIndex':'4','LastUpdatedTimestamp':'2026-02-01T00:00:00Z'}]");
            MainThread.Run(() => ((ISheshaModule)App.Container.Resolve(typeof(ContactsModule), null)).Synchronise());

            // The page is opened again so that it reads the rows the sync just stored.
            list = Open("Navigation/TabbedContactPage");
            Assert.Contains("-- Transport --", list);
            Assert.Contains("Di Vos", list);
            Assert.Contains("Al Young", list);
        }

        [Fact]
        public void A_tapped_contact_opens_its_details_whose_numbers_call_and_whose_address_opens_an_email()
        {
            WriteContacts();
            LogIn();
            Open("Navigation/TabbedContactPage");

            var details = Screen.Do("tap Bo Zulu");
            // The header shows the contact's title, Nurse, next to a back arrow, because details
            // open on top of the list.
            Assert.Matches(new Regex(@"== <- Nurse ==[\s\S]*Bo Zulu[\s\S]*082 555 0101[\s\S]*011 555 0100[\s\S]*bo@example.org[\s\S]*Description\s+Night shifts"), details);

            Screen.Do("tap 082 555 0101");
            Screen.Do("tap 011 555 0100");
            Screen.Do("tap bo@example.org");
            // Calls and mail links never leave the test. They are logged to ServerConsole, and
            // these lines check that log.
            var phone = ServerConsole.ToString();
            Assert.Contains("[phone] calling 082 555 0101", phone);
            Assert.Contains("[phone] calling 011 555 0100", phone);
            Assert.Contains("[open] mailto:bo@example.org", phone);
        }
    }
}
