// Stand-in for Xam.Plugin.ExternalMaps: there is no maps app here, so the place handed to it is
// printed as the phone would open it.
using System;
using System.Globalization;
using System.Threading.Tasks;
using Plugin.ExternalMaps.Abstractions;

namespace Plugin.ExternalMaps
{
    public static class CrossExternalMaps
    {
        public static IExternalMaps Current { get; } = new PhoneMaps();

        private sealed class PhoneMaps : IExternalMaps
        {
            public Task<bool> NavigateTo(string name, double latitude, double longitude, NavigationType navigationType = NavigationType.Default)
            {
                Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "[maps] {0} to {1},{2}{3}",
                    navigationType == NavigationType.Default ? "showing the way" : navigationType.ToString().ToLowerInvariant(), latitude, longitude,
                    string.IsNullOrEmpty(name) ? "" : " (" + name + ")"));
                // This is always true, where the plugin reports whether a maps app opened.
                return Task.FromResult(true);
            }
        }
    }
}

namespace Plugin.ExternalMaps.Abstractions
{
    public enum NavigationType
    {
        Default,
        Walking,
        Driving
    }

    public interface IExternalMaps
    {
        Task<bool> NavigateTo(string name, double latitude, double longitude, NavigationType navigationType = NavigationType.Default);
    }
}
