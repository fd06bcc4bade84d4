namespace pelrivik.QueryAndComplaints
{
    /// <summary>
    /// Who sees an incident (the numbers of MobileDTOs.IncidentVisibilities).
    /// </summary>
    public enum IncidentVisibilityEnum
    {
        Private = 1,
    }
}
