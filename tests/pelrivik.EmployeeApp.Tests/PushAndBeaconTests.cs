/*
 * These tests drive the app on a simulated phone through text commands sent with Screen.Do, and
 * each one logs in first. They then check the rendered screen text, the rows the backend stored,
 * the badge count and local settings. Pushes are built from the Push template, and a beacon stay
 * is made long enough by moving its first-entry time back instead of waiting.
 */
using System;
using System.Linq;
using pelrivik.XamUtils.Helpers;
using pelrivik.XamUtils.Settings;
using Device;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace pelrivik.EmployeeApp.Tests
{
    /// <summary>What reaches the phone from outside the app: push messages and their notifications' deep links, beacon regions.</summary>
    public class PushAndBeaconTests : DeviceTest
    {
        /// <summary>
        /// ID and TITLE are placeholders that each test replaces. TITLE fills both the title and
        /// the message, so "Water off" gives the message "Water off today", which the shade
        /// assertion expects.
        /// </summary>
        private const string Push = "push {\"payload\":{\"Id\":\"4e000000-0000-4000-8000-00000000000ID\",\"Title\":\"TITLE\",\"Message\":\"TITLE today\",\"NotificationDate\":\"2024-05-06T08:00:00Z\"}}";

        [Fact]
        public void A_push_syncs_the_modules_and_its_notification_opens_the_item_from_the_inbox()
        {
            LogInOnDevice();
            // The backend gets a notification with the same id and title as the push sent next, so
            // the sync that the push starts has a row to open.
            WriteNotifications("1:Water off:2024-05-06T08:00:00");

            var shade = Screen.Do(Push.Replace("ID", "1").Replace("TITLE", "Water off"));
            Assert.Contains("[notification] Water off: Water off today", shade);
            // One push received gives a badge of exactly 1.
            Assert.Equal(1, SheshaAppSettings.NotificationBadge);

            var details = Screen.Do("tap Water off");
            Assert.Contains("Water off ==", details);
            // Tapping the notification has to mark the backend row as Opened, not only show the
            // details page.
            Assert.True((bool)Stored("NotificationApi").Single()["Opened"]);
            Assert.Contains("Inbox ==", Screen.Do("back"));
        }

        [Fact]
        public void A_new_notification_s_deep_link_opens_the_inbox_once()
        {
            LogInOnDevice();
            Screen.Do(Push.Replace("ID", "2").Replace("TITLE", "Road closed"));
            // Here the notification reaches the backend only after the push has arrived, so the
            // app can show it only through the sync that the tap starts.
            WriteNotifications("2:Road closed:2024-05-06T08:00:00");

            var inbox = Screen.Do("tap Road closed");

            // The inbox syncs first; the link names the inbox once, so it is the menu's page.
            Assert.Contains("== [=] Inbox ==", inbox);
            Assert.Contains("Road closed", inbox);
        }

        [Fact]
        public void A_notification_opened_when_the_app_is_not_running_starts_it_on_the_inbox_after_home()
        {
            LogInOnDevice();
            Screen.Do(Push.Replace("ID", "2").Replace("TITLE", "Road closed"));
            // FinishAffinity closes every activity in the app's task on the main thread, so the
            // notification below is opened while the app is not running.
            MainThread.Run(() => Screen.Activity.FinishAffinity());

            // Opening the notification starts a new screen session, which replaces Screen for the
            // rest of the test.
            Screen = Phone.OpenNotification("Road closed");


            Assert.Contains("<- Inbox ==", Screen.Render());
            // Going back from the inbox lands on Home, which shows the app started Home first and
            // put the inbox on top of it.
            Assert.Contains("== [=] Home ==", Screen.Do("back"));
        }

        [Fact]
        public void A_stay_of_over_three_minutes_at_the_stand_records_a_visit_and_subscribes_to_its_survey()
        {
            LogInOnDevice();
            Screen.Do("beacon enter Candy Beacon");
            // The stay began four minutes ago.
            LocalSettingsHelper.Set("StandFirstEntry", DateTime.UtcNow.AddMinutes(-4));

            // On exit the stay is measured from the backdated StandFirstEntry, so it counts as
            // four minutes and not a few milliseconds.
            Screen.Do("beacon exit Candy Beacon");

            var visit = Stored("VisitApi").Single();
            Assert.Equal(4997985, (int)visit["PlaceId"]);
            Assert.True(LocalSettingsHelper.Get("SubscribedToStandSurvey", false));
        }

        [Fact]
        public void A_dinner_beacon_that_shares_a_stand_beacon_s_uuid_records_only_the_dinner_visit()
        {
            LogInOnDevice();
            Screen.Do("beacon enter Ice Beacon");
            // StandFirstEntry stays unset, so the shared uuid did not also start a stand stay.
            Assert.Null(LocalSettingsHelper.GetDate("StandFirstEntry"));
            LocalSettingsHelper.Set("DinnerFirstEntry", DateTime.UtcNow.AddMinutes(-4));

            Screen.Do("beacon exit Ice Beacon");

            Assert.Equal(4997986, (int)Stored("VisitApi").Single()["PlaceId"]);
        }

        [Fact]
        public void A_short_stay_records_no_visit()
        {
            LogInOnDevice();
            Screen.Do("beacon enter Candy Beacon");

            // Nothing is backdated here, so enter and exit are moments apart and the stay is well
            // under three minutes.
            Screen.Do("beacon exit Candy Beacon");

            Assert.Empty(Stored("VisitApi"));
            Assert.False(LocalSettingsHelper.Get("SubscribedToStandSurvey", false));
        }
    }
}
