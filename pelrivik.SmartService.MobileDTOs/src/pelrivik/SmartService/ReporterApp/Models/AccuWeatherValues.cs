namespace pelrivik.SmartService.ReporterApp.Models
{
    // Measured values of the AccuWeather daily and hourly forecasts, each a number with its unit; the
    // numbered variants are the same shapes under the names the forecast classes give them.

    public class Minimum
    {
        /// <summary>
        /// Value means something only together with Unit; compare two values only when their
        /// UnitType matches.
        /// </summary>
        public double Value { get; set; }
        public string Unit { get; set; }
        public int UnitType { get; set; }
    }

    public class Maximum
    {
        public double Value { get; set; }
        public string Unit { get; set; }
        public int UnitType { get; set; }
    }

    public class Minimum2
    {
        public double Value { get; set; }
        public string Unit { get; set; }
        public int UnitType { get; set; }
    }

    public class Maximum2
    {
        public double Value { get; set; }
        public string Unit { get; set; }
        public int UnitType { get; set; }
    }

    public class Minimum3
    {
        public double Value { get; set; }
        public string Unit { get; set; }
        public int UnitType { get; set; }
    }

    public class Maximum3
    {
        public double Value { get; set; }
        public string Unit { get; set; }
        public int UnitType { get; set; }
    }

    public class Temperature2
    {
        /// <summary>
        /// Same shape as Minimum and Maximum, a number with its unit, under the name the forecast
        /// class gives it.
        /// </summary>
        public double Value { get; set; }
        public string Unit { get; set; }
        public int UnitType { get; set; }
    }

    public class Heating
    {
        public double Value { get; set; }
        public string Unit { get; set; }
        public int UnitType { get; set; }
    }

    public class Cooling
    {
        public double Value { get; set; }
        public string Unit { get; set; }
        public int UnitType { get; set; }
    }

    /// <summary>
    /// Speed carries its unit like the others; convert before comparing speeds given in different
    /// units.
    /// </summary>
    public class Speed
    {
        public double Value { get; set; }
        public string Unit { get; set; }
        public int UnitType { get; set; }
    }

    public class Speed2
    {
        public double Value { get; set; }
        public string Unit { get; set; }
        public int UnitType { get; set; }
    }

    public class Direction
    {
        /// <summary>
        /// The bearing in degrees, plus the direction's name twice: localized and in English.
        /// </summary>
        public double Degrees { get; set; }
        public string Localized { get; set; }
        public string English { get; set; }
    }

    public class Direction3
    {
        public double Degrees { get; set; }
        public string Localized { get; set; }
        public string English { get; set; }
    }

    public class Rain2
    {
        /// <summary>
        /// Amounts of rain, snow and ice, each a number with its own unit.
        /// </summary>
        public double Value { get; set; }
        public string Unit { get; set; }
        public int UnitType { get; set; }
    }

    public class Snow2
    {
        public double Value { get; set; }
        public string Unit { get; set; }
        public int UnitType { get; set; }
    }

    public class Ice2
    {
        public double Value { get; set; }
        public string Unit { get; set; }
        public int UnitType { get; set; }
    }
}
