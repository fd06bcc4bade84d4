namespace pelrivik.SmartService.ReporterApp.Models
{
    /// <summary>
    /// Daytime half of a daily forecast; Night is the other half.
    /// </summary>
    public class Day
    {
        public int Icon { get; set; }
        public string IconPhrase { get; set; }
    }
}
