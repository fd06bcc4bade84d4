using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using pelrivik.XamUtils.Settings;
using Xunit;

namespace pelrivik.EmployeeApp.Tests
{
    /// <summary>The shell's jobs: the side menu, the home tiles, the inbox, the sync on sleep.</summary>
    public class ShellTests : DeviceTest
    {
        [Fact]
        public void The_side_menu_opens_a_module_s_page_in_the_detail_and_shows_the_changed_profile()
        {
            LogInOnDevice();

            var menu = Screen.Do("menu");
            Assert.Contains("Home", menu);
            Assert.Contains("Notifications", menu);
            var profile = Screen.Do("tap Profile");
            Assert.Contains("== [=] Profile", profile);
            // Choosing an entry closes the menu.
            Assert.DoesNotContain("-- menu --", profile);

            Screen.Do("type Name Annie");
            Screen.Do("tap Update");
            Screen.Do("answer OK");
            menu = Screen.Do("menu");

            // Only the text above "-- behind the menu --" is checked, so the name must come from
            // the menu itself, not from the page behind it.
            Assert.Contains("Annie", menu.Substring(0, menu.IndexOf("-- behind the menu --")));
            Assert.Equal("Annie", (string)BackendUser("ann")["Firstname"]);
        }

        [Fact]
        public void The_menu_footer_logs_out_to_registration_and_unregisters_the_phone()
        {
            LogInOnDevice();
            // Logging in registered the phone on the backend, and logging out must remove that
            // registration.
            Assert.Contains("DeviceId", File.ReadAllText(Path.Combine(BackendFolder, "Device.json")));
            Screen.Do("menu");

            var register = Screen.Do("tap Logout");

            Assert.Contains("== Registration ==", register);
            Assert.False(SheshaAppSettings.IsNotFirstUse);
            Assert.DoesNotContain("DeviceId", File.ReadAllText(Path.Combine(BackendFolder, "Device.json")));
        }

        [Fact]
        public void A_home_tile_shows_its_badge_and_opens_its_page()
        {
            WriteNotifications("1:Water off:2024-05-03T08:00:00");
            var home = LogInOnDevice();
            // The tile's badge counts the one unread notification written above.
            Assert.Matches(@"\[icon\]\s+1\s+Survey and", home);

            var contacts = Screen.Do("tap Company Contacts");

            // The first line has a back arrow, so the page is pushed onto home rather than
            // replacing it.
            Assert.Contains("<-", contacts.Split('\n')[0]);
            Assert.Contains("== [=] Home ==", Screen.Do("back"));
        }

        [Fact]
        public void Home_refreshes_a_day_old_token()
        {
            LogInOnDevice();
            var tokens = File.ReadAllText(Path.Combine(BackendFolder, "tokens.json"));
            // A refresh from two days ago is older than one day, so the next start must fetch a
            // new token.
            SheshaAppSettings.LastTokenRefresh = DateTime.Now.AddDays(-2);

            Boot();

            // The backend's tokens file changes only when a new token is issued.
            Assert.NotEqual(tokens, File.ReadAllText(Path.Combine(BackendFolder, "tokens.json")));
            Assert.True(SheshaAppSettings.LastTokenRefresh > DateTime.Now.AddMinutes(-5));
        }

        [Fact]
        public void Declining_a_newer_version_closes_the_app()
        {
            // 200 is more than 119, the app's own version.
            WriteBackend("AppUpdate.json", "[{'Id':1,'OsType':1,'VersionNo':'200','AppStoreUrl':'http://store.example/app'}]");

            var home = LogInOnDevice();
            Assert.Contains("New version available!", home);
            Screen.Do("answer Cancel");

            Assert.True(Screen.Closed);
        }

        [Fact]
        public void A_newer_dotted_version_on_the_server_is_offered()
        {
            // Without its dots, 0.1.20 reads as 120, which is more than 119.
            WriteBackend("AppUpdate.json", "[{'Id':1,'OsType':1,'VersionNo':'0.1.20','AppStoreUrl':'http://store.example/app'}]");

            Assert.Contains("New version available!", LogInOnDevice());
        }

