// Stand-in for Xamarin.Forms.Maps.Geocoder: on Android, the platform geocoder asks Google's
// geocoding service for the addresses at a position; here the same request goes out (through
// HTTP_PROXY like every fixed host) and the addresses are read from its answer.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace Xamarin.Forms.Maps
{
    public class Geocoder
    {
        private static readonly HttpClient Http = new HttpClient();

        public async Task<IEnumerable<string>> GetAddressesForPositionAsync(Position position)
        {
            var url = string.Format(CultureInfo.InvariantCulture, "http://maps.googleapis.com/maps/api/geocode/json?latlng={0},{1}", position.Latitude, position.Longitude);
            using (var response = await Http.GetAsync(url))
            {
                if (!response.IsSuccessStatusCode)
                    return Enumerable.Empty<string>();
                var answer = JObject.Parse(await response.Content.ReadAsStringAsync());
                return (answer["results"] as JArray ?? new JArray()).Select(r => (string)r["formatted_address"]).Where(a => a != null).ToList();
            }
        }
    }
}
