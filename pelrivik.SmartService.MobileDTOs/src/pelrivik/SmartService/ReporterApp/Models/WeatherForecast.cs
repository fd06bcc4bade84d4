using pelrivik.XamUtils.Reposiory.Model;
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace pelrivik.SmartService.ReporterApp.Models
{
    /// <summary>
    /// Flood warning with a free-text Color name that UIColor turns into a Xamarin.Forms colour for
    /// display.
    /// </summary>
    public class FloodWarning : BaseModel<Guid>
    {             
        public bool Viewed { get; set; }
        public string Region { get; set; }
        public string District { get; set; }
        public string Community { get; set; }
        public string Color { get; set; }
        public string Meaning { get; set; }
        public string Longitude { get; set; }
        public string Latitude { get; set; }
        /// <summary>
        /// Reads District first and Region second, each joined by '&gt;'; a null part becomes an
        /// empty string, so District "North", Region "Coast", null Community gives
        /// "North&gt;Coast&gt;".
        /// </summary>
        public string Address { get { return string.Format("{0}>{1}>{2}", District, Region, Community); } }

        /// <summary>
        /// Any exception from the named-colour lookup, including an unknown or null Color string,
        /// falls back to Color.Default, so binding this property never throws.
        /// </summary>
        public Color UIColor
        {
            get
            {
                try
                {
                    return XamUtils.Helpers.NamedColors.GetColor(Color);
                }
                catch(Exception)
                {
                    return Xamarin.Forms.Color.Default;
                }
            }
        }
    }

    public class ResultModel
    {
        public bool IsSuccess { get; set; }
        public string Message { get; set; }
    }

    /// <summary>
    /// Only Region, Temperature and Rainfall are kept here, all as text, separate from the nested
    /// weather classes below.
    /// </summary>
    public class WeatherForecast : BaseModel<Guid>
    {
        public string Region { get; set; }
        public string Temperature { get; set; }
        public string Rainfall { get; set; }
    }


    /// <summary>
    /// Sun times are non-nullable while Moon times are nullable, so JSON missing a sun rise or set
    /// fails to deserialize, but a missing moon rise or set becomes null.
    /// </summary>
    public class Sun
    {
        public DateTime Rise { get; set; }
        public long? EpochRise { get; set; }
        public DateTime Set { get; set; }
        public long? EpochSet { get; set; }
    }

    public class Moon
    {
        public DateTime? Rise { get; set; }
        public long? EpochRise { get; set; }
        public DateTime? Set { get; set; }
        public long? EpochSet { get; set; }
        public string Phase { get; set; }
        public int Age { get; set; }
    }

    public class Temperature
    {
        public Minimum Minimum { get; set; }
        public Maximum Maximum { get; set; }
    }

    public class RealFeelTemperature
    {
        public Minimum2 Minimum { get; set; }
        public Maximum2 Maximum { get; set; }
    }

    public class RealFeelTemperatureShade
    {
        public Minimum3 Minimum { get; set; }
        public Maximum3 Maximum { get; set; }
    }

    public class DegreeDaySummary
    {
        public Heating Heating { get; set; }
        public Cooling Cooling { get; set; }
    }

    public class Winds
    {
        public Speed Speed { get; set; }
        public Direction Direction { get; set; }
    }

    /// <summary>
    /// Direction2 holds Degrees as double and Direction4 holds it as int, so a fractional degree
    /// value can be stored in the first but not the second.
    /// </summary>
    public class Direction2
    {
        public double Degrees { get; set; }
        public string Localized { get; set; }
        public string English { get; set; }
    }

    public class WindGust
    {
        public Speed2 Speed { get; set; }
        public Direction2 Direction { get; set; }
    }

    public class Speed3
    {
        public double Value { get; set; }
        public string Unit { get; set; }
        public int UnitType { get; set; }
    }

    public class Wind2
    {
        public Speed3 Speed { get; set; }
        public Direction3 Direction { get; set; }
    }

    public class Speed4
    {
        public double Value { get; set; }
        public string Unit { get; set; }
        public int UnitType { get; set; }
    }

    public class Direction4
    {
        public int Degrees { get; set; }
        public string Localized { get; set; }
        public string English { get; set; }
    }

    public class WindGust2
    {
        public Speed4 Speed { get; set; }
        public Direction4 Direction { get; set; }
    }

    public class TotalLiquid2
    {
        public float Value { get; set; }
        public string Unit { get; set; }
        public int UnitType { get; set; }
    }

    /// <summary>
    /// Every probability is nullable, so a missing one stays null rather than becoming zero; hours
    /// and cloud cover are non-nullable and default to 0.
    /// </summary>
    public class Night
    {
        public int Icon { get; set; }
        public string IconPhrase { get; set; }
        public string ShortPhrase { get; set; }
        public string LongPhrase { get; set; }
        public int? PrecipitationProbability { get; set; }
        public int? ThunderstormProbability { get; set; }
        public int? RainProbability { get; set; }
        public int? SnowProbability { get; set; }
        public int? IceProbability { get; set; }
        public Wind2 Wind { get; set; }
        public WindGust2 WindGust { get; set; }
        public TotalLiquid2 TotalLiquid { get; set; }
        public Rain2 Rain { get; set; }
        public Snow2 Snow { get; set; }
        public Ice2 Ice { get; set; }
        public double HoursOfPrecipitation { get; set; }
        public double HoursOfRain { get; set; }
        public float HoursOfSnow { get; set; }
        public float HoursOfIce { get; set; }
        public int CloudCover { get; set; }
    }

    /// <summary>
    /// Root of the deserialized forecast payload; DailyForecasts is null, not empty, when the JSON
    /// has no such field.
    /// </summary>
    public class WeatherRootObject
    {
        public Headline Headline { get; set; }
        public List<DailyForecast> DailyForecasts { get; set; }
    }

}
