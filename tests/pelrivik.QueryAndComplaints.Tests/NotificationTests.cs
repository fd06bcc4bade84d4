using System.Linq;
using Microsoft.Practices.Unity;
using pelrivik.SmartService.ReporterApp.Pages.Notifications;
using pelrivik.XamUtils.Helpers;
using pelrivik.XamUtils.Services;
using Xamarin.Forms;
using Xunit;

namespace pelrivik.QueryAndComplaints.Tests
{
    public class NotificationTests : QacTest
    {
        /// <summary>
        /// ToUserId 7 is the logged-in user, 0 is everyone and 9 is someone else. The incident
        /// update is type 3 and is tied to the pothole.
        /// </summary>
        private const string Notifications = @"[
            {'Id':'4e000000-0000-4000-8000-000000000001','Title':'Water off','Message':'No water on Friday','ToUserId':7,'NotificationType':1,'NotificationDate':'2024-05-03T08:00:00','LastUpdatedTimestamp':'2024-05-03T08:00:00'},
            {'Id':'4e000000-0000-4000-8000-000000000002','Title':'Newsletter','Message':'<p>Our <b>news</b></p>','ToUserId':0,'NotificationType':1,'Target':1,'NotificationDate':'2024-05-02T08:00:00','LastUpdatedTimestamp':'2024-05-02T08:00:00'},
            {'Id':'4e000000-0000-4000-8000-000000000003','Title':'For Bob','Message':'Private','ToUserId':9,'NotificationType':1,'NotificationDate':'2024-05-02T08:00:00','LastUpdatedTimestamp':'2024-05-02T08:00:00'},
            {'Id':'4e000000-0000-4000-8000-000000000004','Title':'Pothole fixed','Message':'Done','ToUserId':0,'NotificationType':3,'IncidentId':'5f1d2c3b-0000-4000-8000-000000000001','NotificationDate':'2024-05-04T08:00:00','LastUpdatedTimestamp':'2024-05-04T08:00:00'}]";

        private QueryAndComplaintsModule LogInWithNotifications()
        {
            WriteIncidents();
            WriteBackend("NotificationApi.json", Notifications);
            LogIn();
            return ModuleLoader.Container.Resolve<QueryAndComplaintsModule>();
        }

        [Fact]
        public void A_notification_s_inbox_item_opens_its_details_and_marks_it_opened_on_the_server()
        {
            var module = LogInWithNotifications();
            var item = module.GetInboxItems().GetAwaiter().GetResult().Single(i => i.Title == "Water off");
            // A fresh notification starts unread.
            Assert.False(item.IsRead);

            var details = Open(item.Url);

            Assert.Contains("Water off ==", details);
            Assert.Contains("No water on Friday", details);
            // Opening the details marks the notification opened on the server and updates the
            // badge.
            Assert.True((bool)Stored("NotificationApi").Single(n => (string)n["Title"] == "Water off")["Opened"]);
            Assert.Contains("[badge]", ServerConsole.ToString());
            Assert.True(module.GetInboxItems().GetAwaiter().GetResult().Single(i => i.Title == "Water off").IsRead);
        }

        [Fact]
        public void An_html_notification_opens_in_a_web_view()
        {
            var module = LogInWithNotifications();
            var item = module.GetInboxItems().GetAwaiter().GetResult().Single(i => i.Title == "Newsletter");
            // The description is the HTML message with its tags stripped.
            Assert.Equal("Our news", item.Description);

            var details = Open(item.Url);

            Assert.Contains("Newsletter ==", details);
            // This message opens in a web view rather than as plain text.
            Assert.Contains("[web] (html)", details);
        }

        [Fact]
        public void The_user_gets_notifications_sent_to_them_or_to_all_and_updates_of_the_incidents_they_follow()
        {
            var module = LogInWithNotifications();
            // For Bob (ToUserId 9) is left out. Pothole fixed stays out until its incident is
            // followed.
            Assert.Equal(new[] { "Water off", "Newsletter" }, module.GetInboxItems().GetAwaiter().GetResult().Select(i => i.Title));

            Open("Navigation/IncidentsTabPage");
            Screen.Do("tap Pothole");
            Screen.Do("tap Follow");
            // Following affects the inbox only after a sync.
            module.Synchronise().GetAwaiter().GetResult();

            var items = module.GetInboxItems().GetAwaiter().GetResult();
            // Items are ordered newest first by NotificationDate.
            Assert.Equal(new[] { "Pothole fixed", "Water off", "Newsletter" }, items.Select(i => i.Title));
            // An incident update links to that incident's details page.
            Assert.StartsWith("IncidentDetailsPage?", items[0].Url);
            Assert.Contains("Ref: INC-001", Open(items[0].Url));
        }
    }
}
