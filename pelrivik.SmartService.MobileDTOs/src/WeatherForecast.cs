/*
 * Weather data types read from JSON with Json.NET. Each JsonProperty maps a short JSON key onto a
 * longer property name, so renaming a property is harmless, but changing an attribute string stops
 * that key being read.
 */
using Newtonsoft.Json;

namespace pelrivik.SmartService.MobileDTOs
{
    public class Coord
    {
        [JsonProperty("lon")]
        public double Longitude { get; set; }

        [JsonProperty("lat")]
        public double Latitude { get; set; }
    }

    public class Sys
    {
        [JsonProperty("country")]
        public string Country { get; set; } = string.Empty;
    }

    /// <summary>
    /// String properties start empty, so a key missing from the JSON leaves empty text rather than
    /// null.
    /// </summary>
    public class Weather
    {
        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("main")]
        public string Main { get; set; } = string.Empty;

        [JsonProperty("description")]
        public string Description { get; set; }= string.Empty;

        [JsonProperty("icon")]
        public string Icon { get; set; } = string.Empty;
    }

    public class Main
    {
        [JsonProperty("temp")]
        public double Temperature { get; set; }


        [JsonProperty("pressure")]
        public double Pressure { get; set; }

        [JsonProperty("humidity")]
        public double Humidity { get; set; }

        [JsonProperty("temp_min")]
        public double MinTemperature { get; set; }

        [JsonProperty("temp_max")]
        public double MaxTemperature { get; set; }
    }

    public class Wind
    {
        [JsonProperty("speed")]
        public double Speed { get; set; }

        [JsonProperty("deg")]
        public double WindDirectionDegrees { get; set; }
    }

    public class Clouds
    {
        /// <summary>
        /// The JSON key "all" is read here as a whole number.
        /// </summary>
        [JsonProperty("all")]
        public int CloudinessPercent { get; set; }
    }
}
