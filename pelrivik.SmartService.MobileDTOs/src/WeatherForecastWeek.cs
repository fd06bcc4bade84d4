/*
 * The top-level weekly forecast shape. WeatherForecastRoot holds the city, the response fields and
 * the list of entries, and City reuses Coord and Sys from the single-forecast types.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace pelrivik.SmartService.MobileDTOs
{
    public class City
    {
        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("coord")]
        public Coord Coord { get; set; }

        [JsonProperty("country")]
        public string Country { get; set; }

        [JsonProperty("population")]
        public int Population { get; set; }

        [JsonProperty("sys")]
        public Sys Sys { get; set; }
    }

    public class WeatherForecastRoot
    {
        [JsonProperty("city")]
        public City City { get; set; }

        /// <summary>
        /// The JSON key "cod" is read into Vod as a string, while "message" is read as a double.
        /// </summary>
        [JsonProperty("cod")]
        public string Vod { get; set; }

        [JsonProperty("message")]
        public double Message { get; set; }

        [JsonProperty("cnt")]
        public int Cnt { get; set; }

        [JsonProperty("list")]
        public List<WeatherRoot> Items { get; set; }
    }
}
