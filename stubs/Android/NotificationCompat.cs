// Stand-in for Xamarin.Android.Support's Android.Support.V4.App.NotificationCompat and
// NotificationManagerCompat: builds a notification and posts it to the shade.
using Android.App;
using Android.Content;

namespace Android.Support.V4.App
{
    public class NotificationManagerCompat
    {
        public static NotificationManagerCompat From(Context context) => new NotificationManagerCompat();

        public void Notify(int id, Notification notification) => Shade.Notify(id, notification);
    }

    public class NotificationCompat
    {
        public abstract class Style
        {
            internal readonly System.Collections.Generic.List<string> Lines = new System.Collections.Generic.List<string>();
            internal string Summary;
        }

        public class InboxStyle : Style
        {
            public InboxStyle AddLine(string line)
            {
                Lines.Add(line);
                return this;
            }

            public InboxStyle SetSummaryText(string summary)
            {
                Summary = summary;
                return this;
            }
        }

        public class BigTextStyle : Style
        {
            public BigTextStyle BigText(string text)
            {
                // Each call adds another line here. In Android's BigTextStyle, a later BigText
                // call replaces the earlier text.
                Lines.Add(text);
                return this;
            }

            public BigTextStyle SetSummaryText(string summary)
            {
                Summary = summary;
                return this;
            }
        }

        public class Builder
        {
            private readonly Notification _notification = new Notification();
            private Style _style;

            public Builder(Context context) { }

            public Builder SetContentIntent(PendingIntent intent) { _notification.ContentIntent = intent; return this; }
            public Builder SetContentTitle(string title) { _notification.Title = title; return this; }
            public Builder SetContentText(string text) { _notification.Text = text; return this; }
            public Builder SetAutoCancel(bool autoCancel) { _notification.AutoCancel = autoCancel; return this; }
            public Builder SetStyle(Style style) { _style = style; return this; }
            public Builder SetSmallIcon(int icon) { _notification.SmallIcon = icon; return this; }

            public Notification Build()
            {
                if (_style != null)
                {
                    _notification.Lines.AddRange(_style.Lines);
                    if (!string.IsNullOrEmpty(_style.Summary))
                        _notification.Lines.Add(_style.Summary);
                }
                return _notification;
            }
        }
    }
}
