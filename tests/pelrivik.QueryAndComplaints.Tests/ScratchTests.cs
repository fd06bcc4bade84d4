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
            WriteIncidents();
            LogIn();
            var s = Open("Navigation/IncidentsTabPage");
            Assert.Fail(s + "\n----\n" + err.ToString() + "\n---server\n" + ServerConsole.ToString());
        }
    }
}
