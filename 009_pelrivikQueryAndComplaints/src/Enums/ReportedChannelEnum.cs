namespace pelrivik.QueryAndComplaints
{
    /// <summary>
    /// The channel an incident came through (the number of MobileDTOs.ReportedByChannels.MobileApp).
    /// </summary>
    public enum ReportedChannelEnum
    {
        Android = 1,
    }
}
