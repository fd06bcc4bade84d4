namespace pelrivik.QueryAndComplaints
{
    /// <summary>
    /// An incident's priority (the numbers of MobileDTOs.IncidentPriorities).
    /// </summary>
    public enum IncidentPriority
    {
        Low = 1,
        Medium = 2,
        Normal = 2,
    }
}
