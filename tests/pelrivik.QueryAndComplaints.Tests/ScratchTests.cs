using System;
using System.IO;
using Xunit;

namespace pelrivik.QueryAndComplaints.Tests
{
    public class ScratchTests : QacTest
    {
        [Fact]
        public void Scratch()
        {
            var err = new StringWriter();
            Console.SetError(err);
            WriteIncidentTypes();
            WriteWard();
            LogIn();
            var log = Open("Navigation/IncidentTypePickerPage");
            log += "\n>>>\n" + Screen.Do("tap Pothole");
            log += "\n>>>\n" + Screen.Do("tap Where is it?");
            log += "\n>>>\n" + Screen.Do("tap Done");
            log += "\n>>>\n" + Screen.Do("type Description Deep hole");
            log += "\n>>>\n" + Screen.Do("tap Submit");
            Assert.Fail(log + "\n----\n" + err.ToString() + "\n---server\n" + File.ReadAllText(Path.Combine(BackendFolder, "IncidentApi.json")));
        }
    }
}
