// Stand-in for Xamarin.Forms' Android platform services (what Forms.Init installs): the main
// thread and timers, named sizes and colours, hashing, HTTP streams, the app's isolated store,
// opening URIs (printed), the phone's screen metrics and the system text styles.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    internal sealed class AndroidPlatformServices : IPlatformServices
    {
        private static readonly HttpClient Http = new HttpClient();
        private static readonly Dictionary<NamedSize, double> Sizes = new Dictionary<NamedSize, double>
        {
            [NamedSize.Default] = 14, [NamedSize.Micro] = 10, [NamedSize.Small] = 14, [NamedSize.Medium] = 17, [NamedSize.Large] = 22,
            [NamedSize.Body] = 16, [NamedSize.Caption] = 12, [NamedSize.Header] = 96, [NamedSize.Title] = 24, [NamedSize.Subtitle] = 16,
        };
        private static readonly Dictionary<string, string> Colors = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            ["colorPrimary"] = "#3F51B5", ["colorPrimaryDark"] = "#303F9F", ["colorAccent"] = "#FF4081",
            ["black"] = "#000000", ["white"] = "#FFFFFF", ["darker_gray"] = "#AAAAAA", ["holo_blue_light"] = "#33B5E5",
        };

        public bool IsInvokeRequired => !MainThread.IsMainThread;
        /// <summary>
        /// This is always Light here. On Android, Xamarin.Forms follows the system's night mode.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;
        public string RuntimePlatform => Device.Android;
        public void BeginInvokeOnMainThread(Action action) => MainThread.Post(action);
        public void StartTimer(TimeSpan interval, Func<bool> callback) => MainThread.StartTimer(interval, callback);
        public Ticker CreateTicker() => new MainThreadTicker();
        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
        public string GetHash(string input) => GetMD5Hash(input);

        public string GetMD5Hash(string input)
        {
            using (var md5 = MD5.Create())
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(input))).Replace("-", "").ToLowerInvariant();
        }

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => Sizes.TryGetValue(size, out var sp) ? sp : 14;

        public Color GetNamedColor(string name) => name != null && Colors.TryGetValue(name, out var hex) ? Color.FromHex(hex) : Color.Default;

        public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            var response = await Http.GetAsync(uri, cancellationToken);
            if (response.IsSuccessStatusCode)
                return await response.Content.ReadAsStreamAsync();
            Console.Error.WriteLine($"[forms] could not load {uri}: {(int)response.StatusCode}");
            return null;
        }

        public IIsolatedStorageFile GetUserStoreForApplication()
            => new FolderStore(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), ".isolated-storage"));

        /// <summary>
        /// This only prints the URI. Xamarin.Forms on Android starts an activity to view it.
        /// </summary>
        public void OpenUriAction(Uri uri) => Console.WriteLine($"[open] {uri}");

        public void QuitApplication()
        {
            Console.WriteLine("[quit]");
            FormsAppCompatActivity.Current?.Screen?.Close();
        }

        // Nothing is measured: a character is 8 units wide and a line 20 high.
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
        {
            var text = (view as Label)?.Text ?? (view as Button)?.Text ?? (view as InputView)?.Text;
            if (text == null)
                return new SizeRequest(new Size(40, 40));
            var width = Math.Min(Math.Max(8, text.Length * 8), widthConstraint);
            return new SizeRequest(new Size(width, Math.Max(1, Math.Ceiling(text.Length * 8 / width)) * 20), new Size(8, 20));
        }

        private sealed class MainThreadTicker : Ticker
        {
            private Timer _timer;
            protected override void EnableTimer() => _timer = new Timer(_ => MainThread.Post(() => SendSignals()), null, 16, 16);
            protected override void DisableTimer() => _timer?.Dispose();
        }
    }

    internal sealed class FolderStore : IIsolatedStorageFile
    {
        private readonly string _root;

        public FolderStore(string root) => Directory.CreateDirectory(_root = root);

        private string Full(string path) => Path.Combine(_root, path);
        public Task CreateDirectoryAsync(string path) => Task.FromResult(Directory.CreateDirectory(Full(path)));
        public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Full(path)));
        public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Full(path)));
        public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(Full(path))));
        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => Task.FromResult<Stream>(new FileStream(Full(path), mode, access));
        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share) => Task.FromResult<Stream>(new FileStream(Full(path), mode, access, share));
    }

    /// <summary>A phone of 360×640 dp at 3 pixels per dp, held upright.</summary>
    internal sealed class PhoneInfo : DeviceInfo
    {
        public PhoneInfo() => CurrentOrientation = DeviceOrientation.Portrait;
        public override Size PixelScreenSize => new Size(1080, 1920);
        public override Size ScaledScreenSize => new Size(360, 640);
        public override double ScalingFactor => 3;
    }

    /// <summary>The device text styles (Device.Styles) as a resource dictionary.</summary>
    public sealed class SystemResourcesProvider : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources() => new ResourceDictionary
        {
            [Device.Styles.TitleStyleKey] = LabelStyle(24, FontAttributes.Bold),
            [Device.Styles.SubtitleStyleKey] = LabelStyle(16),
            [Device.Styles.BodyStyleKey] = LabelStyle(14),
            [Device.Styles.CaptionStyleKey] = LabelStyle(12),
            [Device.Styles.ListItemTextStyleKey] = LabelStyle(16),
            [Device.Styles.ListItemDetailTextStyleKey] = LabelStyle(14),
        };

        private static Style LabelStyle(double size, FontAttributes attributes = FontAttributes.None) => new Style(typeof(Label))
        {
            Setters = { new Setter { Property = Label.FontSizeProperty, Value = size }, new Setter { Property = Label.FontAttributesProperty, Value = attributes } }
        };
    }
}
