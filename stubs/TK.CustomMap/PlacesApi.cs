// Stand-in for TK.CustomMap's place search (TK.CustomMap.Api, .Api.Google, .Api.OSM): each
// client asks its web service for the places matching the text typed (Google Places, which the
// native Android API also uses, or OSM Nominatim) and reads the predictions and coordinates from
// its answer; fixed hosts are reached through HTTP_PROXY like every other.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using TK.CustomMap.Api.Google;
using Xamarin.Forms.Maps;

namespace TK.CustomMap.Api
{
    public interface IPlaceResult
    {
        string Description { get; }
    }

    public class TKPlaceDetails
    {
        public Position Coordinate { get; set; }
    }

    public class TKNativeAndroidPlaceResult : IPlaceResult
    {
        public string PlaceId { get; set; }
        public string Description { get; set; }
    }

    public class TKNativeiOSPlaceResult : IPlaceResult
    {
        public string Description { get; set; }
        public TKPlaceDetails Details { get; set; }
    }

    /// <summary>The platform's places API; on Android, Google Places.</summary>
    public class TKNativePlacesApi
    {
        public static TKNativePlacesApi Instance { get; } = new TKNativePlacesApi();

        /// <summary>
        /// The bounds are ignored in this stub; TK.CustomMap's native API passes them to Google
        /// Places to bias the predictions.
        /// </summary>
        public async Task<IEnumerable<IPlaceResult>> GetPredictions(string text, MapSpan bounds)
        {
            var result = await GmsPlace.Instance.GetPredictions(text);
            return result?.Predictions.Select(p => new TKNativeAndroidPlaceResult { PlaceId = p.PlaceId, Description = p.Description }).ToList();
        }

        public async Task<TKPlaceDetails> GetDetails(string placeId)
        {
            var location = (await GmsPlace.Instance.GetDetails(placeId)).Item.Geometry.Location;
            return new TKPlaceDetails { Coordinate = new Position(location.Latitude, location.Longitude) };
        }
    }

    internal static class Web
    {
        private static readonly HttpClient Http = new HttpClient();

        public static async Task<JToken> Get(string url)
        {
            using (var response = await Http.GetAsync(url))
                return response.IsSuccessStatusCode ? JToken.Parse(await response.Content.ReadAsStringAsync()) : null;
        }
    }
}

namespace TK.CustomMap.Api.Google
{
    public partial class GmsPlace
    {
        public static GmsPlace Instance { get; } = new GmsPlace();

        public async Task<GmsAutoCompleteResult> GetPredictions(string text)
        {
            var answer = await Web.Get($"https://maps.googleapis.com/maps/api/place/autocomplete/json?input={Uri.EscapeDataString(text)}&key={ApiKey}");
            if (answer == null)
                return null;
            return new GmsAutoCompleteResult
            {
                Predictions = (answer["predictions"] as JArray ?? new JArray())
                    .Select(p => new GmsPlacePrediction { PlaceId = (string)p["place_id"], Description = (string)p["description"] }).ToList()
            };
        }

        public async Task<GmsDetailsResult> GetDetails(string placeId)
        {
            var answer = await Web.Get($"https://maps.googleapis.com/maps/api/place/details/json?placeid={Uri.EscapeDataString(placeId)}&key={ApiKey}");
            var location = answer?["result"]?["geometry"]?["location"];
            if (location == null)
                throw new InvalidOperationException($"No details for place {placeId}.");
            return new GmsDetailsResult { Item = new GmsDetailsResultItem { Geometry = new GmsGeometry { Location = new GmsLocation { Latitude = (double)location["lat"], Longitude = (double)location["lng"] } } } };
        }
    }

    public class GmsPlacePrediction : IPlaceResult
    {
        public string PlaceId { get; set; }
        public string Description { get; set; }
    }

    public class GmsAutoCompleteResult
    {
        public IEnumerable<GmsPlacePrediction> Predictions { get; set; }
    }

    public class GmsDetailsResult
    {
        public GmsDetailsResultItem Item { get; set; }
    }

    public class GmsDetailsResultItem
    {
        public GmsGeometry Geometry { get; set; }
    }

    public class GmsGeometry
    {
        public GmsLocation Location { get; set; }
    }

    public class GmsLocation
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }
}

namespace TK.CustomMap.Api.OSM
{
    public class OsmNominatim
    {
        public static OsmNominatim Instance { get; } = new OsmNominatim();

        /// <summary>The countries searched (ISO codes); all when empty.</summary>
        public List<string> CountryCodes { get; } = new List<string>();

        public async Task<IEnumerable<OsmNominatimResult>> GetPredictions(string text)
        {
            var countries = CountryCodes.Count > 0 ? "&countrycodes=" + string.Join(",", CountryCodes) : "";
            var answer = await Web.Get($"https://nominatim.openstreetmap.org/search?format=json&q={Uri.EscapeDataString(text)}{countries}") as JArray;
            return answer?.Select(r => new OsmNominatimResult
            {
                Description = (string)r["display_name"],
                Latitude = double.Parse((string)r["lat"], CultureInfo.InvariantCulture),
                Longitude = double.Parse((string)r["lon"], CultureInfo.InvariantCulture)
            }).ToList();
        }
    }

    public class OsmNominatimResult : IPlaceResult
    {
        public string Description { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }
}

namespace TK.CustomMap.Interfaces
{
    /// <summary>What the map's renderer can do for its page; the view models only hold it.</summary>
    public interface IRendererFunctions
    {
    }
}
