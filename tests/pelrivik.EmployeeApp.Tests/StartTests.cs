using System.IO;
using pelrivik.XamUtils.Helpers;
using Xunit;

namespace pelrivik.EmployeeApp.Tests
{
    /// <summary>The start: the phone boots the Android head, which loads App with its modules.</summary>
    public class StartTests : DeviceTest
    {
        [Fact]
        public void Logged_out_the_phone_shows_the_login_page()
        {
            // The data folder is new, so nobody is logged in yet.
            var screen = Boot();

            Assert.Contains("== Login ==", screen);
            Assert.Contains("<Login>", screen);
        }

        [Fact]
        public void Logging_in_leads_home_to_the_shell_and_registers_the_phone_for_push()
        {
            var home = LogInOnDevice();

            Assert.Contains("== [=] Home ==", home);
            Assert.Contains("Company Contacts", home);
            var menu = Screen.Do("menu");
            Assert.Contains("Ann", menu);
            Assert.Contains("Profile", menu);
            Assert.True(LocalSettingsHelper.Get("Logged In", false));
            Assert.Contains("DeviceId", File.ReadAllText(Path.Combine(BackendFolder, "Device.json")));
        }

        [Fact]
        public void Logged_in_the_phone_starts_on_home()
        {
            LogInOnDevice();

            // A second boot with the stored login must skip the login page.
            var screen = Boot();

            Assert.Contains("== [=] Home ==", screen);
            Assert.DoesNotContain("Login", screen);
        }
    
        [Fact]
        public void A_push_message_shows_a_notification_that_opens_the_inbox()
        {
            LogInOnDevice();

            var shade = Screen.Do("push {\"payload\":{\"Id\":\"3f2c1a4e-0000-4000-8000-000000000001\",\"Title\":\"Road closed\",\"Message\":\"<p>Main road closed</p>\",\"NotificationDate\":\"2024-05-01T10:00:00Z\"}}");
            // The notification shows the message with its HTML tags removed.
            Assert.Contains("[notification] Road closed: Main road closed", shade);

            var inbox = Screen.Do("tap Road closed");

            Assert.Contains("Inbox ==", inbox);
            // Once tapped, the notification is gone from the screen.
            Assert.DoesNotContain("[notification]", inbox);
        }
    }
}
