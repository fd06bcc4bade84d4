using Xunit;

namespace pelrivik.Contacts.Tests
{
    public class ContactSearchTests : ContactsTest
    {
        [Fact]
        public void A_contact_without_a_department_is_found_by_name()
        {
            WriteContacts();
            LogIn();
            Open("Navigation/TabbedContactPage");

            // Bo Zulu must be absent, which shows the search hides the contacts that do not match.
            var found = Screen.Do("type Search cy");
            Assert.Contains("Cy Xu", found);
            Assert.DoesNotContain("Bo Zulu", found);
        }

        [Fact]
        public void A_search_that_matches_nobody_says_so_and_clearing_it_lists_everyone_again()
        {
            WriteContacts();
            LogIn();
            Open("Navigation/TabbedContactPage");

            var none = Screen.Do("type Search zzz");
            Assert.Contains("Cannot find the results", none);
            // No numbered row may appear next to the message.
            Assert.DoesNotContain("1)", none);

            // A blank term clears the filter.
            var all = Screen.Do("type Search ");
            Assert.Contains("Al Young", all);
            Assert.Contains("Cy Xu", all);
        }
    }
}
