namespace pelrivik.Statics
{
    /// <summary>
    /// Names the app shows to its users.
    /// </summary>
    public static class DisplayNames
    {
        public const string AppName = "FENDELIO Engagement App";
    }
}
