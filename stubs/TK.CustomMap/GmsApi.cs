// Stand-in for TK.CustomMap's Google web APIs (TK.CustomMap.Api.Google): the places and directions
// clients, set up with the app's Google API key, which their requests carry.
namespace TK.CustomMap.Api.Google
{
    public class GmsPlace
    {
        internal static string ApiKey { get; private set; }

        public static void Init(string apiKey) => ApiKey = apiKey;
    }

    public class GmsDirection
    {
        internal static string ApiKey { get; private set; }

        public static void Init(string apiKey) => ApiKey = apiKey;
    }
}
