// Stand-in for Plugin.MediaManager 0.4: there is no loudspeaker here, so the player prints the
// file it plays and stops, as the phone's player would be heard; a file played starts at 0:00.
using System;
using System.Threading.Tasks;
using Plugin.MediaManager.Abstractions;
using Plugin.MediaManager.Abstractions.EventArguments;

namespace Plugin.MediaManager
{
    public static class CrossMediaManager
    {
        public static IMediaManager Current { get; } = new Player();

        private class Player : IMediaManager
        {
            private IMediaFile _playing;

            public event MediaFailedEventHandler MediaFailed;
            public event MediaFinishedEventHandler MediaFinished;
            public event PlayingChangedEventHandler PlayingChanged;

            /// <summary>
            /// This is always zero, and MediaFinished is never raised, unlike the plugin, which
            /// reports the file's length and its end.
            /// </summary>
            public TimeSpan Duration => TimeSpan.Zero;

            public TimeSpan Position { get; private set; }

            public Task Play(IMediaFile mediaFile)
            {
                // A web URL is tested as a local path too, so it always fails here, where the
                // plugin would stream it.
                if (!System.IO.File.Exists(mediaFile.Url))
                {
                    MediaFailed?.Invoke(this, new MediaFailedEventArgs(mediaFile.Url));
                    return Task.CompletedTask;
                }
                _playing = mediaFile;
                Position = TimeSpan.Zero;
                Console.WriteLine($"[player] playing {mediaFile.Url}");
                PlayingChanged?.Invoke(this, new PlayingChangedEventArgs(Position));
                return Task.CompletedTask;
            }

            public Task Stop()
            {
                if (_playing != null)
                    Console.WriteLine($"[player] stopped {_playing.Url}");
                _playing = null;
                return Task.CompletedTask;
            }

            public Task Seek(TimeSpan position)
            {
                Position = position;
                return Task.CompletedTask;
            }
        }
    }
}

namespace Plugin.MediaManager.Abstractions
{
    public interface IMediaManager
    {
        event EventArguments.MediaFailedEventHandler MediaFailed;
        event EventArguments.MediaFinishedEventHandler MediaFinished;
        event EventArguments.PlayingChangedEventHandler PlayingChanged;
        TimeSpan Duration { get; }
        TimeSpan Position { get; }
        Task Play(IMediaFile mediaFile);
        Task Stop();
        Task Seek(TimeSpan position);
    }

    public interface IMediaFile
    {
        string Url { get; }
        Enums.MediaFileType Type { get; }
        Enums.ResourceAvailability Availability { get; }
    }
}

namespace Plugin.MediaManager.Abstractions.Enums
{
    public enum MediaFileType { Audio, Video }

    public enum ResourceAvailability { Remote, Local }
}

namespace Plugin.MediaManager.Abstractions.Implementations
{
    public class MediaFile : IMediaFile
    {
        public MediaFile(string url, Enums.MediaFileType type, Enums.ResourceAvailability availability)
        {
            Url = url;
            Type = type;
            Availability = availability;
        }

        public string Url { get; }
        public Enums.MediaFileType Type { get; }
        public Enums.ResourceAvailability Availability { get; }
    }
}

namespace Plugin.MediaManager.Abstractions.EventArguments
{
    public delegate void MediaFailedEventHandler(object sender, MediaFailedEventArgs e);
    public delegate void MediaFinishedEventHandler(object sender, MediaFinishedEventArgs e);
    public delegate void PlayingChangedEventHandler(object sender, PlayingChangedEventArgs e);

    public class MediaFailedEventArgs : EventArgs
    {
        public MediaFailedEventArgs(string description) => Description = description;
        public string Description { get; }
    }

    public class MediaFinishedEventArgs : EventArgs
    {
    }

    public class PlayingChangedEventArgs : EventArgs
    {
        public PlayingChangedEventArgs(TimeSpan position) => Position = position;
        public TimeSpan Position { get; }
    }
}
