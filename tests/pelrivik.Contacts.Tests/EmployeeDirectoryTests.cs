using Xunit;

namespace pelrivik.Contacts.Tests
{
    public class EmployeeDirectoryTests : ContactsTest
    {
        [Fact]
        public void Typing_a_term_lists_the_servers_matching_employees_and_a_tap_opens_their_details()
        {
            // Here the contacts are written after logging in. The directory still finds them
            // because it asks the server when the search is typed.
            LogIn();
            WriteContacts();
            Open("Navigation/TabbedContactPage");

            var directory = Screen.Do("tap Employee Directory");
            Assert.Contains("Search for employees by name or position above", directory);

            // "nurse" is Bo Zulu's title, not his name, so this checks the match on position.
            var found = Screen.Do("type Search nurse");
            Assert.Contains("1) [image photo]", found);
            Assert.Contains("Bo Zulu", found);
            Assert.DoesNotContain("Al Young", found);

            var details = Screen.Do("tap 1");
            Assert.Contains("== <- Nurse ==", details);
            Assert.Contains("Night shifts", details);
        }
    }
}
