namespace pelrivik.QueryAndComplaints.Helpers
{
    /// <summary>
    /// The images shown where no media has been chosen yet.
    /// </summary>
    public static class PlaceholderHelper
    {
        /// <summary>
        /// The report form's "add a photo" image (the same the Ask the CEO form shows).
        /// </summary>
        public static string ReportIncidentImage()
        {
            return "photoOrvideo.png";
        }
    }
}
