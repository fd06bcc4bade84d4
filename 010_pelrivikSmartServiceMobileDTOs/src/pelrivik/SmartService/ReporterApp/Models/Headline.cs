using System;

namespace pelrivik.SmartService.ReporterApp.Models
{
    /// <summary>
    /// The forecast's summary sentence and the period it covers.
    /// </summary>
    public class Headline
    {
        public DateTime EffectiveDate { get; set; }
        public long EffectiveEpochDate { get; set; }
        public int Severity { get; set; }
        public string Text { get; set; }
        public string Category { get; set; }
        public DateTime? EndDate { get; set; }
        public long? EndEpochDate { get; set; }
        public string MobileLink { get; set; }
        public string Link { get; set; }
    }
}
