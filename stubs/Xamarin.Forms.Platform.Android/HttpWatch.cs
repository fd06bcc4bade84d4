// Part of the UI-thread stand-in: counts the HTTP requests in flight in the process, from .NET's
// "System.Net.Http" event source. RequestStop comes after the response body is read, just before
// the caller's await resumes, so a stopped request counts on until the thread that stopped it has
// queued what follows (the awaiting code) or has left the code it was running then.
using System;
using System.Diagnostics.Tracing;
using System.Threading;

namespace Xamarin.Forms.Platform.Android
{
    internal sealed class HttpWatch : EventListener
    {
        private static HttpWatch _instance;
        [ThreadStatic] private static int _endedHere;
        [ThreadStatic] private static object _marker;
        private static readonly AsyncLocal<object> Flow = new AsyncLocal<object>(change =>
        {
            if (change.ThreadContextChanged && _endedHere > 0 && ReferenceEquals(change.PreviousValue, _marker))
                MainThread.RequestsEnded(TakeEndedHere());
        });

        public static void Start() => _instance = _instance ?? new HttpWatch();

        /// <summary>The requests that ended on this thread and are not settled yet; they are now.</summary>
        public static int TakeEndedHere()
        {
            var count = _endedHere;
            _endedHere = 0;
            return count;
        }

        protected override void OnEventSourceCreated(EventSource source)
        {
            if (source.Name == "System.Net.Http")
                EnableEvents(source, EventLevel.Informational);
        }

        protected override void OnEventWritten(EventWrittenEventArgs e)
        {
            if (e.EventName == "RequestStart")
                MainThread.RequestStarted();
            else if (e.EventName == "RequestStop")
            {
                _endedHere++;
                Flow.Value = _marker = new object(); // leaving this execution context ends the request
            }
        }
    }
}
