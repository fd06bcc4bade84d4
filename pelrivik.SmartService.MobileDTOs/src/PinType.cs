namespace pelrivik.SmartService.MobileDTOs
{
    /// <summary>
    /// What a map pin stands for; the pins keep it as a plain int.
    /// </summary>
    public static class PinType
    {
        public const int Facilities = 1;
        public const int Incidents = 2;
    }
}
