// Stand-in for Android.Widget.Toast: a short message shown over the app; the screen shows the
// ones made since it last drew.
using System;
using System.Collections.Generic;
using Android.Content;

namespace Android.Widget
{
    public class Toast
    {
        private static readonly List<string> Shown = new List<string>();
        private readonly string _text;

        private Toast(string text) => _text = text;

        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text);

        public void Show()
        {
            lock (Shown)
                Shown.Add(_text);
            Console.WriteLine($"[toast] {_text}");
        }

        /// <summary>The toasts shown since the last call.</summary>
        public static List<string> TakeShown()
        {
            lock (Shown)
            {
                var shown = new List<string>(Shown);
                Shown.Clear();
                return shown;
            }
        }
    }

    public enum ToastLength { Short = 0, Long = 1 }
}
