// Stand-in for Plugin.Share: there is no share sheet here, so what is shared is printed as the
// sheet would offer it to the other apps.
using System;
using System.Threading.Tasks;
using Plugin.Share.Abstractions;

namespace Plugin.Share.Abstractions
{
    public class ShareMessage
    {
        public string Title { get; set; }
        public string Text { get; set; }
        public string Url { get; set; }
    }

    public interface IShare
    {
        Task<bool> Share(ShareMessage message);
    }
}

namespace Plugin.Share
{
    public static class CrossShare
    {
        public static IShare Current { get; } = new ConsoleShare();

        private class ConsoleShare : IShare
        {
            public Task<bool> Share(ShareMessage message)
            {
                Console.WriteLine($"[share] {message.Title}: {message.Text} {message.Url}".TrimEnd());
                return Task.FromResult(true);
            }
        }
    }
}
