using System;
using System.IO;
using Device;
using pelrivik.Tests;
using Xunit;
using Xunit.Abstractions;

namespace pelrivik.EmployeeApp.Tests
{
    public class Scratch : AppTest
    {
        private readonly ITestOutputHelper _out;
        public Scratch(ITestOutputHelper o) { _out = o; }
        void P(string s) { _out.WriteLine(s); _out.WriteLine("------"); }

        [Fact]
        public void Explore()
        {
            WriteBackend("NotificationApi.json", @"[{'Id':'4e000000-0000-4000-8000-000000000001','Title':'Water off','Message':'No water on Friday','ToUserId':7,'NotificationType':1,'NotificationDate':'2024-05-03T08:00:00','LastUpdatedTimestamp':'2024-05-03T08:00:00'}]");
            Screen = Phone.Start(AppFolder);
            Screen.Render();
            Screen.Do("type Email ann@example.org");
            Screen.Do("type Password secret");
            Screen.Do("tap Login");
            Screen.Do("tap AGREE");
            Screen.Do("type \"Enter PIN\" 1234");
            Screen.Do("type \"Confirm PIN\" 1234");
            P(Screen.Do("tap Continue"));
            P(Screen.Do("menu"));
            P(Screen.Do("tap Notifications"));
            P(Screen.Do("tap Water off"));
            P(Screen.Do("back"));
            P(Screen.Do("sleep"));
            P(Screen.Do("resume"));
            P(ServerConsole.ToString().Substring(Math.Max(0, ServerConsole.ToString().Length-6000)));
        }
    }
}