        [Fact]
        public void An_older_or_same_version_on_the_server_asks_nothing()
        {
            // The app is 0.1.19, compared as 119.
            WriteBackend("AppUpdate.json", "[{'Id':1,'OsType':1,'VersionNo':'119','AppStoreUrl':'http://store.example/app'}]");

            var home = LogInOnDevice();

            // The update record is still stored even when nothing is offered.
            Assert.NotNull(SheshaAppSettings.AppUpdate);
            Assert.DoesNotContain("New version available!", home);
        }

        [Fact]
        public void The_inbox_lists_every_module_s_items_newest_first_and_an_opened_one_is_read()
        {
            WriteNotifications("1:Water off:2024-05-03T08:00:00", "2:Canteen closed:2024-05-05T08:00:00", "3:Bulletin:2024-05-01T08:00:00");
            var rows = Stored("NotificationApi");
            // rows[2] is Bulletin. Its HTML message must open in a web view, as checked below.
            rows[2]["Message"] = "<p>Our <b>news</b></p>";
            WriteBackend("NotificationApi.json", rows.ToString());
            // The survey, published on the 4th, has to fall between Canteen closed on the 5th and
            // Water off on the 3rd.
            WriteBackend("SurveyApi.json", "[{'Id':'8d0b7c1e-2f3a-4b5c-9d6e-000000000003','Name':'Canteen survey','PublishedDate':'2024-05-04T08:00:00','Status':1,'SurveryQurstion':{}}]");
            LogInOnDevice();
            Screen.Do("menu");

            var inbox = Screen.Do("tap Notifications");
            Assert.Contains("== [=] Inbox ==", inbox);
            Assert.Matches(@"1\) Canteen closed[\s\S]*2\) Canteen survey[\s\S]*3\) Water off", inbox);
            // Three notifications and one survey are all unread, which gives 4.
            Assert.Equal(4, SheshaAppSettings.NotificationBadge);

            var details = Screen.Do("tap Water off");
            Assert.Contains("Water off today", details);
            Screen.Do("back");

            Assert.True((bool)Stored("NotificationApi").Single(n => (string)n["Title"] == "Water off")["Opened"]);
            // Opening one item lowers the count from 4 to 3.
            Assert.Equal(3, SheshaAppSettings.NotificationBadge);
            Screen.Do("menu");
            Assert.Matches(@"\[icon\]\s+3\s+Survey and", Screen.Do("tap Home"));

            Screen.Do("menu");
            Screen.Do("tap Notifications");
            Assert.Contains("[web] (html)", Screen.Do("tap Bulletin"));
            // Each badge update goes to ServerConsole. The last one must be 2 after Bulletin has
            // been opened.
            Assert.Equal("2", Regex.Matches(ServerConsole.ToString(), @"\[badge\] (\d+)").Last().Groups[1].Value);
            Assert.Matches(@"Notifications\s+2\s[\s\S]*-- behind the menu --", Screen.Do("menu"));
        }

        [Fact]
        public void Going_to_sleep_syncs_the_modules_and_the_app_carries_on_after()
        {
            LogInOnDevice();
            // The timestamp is a minute ahead of now, so it is newer than any checkpoint. It is
            // written after login, so only the sync on sleep can fetch it.
            WriteBackend("LibraryApi.json", $"[{{'Id':'6a000000-0000-4000-8000-000000000001','Title':'Policies','OrderIndex':9,'LastUpdatedTimestamp':'{DateTime.UtcNow.AddMinutes(1):o}'}}]");
            Screen.Do("tap Company Contacts");

            Screen.Do("sleep");
            var resumed = Screen.Do("resume");
            // After resuming, the page that was open before sleep is still shown.
            Assert.Contains("Directory", resumed.Split('\n')[0]);

            Screen.Do("menu");
            var home = Screen.Do("tap Home");
            // Policies is shown on home only if the sync on sleep stored it.
            Assert.Contains("Policies", home);
        }
    }
}
