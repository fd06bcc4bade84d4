using System;
using System.Linq;
using pelrivik.QueryAndComplaints.Models;
using Xunit;

namespace pelrivik.QueryAndComplaints.Tests
{
    public class MessageTests : QacTest
    {
        /// <summary>
        /// Builds an already-read incoming message on the pothole, dated minutesAgo before now.
        /// </summary>
        private static Message Incoming(string text, int minutesAgo) => new Message
        {
            Id = Guid.NewGuid(), Text = text, IsIncoming = true, IsRead = true, OwnerId = PotholeId, GroupName = "Pothole",
            MessageDateTime = DateTime.Now.AddMinutes(-minutesAgo)
        };

        [Fact]
        public void Messages_are_listed_by_incident_and_a_reply_is_kept_and_sent_as_a_private_comment()
        {
            LogIn();
            QueryAndComplaintsModule.DataClient.SaveMessageAsync(Incoming("We are on it", 30)).Wait();
            QueryAndComplaintsModule.DataClient.SaveMessageAsync(Incoming("Crew arrives at 10", 10)).Wait();

            var list = Open("Navigation/MessagesListPage");
            // There is one row per incident, showing its newest message.
            Assert.Contains("1) Pothole", list);
            Assert.Contains("Crew arrives at 10", list);

            var thread = Screen.Do("tap Pothole");
            Assert.Contains("We are on it", thread);
            Screen.Do("type Reply Thanks");
            Assert.Contains("Thanks", Screen.Do("tap Send"));

            var comment = Stored("CommentApi").Single();
            // The reply goes to the server as a private comment on the incident.
            Assert.Equal(("Thanks", PotholeId, true), ((string)comment["Text"], (string)comment["OwnerId"], (bool)comment["IsPrivate"]));
            // The reply is also kept locally beside the two incoming messages: 2 + 1 = 3.
            Assert.Equal(3, QueryAndComplaintsModule.DataClient.GetMessagesAsync(PotholeId).Result.Count());
        }
    }
}
