// Stand-in for the App Center SDK: there is no App Center service here, so reports go to stderr.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        private static Type[] _services = new Type[0];

        public static void Start(string appSecret, params Type[] services)
        {
            _services = services ?? new Type[0];
        }

        /// <summary>True once Start has run with at least one service.</summary>
        public static Task<bool> IsEnabledAsync() => Task.FromResult(_services.Any());
    }
}

namespace Microsoft.AppCenter.Crashes
{
    public static class Crashes
    {
        public static void TrackError(Exception exception, IDictionary<string, string> properties = null)
        {
            var extra = properties == null ? "" : " " + string.Join(", ", properties.Select(p => $"{p.Key}={p.Value}"));
            Console.Error.WriteLine($"[crashes] {exception?.GetType().Name}: {exception?.Message}{extra}");
        }
    }
}

namespace Microsoft.AppCenter.Analytics
{
    public static class Analytics
    {
    }
}
