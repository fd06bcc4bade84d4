namespace pelrivik.QueryAndComplaints
{
    /// <summary>
    /// An incident's status when reported (the number of MobileDTOs.IncidentStatuses.Open).
    /// </summary>
    public enum IncidentStatus
    {
        New = 1,
        Open = 1,
        Reported = 1,
    }
}
