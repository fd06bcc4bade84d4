// Stand-in for Android.Net.Uri: the address of data an intent names (a file:// or content:// URI).
namespace Android.Net
{
    public class Uri
    {
        private readonly string _text;

        private Uri(string text) => _text = text;

        public static Uri Parse(string uriString) => new Uri(uriString);

        public string Path => new System.Uri(_text).LocalPath;

        public override string ToString() => _text;
    }
}
