using System.IO;
using Device;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using pelrivik.Tests;

namespace pelrivik.EmployeeApp.Tests
{
    /// <summary>The phone booting the Android head, which loads App with its modules.</summary>
    public abstract class DeviceTest : AppTest
    {
        protected string Boot() => Start();

        /// <summary>Ann logs in on the phone the first time (terms, PIN); the screen shows home.</summary>
        protected string LogInOnDevice()
        {
            Boot();
            Screen.Do("type Email ann@example.org");
            Screen.Do("type Password secret");
            Screen.Do("tap Login");
            Screen.Do("tap AGREE");
            Screen.Do("type \"Enter PIN\" 1234");
            Screen.Do("type \"Confirm PIN\" 1234");
            return Screen.Do("tap Continue");
        }

        /// <summary>The rows the server stored in a set, their dates as written.</summary>
        protected static JArray Stored(string set)
        {
            var path = Path.Combine(BackendFolder, set + ".json");
            return File.Exists(path) ? (JArray)JToken.ReadFrom(new JsonTextReader(new StringReader(File.ReadAllText(path))) { DateParseHandling = DateParseHandling.None }) : new JArray();
        }

        /// <summary>Notifications for Ann on the server, each 'id:title:date' (ids end in the number given).</summary>
        protected static void WriteNotifications(params string[] notifications)
        {
            var rows = new JArray();
            foreach (var notification in notifications)
            {
                var parts = notification.Split(':', 3);
                rows.Add(new JObject
                {
                    ["Id"] = $"4e000000-0000-4000-8000-00000000000{parts[0]}", ["Title"] = parts[1], ["Message"] = parts[1] + " today",
                    ["ToUserId"] = 7, ["NotificationType"] = 1, ["NotificationDate"] = parts[2], ["LastUpdatedTimestamp"] = parts[2]
                });
            }
            WriteBackend("NotificationApi.json", rows.ToString());
        }
    }
}
