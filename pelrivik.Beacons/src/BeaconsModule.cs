using System;
using System.Net.Http;
using System.Threading.Tasks;
using pelrivik.XamUtils.ApiClient;
using pelrivik.XamUtils.Helpers;
using pelrivik.XamUtils.Settings;

namespace pelrivik.Beacons
{
    /// <summary>
    /// What the app does with the beacons it passes: a stay near a beacon region becomes a visit
    /// on the backend, and a stay at the stand subscribes the user to the stand's survey.
    /// </summary>
    public static class BeaconsModule
    {
        /// <summary>Records the visit from entry to exit at the place with the given id.</summary>
        public static async Task CreateNewVisit(DateTime entryTime, DateTime exitTime, int placeId)
        {
            var visit = new { PlaceId = placeId, EntryTime = entryTime, ExitTime = exitTime };
            var request = new ApiRequestBody<object>(SheshaAppSettings.BackendUrl, "api/VisitApi/AddOrUpdate", visit);
            var result = await new ApiClient().PostResponse<object, object>(request, SheshaAppSettings.Token, HttpMethod.Post);
            if (result.HasError)
                Console.WriteLine($"Visit not recorded: {result.Error}");
        }

        /// <summary>Subscribes the user to the stand's survey (App reads the flag back).</summary>
        public static void SubscribeToSurvey()
        {
            LocalSettingsHelper.Set("SubscribedToStandSurvey", true);
        }
    }
}
