using System;
using pelrivik.XamUtils.Helpers;
using Xamarin.Forms;

namespace pelrivik.XamUtils.Views
{
    /// <summary>
    /// Plays the video at Source, from the start once shown when AutoPlay is set; the platform's
    /// renderer does the playing. Play and Stop ask the renderer, which reports back through
    /// SendPrepared and SendError.
    /// </summary>
    public class VideoPlayer : View
    {
        public static readonly BindableProperty SourceProperty = BindableProperty.Create(nameof(Source), typeof(string), typeof(VideoPlayer), null);
        public static readonly BindableProperty AutoPlayProperty = BindableProperty.Create(nameof(AutoPlay), typeof(bool), typeof(VideoPlayer), false);

        public string Source
        {
            get { return (string)GetValue(SourceProperty); }
            set { SetValue(SourceProperty, value); }
        }

        public bool AutoPlay
        {
            get { return (bool)GetValue(AutoPlayProperty); }
            set { SetValue(AutoPlayProperty, value); }
        }

        /// <summary>
        /// The source is loaded and can be played.
        /// </summary>
        public event EventHandler Prepared;

        public event EventHandler<PlayerErrorEventArgs> Error;

        public event EventHandler PlayRequested;

        public event EventHandler StopRequested;

        public void Play() => PlayRequested?.Invoke(this, EventArgs.Empty);

        public void Stop() => StopRequested?.Invoke(this, EventArgs.Empty);

        public void SendPrepared() => Prepared?.Invoke(this, EventArgs.Empty);

        public void SendError(PlayerErrorEventArgs args) => Error?.Invoke(this, args);
    }
}
